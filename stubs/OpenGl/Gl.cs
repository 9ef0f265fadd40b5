// Stand-in for the OpenGL renderer (opengl32, glu32 and the wgl/gdi32 context calls): keeps the state the code sets and draws nothing (a swap shows the cleared colour buffer: the window painted black).
using System;
using System.Runtime.InteropServices;

/// <summary>Device context handle (windef.h).</summary>
public struct HDC__ { public int unused; }

/// <summary>OpenGL rendering context handle (windef.h).</summary>
public struct HGLRC__ { public int unused; }

/// <summary>GLU quadric object.</summary>
public struct GLUquadric { public int unused; }

namespace Graphic
{
    /// <summary>Rendering contexts (wgl) and buffer swaps (gdi32): one current context per thread.</summary>
    public unsafe class Wgl
    {
        [ThreadStatic] private static IntPtr sCurrentDC;
        [ThreadStatic] private static IntPtr sCurrentContext;

        public static HGLRC__* wglCreateContext(HDC__* pDC)
        {
            // Allocates an opaque handle and ignores the device context, unlike wglCreateContext,
            // which builds a context for the DC's pixel format and returns null on failure.
            return (HGLRC__*)Marshal.AllocHGlobal(sizeof(HGLRC__));
        }

        public static int wglDeleteContext(HGLRC__* pContext)
        {
            if ((IntPtr)pContext == sCurrentContext)
            {
                sCurrentContext = IntPtr.Zero;
            }
            Marshal.FreeHGlobal((IntPtr)pContext);
            return 1;
        }

        public static int wglMakeCurrent(HDC__* pDC, HGLRC__* pContext)
        {
            sCurrentDC = (IntPtr)pDC;
            sCurrentContext = (IntPtr)pContext;
            return 1;
        }

        public static HGLRC__* wglGetCurrentContext()
        {
            return (HGLRC__*)sCurrentContext;
        }

        public static HDC__* wglGetCurrentDC()
        {
            return (HDC__*)sCurrentDC;
        }

        public static int SwapBuffers(HDC__* pDC)
        {
            // The frame shown is the cleared colour buffer (black): the whole window is painted
            using (System.Drawing.Graphics lpGraphics = System.Drawing.Graphics.FromHdc((IntPtr)pDC))
                lpGraphics.Clear(System.Drawing.Color.Black);
            return 1;
        }
    }
}

namespace OpenGl
{
    /// <summary>
    /// gl and glu entry points. Drawing calls do nothing; the viewport, the two matrix stacks and
    /// the cleared buffers are kept so that what the code reads back is what it set.
    /// </summary>
    public unsafe class Gl : Graphic.Wgl
    {
        public const uint GL_VIEWPORT = 0x0BA2;
        public const uint GL_MODELVIEW_MATRIX = 0x0BA6;
        public const uint GL_PROJECTION_MATRIX = 0x0BA7;
        public const uint GL_MAX_TEXTURE_SIZE = 0x0D33;
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_DEPTH_COMPONENT = 0x1902;
        public const uint GL_FLOAT = 0x1406;

        /// <summary>
        /// The viewport, matrix stacks and mode are kept per thread, not per context as in OpenGL,
        /// so contexts made current in turn on one thread share them.
        /// </summary>
        [ThreadStatic] private static int[] sViewport;
        [ThreadStatic] private static double[][] sStacks;
        [ThreadStatic] private static int[] sDepth;
        [ThreadStatic] private static int sMode;

        /// <summary>The current matrix (column-major, as GL keeps it) of the current mode.</summary>
        private static double[] Current()
        {
            if (sStacks == null)
            {
                sStacks = new double[2][];
                sDepth = new int[2];
                for (int i = 0; i < 2; i++)
                {
                    sStacks[i] = new double[16 * 32];
                    Identity(sStacks[i], 0);
                }
            }
            return sStacks[sMode];
        }

        private static int Top()
        {
            Current();
            return 16 * sDepth[sMode];
        }

        private static void Identity(double[] m, int o)
        {
            for (int i = 0; i < 16; i++)
            {
                m[o + i] = (i % 5 == 0) ? 1.0 : 0.0;
            }
        }

        /// <summary>current = current * n (column-major n).</summary>
        private static void Multiply(double[] n)
        {
            double[] m = Current();
            int o = Top();
            double[] r = new double[16];
            for (int c = 0; c < 4; c++)
            {
                for (int row = 0; row < 4; row++)
                {
                    double v = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        v += m[o + 4 * k + row] * n[4 * c + k];
                    }
                    r[4 * c + row] = v;
                }
            }
            Array.Copy(r, 0, m, o, 16);
        }

