/*
 * Viewpoint command that frames a 3D curves array and also records whether acquisition is running.
 * It refuses to act when the control, its viewpoint manager, its painter or the curves array is
 * missing. Otherwise it applies any pending transformation, prepared by the inherited
 * GetManageTransformation and moved by the mouse manager, through the control's viewpoint manager.
 * It is built with true, so that transformation is created inverted.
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
    public class SetViewpointCurve3dArrayCommand : SetViewpointCommand
    {
        #region Attributes
        //---------------------------------------------------------------------
        private unsafe Curves3dArray *mpCurve3dArray;
        private bool mRunning;
        #endregion Attributes

        /// <summary>
        /// The viewpoint that frames the 3D curves; pRunning while they are being acquired.
        /// </summary>
        public unsafe SetViewpointCurve3dArrayCommand(void* ppCurve3dArray, [MarshalAs(UnmanagedType.U1)] bool pRunning)
            : base(true)
        {
            // The array pointer is cast without a check. A null pointer makes
            // ExecuteViewpointCommand return false.
            this.mpCurve3dArray = (Curves3dArray*)ppCurve3dArray;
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
            // The painter is checked here as well as the manager, because ComputeLength reads the
            // painter's viewport when zooming at a mouse point.
            if ((ppViewer3dControl.GetViewpointManager() == null) ||
                (ppViewer3dControl.GetViewerPainter() == null))
			{
                return (false);
			}

            
            if (this.mpCurve3dArray == null)
            {
                // Nothing to do
                return (false);
            }

	        
            // Nothing happens unless GetManageTransformation has marked a change, and that method
            // creates mpTransformation before setting this flag.
            if (this.mTransformationChanged == true)
            {
                // Set the viewpoint to the viewpoint manager
                double lookDistance = this.mpTransformation.GetObservationDistance();

                // A negative count shrinks the distance: with mMoveInValue 0.1, one step back
                // turns 500 into 500 / 1.1, about 454.5.
                if (this.mpTransformation.GetMoveInCount() != 0)
                {
                    lookDistance = this.ComputeLength(lookDistance, this.mpTransformation.GetMoveInCount(),
                                                      ppViewer3dControl.GetViewpointManager(), ppViewer3dControl.GetViewerPainter(),
                                                      ppViewer3dControl.GetViewerMouseManager());
                }
                // The pose is taken after ComputeLength, which may have shifted it so that the
                // point under the mouse stays in place.
                ppViewer3dControl.GetViewpointManager().SetViewpoint(this.mpTransformation.GetObjectPose(), lookDistance);
            
                // Resetting the flag keeps a later call from applying the same change twice.
                this.mTransformationChanged = false;
            }
            // True means the control was usable and the array present, whether or not a change was
            // applied.
            return (true);
        }
        #endregion Public Methods

    }
}
