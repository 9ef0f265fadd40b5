using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws a sphere and it's orthogonal axes at the origin of a scan.
    /// For a camera scan, this is the VPS Vieport position.
    /// For an explicit scan, it is the coordinates of the scan translation.
    /// </summary>
    public class DrawScanOriginCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan 
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the sphere or orthogonal axes
        /// </summary>
        private Color3d mpColor;
        /// <summary>
        /// Should the origin object be drawn dimmed?
        /// </summary>
        private bool mDimmed;
        /// <summary>
        /// Should we use the provided color 
        /// </summary>
        private bool mUseProvidedColor;

        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawScanOriginCommand(Scan* ppScan, [MarshalAs(UnmanagedType.U1)] bool pDimmed, [MarshalAs(UnmanagedType.U1)] bool pUseProvidedColor, Color3d ppColor)
            : base(false)
        {
            // When pUseProvidedColor is false the painter is told not to use ppColor.
            mpScan = ppScan;
            mpColor = ppColor;
            mDimmed = pDimmed;
            mUseProvidedColor = pUseProvidedColor;
        }
        /// <summary>
        /// Throws a ViewerException in case of error
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            float lSphereRadius;
            bool myDimmed;

            // Sphere size (reduced if dimmed)
            float kOriginSphereDiameter = 50.0f;
            float kDimmedOriginSphereDiameter = 25.0f;

            // Get scan out of reference counted smart pointer so that pointer is copied once
            Scan* pScan = mpScan;
            // With no scan the command still reports success so drawing goes on.
            if (pScan == null)
            {
                // No scan loaded => nothing to draw
                return true;
            }
            // Check if the scan is ready to be drawn
            if (Scan.GetViewport(pScan) == null)
            {
                // A scan without a viewport is not ready, so the origin is skipped without failing
                // the frame.
                return true;
            }

            // Enable/Disable lights, depending on the flag.
            ppPainter.EnableLights(mEnableLight);

            myDimmed = mDimmed;
            // The flag is copied once so the size chosen and the flag passed to DrawOrigin always
            // agree.
            if (myDimmed)
            {
                // A dimmed origin is drawn at half size: 25 instead of 50.
                lSphereRadius = kDimmedOriginSphereDiameter;
            }
            else
            {
                lSphereRadius = kOriginSphereDiameter;
            }
            ppPainter.DrawOrigin(1.0f, lSphereRadius, myDimmed, mUseProvidedColor, mpColor);

            return true;
        }
    }
}
