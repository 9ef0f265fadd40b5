/*
 * Keeps a 3D viewer's camera state. The state is a natively allocated Pose3d, a look distance,
 * projection settings and an optional rotation center held in unmanaged memory. Callers set the
 * pose and distance, then read back eye, target and up vectors, which are derived from elements of
 * the pose matrix. A SetViewpointCommand held by the manager builds ManageTransformation objects
 * and runs viewpoint updates against a Viewer3dControl. Dispose must be called to free the native
 * pose and rotation center; nothing else releases them.
 */
using System;

namespace Viewer3d
{
    public class ViewpointManager : IDisposable
    {
        /// <summary>
        /// Owned native pose. It is created in the constructor and destroyed and freed only by
        /// ReleaseNativeData.
        /// </summary>
        protected unsafe Pose3d* mpPose;
        protected double mLookDistance;
        protected double mFovAngle;
        protected double mAspectRatio;
        protected double mNearPlane;
        protected double mFarPlane;
        protected SetViewpointCommand mpViewpointCommand;
        /// <summary>
        /// Null means no explicit center is set, so GetRotationCenter falls back to the pose's
        /// target point.
        /// </summary>
        protected unsafe tvmet.Vector3f* mpRotationCenter;
        protected bool mTooNear;
        public unsafe ViewpointManager()
        {
            this.mpPose = null;
            this.mpViewpointCommand = null;
            this.mpRotationCenter = null;
            this.mTooNear = false;
            // If allocation returns null, mpPose stays null. Every later method that reads the
            // pose would then dereference null.
            Pose3d* pose = (Pose3d*)NativeMethods.Allocate(280u);
            try
            {
                if (pose != null)
                {
                    this.mpPose = NativeMethods.ConstructPose3d(pose);
                }
                else
                {
                    this.mpPose = null;
                }
            }
            catch
            {
                // Only a failing ConstructPose3d reaches here, so the raw block is freed without
                // running a destructor.
                NativeMethods.Free(pose);
                throw;
            }
            this.mpViewpointCommand = new SetViewpointCommand(true);
            // Default values. GetViewpoint multiplies the look distance into the eye position, and
            // the negative default places the eye on the opposite side of the target from the
            // matrix column it scales.
            this.mLookDistance = -10.0;
            this.mAspectRatio = 1.1884057971014492;
            this.mFovAngle = 30.0;
            this.mNearPlane = -10000.0;
            this.mFarPlane = 150000.0;
        }
        private unsafe void ReleaseNativeData()
        {
            if (this.mpPose != null)
            {
                // Destruct runs before Free because the pose was constructed in place. Setting the
                // pointers to null makes a repeated call do nothing.
                NativeMethods.DestructPose3d(this.mpPose);
                NativeMethods.Free(this.mpPose);
                this.mpPose = null;
            }
            if (this.mpRotationCenter != null)
            {
                NativeMethods.Free(this.mpRotationCenter);
                this.mpRotationCenter = null;
            }
        }
        /// <summary>
        /// The caller's pose is passed to AssignPose3d with the owned pose as the target, so the
        /// caller's pointer is not kept.
        /// </summary>
        public unsafe void SetViewpoint(Pose3d* prPose, double pDistance)
        {
            NativeMethods.AssignPose3d(this.mpPose, prPose);
            this.mLookDistance = pDistance;
        }
        /// <summary>
        /// Up comes from matrix elements 0, 4 and 8, and the target from 3, 7 and 11. The eye is
        /// the target plus distance times elements 2, 6 and 10, and it reads prTo, so prTo is
        /// written first. For example, with distance -10, elements (0,0,1) and target (1,2,3), the
        /// eye is (1,2,-7).
        /// </summary>
        public unsafe void GetViewpoint(tvmet.Vector3f* prFrom, tvmet.Vector3f* prTo, tvmet.Vector3f* prUp, double* prFovY)
        {
            ((float*)prUp)[0] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[0];
            ((float*)prUp)[1] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[4];
            ((float*)prUp)[2] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[8];
            ((float*)prTo)[0] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[3];
            ((float*)prTo)[1] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[7];
            ((float*)prTo)[2] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[11];
            ((float*)prFrom)[0] = (float)(this.mLookDistance * ((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[2] + ((float*)prTo)[0]);
            ((float*)prFrom)[1] = (float)(this.mLookDistance * ((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[6] + ((float*)prTo)[1]);
            ((float*)prFrom)[2] = (float)(this.mLookDistance * ((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[10] + ((float*)prTo)[2]);
            *prFovY = this.mFovAngle;
        }
        /// <summary>
        /// Hands out the internal pointer itself. It becomes invalid after Dispose.
        /// </summary>
        public unsafe void GetViewpoint(Pose3d** prPose, double* prDistance)
        {
            *prPose = this.mpPose;
            *prDistance = this.mLookDistance;
        }
        public unsafe void SetViewpointPose(Pose3d* prPose)
        {
            NativeMethods.AssignPose3d(this.mpPose, prPose);
        }
        public unsafe void GetViewpointPose(Pose3d** prPose)
        {
            *prPose = this.mpPose;
        }
        public void SetLookDistance(double pDistance)
        {
            this.mLookDistance = pDistance;
        }
        public double GetLookDistance()
        {
            return this.mLookDistance;
        }
        public void SetAspectRatio(double pAspectRatio)
        {
            this.mAspectRatio = pAspectRatio;
        }
        public double GetAspectRatio()
        {
            return this.mAspectRatio;
        }
        public double GetFovAngle()
        {
            return this.mFovAngle;
        }
        public void SetFovAngle(double pFov)
        {
            this.mFovAngle = pFov;
        }
        public double GetNearPlane()
        {
            return this.mNearPlane;
        }
        public double GetFarPlane()
        {
            return this.mFarPlane;
        }
        public bool IsTooNear()
        {
            return this.mTooNear;
        }
        public void SetTooNear(bool pTooNear)
        {
            this.mTooNear = pTooNear;
        }
        /// <summary>
        /// Replaces the command used by GetViewpointTransformation and ExecuteViewpointCommand.
        /// Passing null makes those calls throw.
        /// </summary>
        public void SetViewpointCommand(SetViewpointCommand ppCommand)
        {
            this.mpViewpointCommand = ppCommand;
        }
        public Viewer3dCommandBase GetViewpointCommand()
        {
            return this.mpViewpointCommand;
        }
        /// <summary>
        /// The transformation is built first, then given the supplied center.
        /// </summary>
        public unsafe ManageTransformation GetViewpointTransformation(tvmet.Vector3f* ppRotationCenter)
        {
            ManageTransformation manageTransformation = this.mpViewpointCommand.GetManageTransformation(this, null);
            manageTransformation.SetRotationCenter(ppRotationCenter);
            return manageTransformation;
        }
        public ManageTransformation GetViewpointTransformation(Viewer3dMouseManagerBase ppMouseManager)
        {
            return this.mpViewpointCommand.GetManageTransformation(this, null, ppMouseManager);
        }
        /// <summary>
        /// Returns false and writes the pose's target point when no center is set. Returns true
        /// after copying the stored center.
        /// </summary>
        public unsafe bool GetRotationCenter(float* ppRotationCenter)
        {
            if (this.mpRotationCenter == null)
            {
                ppRotationCenter[0] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[3];
                ppRotationCenter[1] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[7];
                ppRotationCenter[2] = (float)((double*)NativeMethods.GetPose3dMatrix(this.mpPose))[11];
                return false;
            }
            ppRotationCenter[0] = ((float*)this.mpRotationCenter)[0];
            ppRotationCenter[1] = ((float*)this.mpRotationCenter)[1];
            ppRotationCenter[2] = ((float*)this.mpRotationCenter)[2];
            return true;
        }
        /// <summary>
        /// The old center is freed before the new one is allocated. If allocation returns null, no
        /// center is stored and the target fallback applies.
        /// </summary>
        public unsafe void SetRotationCenter(tvmet.Vector3f* prRotationCenter)
        {
            if (this.mpRotationCenter != null)
            {
                NativeMethods.Free(this.mpRotationCenter);
                this.mpRotationCenter = null;
            }
            // Twelve bytes hold the three floats copied below.
            tvmet.Vector3f* center = (tvmet.Vector3f*)NativeMethods.Allocate(12u);
            tvmet.Vector3f* result;
            try
            {
                if (center != null)
                {
                    ((float*)center)[0] = ((float*)prRotationCenter)[0];
                    ((float*)center)[1] = ((float*)prRotationCenter)[1];
                    ((float*)center)[2] = ((float*)prRotationCenter)[2];
                    result = center;
                }
                else
                {
                    result = null;
                }
            }
            catch
            {
                NativeMethods.Free(center);
                throw;
            }
            this.mpRotationCenter = result;
        }
        /// <summary>
        /// Freeing the center makes GetRotationCenter fall back to the target point.
        /// </summary>
        public unsafe void ResetRotationCenterToViewpointCenter()
        {
            if (this.mpRotationCenter != null)
            {
                NativeMethods.Free(this.mpRotationCenter);
                this.mpRotationCenter = null;
            }
        }
        /// <summary>
        /// Activation, when requested, must happen before execution so the command runs in its
        /// activated state.
        /// </summary>
        public bool ExecuteViewpointCommand(Viewer3dControl ppViewer3dControl, bool pActivateCommand)
        {
            if (pActivateCommand)
            {
                this.mpViewpointCommand.ActivateCommand();
            }
            return this.mpViewpointCommand.ExecuteViewpointCommand(ppViewer3dControl);
        }
        /// <summary>
        /// Native memory is released only when disposing is true. A call with false frees nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeData();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
