using System;
using System.Runtime.InteropServices;
using tvmet;

namespace Viewer3d
{
    public partial class ManageTransformation
    {
        /// <summary>
        /// Distance in pixels within which the pointer is over an arrow.
        /// </summary>
        private const double sArrowPickDistance = 5.0;

        /// <summary>
        /// Loads the transformation with the current poses, rotation centre (the object pose's
        /// position when null), distance and field of view. The move-in count and arrow
        /// displacement start again from zero, so each mouse step moves from the current state.
        /// </summary>
        public unsafe void UpdateTransformation(void* ppObjectPose, void* ppViewpoint, float* pRotationCenter, double pObservationDistance, double pFovAngle)
        {
            if (ppObjectPose != null)
            {
                Module1.SetPose(this.mpObjectPose, (Pose3d*)ppObjectPose);
            }
            if (ppViewpoint != null)
            {
                Module1.SetPose(this.mpViewpointPose, (Pose3d*)ppViewpoint);
            }
            float* lpCenter = (float*)this.mpRotationCenter;
            double* lpMatrix = Pose3d.Matrix(this.mpObjectPose);
            for (int i = 0; i < 3; i++)
            {
                lpCenter[i] = (pRotationCenter != null) ? pRotationCenter[i] : (float)lpMatrix[4 * i + 3];
            }
            mObservationDistance = pObservationDistance;
            mFovAngle = pFovAngle;
            mMoveInCount = 0.0f;
            mArrowDeplacementMM = 0.0;
        }

        /// <summary>
        /// Turns prSrcVector by pAngle radians about prRotationAxis (any length) into prDestVector.
        /// </summary>
        public static unsafe void Rotate(double pAngle, Vector3f* prRotationAxis, Vector3f* prSrcVector, Vector3f* prDestVector)
        {
            float* a = (float*)prRotationAxis;
            float* v = (float*)prSrcVector;
            double lNorm = Math.Sqrt(a[0] * a[0] + a[1] * a[1] + a[2] * a[2]);
            double x = a[0] / lNorm, y = a[1] / lNorm, z = a[2] / lNorm;
            double c = Math.Cos(pAngle), s = Math.Sin(pAngle);
            double lDot = x * v[0] + y * v[1] + z * v[2];
            double r0 = v[0] * c + (y * v[2] - z * v[1]) * s + x * lDot * (1 - c);
            double r1 = v[1] * c + (z * v[0] - x * v[2]) * s + y * lDot * (1 - c);
            double r2 = v[2] * c + (x * v[1] - y * v[0]) * s + z * lDot * (1 - c);
            float* d = (float*)prDestVector;
            d[0] = (float)r0;
            d[1] = (float)r1;
            d[2] = (float)r2;
        }

        /// <summary>
        /// Picks the arrow under the pointer (window coordinates, rows from the top): the arrow is
        /// then manipulated until released.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsMouseOverArrows(int pX, int pY)
        {
            mArrowManipulation = false;
            if (!mUsingArrows || (mpManipulationArrows == null) || (mpPainter == null))
            {
                return false;
            }
            double lY = mpPainter.GetViewport()[3] - pY;
            for (int i = 0; i < mpManipulationArrows.mArrowCount; i++)
            {
                double lSX, lSY, lEX, lEY;
                if (!ProjectArrow(i, &lSX, &lSY, &lEX, &lEY))
                {
                    continue;
                }
                double lDX = lEX - lSX, lDY = lEY - lSY;
                double lLength2 = lDX * lDX + lDY * lDY;
                double t = (lLength2 == 0) ? 0 : Math.Max(0, Math.Min(1, ((pX - lSX) * lDX + (lY - lSY) * lDY) / lLength2));
                double lPX = lSX + t * lDX - pX, lPY = lSY + t * lDY - lY;
                if (lPX * lPX + lPY * lPY <= sArrowPickDistance * sArrowPickDistance)
                {
                    mArrowManipulation = true;
                    mMovingArrowIndex = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the manipulated arrow by the part of the mouse motion along it on screen, in
        /// millimetres at the observation distance.
        /// </summary>
        public unsafe void MoveManipulationArrows(double pDeltaX, double pDeltaY)
        {
            if (!mArrowManipulation || (mpPainter == null))
            {
                return;
            }
            double lSX, lSY, lEX, lEY;
            if (!ProjectArrow(mMovingArrowIndex, &lSX, &lSY, &lEX, &lEY))
            {
                return;
            }
            double lDX = lEX - lSX, lDY = lEY - lSY;
            double lLength = Math.Sqrt(lDX * lDX + lDY * lDY);
            if (lLength == 0)
            {
                return;
            }
            // Mouse rows grow downwards, window rows upwards.
            double lAlong = (pDeltaX * lDX - pDeltaY * lDY) / lLength;
            double lPixel2Mm = Math.Abs(mObservationDistance) * Math.Tan(mFovAngle * Math.PI / 180.0) / (mpPainter.GetViewport()[3] / 2);
            mArrowDeplacementMM += lAlong * lPixel2Mm;
        }

        private unsafe bool ProjectArrow(int pIndex, double* prStartX, double* prStartY, double* prEndX, double* prEndY)
        {
            float* s = (float*)mpManipulationArrows.mpArrowStart + 3 * pIndex;
            float* e = (float*)mpManipulationArrows.mpArrowEnd + 3 * pIndex;
            double lZ;
            return NativeMethods.gluProject(s[0], s[1], s[2], mpPainter.GetModelViewMatrix(), mpPainter.GetProjectionMatrix(), mpPainter.GetViewport(), prStartX, prStartY, &lZ) != 0
                && NativeMethods.gluProject(e[0], e[1], e[2], mpPainter.GetModelViewMatrix(), mpPainter.GetProjectionMatrix(), mpPainter.GetViewport(), prEndX, prEndY, &lZ) != 0;
        }
    }

    public partial class ManipulationArrows
    {
        /// <summary>
        /// pArrowCount arrows, each a start and an end point (zero until placed by the painter).
        /// </summary>
        public unsafe ManipulationArrows(int pArrowCount)
        {
            mArrowCount = pArrowCount;
            mpArrowStart = (Vector3f*)Module1.calloc((uint)(12 * pArrowCount));
            mpArrowEnd = (Vector3f*)Module1.calloc((uint)(12 * pArrowCount));
            mpOnArrow = (double*)Module1.calloc((uint)(8 * pArrowCount));
            mArrowLineWidth = 2.0f;
            mArrowLineLength = 30.0f;
            mArrowHeadLength = 8.0f;
        }

        private unsafe void Tidy()
        {
            if (mpArrowStart != null)
            {
                Module1.free(mpArrowStart);
                mpArrowStart = null;
            }
            if (mpArrowEnd != null)
            {
                Module1.free(mpArrowEnd);
                mpArrowEnd = null;
            }
            if (mpOnArrow != null)
            {
                Module1.free(mpOnArrow);
                mpOnArrow = null;
            }
        }
    }
}
