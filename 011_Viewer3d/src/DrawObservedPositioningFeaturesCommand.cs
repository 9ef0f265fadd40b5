using System.Drawing;

namespace Viewer3d
{
    /// <summary>
    /// Draws ManagedFeature as spheres
    /// </summary>
    public partial class DrawObservedPositioningFeaturesCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the Scan
        /// </summary> 
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the feature
        /// </summary>
        private Color3d mpFeatureColor;
        /// <summary>
        /// Value added to the radius when taking yhe offset
        /// </summary>
        private float mAddToRadius;
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawObservedPositioningFeaturesCommand(Scan* ppScan, Color3d ppFeatureColor, float pOffset)
            :
        base(false)
        {
            mpScan = ppScan;
            mpFeatureColor = ppFeatureColor;
            // A fixed 1.3 is added to the feature radius, whatever the offset passed in.
            mAddToRadius = 1.3f;
            try
            {
                // The caller's offset is also passed when the features are drawn.
                mOffset = pOffset;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Throws a ViewerException in case of error
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            Scan* pScan = mpScan;
            // With no scan the command reports success so drawing goes on.
            if (pScan == null)
            {
                // No scan loaded => nothing to draw
                return true;
            }

            // Make sure the latest data will be displayed
            if ((Scan.DoWorkIfNeeded(pScan, 0, 100000) == -1))
            {
                // Stop updating
                return false;
            }

            // Check if the scan is displayable
            if (Scan.GetViewport(pScan) == null)
            {
                // Release the primitive
                Scan.UnlockPrimitives(pScan);
                // The primitives are unlocked before this early return, as on the normal path.
                return true;
            }

            // Enable/Disable lights, depending on the flag.
            ppPainter.EnableLights(mEnableLight);
           
            // Draw the current Positioning Features
            DrawPositioningFeatureSet(Scan.GetObservedFeatures(mpScan), ppViewpointManager, ppPainter, mOffset);

            // Balances the lock path taken after DoWorkIfNeeded; keep it on every return past that
            // call.
            Scan.UnlockPrimitives(pScan);

            return true;
        }
    }
}
