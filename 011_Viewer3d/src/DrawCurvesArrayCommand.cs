/*
 * Holds a 3D curves array pointer, a color and a primitive choice that says whether the array is
 * drawn as points or as curves. The constructor stores the color and primitive, starts the curve
 * counter at zero, and casts the untyped pointer inside a try. If the try throws, the base is
 * disposed and the exception is rethrown.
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
    public class DrawCurvesArrayCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// The values are explicit: Curves is 0 and Points is 1, so a zero or default
        /// CurvesPrimitive means Curves.
        /// </summary>
        public enum CurvesPrimitive : int
        {
            Points = 1,
            Curves = 0
        };

        #region Attributes
        //---------------------------------------------------------------------
        
        private unsafe Curves3dArray *mpCurveArray;
        private Color3d mpCurveColor;
        private CurvesPrimitive mPrimitive;

        private uint mLastCurve;
       
        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppCurveArray">the 3D curves array</param>
        public unsafe DrawCurvesArrayCommand(void *ppCurveArray, Color3d ppCurveColor, CurvesPrimitive pPrimitive)
            : base(false)
        {
            this.mpCurveArray = null;
            this.mpCurveColor = ppCurveColor;
            this.mPrimitive = pPrimitive;
            this.mLastCurve = 0;


            try
            {
                // No check is made here, so a null array pointer is accepted as given.
                this.mpCurveArray = (Curves3dArray *)ppCurveArray;
            }
            catch (System.Exception)
            {
                // Base resources are released before the bare throw passes on the original
                // exception unchanged.
                base.Dispose(true);

                throw;
            }
        }

        #endregion Constructors and Destructors
    }
}
