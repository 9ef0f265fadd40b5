using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using System.Resources ;

namespace ProcessGui
{
	// public delegate void ParametersChangedDelegate();  (a second copy of the one in ProcessDelegates.cs)

	/// <summary>
	/// This class is the base class for "parameter GUI" that must be associated to a c++ object
	/// The class store the parameter of the objet in a C++ struct (through generic functions
	/// get_args_via_parameters and set_args_via_parameters that take parameters as pointer arguments
	/// and a C++ function that use pointer on void to define the real parameters)
	/// In order to associate one parameter esay_gui object to another C++ object, there must be "functions wrapper"
	/// and the GUI must be configured in a specific manner.
	/// However this require to define the classe with the IGUINterface (which support set and get parameters)
	/// </summary>
	public abstract class ParametersGuiBase:IDisposable
	{
		public event ParametersChangedDelegate ParametersChanged;
		protected void raise_ParametersChanged(){
			ParametersChangedDelegate temp = ParametersChanged;
			if(temp!=null)
				temp();
		}
		protected GCHandle mHandle;
		// params gui form for testing
		private ParametersGuiForm mpParametersGuiForm;
		
		/// <summary>
		/// get the control. This control should be added to a user
		/// defined form
		/// </summary>
		/// <returns></returns>
		public  abstract Control GetControl();

		/// <summary>
		/// Get parameters function to be implemented in the derived class.
		/// basically this pointer is used to directly fill a derived C++ object
		/// </summary>
		/// <returns></returns>
		public abstract unsafe void* GetParameters();

		public abstract void UpdateInterface();
		public abstract void UpdateParameters();

		/// <summary>
		/// Constructor
		/// </summary>
		public ParametersGuiBase()
		{
			mpParametersGuiForm = null;	// will be created in ShowWindow
			// Pins this object in a handle so native code can pass back an integer and recover it
			// through Instance; freed only in Dispose(true).
			mHandle = GCHandle.Alloc(this);
			GCHandle lHandle = mHandle;
			GCHandle.ToIntPtr(lHandle);
		}

		public static ParametersGuiBase Instance(Int32 pHandle)
		{
			// The integer must be the value of a live handle from this class; after Dispose the
			// handle is freed and the lookup no longer holds.
			IntPtr lHandlePtr = new IntPtr(pHandle);
			GCHandle lHandle = GCHandle.FromIntPtr(lHandlePtr);
			ParametersGuiBase lpObject;
			lpObject = (ParametersGuiBase) lHandle.Target;
			return lpObject;
		}

		/// <summary>
		/// Reuses one form per object; each call attaches this editor again and shows it
		/// modelessly.
		/// </summary>
		public virtual void ShowWindow(String ppTitle)
		{
			// create the form
			if (mpParametersGuiForm == null)
			{
				mpParametersGuiForm = new ParametersGuiForm();
			}
			mpParametersGuiForm.Text = ppTitle;
			// add the control
			mpParametersGuiForm.AttachParametersGui(this);
			// display the window
			mpParametersGuiForm.Visible = true;
		}

		public virtual void DestroyWindow()
		{
			if (mpParametersGuiForm != null)
			{
				mpParametersGuiForm.Visible = false;
				if (mpParametersGuiForm != null) mpParametersGuiForm.Dispose();
				mpParametersGuiForm = null;
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Closes the form before freeing the handle, so Instance must not be called after Dispose.
		/// </summary>
		protected virtual void Dispose(bool pDispose)
		{
			if (pDispose)
			{
				DestroyWindow();
				mHandle.Free();
			}
		}
	}
}
