using System;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class SetRotatingViewpointCommand : SetViewpointCommand
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// The rotating step (index)
        /// </summary>
        private int mRotatingStep;

        /// <summary>
        /// The rotating step count
        /// </summary>
        private int mRotatingCount;

        /// <summary>
        /// Step degree (deg) to update the camera position
        /// </summary>
        private float mStepDegree;
        #endregion Attributes

        /// <summary>
        /// Turns the viewpoint about its up axis by pStepDegree at each drawing, pRotatingCount
        /// times, for at most pTimeoutMs milliseconds.
        /// </summary>
        public SetRotatingViewpointCommand(int pRotatingCount, float pStepDegree, int pTimeoutMs)
            : base(true)
        {
            this.mRotatingStep = 0;
            this.mRotatingCount = pRotatingCount;
            this.mStepDegree = pStepDegree;
            this.mTimeout = pTimeoutMs;
        }

        public override unsafe bool ExecuteViewpointCommand(Viewer3dControl ppViewer3dControl)
        {
            if ((ppViewer3dControl == null) || (ppViewer3dControl.GetViewpointManager() == null))
            {
                return (false);
            }
            if (this.mActiveCommand && (this.mRotatingStep < this.mRotatingCount))
            {
                Pose3d* lpPose;
                ppViewer3dControl.GetViewpointManager().GetViewpointPose(&lpPose);
                double* lpMatrix = Pose3d.Matrix(lpPose);
                double* lUp = stackalloc double[3];
                double* lCenter = stackalloc double[3];
                for (int i = 0; i < 3; i++)
                {
                    lUp[i] = lpMatrix[4 * i];
                    lCenter[i] = lpMatrix[4 * i + 3];
                }
                Pose3d.Rotate(lpPose, lUp, this.mStepDegree * System.Math.PI / 180.0, lCenter);
                this.mRotatingStep++;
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

        /// <summary>
        /// Fires once. After the timeout the command deactivates and asks for one refresh, e.g. a
        /// timeout of 500 ms and 600 ms elapsed. Otherwise prNeedRefresh is left as the caller set
        /// it.
        /// </summary>
        public override unsafe void NeedRefresh(System.TimeSpan pEllapsedTime, bool* prNeedRefresh)
        {
            if (mActiveCommand == true &&
                pEllapsedTime.TotalMilliseconds > this.mTimeout)
            {
                this.mActiveCommand = false;
                *prNeedRefresh = true;
            }
        }
    }
}
