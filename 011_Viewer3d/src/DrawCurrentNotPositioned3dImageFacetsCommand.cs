/*
 * Draws the facets of the not-positioned image model attached to a scan's viewport, through the
 * DrawFacetsBaseCommand drawing path. The constructors differ only in whether they take a cache
 * key and an additive-color flag. A caller key is turned into two keys by appending suffixes.
 * ExecuteCommand brings the scan up to date, finds the viewport's model, draws it with
 * InternalExecute and then unlocks the scan's primitives.
 */
using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws the Not Positioned Image 3D Facets for the current Image
    /// </summary>
    public class DrawCurrentNotPositioned3dImageFacetsCommand : DrawFacetsBaseCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCurrentNotPositioned3dImageFacetsCommand(
            Scan* ppScan,
            Color3d ppFrontColor,
            Color3d ppBackColor,
            [MarshalAs(UnmanagedType.U1)] bool pSmoothShading,
            int pOffsetFactor,
            [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor,
            TriangleModelPrimitiveType pType,
            string ppCacheKey)
            :
        base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                // The flat and quick keys share the caller's stem, so "img1" gives "img1F" and
                // "img1Q".
                mpFlatCacheKey = ppCacheKey + "F";
                mpQuickCacheKey = ppCacheKey + "Q";
                mUseAdditiveColor = pUseAdditiveColor;
            }
            catch
            {
                // The object is disposed before rethrowing, which releases what the base
                // constructor already set up, since the caller never receives the object.
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCurrentNotPositioned3dImageFacetsCommand(
            Scan* ppScan,
            Color3d ppFrontColor,
            Color3d ppBackColor,
            [MarshalAs(UnmanagedType.U1)] bool pSmoothShading,
            int pOffsetFactor,
            TriangleModelPrimitiveType pType,
            string ppCacheKey)
            :
        base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            // Same as the first constructor but without the additive flag, so mUseAdditiveColor
            // keeps whatever the base constructor set.
            try
            {
                mpFlatCacheKey = ppCacheKey + "F";
                mpQuickCacheKey = ppCacheKey + "Q";
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCurrentNotPositioned3dImageFacetsCommand(
            Scan* ppScan,
            Color3d ppFrontColor,
            Color3d ppBackColor,
            [MarshalAs(UnmanagedType.U1)] bool pSmoothShading,
            int pOffsetFactor,
            [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor, 
            TriangleModelPrimitiveType pType)
            :
        base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                // No cache key is set here, so ExecuteCommand generates both keys from the cache
                // if they are still null.
                mUseAdditiveColor = pUseAdditiveColor;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawCurrentNotPositioned3dImageFacetsCommand(
            Scan* ppScan,
            Color3d ppFrontColor,
            Color3d ppBackColor,
            [MarshalAs(UnmanagedType.U1)] bool pSmoothShading,
            int pOffsetFactor,
            TriangleModelPrimitiveType pType)
            :
        base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
        }
        /// <summary>
        /// Throws a ViewerException in case of error
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand( ViewpointManager ppViewpointManager, 
                                                    Viewer3dPainter ppPainter, 
                                                    Viewer3dMouseManagerBase ppMouseManager,
                                                    Viewer3dCache ppCache)
        {
            // Get the scan (just once to avoid pointer reloads)
            Scan* pScan = mpScan;
            if (pScan == null)
            {
                // No scan loaded => nothing to draw
                return true;
            }

            // Make sure the latest data will be displayed
            if ((Scan.DoWorkIfNeeded(pScan, 0,100000) == -1))
            {
                // Stop updating
                return false;
            }
            // Check if a NPImage exists
            if (Scan.GetViewport(pScan) == null)
            {
                // Release the primitive
                Scan.UnlockPrimitives(pScan);
                // No positioned scan
                return true;
            }
            // Create the cache Key string if necessary
            if(mpFlatCacheKey == null || mpQuickCacheKey == null)
            {
                // Keys are made lazily, only when no constructor supplied them. Each key comes
                // from its own GetUniqueKey(8) call. Because of the || check, both keys are
                // regenerated even if only one is missing.
                mpFlatCacheKey = ppCache.GetUniqueKey(8) + "F";
                mpQuickCacheKey = ppCache.GetUniqueKey(8) + "Q";
            }
            // Get the Current Image Model and draw it
            TriangleModelHeapAllocator* pTriangleModel = Scan.GetNPImageModel(Scan.GetViewport(pScan));
            // A viewport without a model is skipped but still reaches the unlock below, so every
            // path past the viewport check releases the primitives.
            if (pTriangleModel != null)
            {
                // Draw it
                InternalExecute(pTriangleModel, 0, ppViewpointManager, ppPainter, ppMouseManager, ppCache);
            }
            // Release the primitive
            Scan.UnlockPrimitives(pScan);

            // True is returned whether or not a model was drawn. False comes only from the
            // DoWorkIfNeeded check above.
            return true;
        }
    }
}
