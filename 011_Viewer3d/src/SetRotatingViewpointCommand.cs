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
