using System;
using System.Drawing;

namespace Viewer3d
{
    /// <summary>
    /// The moves that the mouse modes apply to the requested transformations: rotation about the
    /// screen axes, spin about the look axis and pan, in the camera frame of each
    /// transformation's viewpoint and about its rotation centre. A viewpoint transformation is
    /// inverted: the camera moves opposite to the way the scene should appear to move.
    /// </summary>
    public unsafe abstract partial class Viewer3dMouseManagerBase
    {
        /// <summary>
        /// Rotation for one pixel of mouse motion.
        /// </summary>
        protected const double sDegreesPerPixel = 0.5;

        public delegate void ErrorRelayEventDelegate(String ppMessage);
        public event ErrorRelayEventDelegate ErrorRelayEvent;

        protected void raise_ErrorRelayEvent(String value0)
        {
            if (ErrorRelayEvent != null) ErrorRelayEvent(value0);
        }

        // Navigation circle drags (mouse mode 1): the previous and current points of the drag.
        private PointF mNavigationDownPoint = new PointF(-1, -1);
        private PointF mNavigationPreviousPoint;
        private PointF mNavigationPoint;

        /// <summary>
        /// Rotates by the mouse motion: horizontal about the screen's up axis, vertical about its
        /// right axis.
        /// </summary>
        protected void Rotation(Double pX, Double pY)
        {
            foreach (ManageTransformation lpTransformation in mpTransformationsArray)
            {
                if (lpTransformation.CanDoRotation())
                {
                    MoveTransformation(lpTransformation, pX * sDegreesPerPixel, pY * sDegreesPerPixel, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Spins about the look axis by the mouse motion.
        /// </summary>
        protected void RotationAroundLookTo(Double pDelta)
        {
            foreach (ManageTransformation lpTransformation in mpTransformationsArray)
            {
                if (lpTransformation.CanDoRotation())
                {
                    MoveTransformation(lpTransformation, 0, 0, pDelta * sDegreesPerPixel, 0, 0);
                }
            }
        }

        /// <summary>
        /// Pans so that the scene follows the pointer.
        /// </summary>
        protected void Translation(Double pX, Double pY)
        {
            foreach (ManageTransformation lpTransformation in mpTransformationsArray)
            {
                if (lpTransformation.CanDoTranslation())
                {
                    double lPixel2Mm = GetPixel2Mm(lpTransformation);
                    MoveTransformation(lpTransformation, 0, 0, 0, pX * lPixel2Mm, -pY * lPixel2Mm);
                }
            }
        }

        /// <summary>
        /// True when the drag started inside the navigation circle, centred on the control. Also
        /// records the drag's motion for the circle moves that take no position.
        /// </summary>
        public Boolean IsMouseInCircle()
        {
            if (mMouseDownPoint != mNavigationDownPoint)
            {
                mNavigationDownPoint = mMouseDownPoint;
                mNavigationPoint = mMouseDownPoint;
            }
            mNavigationPreviousPoint = mNavigationPoint;
            mNavigationPoint = mMousePoint;

            double lRadius = 0.35 * Math.Min(mpViewer3dControl.Width, mpViewer3dControl.Height);
            double lPixel2Mm = mpViewer3dControl.GetPixel2MmRatio();
            if (mCircleSizeMm > 0 && lPixel2Mm > 0)
            {
                lRadius = mCircleSizeMm * 0.5 / lPixel2Mm;
            }
            mCircleSize = lRadius;
            double lX = mMouseDownPoint.X - mpViewer3dControl.Width / 2.0;
            double lY = mMouseDownPoint.Y - mpViewer3dControl.Height / 2.0;
            mMouseInCircle = (lX * lX + lY * lY) <= lRadius * lRadius;
            return mMouseInCircle;
        }

        protected void RotateViewpoint(ManageTransformation ppTransformation)
        {
            RotateTransformation(ppTransformation);
        }

        protected void RotateTransformation(ManageTransformation ppTransformation)
        {
            MoveTransformation(ppTransformation, (mNavigationPoint.X - mNavigationPreviousPoint.X) * sDegreesPerPixel,
                               (mNavigationPoint.Y - mNavigationPreviousPoint.Y) * sDegreesPerPixel, 0, 0, 0);
        }

        protected void RotateTransformation(ManageTransformation ppTransformation, Int32 pPositionX, Int32 pPositionY)
        {
            MoveTransformation(ppTransformation, (pPositionX - mMousePoint.X) * sDegreesPerPixel,
                               (pPositionY - mMousePoint.Y) * sDegreesPerPixel, 0, 0, 0);
        }

        protected void SpinViewpoint(ManageTransformation ppTransformation)
        {
            SpinTransformation(ppTransformation);
        }

        protected void SpinTransformation(ManageTransformation ppTransformation)
        {
            MoveTransformation(ppTransformation, 0, 0, GetSpinAngle(mNavigationPreviousPoint, mNavigationPoint), 0, 0);
        }

        protected void SpinTransformation(ManageTransformation ppTransformation, Int32 pPositionX, Int32 pPositionY)
        {
            MoveTransformation(ppTransformation, 0, 0, GetSpinAngle(mMousePoint, new PointF(pPositionX, pPositionY)), 0, 0);
        }

        /// <summary>
        /// The angle in degrees swept about the control's centre from one point to the other,
        /// counter-clockwise on screen.
        /// </summary>
        private double GetSpinAngle(PointF pFrom, PointF pTo)
        {
            double lCenterX = mpViewer3dControl.Width / 2.0, lCenterY = mpViewer3dControl.Height / 2.0;
            double lAngle = Math.Atan2(lCenterY - pTo.Y, pTo.X - lCenterX) - Math.Atan2(lCenterY - pFrom.Y, pFrom.X - lCenterX);
            if (lAngle > Math.PI) lAngle -= 2 * Math.PI;
            if (lAngle < -Math.PI) lAngle += 2 * Math.PI;
            return lAngle * 180.0 / Math.PI;
        }

        /// <summary>
        /// Millimetres per pixel at the transformation's observation distance.
        /// </summary>
        private double GetPixel2Mm(ManageTransformation ppTransformation)
        {
            return Math.Abs(ppTransformation.GetObservationDistance()) * Math.Tan(ppTransformation.GetFovAngle() * Math.PI / 180.0)
                   / (mpViewer3dControl.Height / 2.0);
        }

        /// <summary>
        /// Moves the object pose: turns of pAboutUp, pAboutRight and pAboutLook degrees about the
        /// camera axes through the rotation centre, then a pan of pPanRight and pPanUp millimetres.
        /// </summary>
        private static void MoveTransformation(ManageTransformation ppTransformation, double pAboutUp, double pAboutRight, double pAboutLook, double pPanRight, double pPanUp)
        {
            double lSign = ppTransformation.IsInverted() ? -1.0 : 1.0;
            double* lpView = Pose3d.Matrix(ppTransformation.GetViewpointPose());
            double* lUp = stackalloc double[3];
            double* lLook = stackalloc double[3];
            double* lRight = stackalloc double[3];
            double* lCenter = stackalloc double[3];
            float* lpCenter = (float*)ppTransformation.GetRotationCenter();
            for (int i = 0; i < 3; i++)
            {
                lUp[i] = lpView[4 * i];
                lLook[i] = lpView[4 * i + 2];
                lCenter[i] = lpCenter[i];
            }
            lRight[0] = lUp[1] * lLook[2] - lUp[2] * lLook[1];
            lRight[1] = lUp[2] * lLook[0] - lUp[0] * lLook[2];
            lRight[2] = lUp[0] * lLook[1] - lUp[1] * lLook[0];

            Pose3d* lpPose = ppTransformation.GetObjectPose();
            const double lDegree = Math.PI / 180.0;
            if (pAboutUp != 0) Pose3d.Rotate(lpPose, lUp, lSign * pAboutUp * lDegree, lCenter);
            if (pAboutRight != 0) Pose3d.Rotate(lpPose, lRight, lSign * pAboutRight * lDegree, lCenter);
            if (pAboutLook != 0) Pose3d.Rotate(lpPose, lLook, lSign * pAboutLook * lDegree, lCenter);
            if (pPanRight != 0 || pPanUp != 0)
            {
                Pose3d.Translate(lpPose, lSign * (pPanRight * lRight[0] + pPanUp * lUp[0]),
                                 lSign * (pPanRight * lRight[1] + pPanUp * lUp[1]),
                                 lSign * (pPanRight * lRight[2] + pPanUp * lUp[2]));
            }
        }
    }
}
