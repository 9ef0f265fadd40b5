/*
 * Exposes arrow geometry for a count of arrows as public fields and raw native pointers. Disposal
 * follows the standard pattern, where only Dispose(true) calls Tidy.
 */
using System;
using System.Runtime.InteropServices;
using tvmet;

namespace Viewer3d {
    public partial class ManipulationArrows : IDisposable
    {
        public int mArrowCount;
        public unsafe Vector3f* mpArrowStart;
        public unsafe Vector3f* mpArrowEnd;
        public float mArrowLineWidth;
        public float mArrowLineLength;
        public float mArrowHeadLength;
        public unsafe double* mpOnArrow;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A false argument skips Tidy and releases nothing.
            if (disposing)
                Tidy();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
}
