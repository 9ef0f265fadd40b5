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

	internal class DrawReferenceFrame : PhotogrammetryCommandBase
	{
		private Boolean				mNeedToDrawFeature;
		private Boolean				mNeedToDrawUnmeasuredFeature;

		private unsafe ReferenceFrameVector*			mpFrame;

		private ArrayList			mpColor;
		private Color3d				mpBlackColor;
		private Color3d				mpSelectedColor;
		private unsafe CodedTargetToDraw*		mpSelectedFeature;
		private unsafe PositionVector*			mpPoseObservingSelectedFeature;
		private ArrayList			mpLineColor;

		/// <summary>
		/// Passes true as the light flag. Only mNeedToDrawFeature is set from a parameter here.
		/// </summary>
		public unsafe DrawReferenceFrame(PhotogrammetryManagerGui ppPhotogrammetryManagerGui,
				Boolean pNeedToDrawFeature)
			: base(true,ppPhotogrammetryManagerGui)
		{
			mNeedToDrawFeature=pNeedToDrawFeature;


			mpFrame=(ReferenceFrameVector*)0;

			mpColor=new ArrayList();
			mpBlackColor=new Color3d(System.Drawing.Color.Black);
			mpSelectedColor=PhotogrammetryManagerGui.GetSelectedColor();

			mpSelectedFeature=(CodedTargetToDraw*)0;
			mpPoseObservingSelectedFeature=(PositionVector*)0;
			mpLineColor=new ArrayList();
		}

		/// <summary>
		/// Destroy the contents before deleting the pointer; clearing the field makes repeated
		/// calls harmless.
		/// </summary>
		private unsafe void DeleteReferenceFrame()
		{
			ReferenceFrameVector* lpFeatures=mpFrame;
			if(lpFeatures!=null)
			{
				NativeModule.DestroyReferenceFrameVector(lpFeatures);  // Call this function to delete only inside memory
				NativeModule.delete(lpFeatures); // This line delete the pointer memory
				mpFrame=null;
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
					DeleteReferenceFrame();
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
