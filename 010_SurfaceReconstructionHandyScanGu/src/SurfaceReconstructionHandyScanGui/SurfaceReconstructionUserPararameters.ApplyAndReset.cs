namespace SurfaceReconstructionHandyScanGui
{
	public partial class SurfaceReconstructionUserPararameters
	{
		/// <summary>
		/// Writes the edited debug box, and whether it is used, into the process; the edits are
		/// then no longer pending.
		/// </summary>
		public unsafe void ApplyParameters()
		{
			if (mpProcess != null)
				SurfaceReconstructionBase.SetDebugBoundingBox(mpProcess, mpBoundingBox, mDebugBoundingBoxActivated);
			mMovingBoundingBox = false;
			SetParametersChanged(false);
		}

		/// <summary>
		/// Drops the edits: the box is the process's again, and it is not being moved.
		/// </summary>
		public unsafe void ResetParameters()
		{
			if (mpProcess != null)
				SurfaceReconstructionBase.GetDebugBoundingBox(mpProcess, mpBoundingBox);
			mMovingBoundingBox = false;
			SetParametersChanged(false);
		}
	}
}
