using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class SetStaticViewpointCommand : SetViewpointCommand
    {
        #region Attributes
        //---------------------------------------------------------------------
        protected unsafe Pose3d *mpPose;
        /// <summary>
        /// -99987 is compared exactly; any other value is passed as the look distance.
        /// </summary>
        double mLookDistance;
        #endregion Attributes

        /// <summary>
        /// The viewpoint of the given pose (copied) at the given look distance; -99987 keeps the
        /// current distance.
        /// </summary>
        public unsafe SetStaticViewpointCommand(Pose3d* ppPose, double pLookDistance)
            : base(true)
        {
            Pose3d* lpPose = (Pose3d*)Module1.@new(280u);
            this.mpPose = Module1.ConstructPose(lpPose);
            Module1.SetPose(this.mpPose, ppPose);
            this.mLookDistance = pLookDistance;
        }

        /// <summary>
        /// The default viewpoint (identity pose) at the current look distance.
        /// </summary>
        public unsafe SetStaticViewpointCommand()
            : base(true)
        {
            Pose3d* lpPose = (Pose3d*)Module1.@new(280u);
            this.mpPose = Module1.ConstructPose(lpPose);
            this.mLookDistance = -99987;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Release the pose held by the command
        /// </summary>
        private unsafe void ReleasePose()
        {
            Pose3d *lpPose = this.mpPose;
            if (lpPose != null)
            {
                Module1.DestroyPose(lpPose);
                // The field is nulled after freeing, so a second call does nothing.
                Module1.delete(lpPose);
                this.mpPose = null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteViewpointCommand(Viewer3dControl ppViewer3dControl)
        {
            // Sanity checks
            if (ppViewer3dControl == null)
            {
                return (false);
            }
            if ((ppViewer3dControl.GetViewpointManager() == null) ||
                (ppViewer3dControl.GetViewerPainter() == null))
			{
                return (false);
			}

            // Set the static viewpoint
            Pose3d *lpPose = this.mpPose;
            if (lpPose != null)
            {
	            // Change the camera postion
                if (this.mLookDistance != -99987)
                {
                    // Pose and distance are set together.
                    ppViewer3dControl.GetViewpointManager().SetViewpoint(lpPose, this.mLookDistance);
                }
                else
                {
                    // Only for a look distance of exactly -99987: the pose is set and no distance
                    // is passed.
                    ppViewer3dControl.GetViewpointManager().SetViewpointPose(lpPose);
                }

                // The pose is applied once, then destroyed. Later calls return true without
                // touching the viewpoint.
                lpPose = this.mpPose;
                if (lpPose != null)
                {
                    Module1.DestroyPose(lpPose);
                    Module1.delete(lpPose);
                }
                this.mpPose = null;
            }

            return (true);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Create the transformation if it doesn't exist
        /// </summary>
        /// <param name="ppViewpointManager">the point of view manager</param>
        public override ManageTransformation GetManageTransformation(ViewpointManager ppViewpointManager,
                                                                     Viewer3dPainter ppPainter,
                                                                     Viewer3dMouseManagerBase ppMouseManager)
        {
            // Do nothing; no transformation associated to that command
            return (null);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Dispose unmanaged resources held by the class
        /// </summary>
        /// <param name="e">e is false if the method is called during a garbage collection</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool e)
        {
            // If e is true we're called by "dispose" otherwise
            // we're called by finalizer
            if (e)
            {
                try
                {
                    // Pose release runs only on explicit dispose. The finally block still runs
                    // base cleanup if the release throws.
                    this.ReleasePose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path leaves the native pose alone and runs only base cleanup.
                base.Dispose(false);
            }
        }
    }
}
