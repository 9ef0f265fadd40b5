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
