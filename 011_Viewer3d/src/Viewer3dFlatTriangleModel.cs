using System;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;

namespace Viewer3d
{
    ///<summary>
    ///Class Viewer3dFlatTriangleModel
    ///</summary>
    internal partial class Viewer3dFlatTriangleModel : IDisposable
    {
        #region Attributes
        //-------------------------------------------------------------------------
        /// <summary>
        /// The heap allocator for Verteces and Star Vertex
        /// </summary>
        unsafe public TriangleModelHeapAllocator *mpTriangleModel;

        /// <summary>
        /// Number of Triangles un the original flat model
        /// </summary>
        public uint mOriginalTriangleCount;

        #endregion

        #region IDisposable Membres

        //-------------------------------------------------------------------------
        /// <summary>
        /// Releases resources held by the object
        /// </summary>
        public void Dispose()
        {
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            this.Dispose(true);
            // Kept after Dispose(true). If that call throws, the object stays on the finalization
            // queue and can still be cleaned up.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    
}