        /// <summary>
        /// Every mode except GL_PROJECTION selects the modelview stack here, GL_TEXTURE included,
        /// unlike GL, which keeps a separate texture matrix stack.
        /// </summary>
        public static void glMatrixMode(uint pMode) { sMode = (pMode == GL_PROJECTION) ? 1 : 0; }
        public static void glLoadIdentity() { Identity(Current(), Top()); }

        public static void glPushMatrix()
        {
            double[] m = Current();
            // Each stack holds 32 matrices, so a push at depth 31 copies past the array's end and
            // throws, unlike GL, which sets GL_STACK_OVERFLOW and leaves the stack as it was.
            Array.Copy(m, Top(), m, Top() + 16, 16);
            sDepth[sMode]++;
        }

        public static void glPopMatrix()
        {
            Current();
            if (sDepth[sMode] > 0)
            {
                sDepth[sMode]--;
            }
        }

        public static void glTranslatef(float pX, float pY, float pZ)
        {
            Multiply(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, pX, pY, pZ, 1 });
        }

        public static void glOrtho(double pLeft, double pRight, double pBottom, double pTop, double pNear, double pFar)
        {
            Multiply(new double[] { 2 / (pRight - pLeft), 0, 0, 0, 0, 2 / (pTop - pBottom), 0, 0, 0, 0, -2 / (pFar - pNear), 0,
                -(pRight + pLeft) / (pRight - pLeft), -(pTop + pBottom) / (pTop - pBottom), -(pFar + pNear) / (pFar - pNear), 1 });
        }

        public static void gluLookAt(double pEyeX, double pEyeY, double pEyeZ, double pCenterX, double pCenterY, double pCenterZ, double pUpX, double pUpY, double pUpZ)
        {
            double[] f = Normalize(new double[] { pCenterX - pEyeX, pCenterY - pEyeY, pCenterZ - pEyeZ });
            double[] s = Normalize(Cross(f, new double[] { pUpX, pUpY, pUpZ }));
            double[] u = Cross(s, f);
            Multiply(new double[] { s[0], u[0], -f[0], 0, s[1], u[1], -f[1], 0, s[2], u[2], -f[2], 0, 0, 0, 0, 1 });
            glTranslatef((float)-pEyeX, (float)-pEyeY, (float)-pEyeZ);
        }

        private static double[] Cross(double[] a, double[] b)
        {
            return new double[] { a[1] * b[2] - a[2] * b[1], a[2] * b[0] - a[0] * b[2], a[0] * b[1] - a[1] * b[0] };
        }

        private static double[] Normalize(double[] a)
        {
            double n = Math.Sqrt(a[0] * a[0] + a[1] * a[1] + a[2] * a[2]);
            return n == 0 ? a : new double[] { a[0] / n, a[1] / n, a[2] / n };
        }

        public static void glViewport(int pX, int pY, int pWidth, int pHeight)
        {
            sViewport = new int[] { pX, pY, pWidth, pHeight };
        }

        public static void glGetIntegerv(uint pName, int* pParams)
        {
            // Only GL_VIEWPORT and GL_MAX_TEXTURE_SIZE are answered, the latter fixed at 2048
            // rather than the implementation's own limit, and any other name leaves pParams
            // untouched, where GL answers each valid name.
            if (pName == GL_VIEWPORT)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Before any glViewport call this gives zeros, unlike GL, which sets the
                    // viewport to the window's size when the context is first made current.
                    pParams[i] = (sViewport == null) ? 0 : sViewport[i];
                }
            }
            else if (pName == GL_MAX_TEXTURE_SIZE)
            {
                *pParams = 2048;
            }
        }

        public static void glGetDoublev(uint pName, double* pParams)
        {
            // Every name except GL_PROJECTION_MATRIX reads the modelview matrix, unlike GL, which
            // answers each name on its own.
            int lMode = (pName == GL_PROJECTION_MATRIX) ? 1 : 0;
            int lSaved = sMode;
            sMode = lMode;
            double[] m = Current();
            int o = Top();
            sMode = lSaved;
            for (int i = 0; i < 16; i++)
            {
                pParams[i] = m[o + i];
            }
        }

        /// <summary>Reads the cleared buffers: depth 1 (nothing drawn), colour 0.</summary>
        public static void glReadPixels(int pX, int pY, int pWidth, int pHeight, uint pFormat, uint pType, void* pData)
        {
            int lCount = pWidth * pHeight;
            if (pFormat == GL_DEPTH_COMPONENT && pType == GL_FLOAT)
            {
                for (int i = 0; i < lCount; i++)
                {
                    ((float*)pData)[i] = 1.0f;
                }
            }
            else
            {
                // Apart from depth read as floats, the format and type are ignored and three zero
                // bytes are written per pixel, so a GL_RGBA or non-byte request gets less data
                // than GL would write.
                for (int i = 0; i < lCount * 3; i++)
                {
                    ((byte*)pData)[i] = 0;
                }
            }
        }

        /// <summary>Window coordinates of an object point (column-major matrices, viewport x, y, w, h).</summary>
        public static int gluProject(double pX, double pY, double pZ, double* pModel, double* pProjection, int* pViewport, double* pWinX, double* pWinY, double* pWinZ)
        {
            double[] v = { pX, pY, pZ, 1 };
            double[] e = Transform(pModel, v);
            double[] c = Transform(pProjection, e);
            if (c[3] == 0)
            {
                return 0;
            }
            *pWinX = pViewport[0] + pViewport[2] * (c[0] / c[3] + 1) / 2;
            *pWinY = pViewport[1] + pViewport[3] * (c[1] / c[3] + 1) / 2;
            *pWinZ = (c[2] / c[3] + 1) / 2;
            return 1;
        }

        /// <summary>Object coordinates of a window point: the inverse of gluProject.</summary>
        public static int gluUnProject(double pWinX, double pWinY, double pWinZ, double* pModel, double* pProjection, int* pViewport, double* pX, double* pY, double* pZ)
        {
            double[] a = new double[16];
            for (int c = 0; c < 4; c++)
            {
                for (int r = 0; r < 4; r++)
                {
                    double v = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        v += pProjection[4 * k + r] * pModel[4 * c + k];
                    }
                    a[4 * c + r] = v;
                }
            }
            double[] inv = Invert(a);
            if (inv == null)
            {
                return 0;
            }
            double[] n = { 2 * (pWinX - pViewport[0]) / pViewport[2] - 1, 2 * (pWinY - pViewport[1]) / pViewport[3] - 1, 2 * pWinZ - 1, 1 };
            double[] o = new double[4];
            for (int r = 0; r < 4; r++)
            {
                for (int k = 0; k < 4; k++)
                {
                    o[r] += inv[4 * k + r] * n[k];
                }
            }
            if (o[3] == 0)
            {
                return 0;
            }
            *pX = o[0] / o[3];
            *pY = o[1] / o[3];
            *pZ = o[2] / o[3];
            return 1;
        }

        private static double[] Transform(double* m, double[] v)
        {
            double[] r = new double[4];
            for (int row = 0; row < 4; row++)
            {
                for (int k = 0; k < 4; k++)
                {
                    r[row] += m[4 * k + row] * v[k];
                }
            }
            return r;
        }

        /// <summary>Gauss-Jordan inverse of a 4x4 matrix (null when singular).</summary>
        private static double[] Invert(double[] m)
        {
            double[,] a = new double[4, 8];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    a[r, c] = m[4 * c + r];
                }
                a[r, 4 + r] = 1;
            }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++)
                {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                }
                if (a[p, c] == 0)
                {
                    return null;
                }
                for (int k = 0; k < 8; k++)
                {
                    double t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t;
                }
                double d = a[c, c];
                for (int k = 0; k < 8; k++) a[c, k] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    for (int k = 0; k < 8; k++) a[r, k] -= f * a[c, k];
                }
            }
            double[] inv = new double[16];
            for (int r = 0; r < 4; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    inv[4 * c + r] = a[r, 4 + c];
                }
            }
            return inv;
        }

        // Drawing and state calls that have nothing to keep: they draw nothing.
        public static void glClear(uint pMask) { }
        public static void glPolygonMode(uint pFace, uint pMode) { }
        public static void glColor3fv(float* pColor) { }
        public static void glColor4f(float pRed, float pGreen, float pBlue, float pAlpha) { }
        public static void glBlendFunc(uint pSource, uint pDestination) { }
        public static void glEnable(uint pCapability) { }
        public static void glDisable(uint pCapability) { }
        public static void glDisableClientState(uint pArray) { }
        public static void glDepthMask(byte pFlag) { }
        public static void glLightModeli(uint pName, int pParam) { }
        public static void glLineStipple(int pFactor, ushort pPattern) { }
        public static void glLineWidth(float pWidth) { }
        public static void glPixelStorei(uint pName, int pParam) { }
        public static GLUquadric* gluNewQuadric() { return (GLUquadric*)Marshal.AllocHGlobal(sizeof(GLUquadric)); }
        public static void gluDeleteQuadric(GLUquadric* pQuadric) { Marshal.FreeHGlobal((IntPtr)pQuadric); }
        public static void gluQuadricDrawStyle(GLUquadric* pQuadric, uint pStyle) { }
        public static void gluSphere(GLUquadric* pQuadric, double pRadius, int pSlices, int pStacks) { }
    }
}
