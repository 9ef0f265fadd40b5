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
		/// <summary>
		/// Reads the targets again from the engine, and the photos that see the selected one.
		/// </summary>
		private unsafe void LoadTargets()
		{
			DeleteTargets();
			mpSelectedFeature=null;
			if(mpPhotogrammetryManagerGui.IsSessionValid())
			{
				PhotogrammetryManager* lpManager=mpPhotogrammetryManagerGui.GetPhotogrammetryManager();
				mpFeatures=NativeModule.GetUncodedTargets(lpManager);
				for(int i=0;i<mpFeatures->size();i++)
				{
					if(mpFeatures->at(i)->is_selected)
					{
						mpSelectedFeature=mpFeatures->at(i);
					}
				}
				if(mpSelectedFeature!=null)
				{
					mpPoseObservingSelectedFeature=NativeModule.GetPosesObservingEntity(lpManager,mpSelectedFeature->id);
				}
			}
		}

		/// <summary>
		/// One sphere per target in its state colour (selected: selection colour, deactivated:
		/// black), and a line from the selected target to each photo that sees it.
		/// </summary>
		public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager,Viewer3dPainter ppPainter,Viewer3dMouseManagerBase ppMouseManager,Viewer3dCache ppCache)
		{
			LoadTargets();
			if(mpFeatures==null)
			{
				return true;
			}
			ppPainter.EnableLights(mEnableLight);
			tvmet.f lOffset=new tvmet.f(0,0,0);
			for(int i=0;i<mpFeatures->size();i++)
			{
				UncodedTarget* lpTarget=mpFeatures->at(i);
				Color3d lColor=lpTarget->is_selected ? mpSelectedColor : ( lpTarget->is_deactivated!=0 ? mpBlackColor : PhotogrammetryManagerGui.GetColorFromState(lpTarget->status,false) );
				ppPainter.DrawSphere((tvmet.Vector3f*)&lpTarget->position,sTargetRadius,lColor,true,false,(tvmet.Vector3f*)&lOffset);
			}
			if(mpSelectedFeature!=null)
			{
				DrawLinesTo(ppPainter,&mpSelectedFeature->position,mpPoseObservingSelectedFeature,mpSelectedColor);
			}
			return true;
		}

		/// <summary>
		/// Every target counts in the zoom fit.
		/// </summary>
		public override unsafe void GetCommandZoomFitInfo(ref ZoomFitAccumulator prZoomFitAccumulator)
		{
			LoadTargets();
			for(int i=0;mpFeatures!=null && i<mpFeatures->size();i++)
			{
				tvmet.f p=mpFeatures->at(i)->position;
				prZoomFitAccumulator.AddPoint(p.x,p.y,p.z);
			}
		}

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
