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
		/// <summary>
		/// A line between the two targets of each scale bar, in the selection colour when the bar
		/// is selected.
		/// </summary>
		public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager,Viewer3dPainter ppPainter,Viewer3dMouseManagerBase ppMouseManager,Viewer3dCache ppCache)
		{
			DeleteFeatures();
			if(!mpPhotogrammetryManagerGui.IsSessionValid())
			{
				return true;
			}
			mpScalebar=NativeModule.GetUncodedScaleBars(mpPhotogrammetryManagerGui.GetPhotogrammetryManager());
			ppPainter.EnableLights(mEnableLight);
			tvmet.f lOffset=new tvmet.f(0,0,0);
			for(int i=0;i<mpScalebar->size();i++)
			{
				ScaleBarToDraw* lpBar=mpScalebar->at(i);
				Color3d lColor=lpBar->is_selected ? PhotogrammetryManagerGui.GetSelectedColor() : mpTextColor;
				ppPainter.DrawLine((tvmet.Vector3f*)&lpBar->first,(tvmet.Vector3f*)&lpBar->second,lColor,(tvmet.Vector3f*)&lOffset);
			}
			return true;
		}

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
