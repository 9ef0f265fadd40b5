namespace PhotogrammetryGui
{
	using System;
	using System.Windows.Forms;
	using Viewer3d;
	using ProcessGui;
	using MathLib;

	public class SetPhotoAcquisitionViewpointCommand: SetViewpointCommand
	{
		private PhotogrammetryManagerGui mpPhotogrammetryManagerGui;
		private Viewer3dPhotogrammetry	mpViewer3dPhotogrammetry;
		private Boolean mRunning;
		private	Boolean mLockZoom;
		private	Boolean mLockViewpoint;
		private Boolean mResetToDefault;
		private Boolean mResetToSelectedPose;
		private Boolean mResetToSelectedEntity;

		/// <summary>
		/// All flags are stored as given; the reset flags can later be merged by AddUnusedReset.
		/// </summary>
		public SetPhotoAcquisitionViewpointCommand (PhotogrammetryManagerGui ppPhotogrammetryManagerGui,
													Viewer3dPhotogrammetry ppViewer3dPhotogrammetry,
													Boolean pRunning,
													Boolean pLockZoom,
													Boolean pLockViewpoint,
													Boolean pResetToDefault,
													Boolean pResetToSelectedPose,
													Boolean pResetToSelectedEntity)
			: base(true)
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;
			mpViewer3dPhotogrammetry = ppViewer3dPhotogrammetry;
			mRunning=pRunning;
			mLockZoom=pLockZoom;
			mLockViewpoint=pLockViewpoint;
			mResetToDefault=pResetToDefault;
			mResetToSelectedPose=pResetToSelectedPose;
			mResetToSelectedEntity=pResetToSelectedEntity;
		}

		/// <summary>
		/// Runs the resets it was asked for, then clears them, so AddUnusedReset passes on only the
		/// ones not run yet. A locked viewpoint keeps its place; a locked zoom keeps its distance,
		/// so the default reset (a fit to the screen) is skipped under either lock.
		/// </summary>
		public override unsafe bool ExecuteViewpointCommand(Viewer3dControl ppViewer3dControl)
		{
			if( !mLockViewpoint && ppViewer3dControl != null && ppViewer3dControl.GetViewpointManager() != null )
			{
				if( mResetToDefault && !mLockZoom )
				{
					FitViewpointToScreen( ppViewer3dControl );
				}
				if( mpPhotogrammetryManagerGui.IsSessionValid() )
				{
					PhotogrammetryManager* lpManager = mpPhotogrammetryManagerGui.GetPhotogrammetryManager();
					cpe.pose_t* lpPose = Photogrammetry.cpp.Photogrammetry_GetSelectedPose( Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession( lpManager ) );
					cpe.entity_t* lpEntity = (cpe.entity_t*)lpManager->selection_list;
					// The view turns around the selected photo's centre or the selected target.
					if( mResetToSelectedPose && lpPose != null )
					{
						ppViewer3dControl.GetViewpointManager().SetRotationCenter( (tvmet.Vector3f*)&lpPose->center );
					}
					if( mResetToSelectedEntity && lpEntity != null )
					{
						ppViewer3dControl.GetViewpointManager().SetRotationCenter( (tvmet.Vector3f*)&lpEntity->position );
					}
				}
			}
			mResetToDefault = false;
			mResetToSelectedPose = false;
			mResetToSelectedEntity = false;
			return base.ExecuteViewpointCommand( ppViewer3dControl );
		}

		/// <summary>
		/// The OR only ever raises the caller's flags and never clears them, so resets from several
		/// commands add up.
		/// </summary>
		public unsafe void AddUnusedReset(Boolean* prResetToDefault, Boolean* prResetToSelectedPose, Boolean* prResetToSelectedEntity)
		{
			*prResetToDefault			|= mResetToDefault;
			*prResetToSelectedPose		|= mResetToSelectedPose;
			*prResetToSelectedEntity	|= mResetToSelectedEntity;
		}
	}
}
