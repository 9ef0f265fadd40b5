/*
 * Holds the state of one interactive transformation: an object pose, a viewpoint pose, a rotation
 * center, two pairs of mouse poses, an observation distance, a field-of-view angle, flags that
 * allow translation, rotation and move-in, and optional manipulation arrows. Each constructor
 * allocates the poses and the rotation center through Module1, and Tidy frees them when Dispose
 * runs. Callers fill the state through the UpdateTransformation overloads. They then work on the
 * native objects through the getter pointers or the write-through setters. Pointers obtained from
 * the getters are freed and the fields set to null by Dispose, so they must not be used after it.
 */
using System;
using System.Runtime.InteropServices;
using tvmet;

namespace Viewer3d {
    public partial class ManageTransformation : IDisposable
    {
        /// <summary>
        /// Set at construction, reported by IsInverted and changed by SetInverted.
        /// </summary>
        private bool mInvert;
        /// <summary>
        /// Only the second constructor can set this to true; the other two leave it false.
        /// </summary>
        private bool mViewpointTransformation;
        /// <summary>
        /// Stays null until the UpdateTransformation overload that takes a painter is called.
        /// </summary>
        private Viewer3dPainter mpPainter;
        /// <summary>
        /// Owned natively by this instance: built in place by each constructor, then destructed and
        /// deleted by Tidy.
        /// </summary>
        private unsafe Pose3d* mpObjectPose;
        private unsafe Pose3d* mpViewpointPose;
        /// <summary>
        /// Only allocated, with no constructor call, unlike the poses; Tidy frees it with delete
        /// alone.
        /// </summary>
        private unsafe Vector3f* mpRotationCenter;
        /// <summary>
        /// Two pairs of native poses, one for the object and one for the viewpoint, each allocated
        /// and freed like mpObjectPose.
        /// </summary>
        private unsafe Pose3d* mpMousePoseOne;
        private unsafe Pose3d* mpMousePoseTwo;
        private unsafe Pose3d* mpMouseViewpointPoseOne;
        private unsafe Pose3d* mpMouseViewpointPoseTwo;
        /// <summary>
        /// No constructor assigns this, so it starts at the C# default of 0 and changes only
        /// through AddMoveInCount.
        /// </summary>
        private float mMoveInCount;
        /// <summary>
        /// Every constructor sets this to 500; SetObservationDistance can replace it without any
        /// range check.
        /// </summary>
        private double mObservationDistance;
        private double mFovAngle;
        /// <summary>
        /// All three flags start true. They change through the Enable methods or the eight-argument
        /// UpdateTransformation.
        /// </summary>
        private bool mCanDoTranslation;
        private bool mCanDoRotation;
        private bool mCanDoMoveIn;
        private bool mArrowManipulation;
        private bool mUsingArrows;
        /// <summary>
        /// Non-null only when the first constructor got a positive arrow count, and mUsingArrows is
        /// true in exactly that case.
        /// </summary>
        private ManipulationArrows mpManipulationArrows;
        private double mArrowDeplacementMM;
        private int mMovingArrowIndex;
        private string mpName;

