/*
 * Builds a viewpoint command bound to a TrackerManagerGui that keeps the caller's viewpoint and
 * zoom lock flags and ResetViewpoint value, with mFirstUpdate starting out true.
 */
namespace TrackerGui
{
    using System.Runtime.InteropServices;
    using Viewer3d;

    public class SetCTrackViewpointCommand : SetViewpointCommand
    {
        protected TrackerManagerGui mpTrackerManagerGui;
        protected bool mFirstUpdate;
        protected bool mLockViewpoint;
        protected bool mLockZoom;
        protected ResetViewpoint mResetViewpoint;

        public SetCTrackViewpointCommand(TrackerManagerGui ppTrackerManagerGui, [MarshalAs(UnmanagedType.U1)] bool pLockViewpoint, [MarshalAs(UnmanagedType.U1)] bool pLockZoom, ResetViewpoint pResetViewpoint) : base(true)
        {
            this.mpTrackerManagerGui = ppTrackerManagerGui;
            this.mFirstUpdate = true;
            this.mLockViewpoint = pLockViewpoint;
            this.mLockZoom = pLockZoom;
            this.mResetViewpoint = pResetViewpoint;
            try
            {
                // mMoveInValue is fixed at 0.1 and mActiveCommand is cleared; if either step
                // throws, the base part is disposed before the exception is rethrown.
                this.mMoveInValue = 0.1f;
                this.mActiveCommand = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
