namespace PhotogrammetryGui
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Viewer3d;
	using System.Collections;
	using ProcessGui;
	using System.Drawing;
	using MathLib;

	internal class DrawUncodedScaleBar : PhotogrammetryCommandBase
	{

		private Color3d				mpTextColor;
        private unsafe UncodedScaleBarVector*          mpScalebar;
		private ArrayList			mpColor;

		/// <summary>
		/// The scale bar vector starts null so DeleteFeatures is safe before any load.
		/// </summary>
		public unsafe DrawUncodedScaleBar(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
			: base(false,ppPhotogrammetryManagerGui)
		{
			mpTextColor=new Color3d(System.Drawing.Color.White);
			mpScalebar=(UncodedScaleBarVector*)0;

			mpColor=new ArrayList();
		}

		/// <summary>
		/// Contents are destroyed before the pointer is deleted; clearing the field makes a second
		/// call do nothing.
		/// </summary>
		private unsafe void DeleteFeatures()
		{
			UncodedScaleBarVector* lpFeatures=mpScalebar;
			if(lpFeatures!=null)
			{
				NativeModule.DestroyUncodedScaleBarVector(lpFeatures);  // Call this function to delete only inside memory
				NativeModule.delete(lpFeatures); // This line delete the pointer memory
				mpScalebar=null;
			}
		}

		/// <summary>
		/// Freed only on explicit disposal; the base is disposed even if freeing throws.
		/// </summary>
		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] Boolean e)
		{
			if(e)
			{
				try
				{
					DeleteFeatures();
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
