namespace Viewer3d
{
    /// <summary>
    /// Draws the Debug Bounding Box frames
    /// </summary>
    public class DrawDebugBoundingBoxCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan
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
        public unsafe DrawDebugBoundingBoxCommand(Scan* ppScan, Color3d ppWireFrameColor, Color3d ppFillColor, Color3d ppCornerColor)
            : base(false)
        {
            // The scan pointer is stored as given and has to outlive the command; wireframe, fill
            // and corner colors are kept as passed.
            mpScan = ppScan;
            mpWireFrameColor = ppWireFrameColor;
            mpFillColor = ppFillColor;
            mpCornerColor = ppCornerColor;
        }
    }
}
