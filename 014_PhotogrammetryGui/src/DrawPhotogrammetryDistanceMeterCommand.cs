/*
 * A viewer command that, once active, asks the viewer for one refresh after its timeout has passed
 * and then turns itself off.
 */
namespace PhotogrammetryGui
{
	using System;
	using System.Windows.Forms;
	using MathLib;
	using ProcessGui;
	using TimeSpan = System.TimeSpan;

	internal class DrawPhotogrammetryDistanceMeterCommand : PhotogrammetryCommandBase
    {

		private int		mLastPoseId;

		private Boolean	mLastPoseIdValid;

		public DrawPhotogrammetryDistanceMeterCommand(PhotogrammetryManagerGui ppPhotogrammetryManagerGui,int pTimeOutMs) : base(false,ppPhotogrammetryManagerGui)
		{
			mLastPoseId=0;
			mLastPoseIdValid=true;

			Boolean lSuccess=false;

			try
			{
				mTimeout=pTimeOutMs;

				mActiveCommand=false;

				lSuccess=true;
			}
			finally
			{
				// Disposes the base only if the constructor did not reach its end.
				if(!lSuccess)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe override void NeedRefresh(TimeSpan pEllapsedTime, Boolean* prNeedRefresh)
		{		
			// The test is strictly greater: with mTimeout 500, an elapsed 500 ms does nothing and
			// 501 ms refreshes. Later calls do nothing until mActiveCommand is set again.
			if (mActiveCommand && pEllapsedTime.TotalMilliseconds > mTimeout)
			{
				mActiveCommand = false;
				*prNeedRefresh = true;
			}
		}
	}
}
