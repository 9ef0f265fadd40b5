/*
 * Holds a native triangle model pointer, the triangle count it was built from, and a natively
 * stored copy of a look-to axis. With these, a caller can check whether the stored data matches
 * the current axis. SetLookToAxis replaces the stored copy, IsSameLookToAxis compares against it,
 * and Dispose releases resources through recover.
 */
using System;
using tvmet;
// using Utilities; (no such namespace: nothing of it is used here)
using UtilitiesGui;

namespace Viewer3d
{
    internal partial class Viewer3dReorderedTriangleModel : IDisposable
    {
        #region fields
        public unsafe TriangleModelHeapAllocator* mpTriangleModel;
        public uint mOriginalTriangleCount;
        public unsafe Vector3f* mpLookToAxis;
        #endregion fields

        public unsafe void SetLookToAxis(float* ppLookToAxis)
        {
            if (mpLookToAxis != null)
            {
                Module1.delete((void*)mpLookToAxis);
                mpLookToAxis = null;
            }

            float* lookToAxis = (float*)Module1.@new(12u);
            if (lookToAxis != null)
            {
                lookToAxis[0] = ppLookToAxis[0];
                lookToAxis[1] = ppLookToAxis[1];
                lookToAxis[2] = ppLookToAxis[2];
            }
            mpLookToAxis = (Vector3f*)lookToAxis;
        }

        /// <summary>
        /// Uses exact float equality per component, so a stored (0, 0, -1) against (0, 0, -0.9999)
        /// gives false. With no stored axis the result is false.
        /// </summary>
        public unsafe bool IsSameLookToAxis(float* ppLookToAxis)
        {
            if (mpLookToAxis == null)
            {
                return false;
            }

            float* lookToAxis = (float*)mpLookToAxis;
            return lookToAxis[0] == ppLookToAxis[0]
                && lookToAxis[1] == ppLookToAxis[1]
                && lookToAxis[2] == ppLookToAxis[2];
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                recover();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
