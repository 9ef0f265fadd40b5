using System.Drawing;
using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws the Coded Features as marker list
    /// </summary>
    public class DrawCodedFeaturesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the Scan
        /// </summary> 
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the coded features
        /// </summary>
        private Color3d mpColor;
        /// <summary>
        /// Color of the coded features when selected
        /// </summary>
        private Color3d mpSelectedColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCodedFeaturesCommand(Scan* ppScan, Color3d ppColor, Color3d ppSelectedColor, [MarshalAs(UnmanagedType.U1)] bool pZoomFitEnabled)
            :
        base(false, pZoomFitEnabled)
        {
            // The scan pointer is stored as given and has to outlive the command; both colors are
            // kept as passed.
            mpScan = ppScan;
            mpColor = ppColor;
            mpSelectedColor = ppSelectedColor;
        }
    }
}
