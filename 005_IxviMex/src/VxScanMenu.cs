using System;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// Summary description for VxScanMenu.
	/// </summary>
	public class VxScanMenu : IDisposable
	{

		#region Member Variables
		private VxScanMenuUpdate mpControlUpdate = null;
		private VxScanForm mpVxScanForm;
		#endregion

		#region Constructors
		/// <summary>
		/// Internal use constructor
		/// </summary>
		public VxScanMenu()
		{}
		#endregion 

		private void release()
		{}

		/// <summary>
		/// This function is used only for the VxScanForm to initialize itself.
		/// This function cannot be called in the constructor because it uses
		/// interfaces defined in VxScanForm.  Other callers of this class should not
		/// rely on the member variables being initialized, and should not use them.
		/// </summary>
		/// <param name="ppVxScanForm">An instance of a VxScanForm.  This is used by the class 
		/// to access thd VxScanForm interfaces, and should not be used for any other purpose.</param>
		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			// The updater is bound to the form's main menu strip here. Attaching again replaces it
			// with one for the new form.
			mpControlUpdate = new VxScanMenuUpdate(ppVxScanForm, ppVxScanForm.mpMainMenuStrip);
		}

		/// <summary>
		/// Update the controls based on the current mode.  This function should be called
		/// whenever something changes inside the program (mode, selections...), and may need updated controls.  
		/// </summary>
		public void Update()
		{
			// Before AttachVxScanForm has run this does nothing.
			if (null != mpControlUpdate)
			{
				mpControlUpdate.Update();
			}
		}

		/// <summary>
		/// Holds nothing to release, and the menu updater is not disposed here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
