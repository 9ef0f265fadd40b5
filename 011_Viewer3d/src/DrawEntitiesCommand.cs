using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws the entities as list of points
    /// </summary>
    public class DrawEntitiesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Entity color
        /// </summary>
        private Color3d mpColor;
        /// <summary>
        /// Selected entity color
        /// </summary>
        private Color3d mpSelectedColor;
        /// <summary>
        /// Origin color
        /// </summary>
        private Color3d mpOriginColor;
        /// <summary>
        /// Should we show colormapped values or use the main color
        /// </summary>
        private bool mShowColorMap;
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawEntitiesCommand(
            Scan* ppScan,
            Color3d ppColor,
            Color3d ppSelectedColor,
            Color3d ppOriginColor,
            [MarshalAs(UnmanagedType.U1)] bool pShowColorMap)
            :
        base(false)
        {
            // The scan pointer is stored as given and has to outlive the command; the colors are
            // kept as the caller's objects.
            mpScan = ppScan;
            mpColor = ppColor;
            mpSelectedColor = ppSelectedColor;
            mpOriginColor = ppOriginColor;
            // When true the entities are drawn with colormapped values instead of the main color.
            mShowColorMap = pShowColorMap;
        }
    }
}
