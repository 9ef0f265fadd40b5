/*
 * Builds a viewpoint command bound to a TrackerManagerGui that keeps the caller's viewpoint and
 * zoom lock flags and ResetViewpoint value, with mFirstUpdate starting out true.
 */
namespace TrackerGui
{
    using System.Runtime.InteropServices;
    using Viewer3d;

    public class SetProbingViewpointCommand : SetViewpointCommand
    {
        protected TrackerManagerGui mpTrackerManagerGui;
        protected bool mFirstUpdate;
        protected bool mLockViewpoint;
        protected bool mLockZoom;
        protected ResetViewpoint mResetViewpoint;

        public SetProbingViewpointCommand(TrackerManagerGui ppTrackerManagerGui, [MarshalAs(UnmanagedType.U1)] bool pLockViewpoint, [MarshalAs(UnmanagedType.U1)] bool pLockZoom, ResetViewpoint pResetViewpoint) : base(true)
        {
            this.mpTrackerManagerGui = ppTrackerManagerGui;
            this.mFirstUpdate = true;
            this.mLockViewpoint = pLockViewpoint;
            this.mLockZoom = pLockZoom;
            this.mResetViewpoint = pResetViewpoint;
            try
            {
                // Unlike the CTrack and rigid-body commands, this constructor does not touch
                // mActiveCommand; if setting mMoveInValue to 0.1 throws, the base part is disposed
                // and the exception rethrown.
                this.mMoveInValue = 0.1f;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
