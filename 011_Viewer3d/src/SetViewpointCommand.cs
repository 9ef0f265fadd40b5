using System;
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
    public class SetViewpointCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        protected bool mInverted;
        #endregion Attributes

        #region Constructors and Destructors
		//---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="pInverted">true if the viewpoint is inverted</param>
        public SetViewpointCommand([MarshalAs(UnmanagedType.U1)]bool pInverted)
            : base(false)
        {
            // Stored for derived commands; ExecuteViewpointCommand here does not read it.
            this.mInverted = pInverted;

            try
            {
                // Move-in step used by ComputeLength for every viewpoint command derived from this
                // class.
                this.mMoveInValue = 0.1f;
            }
            catch (System.Exception)
            {
                base.Dispose(true);

                throw;
            }
        }

        #endregion Constructors and Destructors

        #region Public Methods

        /// <summary>
        /// Returns false only when the control or its viewpoint manager is missing. It returns true
        /// even when no change was pending.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool ExecuteViewpointCommand(Viewer3dControl ppViewer3dControl)
        {
            // Sanity checks
            if (ppViewer3dControl == null)
            {
                return (false);
            }
            if (ppViewer3dControl.GetViewpointManager() == null)
            {
                return (false);
            }

            if (this.mTransformationChanged == true)
            {
                // Set the viewpoint to the viewpoint manager
                double lookDistance = this.mpTransformation.GetObservationDistance();

                // A non-zero move-in count adjusts the observation distance before the viewpoint
                // is set.
                if (this.mpTransformation.GetMoveInCount() != 0)
                {
                    lookDistance = this.ComputeLength(lookDistance, this.mpTransformation.GetMoveInCount(),
                                                      ppViewer3dControl.GetViewpointManager(), ppViewer3dControl.GetViewerPainter(),
                                                      ppViewer3dControl.GetViewerMouseManager());
                }
                ppViewer3dControl.GetViewpointManager().SetViewpoint(this.mpTransformation.GetObjectPose(), lookDistance);
            
                // Cleared after applying, so the same change is not re-applied on the next call.
                this.mTransformationChanged = false;
            }
            return (true);
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Create the transformation if it doesn't exist
        /// </summary>
        /// <param name="ppViewpointManager">the point of view manager</param>
        public override ManageTransformation GetManageTransformation(ViewpointManager ppViewpointManager,
                                                                     Viewer3dPainter ppPainter)
        {
            // The cast selects the three-argument overload, with no mouse manager.
            return(this.GetManageTransformation(ppViewpointManager, ppPainter, (Viewer3dMouseManagerBase)null));
        }

        /// <summary>
        /// Creates the viewpoint transformation on first use and loads it with the current
        /// viewpoint; the mouse manager then moves it, and the next ExecuteViewpointCommand
        /// applies it.
        /// </summary>
        public virtual unsafe ManageTransformation GetManageTransformation(ViewpointManager ppViewpointManager,
                                                                         Viewer3dPainter ppPainter,
                                                                         Viewer3dMouseManagerBase ppMouseManager)
        {
            if (this.mpTransformation == null)
            {
                this.mpTransformation = new ManageTransformation(this.mInverted, true, "Viewpoint");
            }

            // A change not yet applied is moved further rather than started again.
            if (!this.mTransformationChanged)
            {
                Pose3d* lpPose;
                double lDistance;
                tvmet.Vector3f lCenter;
                ppViewpointManager.GetViewpoint(&lpPose, &lDistance);
                ppViewpointManager.GetRotationCenter((float*)&lCenter);
                this.mpTransformation.UpdateTransformation(lpPose, lpPose, (float*)&lCenter, lDistance,
                                                           ppViewpointManager.GetFovAngle(), ppPainter);
                this.mTransformationChanged = true;
            }
            return (this.mpTransformation);
        }

        /// <summary>
        /// The look distance after pCount move-in steps: each step brings the eye mMoveInValue
        /// (a tenth) closer, or moves it as much away for negative counts. When the steps were
        /// made at a mouse position, the view also shifts so that the point under it stays put.
        /// </summary>
        internal unsafe double ComputeLength(double pLength, float pCount, ViewpointManager ppViewpointManager,
                                             Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager)
        {
            if (this.mpTransformation == null)
            {
                return (pLength);
            }
            double lFactor = System.Math.Pow(1.0 + this.mMoveInValue, pCount);
            System.Drawing.PointF lZoomPoint = (ppMouseManager != null) ? ppMouseManager.GetMouseZoomPoint() : new System.Drawing.PointF(-1, -1);
            if ((ppPainter != null) && (lZoomPoint.X >= 0) && (lZoomPoint.Y >= 0))
            {
                int* lpViewport = ppPainter.GetViewport();
                double lPixel2Mm = System.Math.Abs(pLength) * System.Math.Tan(ppViewpointManager.GetFovAngle() * System.Math.PI / 180.0) / (lpViewport[3] / 2);
                double lRight = (lZoomPoint.X - lpViewport[2] / 2.0) * lPixel2Mm * (1.0 - lFactor);
                double lUp = (lpViewport[3] / 2.0 - lZoomPoint.Y) * lPixel2Mm * (1.0 - lFactor);
                double* lpPose = Pose3d.Matrix(this.mpTransformation.GetObjectPose());
                // Camera right = up x look; up is column 0 and look column 2 of the pose.
                double lRx = lpPose[4] * lpPose[10] - lpPose[8] * lpPose[6];
                double lRy = lpPose[8] * lpPose[2] - lpPose[0] * lpPose[10];
                double lRz = lpPose[0] * lpPose[6] - lpPose[4] * lpPose[2];
                Pose3d.Translate(this.mpTransformation.GetObjectPose(), lRight * lRx + lUp * lpPose[0],
                                 lRight * lRy + lUp * lpPose[4], lRight * lRz + lUp * lpPose[8]);
            }
            return (pLength * lFactor);
        }

        public virtual void FitViewpointToScreen(Viewer3dControl ppViewer3dControl)
        {
            // Delegates the fitting entirely to the control.
            ppViewer3dControl.FitViewpointToScreen();
        }
        #endregion Public Methods

    }
}
