/*
 * Builds a viewpoint command bound to a TrackerManagerGui that records the caller's viewpoint and
 * zoom lock flags and ResetViewpoint value, with mFirstUpdate starting out true.
 */
namespace TrackerGui
{
    using System.Runtime.InteropServices;
    using Viewer3d;

    public class SetRigidBodyCreationViewpointCommand : SetViewpointCommand
    {
        protected TrackerManagerGui mpTrackerManagerGui;
        protected bool mFirstUpdate;
        protected bool mLockViewpoint;
        protected bool mLockZoom;
        protected ResetViewpoint mResetViewpoint;

        public SetRigidBodyCreationViewpointCommand(TrackerManagerGui ppTrackerManagerGui, [MarshalAs(UnmanagedType.U1)] bool pLockViewpoint, [MarshalAs(UnmanagedType.U1)] bool pLockZoom, ResetViewpoint pResetViewpoint) : base(true)
        {
            this.mpTrackerManagerGui = ppTrackerManagerGui;
            this.mFirstUpdate = true;
            this.mLockViewpoint = pLockViewpoint;
            this.mLockZoom = pLockZoom;
            this.mResetViewpoint = pResetViewpoint;
            try
            {
                // As in SetCTrackViewpointCommand, mMoveInValue becomes 0.1 and mActiveCommand is
                // cleared; should either assignment throw, the base part is disposed and the
                // exception rethrown.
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
