/*
 * Base user control whose virtual methods let a host ask a tool panel for its icon, title,
 * top-most flag, aspect ratio and size. The defaults are null, empty, true, 1.0 and the current
 * Size. Subclasses such as PositionControl override these, and they tell listeners about size
 * changes by calling raise_VxGenericToolControlSizeChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace UtilitiesGui
{
	public class VxGenericToolControl :  UserControl
	{
		public delegate void VxGenericToolControlSizeChangedDelegate();

	#region Protected Methods

		private VxGenericToolControlSizeChangedDelegate mSizeChangedDelegate;
		public event VxGenericToolControlSizeChangedDelegate VxGenericToolControlSizeChanged
		{
			// Both accessors are synchronized on the instance, so concurrent subscribe and
			// unsubscribe calls do not lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mSizeChangedDelegate = (VxGenericToolControlSizeChangedDelegate)Delegate.Combine(this.mSizeChangedDelegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mSizeChangedDelegate = (VxGenericToolControlSizeChangedDelegate)Delegate.Remove(this.mSizeChangedDelegate, value);
			}
		}
		protected void raise_VxGenericToolControlSizeChanged()
		{
			 // Copied to a local first, so a handler removed on another thread between the check
			 // and the call cannot leave a null to invoke.
			 VxGenericToolControlSizeChangedDelegate vx = this.mSizeChangedDelegate;
			 vx?.Invoke();
		}

	#endregion

		private System.ComponentModel.Container components;

		public VxGenericToolControl()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

		public virtual void UpdateControl()
		{
		}
		public virtual Icon GetControlIcon()
		{
			return null;
		}
		public virtual String GetControlTitle()
		{
			return "";
		}
		public virtual bool IsTopMost()
		{
			return true;
		}
		public virtual float GetAspectRatio()
		{
			return 1.0f;
		}
		public virtual Size GetControlSize()
		{
			return this.Size;
		}

		private void DisposeComponents()
		{
			//Required by the Windows Form Designer

			if (this.components != null)
			{
				((IDisposable)this.components).Dispose();
			}
		}
		private void InitializeComponent()
		{
			this.AutoScaleMode = AutoScaleMode.Font;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Base disposal runs in finally, so it still happens if DisposeComponents throws.
			if (disposing)
			{
				try
				{
					DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
