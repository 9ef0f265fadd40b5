/*
 * Sets up and reads back the OpenGL view that the viewer's commands draw into. InitializePainter
 * runs first: it records the size, creates the rendering context and reports the largest texture
 * size. Activate then runs before each drawing pass. It makes that context current on a device,
 * sets an orthographic projection and a look-at model view from the viewpoint manager, and caches
 * the projection, model view and viewport. GetDepthAt and GetPoint3dAt use that cache to turn a
 * pixel into a 3D point, so they only make sense after an Activate. The colour, the lighting flag,
 * the registered texture models and the arrow end points are kept in the painter's own fields and
 * arrays.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Viewer3d
{
    /// <summary>
    /// The painter's drawing half. The OpenGL renderer is a stand-in (stubs/OpenGl) that draws
    /// nothing, so the drawing calls below keep only what the rest of the viewer reads back: the
    /// context, viewport and matrices of the current view, the depth under a pixel, the current
    /// colour and lighting, the texture models and the manipulation arrows' positions. No shader
    /// functions are available, so the splat paths take the fixed-function branch.
    /// </summary>
    public partial class Viewer3dPainter
    {
        // Shader entry points (glext), looked up when shaders are initialised: none here.
        private unsafe void* mpGlTexImage3D;
        private unsafe void* mpGlCreateProgram;
        private unsafe void* mpGlCreateShader;
        private unsafe void* mpGlShaderSource;
        private unsafe void* mpGlCompileShader;
        private unsafe void* mpGlAttachShader;
        private unsafe void* mpGlLinkProgram;
        private unsafe void* mpGlUseProgram;
        private unsafe void* mpGlDetachShader;
        private unsafe void* mpGlDeleteShader;
        private unsafe void* mpGlDeleteProgram;
        private unsafe void* mpGlGetUniformLocation;
        private unsafe void* mpGlUniform1f;
        private unsafe void* mpGlUniform2f;
        private unsafe void* mpGlUniform3f;
        private unsafe void* mpGlUniform4f;
        private unsafe void* mpGlUniform1i;
        private unsafe void* mpGlGetAttribLocation;
        private unsafe void* mpGlEnabledVertexAttribArray;
        private unsafe void* mpGlDisableVertexAttribArray;
        private unsafe void* mpGlVertexAttribPointer;
        private unsafe void* mpGlGetShaderInfoLog;
        private unsafe void* mpGlGetProgramInfoLog;

        /// <summary>
        /// Set by InitializePainter; Activate gives this size to glViewport on every activation.
        /// </summary>
        private int mWidth;
        private int mHeight;
        /// <summary>
        /// Mirrors the last value passed to EnableLights.
        /// </summary>
        private bool mLightsEnabled;
        /// <summary>
        /// Last colour passed to SetColor, with the alpha it was actually given.
        /// </summary>
        private Color mCurrentColor;

        /// <summary>
        /// Creates the rendering context on the device and returns the largest texture size.
        /// </summary>
        public unsafe int InitializePainter(IntPtr pManagedDC, int pWidth, int pHeight)
        {
            mWidth = pWidth;
            mHeight = pHeight;
            mCurrentDC = (HDC__*)pManagedDC;
            // The context is created once here and reused by Activate on whatever device it is
            // handed later.
            mCurrentGlContext = NativeMethods.wglCreateContext(mCurrentDC);
            int lMaxTextureSize;
            NativeMethods.glGetIntegerv(NativeMethods.GL_MAX_TEXTURE_SIZE, &lMaxTextureSize);
            // The device is not kept past this call; Activate sets mCurrentDC again each time.
            mCurrentDC = null;
            return lMaxTextureSize;
        }

        /// <summary>
        /// Makes the context current on the device and sets the view of the viewpoint manager: an
        /// orthographic projection whose half height is the look distance times tan(fov), looking
        /// from the viewpoint's eye to its target.
        /// </summary>
        public unsafe int Activate(IntPtr pManagedDC, ViewpointManager ppViewpointManager)
        {
            // The DC and context current before this call are kept in fields, then the painter's
            // own context is made current on the given device.
            mPreviousDC = NativeMethods.wglGetCurrentDC();
            mPreviousGlContext = NativeMethods.wglGetCurrentContext();
            mCurrentDC = (HDC__*)pManagedDC;
            NativeMethods.wglMakeCurrent(mCurrentDC, mCurrentGlContext);

            // When texture data must be dropped, every registered model is first marked invalid so
            // it no longer counts on its texture name, and only then is the list emptied. The flag
            // is reset, so this happens once per request, and models must register again through
            // CreateTextureModel.
            if (mDeleteAllTextureDataOnNextActivate)
            {
                foreach (Viewer3dTextureFacetsModel lModel in mpTextureModelArray)
                {
                    lModel.mTextureNameValid = false;
                }
                mpTextureModelArray.Clear();
                mDeleteAllTextureDataOnNextActivate = false;
            }

            NativeMethods.glViewport(0, 0, mWidth, mHeight);
            // Example: look distance 1000 and fov 30 degrees give tan(30°) ≈ 0.577, so a half
            // height of about 577; an aspect ratio of 1.5 then gives a half width of about 866.
            // Abs keeps the box the right way up when the distance is negative.
            double lHalfHeight = Math.Abs(ppViewpointManager.GetLookDistance()) * Math.Tan(ppViewpointManager.GetFovAngle() * Math.PI / 180.0);
            double lHalfWidth = lHalfHeight * ppViewpointManager.GetAspectRatio();
            NativeMethods.glMatrixMode(NativeMethods.GL_PROJECTION);
            NativeMethods.glLoadIdentity();
            // With an orthographic box, the on-screen size of the scene follows the look distance
            // through this box rather than the depth of each point.
            NativeMethods.glOrtho(-lHalfWidth, lHalfWidth, -lHalfHeight, lHalfHeight, ppViewpointManager.GetNearPlane(), ppViewpointManager.GetFarPlane());

            tvmet.Vector3f lFrom, lTo, lUp;
            double lFov;
            ppViewpointManager.GetViewpoint(&lFrom, &lTo, &lUp, &lFov);
            // Reading each vector through a float pointer relies on x, y and z being consecutive
            // floats in tvmet.Vector3f.
            float* lpFrom = (float*)&lFrom, lpTo = (float*)&lTo, lpUp = (float*)&lUp;
            NativeMethods.glMatrixMode(NativeMethods.GL_MODELVIEW);
            NativeMethods.glLoadIdentity();
            NativeMethods.gluLookAt(lpFrom[0], lpFrom[1], lpFrom[2], lpTo[0], lpTo[1], lpTo[2], lpUp[0], lpUp[1], lpUp[2]);

            // The matrices and viewport are cached right after setup, so that later unprojections
            // match this exact view without querying the context again.
            NativeMethods.glGetDoublev(NativeMethods.GL_PROJECTION_MATRIX, mpProjectionMatrix);
            NativeMethods.glGetDoublev(NativeMethods.GL_MODELVIEW_MATRIX, mpModelViewMatrix);
            NativeMethods.glGetIntegerv(NativeMethods.GL_VIEWPORT, mpViewport);

            ClearBuffers();
            InitializeRendering();
            return 0;
        }

        /// <summary>
        /// Depth (0 near, 1 far) of the pixel, in window coordinates counted from the bottom.
        /// </summary>
        public unsafe float GetDepthAt(int pX, int pY)
        {
            float lDepth;
            // Reads one pixel of the current depth buffer. OpenGL counts rows from the bottom, so
            // a pointer y counted from the top must be converted first. For example, with a height
            // of 600, a top-based y of 100 is row 499.
            NativeMethods.glReadPixels(pX, pY, 1, 1, NativeMethods.GL_DEPTH_COMPONENT, NativeMethods.GL_FLOAT, &lDepth);
            return lDepth;
        }

        /// <summary>
        /// The 3D point under the pixel at the given depth.
        /// </summary>
        public unsafe void GetPoint3dAt(int pX, int pY, float pDepth, float* ppPoint3d)
        {
            double lX, lY, lZ;
            // Inverts the cached model view and projection through the cached viewport. A depth of
            // 0 gives the point on the near plane and 1 the point on the far plane, both in the
            // view of the last Activate.
            NativeMethods.gluUnProject(pX, pY, pDepth, mpModelViewMatrix, mpProjectionMatrix, mpViewport, &lX, &lY, &lZ);
            ppPoint3d[0] = (float)lX;
            ppPoint3d[1] = (float)lY;
            ppPoint3d[2] = (float)lZ;
        }

        public void EnableLights(bool pEnable)
        {
            // The flag is recorded before the GL capability is switched, so it always matches the
            // last request.
            mLightsEnabled = pEnable;
            if (pEnable)
            {
                NativeMethods.glEnable(2896U);
            }
            else
            {
                NativeMethods.glDisable(2896U);
            }
        }

        private void SetColor(Color3d ppColor)
        {
            // Uses the colour's own alpha.
            SetColor(ppColor, ppColor.GetColor().A);
        }

        private void SetColor(Color3d ppColor, int pAlpha)
        {
            // The given alpha replaces the colour's own. For example, pure red with alpha 128
            // becomes glColor4f(1, 0, 0, about 0.502).
            mCurrentColor = Color.FromArgb(pAlpha, ppColor.GetColor());
            NativeMethods.glColor4f(mCurrentColor.R / 255f, mCurrentColor.G / 255f, mCurrentColor.B / 255f, pAlpha / 255f);
        }

        /// <summary>
        /// Keeps the model among those whose texture stays loaded.
        /// </summary>
        public unsafe bool CreateTextureModel(Viewer3dTextureFacetsModel ppModel, TextureArray* prTexture)
        {
            // Registers the model in the list that Activate empties when all texture data is to be
            // deleted.
            ppModel.mTextureNameValid = true;
            mpTextureModelArray.Add(ppModel);
            return true;
        }

        public void RemoveTextureModel(Viewer3dTextureFacetsModel ppModel)
        {
            // Clears the model's valid flag as well as dropping it, so the model does not rely on
            // a texture that is no longer tracked.
            ppModel.mTextureNameValid = false;
            mpTextureModelArray.Remove(ppModel);
        }

        /// <summary>
        /// Places the six arrows of a volume on its faces, from the centre outwards along -X, +X,
        /// -Y, +Y, -Z, +Z, then draws them.
        /// </summary>
        public unsafe void DrawMoveVolumeArrow(BoundingBox3d* prBoundingBox, ManipulationArrows ppArrows, Color3d ppArrowColor)
        {
            // At most six arrows are placed, one per face. If the set holds fewer, only the first
            // ones get positions, in the order -X, +X, -Y, +Y, -Z, +Z.
            uint lCount = (uint)Math.Min(ppArrows.mArrowCount, 6);
            for (int i = 0; i < lCount; i++)
            {
                float* lpStart = (float*)ppArrows.mpArrowStart + 3 * i;
                float* lpEnd = (float*)ppArrows.mpArrowEnd + 3 * i;
                // Arrow i lies on axis i / 2 and points to the minimum face when i is even, the
                // maximum face when odd. For example, i = 3 is the +Y arrow.
                int lAxis = i / 2;
                for (int j = 0; j < 3; j++)
                {
                    // Each coordinate starts at the box centre, and the arrow's own axis is then
                    // moved onto its face. For example, a box from (0,0,0) to (10,20,30) with i =
                    // 3 starts at (5, 20, 15).
                    lpStart[j] = (float)((prBoundingBox->mMin[j] + prBoundingBox->mMax[j]) * 0.5);
                    if (j == lAxis)
                    {
                        lpStart[j] = (float)((i % 2 == 0) ? prBoundingBox->mMin[j] : prBoundingBox->mMax[j]);
                    }
                    // The end moves outward by the line length along the arrow's axis only. With
                    // length 4, the arrow above ends at (5, 24, 15).
                    lpEnd[j] = lpStart[j] + ((j == lAxis) ? ((i % 2 == 0) ? -1 : 1) * ppArrows.mArrowLineLength : 0);
                }
            }
            // Given the clamped count, so that no arrow beyond the six placed ones is drawn.
            DrawArrows(ppArrows, lCount, ppArrowColor);
        }

        public unsafe void DrawMoveClippingPlaneArrow(BoundingBox3d* prBoundingBox, ManipulationArrows ppArrows, Color3d ppArrowColor)
        {
            // Clipping plane arrows use the same six-face layout as a volume.
            DrawMoveVolumeArrow(prBoundingBox, ppArrows, ppArrowColor);
        }

        // Drawing calls of the renderer: nothing is drawn.
        private unsafe void DrawArrow(tvmet.Vector3f* prStart, tvmet.Vector3f* prEnd, float pLineWidth, float pLineLength, float pHeadLength, bool pStippled, Color3d ppColor) { }
        private unsafe void DrawOutlineSphere(float* prCenter, float* prAxis, float* prOrigin, float pRadius, bool pStippledFrame, bool pDrawAxis, Color3d ppColor) { }
        private unsafe void DrawOutlineCylinder(float* prCenter, float* prAxis, float pRadius, float pHeight, float* prOrigin, bool pStippledFrame, bool pDrawAxis, Color3d ppColor) { }
        private unsafe void DrawOutlineBox(float* prCenter, float* prAxisX, float pLengthX, float* prAxisY, float pLengthY, float* prAxisZ, float pLengthZ, bool pStippledFrame, Color3d ppColor) { }
        private void InitializeSplatShader() { mSplatShaderInitialized = true; }
        private void InitializeTexturedSplatShader() { mTexturedSplatShaderInitialized = true; }
        private unsafe void DrawSplatsWithShader(PointArray* prPoints, PointArray* prNormals, Color3d ppFrontColor, Color3d ppBackColor, tvmet.Vector3f* prFrontOffsetVector, tvmet.Vector3f* prBackOffsetVector, tvmet.Vector3f* prLookToVector) { }
        private unsafe void DrawSplatsWithoutShader(PointArray* prPoints, PointArray* prNormals, Color3d ppFrontColor, Color3d ppBackColor, tvmet.Vector3f* prFrontOffsetVector, tvmet.Vector3f* prBackOffsetVector, tvmet.Vector3f* prLookToVector) { }
        private unsafe void DrawTextureSplatsWithShader(PointArray* prPoints, PointArray* prNormals, IndexArray* prTextureIndex, TextureArray* prTexture, Color3d ppFrontColor, Color3d ppBackColor, tvmet.Vector3f* prTextureSplatsOffsetVector, tvmet.Vector3f* prNormalSplatsOffsetVector, tvmet.Vector3f* prLookToVector, tvmet.Vector3f* prUpVector) { }
        private unsafe void DrawTextureSplatsWithoutShader(PointArray* prPoints, PointArray* prNormals, IndexArray* prTextureIndex, TextureArray* prTexture, Color3d ppFrontColor, Color3d ppBackColor, tvmet.Vector3f* prTextureSplatsOffsetVector, tvmet.Vector3f* prNormalSplatsOffsetVector, tvmet.Vector3f* prLookToVector, tvmet.Vector3f* prUpVector) { }
        public unsafe void DrawBox(BoundingBox3d* prBoundingBox, Color3d ppWireFrameColor, bool pStippledFrame, bool pClippedVolume) { }
        public unsafe void DrawFillBox(BoundingBox3d* prBoundingBox, Color3d pFillColor, Color3d pWireFrameColor, bool pClippedVolume) { }
        public unsafe void DrawLine(tvmet.Vector3f* prPoint1, tvmet.Vector3f* prPoint2, Color3d ppLineColor, tvmet.Vector3f* prOffsetVector, float pLineWidth) { }
        public unsafe void DrawOverlayEntityColorMap(ErrorBoundaries* ppBoundaries, int pHalfCount, bool pShowOnlyUpperSide, tvmet.Vector3f* prOffsetVector, tvmet.Vector3f* prUpVector, double pPixel2Mm) { }
        public void DrawProgressBar(double pProgress, double pMinimum, double pMaximum, Color3d ppBackColor, Color3d ppProgressColor) { }
        private unsafe void PrintText(string ppText, tvmet.Vector3f* prCenter, tvmet.Vector3f* prUpVector, tvmet.Vector3f* prLookToVector, double pPixel2Mm, bool pCenterText, Color3d ppFirstColor, Color3d ppSecondColor, bool pDisableDepthTest) { }
        public unsafe void DrawBitmap(byte* ppPixels, int pX, int pY, int pWidth, int pHeight) { }
        public void DrawOrigin(float pScaleFactor, float pLength, bool pDimmed, bool pUseProvidedColor, Color3d ppColor) { }
        public void DrawBackground(Color3d ppTopLeft, Color3d ppTopRight, Color3d ppBottomLeft, Color3d ppBottomRight) { }
    }
}
