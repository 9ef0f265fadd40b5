/*
 * Holds the native state of a Win32 OpenGL renderer and provides drawing helpers for boxes,
 * splats, projection shapes, arrows, spheres, text and screenshots. The constructor allocates
 * unmanaged buffers for the point-size range, the projection and modelview matrices, the viewport
 * and the light and material colours. ReleaseResources, reached through Dispose, deletes the GL
 * context through Kill and then frees each buffer. The splat methods initialize their shaders on
 * first use and pick a shader or fixed-function path from the availability flags, which
 * CheckPointSize also reads. Deactivate restores the device and context saved before activation,
 * and Swap presents through the current device handle.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Viewer3d
{
    public partial class Viewer3dPainter : IDisposable
    {
        /// <summary>
        /// Ancien contexte GL avant l'activation avec Activate.
        /// </summary>
        unsafe private HGLRC__ *mPreviousGlContext;

        /// <summary>
        /// Contexte actuellement actif avec Activate / noDevice.
        /// </summary>
        unsafe private HGLRC__ *mCurrentGlContext;

        /// <summary>
        /// Ancien handle de device avant l'activation avec Activate.
        /// </summary>
        unsafe private HDC__ *mPreviousDC;

        /// <summary>
        /// Handle de device utilisé pour le rendu.
        /// </summary>
        unsafe private HDC__ *mCurrentDC;

        /// <summary>
        /// Interval de taille de point reconnu par la carte 3d.
        /// </summary>
        unsafe private float *mpPointRange;

        /// <summary>
        /// Taille de rendu courante pour les splats.
        /// </summary>
        private float mPointSize;

        /// <summary>
        /// Indique que le style en pointillés est disponible.
        /// </summary>
        private bool mCanUseStippleLine;

        /// <summary>
        /// Indique que les paramètres de lumière sont initialisés.
        /// </summary>
        private bool mLightsInitialized;

        /// <summary>
        /// Matrices de projection.
        /// </summary>
        unsafe private double *mpProjectionMatrix;

        /// <summary>
        /// Matrices de modelview.
        /// </summary>
        unsafe private double *mpModelViewMatrix;

        /// <summary>
        /// Dimensions du viewport actuel.
        /// </summary>
        unsafe private int *mpViewport;

        /// <summary>
        /// Indique que la 3d est capable de manipuler les textures 3D.
        /// </summary>
        private bool mTexture3dUsable;
        /// <summary>
        /// Set to true only by ClearStoredData; the constructor starts it false.
        /// </summary>
        private bool mDeleteAllTextureDataOnNextActivate;

        /// <summary>
        /// Modèles dont on veut la texture 3d et qui restent en mémoire.
        /// </summary>
        private ArrayList mpTextureModelArray;

        /// <summary>
        /// Indique que toutes les fonctions de shaders sont disponibles.
        /// </summary>
        private bool mShaderFunctionsUsable;

        /// <summary>
        /// Indique que les shaders de splats sont disponibles (layer SPLAT_SHADERS des flags d'initialisation).
        /// </summary>
        private bool mSplatShadersUsable;

        /// <summary>
        /// Indique que les shaders de splats texturés sont disponibles (layer TEXTURED_SPLAT_SHADERS
        /// des flags d'initialisation).
        /// </summary>
        private bool mTexturedSplatShadersUsable;
        /// <summary>
        /// Guard the one-time shader setup: DrawSplatsUnchecked and DrawTextureSplats call the
        /// initializers only while these are false, and CheckPointSize reads the textured one to
        /// choose which usable flag applies.
        /// </summary>
        private bool mSplatShaderInitialized;
        private bool mTexturedSplatShaderInitialized;
        /// <summary>
        /// GL object names for the splat and textured-splat shaders and programs; they start at
        /// zero and nothing shown here assigns them.
        /// </summary>
        private uint mSplatVertexShader;
        private uint mTexturedSplatVertexShader;
        private uint mSplatFragmentShader;
        private uint mTexturedSplatFragmentShader;
        private uint mSplatProgram;
        private uint mTextureSplatProgram;

        // Couleurs de lumière.
        unsafe private float *mpSceneAmbientColor;
        /// <summary>
        /// Four floats (x, y, z, w) with w = 1.0, which OpenGL treats as a positional light at
        /// (400, 200, 200) rather than a directional one.
        /// </summary>
        unsafe private float *mpLight0Position;
        unsafe private float *mpLight0Ambient;
        unsafe private float *mpLight0Diffuse;
        unsafe private float *mpLight0Specular;
        unsafe private float *mpDiffuseMaterialColor;

        private bool mNeedSplatCopy;

        /// <summary>
        /// Liste de commandes gl pour le rendu des dalles.
        /// </summary>
        private uint mBaseTextList;

        /// <summary>
        /// Liste de commandes gl pour le rendu des gros caractères.
        /// </summary>
        private uint mBaseBigTextList;

        /// <summary>
        /// Allocates every unmanaged buffer used by this instance and fills in the defaults; the GL
        /// context and device handles stay null until activation, and ReleaseResources is what
        /// frees these allocations.
        /// </summary>
        unsafe public Viewer3dPainter()
        {
            mpPointRange = null;
            mCanUseStippleLine = true;

            mpProjectionMatrix = null;
            mpModelViewMatrix = null;
            mpViewport = null;

            mTexture3dUsable = false;
            mDeleteAllTextureDataOnNextActivate = false;

            mpGlTexImage3D = null;
            mShaderFunctionsUsable = false;
            mSplatShadersUsable = false;
            mTexturedSplatShadersUsable = false;
            mSplatShaderInitialized = false;
            mTexturedSplatShaderInitialized = false;

            mpGlCreateProgram = null;
            mpGlCreateShader = null;
            mpGlShaderSource = null;
            mpGlCompileShader = null;
            mpGlAttachShader = null;
            mpGlLinkProgram = null;
            mpGlUseProgram = null;
            mpGlDetachShader = null;
            mpGlDeleteShader = null;
            mpGlDeleteProgram = null;
            mpGlGetUniformLocation = null;
            mpGlUniform1f = null;
            mpGlUniform2f = null;
            mpGlUniform3f = null;
            mpGlUniform4f = null;
            mpGlUniform1i = null;
            mpGlGetAttribLocation = null;
            mpGlEnabledVertexAttribArray = null;
            mpGlDisableVertexAttribArray = null;
            mpGlVertexAttribPointer = null;
            mpGlGetShaderInfoLog = null;
            mpGlGetProgramInfoLog = null;

            void *pv;
            // Two floats, a minimum of 1 and a maximum of 63; CheckPointSize compares against the
            // second entry whenever the shader path does not apply.
            mpPointRange = (float *)NativeMethods.Allocate(8U);
            pv = (void *)mpPointRange;
            *((float *)pv) = 1.0F;
            ((float *)pv)[1] = 63.0F;

            // Each buffer is 16 doubles (16 × 8 bytes), enough for one 4×4 matrix; the getters
            // below return these raw pointers without copying.
            mpProjectionMatrix = (double *)NativeMethods.Allocate(16U * 8U);
            mpModelViewMatrix = (double *)NativeMethods.Allocate(16U * 8U);
            // Four ints; CheckPointSize and TakeScreenshot read entries 2 and 3 as the viewport
            // width and height.
            mpViewport = (int *)NativeMethods.Allocate(16U);

            void *pv2;
            // Every colour buffer is four floats (RGBA, 4 × 4 bytes); InitializeRendering passes
            // this one to glColor3fv, which reads only its first three components.
            mpSceneAmbientColor = (float *)NativeMethods.Allocate(4 * 4);
            pv2 = (void *)mpSceneAmbientColor;
            *((float *)pv2) = 0.0F;
            ((float *)pv2)[1] = 0.9F;
            ((float *)pv2)[2] = 0.0F;
            ((float *)pv2)[3] = 1.0F;

            void *pv3;
            mpLight0Position = (float *)NativeMethods.Allocate(4 * 4);
            pv3 = (void *)mpLight0Position;
            *((float *)pv3) = 400.0F;
            ((float *)pv3)[1] = 200.0F;
            ((float *)pv3)[2] = 200.0F;
            ((float *)pv3)[3] = 1.0F;

            void *pv4;
            mpLight0Ambient = (float *)NativeMethods.Allocate(4 * 4);
            pv4 = (void *)mpLight0Ambient;
            *((float *)pv4) = 0.25F;
            ((float *)pv4)[1] = 0.25F;
            ((float *)pv4)[2] = 0.25F;
            ((float *)pv4)[3] = 1.0F;

            void *pv5;
            mpLight0Diffuse = (float *)NativeMethods.Allocate(4 * 4);
            pv5 = (void *)mpLight0Diffuse;
            *((float *)pv5) = 1.0F;
            ((float *)pv5)[1] = 1.0F;
            ((float *)pv5)[2] = 1.0F;
            ((float *)pv5)[3] = 1.0F;

            void *pv6;
            mpLight0Specular = (float *)NativeMethods.Allocate(4 * 4);
            pv6 = (void *)mpLight0Specular;
            *((float *)pv6) = 0.45F;
            ((float *)pv6)[1] = 0.45F;
            ((float *)pv6)[2] = 0.45F;
            ((float *)pv6)[3] = 1.0F;

            void *pv7;
            mpDiffuseMaterialColor = (float *)NativeMethods.Allocate(4 * 4);
            pv7 = (void *)mpDiffuseMaterialColor;
            *((float *)pv7) = 0.2F;
            ((float *)pv7)[1] = 0.2F;
            ((float *)pv7)[2] = 0.2F;
            ((float *)pv7)[3] = 1.0F;

            // Both the previous and the current handles start null; Deactivate hands the previous
            // pair to wglMakeCurrent.
            mPreviousDC = null;
            mPreviousGlContext = null;
            mCurrentDC = null;
            mCurrentGlContext = null;

            mLightsInitialized = false;

            mpTextureModelArray = new ArrayList();
        }

        /// <summary>
        /// Frees what the constructor allocated; each pointer is checked for null and then set to
        /// null, so a second call frees nothing twice.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            // Kill runs first so that the GL context is deleted and every device handle is cleared
            // before the native buffers are released.
            Kill();
            mpTextureModelArray.Clear();
            float *pointRange;
            pointRange = mpPointRange;
            if ( ( pointRange ) != null)
            {
                NativeMethods.Free((void *)pointRange);
                mpPointRange = null;
            }
            float *sceneAmbientColor;
            sceneAmbientColor = mpSceneAmbientColor;
            if ( ( sceneAmbientColor ) != null)
            {
                NativeMethods.Free((void *)sceneAmbientColor);
                mpSceneAmbientColor = null;
            }
            float *light0Position;
            light0Position = mpLight0Position;
            if ( ( light0Position ) != null)
            {
                NativeMethods.Free((void *)light0Position);
                mpLight0Position = null;
            }
            float *light0Ambient;
            light0Ambient = mpLight0Ambient;
            if ( ( light0Ambient ) != null)
            {
                NativeMethods.Free((void *)light0Ambient);
                mpLight0Ambient = null;
            }
            float *light0Diffuse;
            light0Diffuse = mpLight0Diffuse;
            if ( ( light0Diffuse ) != null)
            {
                NativeMethods.Free((void *)light0Diffuse);
                mpLight0Diffuse = null;
            }
            float *light0Specular;
            light0Specular = mpLight0Specular;
            if ( ( light0Specular ) != null)
            {
                NativeMethods.Free((void *)light0Specular);
                mpLight0Specular = null;
            }
            float *diffuseMaterialColor;
            diffuseMaterialColor = mpDiffuseMaterialColor;
            if ( ( diffuseMaterialColor ) != null)
            {
                NativeMethods.Free((void *)diffuseMaterialColor);
                mpDiffuseMaterialColor = null;
            }
            double *projectionMatrix;
            projectionMatrix = mpProjectionMatrix;
            if ( ( projectionMatrix ) != null)
            {
                NativeMethods.Free((void *)projectionMatrix);
                mpProjectionMatrix = null;
            }
            double *modelViewMatrix;
            modelViewMatrix = mpModelViewMatrix;
            if ( ( modelViewMatrix ) != null)
            {
                NativeMethods.Free((void *)modelViewMatrix);
                mpModelViewMatrix = null;
            }
            int *viewport;
            viewport = mpViewport;
            if ( ( viewport ) != null)
            {
                NativeMethods.Free((void *)viewport);
                mpViewport = null;
            }
        }

        /// <summary>
        /// Hands the device and context saved before activation back to wglMakeCurrent;
        /// mCurrentGlContext is kept, so only the device handle is dropped. The result is always 0.
        /// </summary>
        unsafe public int Deactivate()
        {
            NativeMethods.wglMakeCurrent(mPreviousDC,mPreviousGlContext);
            mCurrentDC = null;
            return 0;
        }

        /// <summary>
        /// Deletes only the current context, and only when one exists, then clears all the stored
        /// handles; a later Deactivate would pass two nulls to wglMakeCurrent, which leaves no
        /// context current on the thread. The result is always 0.
        /// </summary>
        unsafe public int Kill()
        {
            HGLRC__ *currentContext = mCurrentGlContext;
            if ( ( currentContext ) != null)
            {
                NativeMethods.wglDeleteContext(currentContext);
                mCurrentGlContext = null;
            }
            mCurrentDC = null;
            mPreviousGlContext = null;
            mPreviousDC = null;
            return 0;
        }

        public void ClearBuffers()
        {
            // 16640 is the OpenGL colour and depth buffer bits combined, so a single call clears
            // both buffers.
            NativeMethods.glClear(16640U);
        }

        unsafe public void Swap()
        {
            // Needs the device handle stored at activation; after Deactivate or Kill, mCurrentDC
            // is null.
            NativeMethods.SwapBuffers(mCurrentDC);
        }

        unsafe public void InitializeRendering()
        {
            // Fills both polygon faces, sets the current colour from the scene ambient RGB, and
            // enables standard alpha blending (source alpha, one minus source alpha).
            NativeMethods.glPolygonMode(1032U,6914U);
            NativeMethods.glColor3fv(mpSceneAmbientColor);
            NativeMethods.glBlendFunc(770U,771U);
            NativeMethods.glEnable(3042U);
        }

        unsafe public void DrawFillBox(BoundingBox3d *prBoundingBox, Color3d pFillColor, Color3d pWireFrameColor)
        {
            DrawFillBox(prBoundingBox,pFillColor,pWireFrameColor,false);
        }

        unsafe public void DrawBox(BoundingBox3d *prBoundingBox, Color3d pWireFrameColor, bool pStippledFrame)
        {
            DrawBox(prBoundingBox,pWireFrameColor,pStippledFrame,false);
        }

        unsafe public void DrawSplats(PointArray *ppPoints, PointArray *ppNormals, Color3d ppFrontColor, Color3d ppBackColor, float pPointSize, tvmet.Vector3f *prFrontOffsetVector, tvmet.Vector3f *prBackOffsetVector, tvmet.Vector3f *prLookToVector)
        {
            // When either array pointer is null, nothing is drawn; DrawSplatsUnchecked skips this
            // check.
            if ( ppPoints != null && ppNormals != null )
            {
                DrawSplatsUnchecked(ppPoints, ppNormals, ppFrontColor, ppBackColor, pPointSize, prFrontOffsetVector, prBackOffsetVector, prLookToVector);
            }
        }

        unsafe public void DrawSplatsUnchecked(PointArray *prPoints, PointArray *prNormals, Color3d ppFrontColor, Color3d ppBackColor, float pPointSize, tvmet.Vector3f *prFrontOffsetVector, tvmet.Vector3f *prBackOffsetVector, tvmet.Vector3f *prLookToVector)
        {
            // The splat shader setup runs once, on the first draw; mSplatShadersUsable then
            // selects the shader path or the fixed-function path.
            if ( !mSplatShaderInitialized )
            {
                InitializeSplatShader();
            }
            // Stores pPointSize in mPointSize before either path draws.
            CheckPointSize(pPointSize);
            if ( mSplatShadersUsable )
            {
                DrawSplatsWithShader(prPoints, prNormals, ppFrontColor, ppBackColor, prFrontOffsetVector, prBackOffsetVector, prLookToVector);
            }
            else
            {
                DrawSplatsWithoutShader(prPoints, prNormals, ppFrontColor, ppBackColor, prFrontOffsetVector, prBackOffsetVector, prLookToVector);
            }
        }

        unsafe public bool DrawTextureSplats(PointArray *prPoints, PointArray *prNormals, IndexArray *prTextureIndex, TextureArray *prTexture, Color3d ppFrontColor, Color3d ppBackColor, float pPointSize, tvmet.Vector3f *prTextureSplatsOffsetVector, tvmet.Vector3f *prNormalSplatsOffsetVector, tvmet.Vector3f *prLookToVector, tvmet.Vector3f *prUpVector)
        {
            // Both shader setups are run on first use, because the textured path can depend on the
            // plain splat setup as well.
            if ( !mSplatShaderInitialized )
            {
                InitializeSplatShader();
            }
            if ( !mTexturedSplatShaderInitialized )
            {
                InitializeTexturedSplatShader();
            }
            this.CheckPointSize(pPointSize);
            // Returns true when the textured shader drew the splats and false when the
            // fixed-function fallback did, so callers can tell which path was used.
            if ( mTexturedSplatShadersUsable )
            {
                DrawTextureSplatsWithShader(prPoints, prNormals, prTextureIndex, prTexture, ppFrontColor, ppBackColor, prTextureSplatsOffsetVector, prNormalSplatsOffsetVector, prLookToVector, prUpVector);
                return true;
            }
            DrawTextureSplatsWithoutShader(prPoints, prNormals, prTextureIndex, prTexture, ppFrontColor, ppBackColor, prTextureSplatsOffsetVector, prNormalSplatsOffsetVector, prLookToVector, prUpVector);
            return false;
        }

        unsafe public void DrawOverlayEntityColorMap(ErrorBoundaries *ppBoundaries, tvmet.Vector3f *prOffsetVector, tvmet.Vector3f *prUpVector, double pPixel2Mm)
        {
            // Forwards to the longer overload, passing 0 and false for its two extra arguments.
            DrawOverlayEntityColorMap(ppBoundaries,0,(bool )false,prOffsetVector,prUpVector,pPixel2Mm);
        }

        unsafe public void DrawTextureProjectionPrimitive(TextureProjectionPrimitive *prTextureProjection, bool pStippledFrame, Color3d ppColor)
        {
            // Chooses the outline from the projection type; any type other than sphere, cylinder
            // or box draws nothing.
            TextureProjectionPrimitive.ProjectionType.Type projectionType = prTextureProjection->GetProjectionType();
            if ( projectionType == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE)
            {
                // The sphere's radius is dimension 2, and axes 2 and 0 give its orientation.
                DrawOutlineSphere(prTextureProjection->GetCenter(),prTextureProjection->GetAxis(2),prTextureProjection->GetAxis(0),(float )prTextureProjection->GetDimension(2),pStippledFrame,true,ppColor);
                return;
            }
            if ( projectionType == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER)
            {
                // Dimension 0 is passed as the radius and dimension 2 is doubled to give the
                // cylinder's full length; for example, a dimension 2 of 5 gives a length of 10.
                DrawOutlineCylinder(prTextureProjection->GetCenter(),prTextureProjection->GetAxis(2),(float )prTextureProjection->GetDimension(0),(float )((double )prTextureProjection->GetDimension(2) * 2.0),prTextureProjection->GetAxis(0),pStippledFrame,true,ppColor);
                return;
            }
            if ( projectionType == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX)
            {
                // Each half length is doubled into a full edge length, so a half length of 3 on X
                // draws an edge 6 long along AxisX.
                DrawOutlineBox(prTextureProjection->GetCenter(),prTextureProjection->GetAxisX(),(float )(prTextureProjection->GetHalfLengthX() * 2.0),prTextureProjection->GetAxisY(),(float )(prTextureProjection->GetHalfLengthY() * 2.0),prTextureProjection->GetAxisZ(),(float )(prTextureProjection->GetHalfLengthZ() * 2.0),pStippledFrame,ppColor);
                return;
            }
        }

        unsafe public void DrawArrows(ManipulationArrows ppArrows, uint pCount, Color3d ppArrowColor)
        {
            // Turns off the depth test and blending so that the arrows draw over the scene; both
            // are re-enabled afterwards whatever their state was before.
            NativeMethods.glDisable(2929U);
            NativeMethods.glDisable(3042U);
            // With pCount equal to 0 the loop is skipped, but the depth test and blending are
            // still switched off and back on.
            if (0U < pCount)
            {
                int offset = 0;
                uint remaining = pCount;
                do {
                    // The start and end arrays are read as packed Vector3f entries, 12 bytes
                    // (three floats) apart, so arrow i sits at byte offset 12 × i in both arrays.
                    DrawArrow((tvmet.Vector3f *)((byte *)ppArrows.mpArrowStart + offset),(tvmet.Vector3f *)((byte *)ppArrows.mpArrowEnd + offset),ppArrows.mArrowLineWidth,ppArrows.mArrowLineLength,ppArrows.mArrowHeadLength,false,ppArrowColor);
                    offset = offset + 12;
                    remaining = remaining - 1U;
                } while (remaining > 0U);
            }
            NativeMethods.glEnable(2929U);
            NativeMethods.glEnable(3042U);
        }

        public void DrawProgressBar(double pProgressPercent, Color3d ppBackColor, Color3d ppProgressColor)
        {
            // Forwards with a range of 0.0 to 100.0, so pProgressPercent is given on that scale.
            DrawProgressBar(pProgressPercent,0.0,100.0,ppBackColor,ppProgressColor);
        }

        unsafe public void DrawLine(tvmet.Vector3f *prPoint1, tvmet.Vector3f *prPoint2, Color3d ppLineColor, tvmet.Vector3f *prOffsetVector)
        {
            // Forwards with 1.0F as the final argument.
            DrawLine(prPoint1,prPoint2,ppLineColor,prOffsetVector,1.0F);
        }

        unsafe public void DrawSphere(tvmet.Vector3f *prCenter, float pRadius, Color3d ppSphereColor, bool pFillSphere, bool pDimmed, tvmet.Vector3f *prOffsetVector)
        {
            // The matrix push and pop keep both translations, the offset and then the centre,
            // local to this sphere.
            NativeMethods.glPushMatrix();
            void *pv;
            pv = (void *)prOffsetVector;
            NativeMethods.glTranslatef(*((float *)pv),((float *)pv)[1],((float *)pv)[2]);
            NativeMethods.glLineWidth(1.0F);
            pv = (void *)prCenter;
            NativeMethods.glTranslatef(*((float *)pv),((float *)pv)[1],((float *)pv)[2]);
            GLUquadric *quadric = NativeMethods.gluNewQuadric();
            // A null colour leaves the current GL colour in place; pDimmed passes 64 as the second
            // argument to SetColor.
            if ( ppSphereColor != null )
            {
                if ( pDimmed )
                {
                    SetColor(ppSphereColor,64);
                }
                else
                {
                    SetColor(ppSphereColor);
                }
            }
            // A filled sphere uses GLU_FILL and forces fill mode on both faces; otherwise GLU_LINE
            // draws it as a wireframe.
            if ( pFillSphere )
            {
                NativeMethods.gluQuadricDrawStyle(quadric,100012U);
                NativeMethods.glPolygonMode(1032U,6914U);
            }
            else
            {
                NativeMethods.gluQuadricDrawStyle(quadric,100011U);
            }
            // The sphere is drawn with 10 slices and 10 stacks, and the quadric is created and
            // deleted on each call.
            NativeMethods.gluSphere(quadric,pRadius,10,10);
            NativeMethods.gluDeleteQuadric(quadric);
            // Line stipple is switched off on exit even if it was on before the call.
            NativeMethods.glDisable(2852U);
            NativeMethods.glPopMatrix();
        }

        public void ResetOpenGlState()
        {
            // Puts back depth writes and alpha blending, disables the vertex, normal, colour and
            // texture-coordinate client arrays, turns off 2D and 3D texturing and face culling,
            // and sets one-sided lighting.
            NativeMethods.glDepthMask(1);
            NativeMethods.glBlendFunc(770U,771U);
            NativeMethods.glDisableClientState(32884U);
            NativeMethods.glDisableClientState(32885U);
            NativeMethods.glDisableClientState(32886U);
            NativeMethods.glDisableClientState(32888U);
            NativeMethods.glDisable(3553U);
            NativeMethods.glDisable(32879U);
            NativeMethods.glDisable(2884U);
            NativeMethods.glLightModeli(2898U,0);
        }

        unsafe public double *GetProjectionMatrix()
        {
            return mpProjectionMatrix;
        }

        unsafe public double *GetModelViewMatrix()
        {
            return mpModelViewMatrix;
        }

        unsafe public int *GetViewport()
        {
            return mpViewport;
        }

        /// <summary>
        /// Stores the size and reports whether it exceeds the current limit. When the textured
        /// shader is initialized, its usable flag decides which limit applies; otherwise the plain
        /// splat flag decides.
        /// </summary>
        unsafe public bool CheckPointSize(float pPointSize)
        {
            mPointSize = pPointSize;
            bool texturedInitialized = mTexturedSplatShaderInitialized;
            // The shader limit is one sixth of the smaller viewport side.
            if ((texturedInitialized && mTexturedSplatShadersUsable) || (mSplatShadersUsable && !texturedInitialized))
            {
                int *height = &mpViewport[3];
                int *width = &mpViewport[2];
                int *smallest;
                if (*height < *width)
                {
                    smallest = height;
                }
                else
                {
                    smallest = width;
                }
                // The division is done on integers: in an 800×600 viewport, 600 / 6 = 100, so 120
                // returns true and 100 returns false.
                return (double)pPointSize > (double)(float)(*smallest / 6);
            }
            // Without a usable shader the limit is the second point-range entry, which is 63 as
            // the constructor sets it.
            return (double)pPointSize > (double)mpPointRange[1];
        }

        public void EnableLineStipple()
        {
            if ( mCanUseStippleLine )
            {
                // A factor of 4 with the alternating-bit pattern 0xAAAA draws dashes of 4 pixels
                // on and 4 pixels off; nothing happens when mCanUseStippleLine is false.
                NativeMethods.glLineStipple(4,43690);
                NativeMethods.glEnable(2852U);
            }
        }

        public void DisableLineStipple()
        {
            NativeMethods.glDisable(2852U);
        }

        public void ClearStoredData()
        {
            // Only raises the flag; no texture data is released by this call.
            mDeleteAllTextureDataOnNextActivate = true;
        }

        unsafe public void TakeScreenshot(uint *prWidth, uint *prHeight, byte **ppData, int *prDataLength)
        {
            *prWidth = (uint)mpViewport[2];
            uint height = (uint)mpViewport[3];
            *prHeight = height;
            // Three bytes per pixel (RGB): a 640×480 viewport gives 921600 bytes. The caller
            // receives the buffer, and nothing here frees it.
            int dataLength = (int)*prWidth * (int)height * 3;
            *prDataLength = dataLength;
            *ppData = (byte *)NativeMethods.Allocate((uint)dataLength);
            // A pack alignment of 1 keeps rows unpadded, so a width of 641 gives exactly 1923
            // bytes per row; a row length of 0 makes each row span the read width.
            NativeMethods.glPixelStorei(3333U,1);
            NativeMethods.glPixelStorei(3330U,0);
            // Reads RGB unsigned bytes from the window's lower-left corner, so in OpenGL the first
            // row in the buffer is the bottom of the image.
            NativeMethods.glReadPixels(0,0,(int)*prWidth,(int)*prHeight,6407U,5121U,*ppData);
        }

        unsafe private void PrintText(string ppText, tvmet.Vector3f *prCenter, tvmet.Vector3f *prUpVector, tvmet.Vector3f *prLookToVector, double pPixel2Mm, bool pCenterText, Color3d ppFirstColor, bool pDisableDepthTest)
        {
            // Forwards with black as the second colour.
            PrintText(ppText,prCenter,prUpVector,prLookToVector,pPixel2Mm,pCenterText,ppFirstColor,new Color3d(Color.Black),pDisableDepthTest);
        }

        unsafe private void PrintText(string ppText, tvmet.Vector3f *prCenter, tvmet.Vector3f *prUpVector, tvmet.Vector3f *prLookToVector, double pPixel2Mm, bool pCenterText)
        {
            // Forwards with white as the first colour, black as the second, and the depth test
            // disabled.
            PrintText(ppText,prCenter,prUpVector,prLookToVector,pPixel2Mm,pCenterText,new Color3d(Color.White),new Color3d(Color.Black),true);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native memory and the GL context are released only on the disposing path.
            if ( disposing )
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            // Releases everything at once and suppresses finalization for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
