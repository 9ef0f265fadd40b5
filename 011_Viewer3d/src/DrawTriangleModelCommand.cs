using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Viewer3d
{
    /// <summary>
    /// Base for commands that draw a triangle model as filled facets, wireframe, or both. The
    /// primitive type given at construction sets the fill and overlay flags once.
    /// </summary>
    public class DrawTriangleModelCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Drawing Mode
        /// </summary>
        public enum TriangleModelPrimitiveType
        {
            /// <summary>
            /// Fills triangles with no wireframe overlay.
            /// </summary>
            Facets = 0,                                 // Triangle Shading
            Wireframe = 1,                              // Triangle Wireframe
            /// <summary>
            /// Fills triangles and draws the edges on top in mpOverlayColor3d.
            /// </summary>
            FacetsAndWireFrame = 2                      // Triangle Shading with wireframe overlay
        }
        
        // The model to be drawn
        protected unsafe TriangleModelHeapAllocator* mpTriangleModel;
        // Color of the front of facets
        protected Color3d mpFrontColor;
        // Color of the back of facets
        protected Color3d mpBackColor;
        // Should we smooth share the colors between triangles ?
        protected bool mSmoothShading;
        // Should we use the vertices colors or not
        protected bool mUseColorArray;
        // Offset factor used for depth test
        protected int mOffsetFactor;
        // Type of primitive to be drawn
        protected TriangleModelPrimitiveType mPrimitiveType;
        // Is the color additive with the object color
        protected bool mUseAdditiveColor;
        // Should triangles be filled
        protected bool mFillTriangle;
        // Should triangle ridges be overlaid in wireframe
        protected bool mDrawOverlayWireFrame;

        /// <summary>
        /// Culling mode of the triangles (0 for none)
        /// </summary>
        protected uint mCullMode;

        /// <summary>
        /// Color to use if mDrawOverlayWireFrame is enabled
        /// </summary>
        protected Color3d mpOverlayColor3d;

        /// <summary>
        /// Key for serialization of flat model triangles 
        /// </summary>
        protected String mpFlatCacheKey;
        /// <summary>
        /// Key for serialization of quick render model triangles
        /// </summary>
        protected String mpQuickCacheKey;
        /// <summary>
        /// Log ElementPerBloc value used in model alocation
        /// </summary>
        protected uint mLogElementPerBloc;

        
        /// <summary>
        /// The model pointer is stored as given; whatever it points to has to stay valid for as
        /// long as the command may execute.
        /// </summary>
        public unsafe DrawTriangleModelCommand( TriangleModelHeapAllocator* ppTriangleModel, 
                                                Color3d ppFrontColor, 
                                                Color3d ppBackColor, 
                                                [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, 
                                                [MarshalAs(UnmanagedType.U1)] bool pUseColorArray, 
                                                int pOffsetFactor, 
                                                TriangleModelPrimitiveType pType)
            :
        base(true)
        {
            mpTriangleModel = ppTriangleModel;
            mpFrontColor = ppFrontColor;
            mpBackColor = ppBackColor;
            mSmoothShading = pSmoothShading;
            mUseColorArray = pUseColorArray;
            mOffsetFactor = pOffsetFactor;
            mPrimitiveType = pType;
            // Additive color starts off; derived constructors turn it on when asked.
            mUseAdditiveColor = false;
            // Zero means no culling, so both faces are drawn unless a derived command sets a mode.
            mCullMode = 0;
            // Caches
            mpFlatCacheKey = null;
            // Null keys mean no cache entries yet; a derived command may create them on first
            // execute.
            mpQuickCacheKey = null;
            // Read once at construction, so a later change to the shared value does not affect an
            // existing command.
            mLogElementPerBloc = Viewer3dCommandsUtilities.LogElementPerBloc;

            try
            {
                // Offset set to 0.1 by default
                mOffset = 0.1f;
                // Initialize visibility settings
                Color lOverlayColor = Color.Black;
                // The overlay color is always black at this level.
                mpOverlayColor3d = new Color3d("OverlayColor3d",lOverlayColor);             
                // A type outside the three listed leaves both flags false, so neither fill nor
                // overlay is drawn.
                switch (mPrimitiveType)
                {
                    case TriangleModelPrimitiveType.Facets:
                        mFillTriangle = true;
                        mDrawOverlayWireFrame = false;
                        break;
                    case TriangleModelPrimitiveType.Wireframe:
                        mFillTriangle = false;
                        mDrawOverlayWireFrame = false;
                        break;
                    case TriangleModelPrimitiveType.FacetsAndWireFrame:
                        mFillTriangle = true;
                        mDrawOverlayWireFrame = true;
                        break;
                }
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool pAlsoDisposeUnmanagedResources)
        {
            // Only the explicit dispose path goes through the try/finally; the other path goes
            // straight to the base.
            if (pAlsoDisposeUnmanagedResources)
            {
                try
                {
                }
                finally
                {
                    // finally makes sure the base is disposed even if cleanup added to the try
                    // block throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Only the base is told to skip unmanaged cleanup here.
                base.Dispose(false);
            }
        }
    }//eof DrawTriangleModelCommand
}
