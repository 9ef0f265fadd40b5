using System.Runtime.InteropServices;
using Microsoft.Win32;
using UtilitiesGui;
using ProcessGui;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawOverlayColorMapCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// Error boundaries
        /// </summary>
        private unsafe ErrorBoundaries *mpBoundaries;

        /// <summary>
        /// Number of error levels on the upper side of the map. It is 0 when built from boundaries
        /// alone.
        /// </summary>
        private int mHalfCount;

        private bool mShowOnlyUpperSide;
        #endregion Attributes

        #region Constructors and Destructors

		//---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBoundaries">the error boundaries of the color map</param>
        /// <param name="pHalfCount">the number of errors in upper part</param>
        /// <param name="pShowOnlyUpperSide">true if we display only the upper side</param>
        public unsafe DrawOverlayColorMapCommand(ErrorBoundaries *ppBoundaries, int pHalfCount, 
                                                 [MarshalAs(UnmanagedType.U1)]bool pShowOnlyUpperSide)
            : base(false)
        {
            // The boundaries are referenced, not copied, so they must stay valid while the command
            // is used.
            this.mpBoundaries = ppBoundaries;
            this.mHalfCount = pHalfCount;
            this.mShowOnlyUpperSide = pShowOnlyUpperSide;
        }

		//---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBoundaries">the error boundaries of the color map</param>
        public unsafe DrawOverlayColorMapCommand(ErrorBoundaries *ppBoundaries)
            : base(false)
        {
            // The short form uses a half count of 0 and shows both sides.
            this.mpBoundaries = ppBoundaries;
            this.mHalfCount = 0;
            this.mShowOnlyUpperSide = false;
        }


        #endregion Constructors and Destructors
    }
}
