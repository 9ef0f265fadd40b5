/*
 * Wraps a single native console logger pointer shared by the whole process through static methods.
 * Show creates the console on its first call and re-shows it afterwards, while Hide does nothing
 * until the console exists. Instances carry no state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UtilitiesGui
{
	public partial class VxConsoleNET : IDisposable
	{
		protected unsafe static CConsoleLoggerEx* mpConsole = null;

		public unsafe static void Show()
		{
			if (VxConsoleNET.mpConsole != null)
			{
				VxConsole.VxConsoleShow(VxConsoleNET.mpConsole);
				return;
			}
			// No show call follows, because Init's console opens shown.
			VxConsoleNET.Init();
		}

		public unsafe static void Hide()
		{
			if (VxConsoleNET.mpConsole != null)
			{
				VxConsole.VxConsoleHide(VxConsoleNET.mpConsole);
			}
		}

		/// <summary>
		/// Creates the shared console, which opens shown.
		/// </summary>
		private unsafe static void Init()
		{
			VxConsoleNET.mpConsole = VxConsole.VxConsoleCreate();
		}

		protected VxConsoleNET(VxConsoleNET ppArg)
		{
		}

		protected VxConsoleNET()
		{
		}

		private void Destroy()
		{
		}

		[SpecialName]
		protected VxConsoleNET op_Assign(VxConsoleNET ppArg)
		{
			return this;
		}

		/// <summary>
		/// Dispose(true) does nothing, and Dispose(false) calls the empty Destroy; neither touches
		/// the static console.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
		{
			if (!e)
			{
				this.Destroy();
				return;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
