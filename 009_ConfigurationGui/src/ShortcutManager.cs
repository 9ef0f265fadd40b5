/*
 * Maps key combinations to numbered functions for a Windows Forms window and reports Ctrl, Alt,
 * Shift and Esc presses through events. The window passes its key messages to ProcessCmdKey and
 * ProcessKeyPreview. Bindings start disabled and EnableFunction switches them on. A match raises
 * KeyPressed, whose result decides whether the key counts as handled.
 */
using ProcessGui;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ConfigurationGui
{
	public class ShortcutManagerKeyFunctionBindings
	{
		public Keys KeyData;

		public int Function;

		public bool Valid;

		/// <summary>
		/// A new binding stays disabled until ShortcutManager.EnableFunction sets Valid.
		/// </summary>
		public ShortcutManagerKeyFunctionBindings(Keys pKeyData, int pFunction)
		{
			KeyData = pKeyData;
			Function = pFunction;
			Valid = false;
		}
	}
	public partial class ShortcutManager
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public delegate bool KeyPressedDelegate(int pFunction);

		public delegate void SpecialKeyDownDelegate(SpecialKey pKey);

		public delegate void SpecialKeyUpDelegate(SpecialKey pKey);

		private KeyPressedDelegate mKeyPressed;

		private SpecialKeyDownDelegate mSpecialKeyDown;

		private SpecialKeyUpDelegate mSpecialKeyUp;

		private bool mCancelInterception;

		private ShortcutManagerKeyFunctionBindings[] mpKeyFunctionBindingsArray;

		public event KeyPressedDelegate KeyPressed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mKeyPressed = (KeyPressedDelegate)System.Delegate.Combine(mKeyPressed, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mKeyPressed = (KeyPressedDelegate)System.Delegate.Remove(mKeyPressed, value);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		protected bool raise_KeyPressed(int value0)
		{
			return mKeyPressed?.Invoke(value0) ?? false;
		}

		public event SpecialKeyDownDelegate SpecialKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSpecialKeyDown = (SpecialKeyDownDelegate)System.Delegate.Combine(mSpecialKeyDown, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSpecialKeyDown = (SpecialKeyDownDelegate)System.Delegate.Remove(mSpecialKeyDown, value);
			}
		}

		public event SpecialKeyUpDelegate SpecialKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mSpecialKeyUp = (SpecialKeyUpDelegate)System.Delegate.Combine(mSpecialKeyUp, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mSpecialKeyUp = (SpecialKeyUpDelegate)System.Delegate.Remove(mSpecialKeyUp, value);
			}
		}

		public bool CancelInterception
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mCancelInterception;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mCancelInterception = value;
			}
		}

		/// <summary>
		/// Keeps the caller's array itself, so EnableFunction changes the same binding objects the
		/// caller holds.
		/// </summary>
		public ShortcutManager(ShortcutManagerKeyFunctionBindings[] ppKeyFunctionBindingsArray)
		{
			mCancelInterception = false;
			mpKeyFunctionBindingsArray = ppKeyFunctionBindingsArray;
		}

		/// <summary>
		/// Updates only the first binding with that function number; a number not in the array
		/// changes nothing.
		/// </summary>
		public void EnableFunction(int pFunction, [MarshalAs(UnmanagedType.U1)] bool pEnabled)
		{
			foreach (ShortcutManagerKeyFunctionBindings mpKeyFunctionBindings in mpKeyFunctionBindingsArray)
			{
				if (mpKeyFunctionBindings.Function == pFunction)
				{
					mpKeyFunctionBindings.Valid = pEnabled;
					break;
				}
			}
		}

		/// <summary>
		/// Returns false without looking at the key while interception is cancelled. It also
		/// returns false when focus is in a TextBox or a grid text-editing control, matched by
		/// exact type, so typing reaches those controls.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (mCancelInterception)
			{
				return false;
			}
			Control control = Control.FromChildHandle(msg.HWnd);
			if (control != null && (control.GetType() == typeof(TextBox) || control.GetType() == typeof(DataGridViewTextBoxEditingControl)))
			{
				return false;
			}
			// Only messages 256 and 260 are looked up, and the first valid binding for keyData
			// wins. With several KeyPressed handlers, the last one's return value decides. A match
			// no handler accepts still falls through to the special-key check.
			if (msg.Msg == 256 || msg.Msg == 260)
			{
				ShortcutManagerKeyFunctionBindings[] array = mpKeyFunctionBindingsArray;
				foreach (ShortcutManagerKeyFunctionBindings shortcutManagerKeyFunctionBindings in array)
				{
					if (shortcutManagerKeyFunctionBindings.KeyData == keyData && shortcutManagerKeyFunctionBindings.Valid)
					{
						int function = shortcutManagerKeyFunctionBindings.Function;
						if (mKeyPressed != null)
						{
							bool handled = mKeyPressed(function);
							if (handled)
							{
								return true;
							}
						}
						break;
					}
				}
				// WParam 17, 18 and 16 raise SpecialKeyDown for Ctrl, Alt and Shift; Esc gets no
				// key-down event.
				switch ((int)msg.WParam)
				{
				case 17:
					mSpecialKeyDown?.Invoke(SpecialKey.Ctrl);
					break;
				case 18:
					mSpecialKeyDown?.Invoke(SpecialKey.Alt);
					break;
				case 16:
					mSpecialKeyDown?.Invoke(SpecialKey.Shift);
					break;
				}
			}
			return false;
		}

		/// <summary>
		/// Raises SpecialKeyUp for Alt, Ctrl, Shift and Esc on messages 257 and 261 and ignores
		/// every other message. CancelInterception does not apply here.
		/// </summary>
		public void ProcessKeyPreview(ref Message m)
		{
			if (m.Msg != 257 && m.Msg != 261)
			{
				return;
			}
			switch ((int)m.WParam)
			{
			case 18:
				mSpecialKeyUp?.Invoke(SpecialKey.Alt);
				break;
			case 17:
				mSpecialKeyUp?.Invoke(SpecialKey.Ctrl);
				break;
			case 16:
				mSpecialKeyUp?.Invoke(SpecialKey.Shift);
				break;
			case 27:
				mSpecialKeyUp?.Invoke(SpecialKey.Esc);
				break;
			}
		}
	}
}
