/*
 * Draws each reference frame of the current session as three axis lines from its origin. Each
 * ExecuteCommand frees the previous native frame vector and fetches a new one from the engine.
 * mpFrame keeps that vector until the next draw or an explicit disposal. The three axis colours
 * are built on the first draw and reused after that.
 */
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

		/// <summary>
		/// Native frames from the last draw, owned by this command; null when nothing is loaded.
		/// </summary>
		private unsafe ReferenceFrameVector*			mpFrame;

		private ArrayList			mpColor;
		private Color3d				mpBlackColor;
		private Color3d				mpSelectedColor;
		private unsafe CodedTargetToDraw*		mpSelectedFeature;
		private unsafe PositionVector*			mpPoseObservingSelectedFeature;
		private ArrayList			mpLineColor;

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
		/// Setting mpFrame to null afterwards means a later call, such as the one in Dispose after
		/// a draw, does nothing.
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
		/// <summary>
		/// The three axes of each reference frame, 100 mm long, in red, green and blue; the
		/// frames that are not active are drawn at half length.
		/// </summary>
		public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager,Viewer3dPainter ppPainter,Viewer3dMouseManagerBase ppMouseManager,Viewer3dCache ppCache)
		{
			DeleteReferenceFrame();
			// Without a valid session mpFrame stays null after the delete above, so nothing is
			// drawn.
			if(!mpPhotogrammetryManagerGui.IsSessionValid())
			{
				return true;
			}
			mpFrame=NativeModule.GetReferenceFrames(mpPhotogrammetryManagerGui.GetPhotogrammetryManager());
			// The list is filled only once. Entry k colours axis k, so the list must keep exactly
			// three entries in this order.
			if(mpColor.Count==0)
			{
				mpColor.Add(new Color3d(Color.Red));
				mpColor.Add(new Color3d(Color.Lime));
				mpColor.Add(new Color3d(Color.Blue));
			}
			ppPainter.EnableLights(mEnableLight);
			tvmet.f lOffset=new tvmet.f(0,0,0);
			for(int i=0;i<mpFrame->size();i++)
			{
				ReferenceFrameToDraw* lpFrame=mpFrame->at(i);
				float lLength=lpFrame->is_active ? 100.0f : 50.0f;
				for(int lAxis=0;lAxis<3;lAxis++)
				{
					// axes holds three direction vectors one after another, so axis k reads
					// entries 3k to 3k+2. For example, with origin (10,0,0), first axis (1,0,0)
					// and an active frame, the end point is (110,0,0).
					tvmet.f lEnd=new tvmet.f(lpFrame->origin.x+lLength*lpFrame->axes[3*lAxis],lpFrame->origin.y+lLength*lpFrame->axes[3*lAxis+1],lpFrame->origin.z+lLength*lpFrame->axes[3*lAxis+2]);
					ppPainter.DrawLine((tvmet.Vector3f*)&lpFrame->origin,(tvmet.Vector3f*)&lEnd,(Color3d)mpColor[lAxis],(tvmet.Vector3f*)&lOffset);
				}
			}
			return true;
		}

		/// <summary>
		/// The finalizer path (e false) leaves mpFrame alone and only disposes the base.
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
