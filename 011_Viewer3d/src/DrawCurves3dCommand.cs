/*
 * Holds what a curve drawing needs: a 3D curves pointer, the curve color, a distance threshold and
 * a line color derived from the curve color. The constructor casts the untyped pointer to Curves3d
 * and computes the line color inside a try. If anything in that try throws, the base is disposed
 * before the exception goes on.
 */
using System;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;


namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawCurves3dCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        
        private unsafe Curves3d *mpCurve3d;
        private Color3d mpCurveColor;
        private Color3d mpLineColor;
        private float mCurveDistanceThreshold;

       
        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppCurve3d">the 3D curves</param>
        public unsafe DrawCurves3dCommand(void *ppCurve3d, Color3d ppCurveColor, float pCurveDistanceThreshold)
            : base(false)
        {
            // The pointer field is left null until the cast inside the try runs.
            this.mpCurve3d = null;
            this.mpCurveColor = ppCurveColor;
            this.mCurveDistanceThreshold = pCurveDistanceThreshold;

            try
            {
                this.mpCurve3d = (Curves3d *)ppCurve3d;

                System.Drawing.Color lC = this.mpCurveColor.GetColor();
                // The line color keeps the alpha and halves red, green and blue, truncating
                // through the int cast. For example, (255, 200, 100, 51) gives (255, 100, 50, 25),
                // since 51 * 0.5 = 25.5 becomes 25.
                this.mpLineColor = new Color3d(System.Drawing.Color.FromArgb(lC.A, (int)(lC.R * 0.5), (int)(lC.G * 0.5), (int)(lC.B * 0.5)));
            }
            catch (System.Exception)
            {
                // The base is disposed on the explicit-dispose path, and the bare throw passes on
                // the original exception with its stack trace.
                base.Dispose(true);

                throw;
            }

        }

        #endregion Constructors and Destructors
    }
}
