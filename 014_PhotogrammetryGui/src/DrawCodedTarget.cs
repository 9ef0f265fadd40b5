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
	using Debug = System.Diagnostics.Debug;

	internal class DrawCodedTarget : PhotogrammetryCommandBase
	{
		private Boolean				mShowId;
		private  unsafe CodedTargetVector*			mpFeatures;
		private ArrayList			mpColor;
		private Color3d				mpBlackColor;
		private Color3d				mpSelectedColor;
		private unsafe CodedTargetToDraw*			mpSelectedFeature;
		private unsafe PositionVector*			mpPoseObservingSelectedFeature;
		private ArrayList			mpLineColor;

		/// <summary>
		/// Pointers start null so DeleteTargets is safe before any load; pShowId is kept for
		/// drawing.
		/// </summary>
		public unsafe DrawCodedTarget(PhotogrammetryManagerGui ppPhotogrammetryManagerGui,Boolean pShowId)
			: base(false,ppPhotogrammetryManagerGui)
		{
			mShowId=pShowId;
			mpFeatures=(CodedTargetVector*)0;

			mpColor=new ArrayList();
			mpBlackColor=new Color3d(System.Drawing.Color.Black);
			mpSelectedColor=PhotogrammetryManagerGui.GetSelectedColor();

			mpSelectedFeature=(CodedTargetToDraw*)0;
			mpPoseObservingSelectedFeature=(PositionVector*)0;
			mpLineColor=new ArrayList();
		}

		/// <summary>
		/// Contents are destroyed first, then the pointer is deleted, then the field is cleared so
		/// repeated calls do nothing.
		/// </summary>
		private unsafe void DeleteTargets()
		{
			CodedTargetVector* lpFeatures=mpFeatures;
			if(lpFeatures!=null)
			{
				NativeModule.DestroyCodedTargetVector(lpFeatures);  // Call this function to delete only inside memory
				NativeModule.delete(lpFeatures); // This line delete the pointer memory
				mpFeatures=null;
			}

			PositionVector* lpPose=mpPoseObservingSelectedFeature;
			if(lpPose!=null)
			{
				NativeModule.DestroyPositionVector(lpPose);
				NativeModule.delete(lpPose);
				mpPoseObservingSelectedFeature=null;
			}
		}

		/// <summary>
		/// Native targets are freed only on explicit disposal; the base dispose still runs if that
		/// throws.
		/// </summary>
		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] Boolean e)
		{
			if(e)
			{
				try
				{
					DeleteTargets();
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
