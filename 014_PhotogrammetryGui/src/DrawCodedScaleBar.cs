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

	internal class DrawCodedScaleBar : PhotogrammetryCommandBase
	{
		private Boolean				mNeedToDrawFeature;
		private Color3d				mpTextColor;
		private unsafe CodedScaleBarVector*			mpScalebar;
		private ArrayList			mpColor;
		private Color3d				mpBlackColor;
		private Color3d				mpSelectedColor;
		private unsafe CodedTargetToDraw*		mpSelectedFeature;
		private unsafe PositionVector*			mpPoseObservingSelectedFeature;
		private ArrayList			mpLineColor;

		/// <summary>
		/// This command passes true as the light flag, unlike the uncoded scale bar command.
		/// </summary>
		public unsafe DrawCodedScaleBar(PhotogrammetryManagerGui ppPhotogrammetryManagerGui,Boolean pNeedToDrawFeature)
			: base(true,ppPhotogrammetryManagerGui)
		{
			mNeedToDrawFeature=pNeedToDrawFeature;
			mpTextColor=new Color3d(System.Drawing.Color.White);
			mpScalebar=(CodedScaleBarVector*)0;

			mpColor=new ArrayList();
			mpBlackColor=new Color3d(System.Drawing.Color.Black);
			mpSelectedColor=PhotogrammetryManagerGui.GetSelectedColor();

			mpSelectedFeature=(CodedTargetToDraw*)0;
			mpPoseObservingSelectedFeature=(PositionVector*)0;
			mpLineColor=new ArrayList();
		}

		/// <summary>
		/// Destroy the contents, then delete the pointer, then clear the field, so repeated calls
		/// are harmless.
		/// </summary>
		private unsafe void DeleteFeatures()
		{
			CodedScaleBarVector* lpFeatures=mpScalebar;
			if(lpFeatures!=null)
			{
				NativeModule.DestroyCodedScaleBarVector(lpFeatures);  // Call this function to delete only inside memory
				NativeModule.delete(lpFeatures); // This line delete the pointer memory
				mpScalebar=null;
			}
		}

		/// <summary>
		/// Native scale bars are freed only on explicit disposal; the finally block still disposes
		/// the base.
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
			mpScalebar=NativeModule.GetCodedScaleBars(mpPhotogrammetryManagerGui.GetPhotogrammetryManager());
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
