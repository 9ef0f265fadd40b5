namespace Viewer3d
{
    /// <summary>
    /// Draws the current Strategy's Volume
    /// </summary>
    public class DrawVolumeBoundingBoxCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan containing the volume
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Wireframe color
        /// </summary>
        private Color3d mpWireFrameColor;
        /// <summary>
        /// Filled color
        /// </summary>
        private Color3d mpFillColor;
        /// <summary>
        /// Corner color
        /// </summary>
        private Color3d mpCornerColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawVolumeBoundingBoxCommand(Scan* ppScan, Color3d ppWireFrameColor, Color3d ppFillColor, Color3d ppCornerColor) 
            : base(false) 
        {
            // The scan pointer is stored as given and has to outlive the command; the three colors
            // are kept as the caller's objects.
            mpScan = ppScan;
            mpWireFrameColor = ppWireFrameColor;
            mpFillColor = ppFillColor;
            mpCornerColor = ppCornerColor;
        }
    }
}
