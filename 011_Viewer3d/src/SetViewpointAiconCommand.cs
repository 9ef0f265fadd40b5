/*
 * Viewpoint command that applies a pending viewpoint transformation only when a positioning model
 * is present. It is built with true, so the ManageTransformation that the inherited
 * GetManageTransformation creates is inverted. That call creates the transformation and marks it
 * changed. The mouse manager then moves it, and ExecuteViewpointCommand applies it to the
 * control's viewpoint manager and clears the mark.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;
using OpenGl;


namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class SetViewpointAiconCommand : SetViewpointCommand
    {
        #region Attributes
        //---------------------------------------------------------------------
        private unsafe Set3d *mpPositioningModel;
        #endregion Attributes

        /// <summary>
        /// The viewpoint that frames the positioning model.
        /// </summary>
        public unsafe SetViewpointAiconCommand(void* ppPositioningModel)
            : base(true)
        {
            // A null model is accepted here and makes every later ExecuteViewpointCommand return
            // false.
            this.mpPositioningModel = (Set3d*)ppPositioningModel;
        }

        #region Public Methods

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

            
            // A missing model returns false like the failed checks above, while a present model
            // returns true even when nothing is pending.
            if (this.mpPositioningModel == null)
            {
                // Nothing to do
                return (false);
            }

	        
            // GetManageTransformation sets this flag to true only after it has created
            // mpTransformation, which is why the transformation is used below without a null
            // check.
            if (this.mTransformationChanged == true)
            {
                // Set the viewpoint to the viewpoint manager
                double lookDistance = this.mpTransformation.GetObservationDistance();

                // With no move-in steps, the observation distance is used unchanged. Otherwise
                // ComputeLength multiplies it by (1 + mMoveInValue) to the power of the count. For
                // example, with 0.1 and 2 steps, 500 becomes 605.
                if (this.mpTransformation.GetMoveInCount() != 0)
                {
                    lookDistance = this.ComputeLength(lookDistance, this.mpTransformation.GetMoveInCount(),
                                                      ppViewer3dControl.GetViewpointManager(), ppViewer3dControl.GetViewerPainter(),
                                                      ppViewer3dControl.GetViewerMouseManager());
                }
                // ComputeLength may translate the object pose toward the mouse zoom point, so the
                // pose is read only after that call.
                ppViewer3dControl.GetViewpointManager().SetViewpoint(this.mpTransformation.GetObjectPose(), lookDistance);
            
                // Clearing the flag makes the next GetManageTransformation reload the
                // transformation from the current viewpoint instead of moving it further.
                this.mTransformationChanged = false;
            }
            return (true);
        }
        #endregion Public Methods
    }
}
