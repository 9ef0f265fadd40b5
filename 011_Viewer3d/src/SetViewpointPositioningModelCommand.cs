/*
 * Viewpoint command tied to a positioning model and a sensor travel curve, with a running flag
 * taken from the caller. ExecuteViewpointCommand returns false when the control, its viewpoint
 * manager, its painter or the positioning model is missing. Otherwise it applies a pending
 * transformation to the viewpoint manager. The transformation comes from the inherited
 * GetManageTransformation, is created inverted because of base(true), and is moved by the mouse
 * manager in between.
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
    public class SetViewpointPositioningModelCommand : SetViewpointCommand
    {
        #region Attributes
        //---------------------------------------------------------------------
        private unsafe Set3d *mpPositioningModel;
        private unsafe Curves3d *mpSensorTravel;
        private bool mRunning;
        #endregion Attributes

        /// <summary>
        /// The viewpoint that frames the positioning model and the sensor's travel; pRunning
        /// while they are being acquired.
        /// </summary>
        public unsafe SetViewpointPositioningModelCommand(void* ppPositioningModel, void* ppSensorTravel, [MarshalAs(UnmanagedType.U1)] bool pRunning)
            : base(true)
        {
            this.mpPositioningModel = (Set3d*)ppPositioningModel;
            // Both pointers are cast as given. Only the positioning model is checked later, so a
            // null sensor travel still lets the viewpoint be applied.
            this.mpSensorTravel = (Curves3d*)ppSensorTravel;
            this.mRunning = pRunning;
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
            // Without the painter, ComputeLength could not read the viewport it needs for a zoom
            // at the mouse position.
            if ((ppViewer3dControl.GetViewpointManager() == null) ||
                (ppViewer3dControl.GetViewerPainter() == null))
			{
                return (false);
			}

            
            if (this.mpPositioningModel == null)
            {
                // Nothing to do
                return (false);
            }

            // A set flag means GetManageTransformation has already created mpTransformation and
            // loaded it from the current viewpoint.
            if (this.mTransformationChanged == true)
            {
                // Set the viewpoint to the viewpoint manager
                double lookDistance = this.mpTransformation.GetObservationDistance();

                if (this.mpTransformation.GetMoveInCount() != 0)
                {
                    // The count scales the distance by (1 + mMoveInValue) to the power of the
                    // count, for example 3 steps at 0.1 turn 200 into 266.2, and may translate the
                    // pose.
                    lookDistance = this.ComputeLength(lookDistance, this.mpTransformation.GetMoveInCount(),
                                                      ppViewer3dControl.GetViewpointManager(), ppViewer3dControl.GetViewerPainter(),
                                                      ppViewer3dControl.GetViewerMouseManager());
                }
                // The object pose is read after ComputeLength, so any shift toward the mouse point
                // is included in the viewpoint that gets set.
                ppViewer3dControl.GetViewpointManager().SetViewpoint(this.mpTransformation.GetObjectPose(), lookDistance);
            
                // Once the flag is cleared, the next GetManageTransformation starts again from the
                // viewpoint just set.
                this.mTransformationChanged = false;
            }
            // True is returned whenever the checks pass, even if no change was pending.
            return (true);
        }
        #endregion Public Methods
    }
}
