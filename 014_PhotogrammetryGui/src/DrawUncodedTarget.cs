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

	internal class DrawUncodedTarget: PhotogrammetryCommandBase
	{
		private unsafe UncodedTargetVector*			mpFeatures;
		private ArrayList			mpColor;
		private Color3d				mpBlackColor;
		private Color3d				mpSelectedColor;
		private unsafe UncodedTarget*	mpSelectedFeature;
		private unsafe PositionVector*			mpPoseObservingSelectedFeature;
		private ArrayList			mpLineColor;

		/// <summary>
		/// Pointers start null so DeleteTargets can run before anything was loaded.
		/// </summary>
		public unsafe DrawUncodedTarget(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
			: base(false,ppPhotogrammetryManagerGui)
		{
			mpFeatures=(UncodedTargetVector*)0;

			mpColor=new ArrayList();
			mpBlackColor=new Color3d(System.Drawing.Color.Black);
			mpSelectedColor=PhotogrammetryManagerGui.GetSelectedColor();

			mpSelectedFeature=(UncodedTarget*)0;
			mpPoseObservingSelectedFeature=(PositionVector*)0;
			mpLineColor=new ArrayList();
		}

		/// <summary>
		/// Each native vector needs its contents destroyed before the pointer itself is deleted.
		/// Fields are reset to null so a second call does nothing.
		/// </summary>
		private unsafe void DeleteTargets()
		{
			UncodedTargetVector* lpFeatures=mpFeatures;
			if(lpFeatures!=null)
			{
				NativeModule.DestroyUncodedTargetVector(lpFeatures);  // Call this function to delete only inside memory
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
		/// Native memory is released only when disposing explicitly; the finally block makes sure
		/// the base is disposed even if the release throws.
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
