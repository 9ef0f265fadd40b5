namespace Viewer3d
{
    /// <summary>
    /// Draws the clipping planes
    /// </summary>
    public class DrawClippingPlanesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan on which to draw the controls
        /// </summary> 
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the control frames
        /// </summary>
        private Color3d mpClippingPlanesColor;
        /// <summary>
        /// Color of the filling the plane borders
        /// </summary>
        private Color3d mpClippingPlanesFillColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawClippingPlanesCommand(Scan* ppScan, Color3d ppClippingPlanesColor, Color3d ppClippingPlanesFillColor)
            : base(false)
        {
            // The scan pointer is stored as given and has to outlive the command; both colors are
            // kept as the caller's objects.
            mpScan = ppScan;
            mpClippingPlanesColor = ppClippingPlanesColor;
            mpClippingPlanesFillColor = ppClippingPlanesFillColor;
        }
    }
}