        /// <summary>
        /// The only constructor that can create manipulation arrows; the viewpoint flag is always
        /// false here.
        /// </summary>
        public unsafe ManageTransformation([MarshalAs(UnmanagedType.U1)] bool pInvert, int pArrowCount, string ppName)
        {
            mInvert = pInvert;
            mViewpointTransformation = false;
            mpPainter = null;
            this.mpObjectPose = null;
            this.mpViewpointPose = null;
            this.mpRotationCenter = null;
            mObservationDistance = 500.0;
            mFovAngle = 30.0;
            mCanDoTranslation = true;
            mCanDoRotation = true;
            mCanDoMoveIn = true;
            mArrowManipulation = false;
            mUsingArrows = false;
            mpManipulationArrows = null;
            mArrowDeplacementMM = 0.0;
            mMovingArrowIndex = 0;
            mpName = ppName;
            // Allocates raw memory through Module1.@new, then builds the pose in place with
            // ConstructPose. If ConstructPose throws, constructed stays false and the finally
            // block frees the raw block before the exception leaves the constructor. A null
            // allocation skips construction and leaves the field null, which Tidy tolerates.
            Pose3d* ptr = (Pose3d*)Module1.@new(280u);
            bool constructed = false;
            Pose3d* tr;
            try
            {
                tr = (ptr != null) ? Module1.ConstructPose(ptr) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr);
                }
            }
            // Assigned only after the try completes, so the field never holds a block whose
            // construction failed.
            this.mpObjectPose = tr;
            Pose3d* ptr2 = (Pose3d*)Module1.@new(280u);
            bool constructed2 = false;
            Pose3d* tr2;
            try
            {
                tr2 = (ptr2 != null) ? Module1.ConstructPose(ptr2) : null;
                constructed2 = true;
            }
            finally
            {
                if (!constructed2)
                {
                    Module1.delete(ptr2);
                }
            }
            this.mpViewpointPose = tr2;
            // Twelve bytes matches the declared Size of Vector3f.
            Vector3f* ptr3 = (Vector3f*)Module1.@new(12u);
            this.mpRotationCenter = ptr3;
            Pose3d* ptr4 = (Pose3d*)Module1.@new(280u);
            bool constructed4 = false;
            Pose3d* tr4;
            try
            {
                tr4 = (ptr4 != null) ? Module1.ConstructPose(ptr4) : null;
                constructed4 = true;
            }
            finally
            {
                if (!constructed4)
                {
                    Module1.delete(ptr4);
                }
            }
            // The four mouse poses repeat the same allocate, construct and roll-back steps as the
            // object and viewpoint poses.
            this.mpMousePoseOne = tr4;
            Pose3d* ptr5 = (Pose3d*)Module1.@new(280u);
            bool constructed5 = false;
            Pose3d* tr5;
            try
            {
                tr5 = (ptr5 != null) ? Module1.ConstructPose(ptr5) : null;
                constructed5 = true;
            }
            finally
            {
                if (!constructed5)
                {
                    Module1.delete(ptr5);
                }
            }
            this.mpMousePoseTwo = tr5;
            Pose3d* ptr6 = (Pose3d*)Module1.@new(280u);
            bool constructed6 = false;
            Pose3d* tr6;
            try
            {
                tr6 = (ptr6 != null) ? Module1.ConstructPose(ptr6) : null;
                constructed6 = true;
            }
            finally
            {
                if (!constructed6)
                {
                    Module1.delete(ptr6);
                }
            }
            this.mpMouseViewpointPoseOne = tr6;
            Pose3d* ptr7 = (Pose3d*)Module1.@new(280u);
            bool constructed7 = false;
            Pose3d* tr7;
            try
            {
                tr7 = (ptr7 != null) ? Module1.ConstructPose(ptr7) : null;
                constructed7 = true;
            }
            finally
            {
                if (!constructed7)
                {
                    Module1.delete(ptr7);
                }
            }
            this.mpMouseViewpointPoseTwo = tr7;
            // A zero or negative count leaves mUsingArrows false and GetManipulationArrows
            // returning null.
            if (pArrowCount > 0)
            {
                mpManipulationArrows = new ManipulationArrows(pArrowCount);
                mUsingArrows = true;
            }
        }

        /// <summary>
        /// Allocates the same native objects as the other constructors but never creates arrows. It
        /// is the only constructor that takes the viewpoint-transformation flag from its caller.
        /// </summary>
        public unsafe ManageTransformation([MarshalAs(UnmanagedType.U1)] bool pInvert, [MarshalAs(UnmanagedType.U1)] bool pViewpointTransformation, string ppName)
        {
            mInvert = pInvert;
            mViewpointTransformation = pViewpointTransformation;
            mpPainter = null;
            this.mpObjectPose = null;
            this.mpViewpointPose = null;
            this.mpRotationCenter = null;
            mObservationDistance = 500.0;
            mFovAngle = 30.0;
            mCanDoTranslation = true;
            mCanDoRotation = true;
            mCanDoMoveIn = true;
            mArrowManipulation = false;
            mUsingArrows = false;
            mpManipulationArrows = null;
            mArrowDeplacementMM = 0.0;
            mMovingArrowIndex = 0;
            mpName = ppName;
            Pose3d* ptr = (Pose3d*)Module1.@new(280u);
            bool constructed = false;
            Pose3d* tr;
            try
            {
                tr = (ptr != null) ? Module1.ConstructPose(ptr) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr);
                }
            }
            this.mpObjectPose = tr;
            Pose3d* ptr2 = (Pose3d*)Module1.@new(280u);
            bool constructed2 = false;
            Pose3d* tr2;
            try
            {
                tr2 = (ptr2 != null) ? Module1.ConstructPose(ptr2) : null;
                constructed2 = true;
            }
            finally
            {
                if (!constructed2)
                {
                    Module1.delete(ptr2);
                }
            }
            this.mpViewpointPose = tr2;
            Vector3f* ptr3 = (Vector3f*)Module1.@new(12u);
            this.mpRotationCenter = ptr3;
            Pose3d* ptr4 = (Pose3d*)Module1.@new(280u);
            bool constructed4 = false;
            Pose3d* tr4;
            try
            {
                tr4 = (ptr4 != null) ? Module1.ConstructPose(ptr4) : null;
                constructed4 = true;
            }
            finally
            {
                if (!constructed4)
                {
                    Module1.delete(ptr4);
                }
            }
            this.mpMousePoseOne = tr4;
            Pose3d* ptr5 = (Pose3d*)Module1.@new(280u);
            bool constructed5 = false;
            Pose3d* tr5;
            try
            {
                tr5 = (ptr5 != null) ? Module1.ConstructPose(ptr5) : null;
                constructed5 = true;
            }
            finally
            {
                if (!constructed5)
                {
                    Module1.delete(ptr5);
                }
            }
            this.mpMousePoseTwo = tr5;
            Pose3d* ptr6 = (Pose3d*)Module1.@new(280u);
            bool constructed6 = false;
            Pose3d* tr6;
            try
            {
                tr6 = (ptr6 != null) ? Module1.ConstructPose(ptr6) : null;
                constructed6 = true;
            }
            finally
            {
                if (!constructed6)
                {
                    Module1.delete(ptr6);
                }
            }
            this.mpMouseViewpointPoseOne = tr6;
            Pose3d* ptr7 = (Pose3d*)Module1.@new(280u);
            bool constructed7 = false;
            Pose3d* tr7;
            try
            {
                tr7 = (ptr7 != null) ? Module1.ConstructPose(ptr7) : null;
                constructed7 = true;
            }
            finally
            {
                if (!constructed7)
                {
                    Module1.delete(ptr7);
                }
            }
            this.mpMouseViewpointPoseTwo = tr7;
        }

        /// <summary>
        /// Gives the same state as the first constructor called with an arrow count of 0.
        /// </summary>
        public unsafe ManageTransformation([MarshalAs(UnmanagedType.U1)] bool pInvert, string ppName)
        {
            mInvert = pInvert;
            mViewpointTransformation = false;
            mpPainter = null;
            this.mpObjectPose = null;
            this.mpViewpointPose = null;
            this.mpRotationCenter = null;
            mObservationDistance = 500.0;
            mFovAngle = 30.0;
            mCanDoTranslation = true;
            mCanDoRotation = true;
            mCanDoMoveIn = true;
            mArrowManipulation = false;
            mUsingArrows = false;
            mpManipulationArrows = null;
            mArrowDeplacementMM = 0.0;
            mMovingArrowIndex = 0;
            mpName = ppName;
            Pose3d* ptr = (Pose3d*)Module1.@new(280u);
            bool constructed = false;
            Pose3d* tr;
            try
            {
                tr = (ptr != null) ? Module1.ConstructPose(ptr) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(ptr);
                }
            }
            this.mpObjectPose = tr;
            Pose3d* ptr2 = (Pose3d*)Module1.@new(280u);
            bool constructed2 = false;
            Pose3d* tr2;
            try
            {
                tr2 = (ptr2 != null) ? Module1.ConstructPose(ptr2) : null;
                constructed2 = true;
            }
            finally
            {
                if (!constructed2)
                {
                    Module1.delete(ptr2);
                }
            }
            this.mpViewpointPose = tr2;
            Vector3f* ptr3 = (Vector3f*)Module1.@new(12u);
            this.mpRotationCenter = ptr3;
            Pose3d* ptr4 = (Pose3d*)Module1.@new(280u);
            bool constructed4 = false;
            Pose3d* tr4;
            try
            {
                tr4 = (ptr4 != null) ? Module1.ConstructPose(ptr4) : null;
                constructed4 = true;
            }
            finally
            {
                if (!constructed4)
                {
                    Module1.delete(ptr4);
                }
            }
            this.mpMousePoseOne = tr4;
            Pose3d* ptr5 = (Pose3d*)Module1.@new(280u);
            bool constructed5 = false;
            Pose3d* tr5;
            try
            {
                tr5 = (ptr5 != null) ? Module1.ConstructPose(ptr5) : null;
                constructed5 = true;
            }
            finally
            {
                if (!constructed5)
                {
                    Module1.delete(ptr5);
                }
            }
            this.mpMousePoseTwo = tr5;
            Pose3d* ptr6 = (Pose3d*)Module1.@new(280u);
            bool constructed6 = false;
            Pose3d* tr6;
            try
            {
                tr6 = (ptr6 != null) ? Module1.ConstructPose(ptr6) : null;
                constructed6 = true;
            }
            finally
            {
                if (!constructed6)
                {
                    Module1.delete(ptr6);
                }
            }
            this.mpMouseViewpointPoseOne = tr6;
            Pose3d* ptr7 = (Pose3d*)Module1.@new(280u);
            bool constructed7 = false;
            Pose3d* tr7;
            try
            {
                tr7 = (ptr7 != null) ? Module1.ConstructPose(ptr7) : null;
                constructed7 = true;
            }
            finally
            {
                if (!constructed7)
                {
                    Module1.delete(ptr7);
                }
            }
            this.mpMouseViewpointPoseTwo = tr7;
        }

        /// <summary>
        /// Frees every natively owned object. Poses go through DestructPose before delete,
        /// mirroring their ConstructPose. Each field is checked for null first and set to null
        /// afterward, so a second call does nothing.
        /// </summary>
        private unsafe void Tidy()
        {
            Pose3d* lpObjectPose = this.mpObjectPose;
            if (lpObjectPose != null)
            {
                Module1.DestructPose(lpObjectPose);
                Module1.delete(lpObjectPose);
                this.mpObjectPose = null;
            }
            Pose3d* lpViewpointPose = this.mpViewpointPose;
            if (lpViewpointPose != null)
            {
                Module1.DestructPose(lpViewpointPose);
                Module1.delete(lpViewpointPose);
                this.mpViewpointPose = null;
            }
            Vector3f* lpRotationCenter = this.mpRotationCenter;
            if (lpRotationCenter != null)
            {
                // Deletes whatever pointer the field holds at this point, including one stored
                // through SetRotationCenter.
                Module1.delete(lpRotationCenter);
                this.mpRotationCenter = null;
            }
            Pose3d* lpMousePoseOne = this.mpMousePoseOne;
            if (lpMousePoseOne != null)
            {
                Module1.DestructPose(lpMousePoseOne);
                Module1.delete(lpMousePoseOne);
                this.mpMousePoseOne = null;
            }
            Pose3d* lpMousePoseTwo = this.mpMousePoseTwo;
            if (lpMousePoseTwo != null)
            {
                Module1.DestructPose(lpMousePoseTwo);
                Module1.delete(lpMousePoseTwo);
                this.mpMousePoseTwo = null;
            }
            Pose3d* lpMouseViewpointPoseOne = this.mpMouseViewpointPoseOne;
            if (lpMouseViewpointPoseOne != null)
            {
                Module1.DestructPose(lpMouseViewpointPoseOne);
                Module1.delete(lpMouseViewpointPoseOne);
                this.mpMouseViewpointPoseOne = null;
            }
            Pose3d* lpMouseViewpointPoseTwo = this.mpMouseViewpointPoseTwo;
            if (lpMouseViewpointPoseTwo != null)
            {
                Module1.DestructPose(lpMouseViewpointPoseTwo);
                Module1.delete(lpMouseViewpointPoseTwo);
                this.mpMouseViewpointPoseTwo = null;
            }
        }

        /// <summary>
        /// The flags are assigned after the delegated call, so these three arguments are the values
        /// that remain.
        /// </summary>
        public unsafe void UpdateTransformation(void* ppObjectPose, void* ppViewpoint, float* pRotationCenter, double pObservationDistance, double pFovAngle, [MarshalAs(UnmanagedType.U1)] bool pCanTranslate, [MarshalAs(UnmanagedType.U1)] bool pCanRotate, [MarshalAs(UnmanagedType.U1)] bool pCanMoveIn)
        {
            this.UpdateTransformation(ppObjectPose, ppViewpoint, pRotationCenter, pObservationDistance, pFovAngle);
            mCanDoTranslation = pCanTranslate;
            mCanDoRotation = pCanRotate;
            mCanDoMoveIn = pCanMoveIn;
        }

        /// <summary>
        /// Delegates the pose and view update, then stores the painter; the permission flags keep
        /// their current values.
        /// </summary>
        public unsafe void UpdateTransformation(void* ppObjectPose, void* ppViewpoint, float* pRotationCenter, double pObservationDistance, double pFovAngle, Viewer3dPainter ppPainter)
        {
            this.UpdateTransformation(ppObjectPose, ppViewpoint, pRotationCenter, pObservationDistance, pFovAngle);
            mpPainter = ppPainter;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInverted()
        {
            return mInvert;
        }

        public void SetInverted([MarshalAs(UnmanagedType.U1)] bool pInverted)
        {
            mInvert = pInverted;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsViewpointTransformation()
        {
            return mViewpointTransformation;
        }

        public unsafe Pose3d* GetObjectPose()
        {
            return this.mpObjectPose;
        }

        public unsafe Pose3d* GetViewpointPose()
        {
            return this.mpViewpointPose;
        }

        /// <summary>
        /// Writes into the pose this object allocated through Module1.SetPose; the field pointer is
        /// unchanged, so pointers from GetViewpointPose still refer to the updated pose.
        /// </summary>
        public unsafe void SetViewpointPose(Pose3d* ppPose)
        {
            Module1.SetPose(this.mpViewpointPose, ppPose);
        }

        public unsafe Vector3f* GetRotationCenter()
        {
            return this.mpRotationCenter;
        }

        /// <summary>
        /// Replaces the pointer instead of writing through it, unlike the pose setters.
        /// </summary>
        public unsafe void SetRotationCenter(Vector3f* ppRotationCenter)
        {
            this.mpRotationCenter = ppRotationCenter;
        }

        public unsafe Pose3d* GetMousePoseOne()
        {
            return this.mpMousePoseOne;
        }

        /// <summary>
        /// Like the other pose setters, this writes into the owned pose rather than replacing the
        /// field pointer.
        /// </summary>
        public unsafe void SetMousePoseOne(Pose3d* ppPose)
        {
            Module1.SetPose(this.mpMousePoseOne, ppPose);
        }

        public unsafe Pose3d* GetMousePoseTwo()
        {
            return this.mpMousePoseTwo;
        }

        public unsafe void SetMousePoseTwo(Pose3d* ppPose)
        {
            Module1.SetPose(this.mpMousePoseTwo, ppPose);
        }

        public unsafe Pose3d* GetMouseViewpointPoseOne()
        {
            return this.mpMouseViewpointPoseOne;
        }

        public unsafe void SetMouseViewpointPoseOne(Pose3d* ppPose)
        {
            Module1.SetPose(this.mpMouseViewpointPoseOne, ppPose);
        }

        public unsafe Pose3d* GetMouseViewpointPoseTwo()
        {
            return this.mpMouseViewpointPoseTwo;
        }

        public unsafe void SetMouseViewpointPoseTwo(Pose3d* ppPose)
        {
            Module1.SetPose(this.mpMouseViewpointPoseTwo, ppPose);
        }

        /// <summary>
        /// Accumulates across calls: from 0, adding 1.5 and then -0.5 gives 1.0.
        /// </summary>
        public void AddMoveInCount(float pCount)
        {
            mMoveInCount += pCount;
        }

        public float GetMoveInCount()
        {
            return mMoveInCount;
        }

        public double GetObservationDistance()
        {
            return mObservationDistance;
        }

        public void SetObservationDistance(double pDistance)
        {
            mObservationDistance = pDistance;
        }

        public double GetFovAngle()
        {
            return mFovAngle;
        }

        public void EnableCanDoTranslation([MarshalAs(UnmanagedType.U1)] bool pEnable)
        {
            mCanDoTranslation = pEnable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDoTranslation()
        {
            return mCanDoTranslation;
        }

        public void EnableCanDoRotation([MarshalAs(UnmanagedType.U1)] bool pEnable)
        {
            mCanDoRotation = pEnable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDoRotation()
        {
            return mCanDoRotation;
        }

        public void EnableCanDoMoveIn([MarshalAs(UnmanagedType.U1)] bool pEnable)
        {
            mCanDoMoveIn = pEnable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanDoMoveIn()
        {
            return mCanDoMoveIn;
        }

        /// <summary>
        /// Converts degrees to radians before calling Rotate with the same axis and vectors: 90
        /// degrees becomes about 1.5708.
        /// </summary>
        public static unsafe void RotateDeg(double pAngle, Vector3f* prRotationAxis, Vector3f* prSrcVector, Vector3f* prDestVector)
        {
            Viewer3d.ManageTransformation.Rotate(pAngle * 3.1415926535897931 / 180.0, prRotationAxis, prSrcVector, prDestVector);
        }

        public ManipulationArrows GetManipulationArrows()
        {
            return mpManipulationArrows;
        }

        public double GetArrowsDeplacementMM()
        {
            return mArrowDeplacementMM;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsArrowManipulated()
        {
            return mArrowManipulation;
        }

        public void SetArrowManipulated([MarshalAs(UnmanagedType.U1)] bool pManipulated)
        {
            mArrowManipulation = pManipulated;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsUsingArrows()
        {
            return mUsingArrows;
        }

        public int GetMovingArrowIndex()
        {
            return mMovingArrowIndex;
        }

        public string GetTransformationName()
        {
            return mpName;
        }

        /// <summary>
        /// Only a true argument runs Tidy, so a call with false releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Tidy();
        }
        /// <summary>
        /// Can be called repeatedly, because Tidy sets each freed field to null.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}
