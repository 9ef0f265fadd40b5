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
