/*
 * Sets up and runs facet-drawing commands for a scan's triangle models. A shared abstract base
 * stores the scan pointer, colours, shading and offset settings, turns the primitive type into
 * fill and overlay-wireframe flags, and holds a pair of cache keys. The derived classes differ in
 * the colour-array flag and colours they pass down and in how they set those keys. The two
 * commands that override ExecuteCommand build the scan's rendering list and pick triangle models
 * from it. They hand each model to InternalExecute with an integer model key, and clear the list
 * before every return that follows a successful build.
 */
using System;
using System.Runtime.InteropServices;
using Vx.clEntity2;

namespace Viewer3d
{
    /// <summary>
    /// Holds the state shared by every facet command. Its constructors wrap the extra setup in
    /// try/catch, so a failure disposes the partly built command before the exception is rethrown.
    /// </summary>
    public abstract class DrawFacetsBaseCommand : Viewer3dCommandBase
    {
        #region TriangleModelPrimitiveType enumeration

        /// <summary>
        /// Selects the flags the constructor turns on: Facets fills triangles only, Wireframe
        /// neither fills nor overlays, and FacetsAndWireFrame both fills and draws the overlay
        /// wireframe.
        /// </summary>
        public enum TriangleModelPrimitiveType
        {
            Facets = 0,
            Wireframe = 1,
            FacetsAndWireFrame = 2
        }
        #endregion

        #region Member attributes
        /// <summary>
        /// Raw pointer to the scan the command reads; the constructor only copies the pointer. A
        /// null pointer makes the overriding ExecuteCommand methods return true without drawing.
        /// </summary>
        protected unsafe Scan* mpScan;
        protected Color3d mpFrontColor;
        protected Color3d mpBackColor;
        protected bool mSmoothShading;
        /// <summary>
        /// Passed on to GetFlatTriangleModel. DrawColorMapCommand sets it true, and the other
        /// commands here pass false.
        /// </summary>
        protected bool mUseColorArray;
        protected int mOffsetFactor;
        protected TriangleModelPrimitiveType mPrimitiveType;
        protected bool mUseAdditiveColor;
        protected bool mFillTriangle;
        protected bool mDrawOverlayWireFrame;
        protected UInt32 mCullMode;
        protected Color3d mpOverlayColor3d;
        /// <summary>
        /// Key under which InternalExecute asks for the flat triangle model. Together with
        /// mpQuickCacheKey, it is either built from a caller key plus a suffix or, when left null,
        /// generated on the first ExecuteCommand of the commands that override it.
        /// </summary>
        protected string mpFlatCacheKey;
        protected string mpQuickCacheKey;
        /// <summary>
        /// Copied from Viewer3dCommandsUtilities.LogElementPerBloc when the command is built, so a
        /// later change to that value does not reach an existing command.
        /// </summary>
        protected UInt32 mLogElementPerBloc;
        #endregion

        #region Constructor & destructor
        /// <summary>
        /// Stores the arguments and clears the additive colour, cull mode and cache keys, then
        /// derives the fill and overlay flags from pType. Derived constructors run after this one
        /// and may overwrite the keys and the additive flag.
        /// </summary>
        public unsafe DrawFacetsBaseCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, [MarshalAs(UnmanagedType.U1)] bool pUseColorArray,
           int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(true)
        {
            mpScan = ppScan;
            mpFrontColor = ppFrontColor;
            mpBackColor = ppBackColor;
            mSmoothShading = pSmoothShading;
            mUseColorArray = pUseColorArray;
            mOffsetFactor = pOffsetFactor;
            mPrimitiveType = pType;
            mUseAdditiveColor = false;
            mCullMode = 0;
            mpFlatCacheKey = null;
            mpQuickCacheKey = null;
            mLogElementPerBloc = Viewer3dCommandsUtilities.LogElementPerBloc;
            try
            {

                // Sets the base-class offset to 0.1 for every facet command; this is separate from
                // the pOffsetFactor argument stored above.
                mOffset = 0.1f;
                System.Drawing.Color black = System.Drawing.Color.Black;
                // The overlay colour is black for every command, and it is set even when no
                // overlay will be drawn.
                mpOverlayColor3d = new Color3d("OverlayColor3d", black);
                // Example: pType Wireframe gives mFillTriangle false and mDrawOverlayWireFrame
                // false, so neither filling nor the overlay is on.
                switch (mPrimitiveType)
                {
                    case TriangleModelPrimitiveType.Facets :
                        {
                        mFillTriangle = true;
                        mDrawOverlayWireFrame = false;
                        break;
                        }

                    case TriangleModelPrimitiveType.Wireframe :
                        {
                        mFillTriangle = false;
                        mDrawOverlayWireFrame = false;
                        break;
                        }

                    case TriangleModelPrimitiveType.FacetsAndWireFrame :
                        {
                        mFillTriangle = true;
                        mDrawOverlayWireFrame = true;
                        break;
                        }

                    default :
                        {
                        //  Should not execute
                        break;
                        }
                    
                }
            }
            catch
            {
                // Releases what the base constructor acquired before passing the exception on,
                // because a throwing constructor leaves no object for the caller to dispose.
                Dispose(true);
                throw;
            }

        }
        /// <summary>
        /// Both paths end in the matching base Dispose. The managed path calls it from a finally
        /// block, so it still runs if cleanup placed in the try throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool pManaged)
        {
            if (pManaged)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }

                // Returns here so that base.Dispose(false) is not called as well.
                return;
            }
            base.Dispose(false);
        }
        #endregion Constructor & destructor

        /// <summary>
        /// Draws one triangle model of the scan, with this command's lighting, from its flat model
        /// kept in the cache under the model's key.
        /// </summary>
        protected unsafe void InternalExecute(TriangleModelHeapAllocator* ppTriangleModel, int pTriangleModelKey, ViewpointManager ppViewpointManager,
            Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // Lighting is switched before the model is fetched. The flat model lookup combines the
            // model key from the caller with mpFlatCacheKey and the colour-array flag.
            ppPainter.EnableLights(mEnableLight);
            Viewer3dCommandsUtilities.GetFlatTriangleModel(ppTriangleModel, pTriangleModelKey, ppCache, mpFlatCacheKey, mUseColorArray);
        }

    }

    /// <summary>
    /// Facet command without the colour array. Its four constructors cover the cases with and
    /// without a cache key, and with and without the additive-colour flag.
    /// </summary>
    public class DrawFacetsCommand : DrawFacetsBaseCommand
    {
        #region Constructor & destructor
        public unsafe DrawFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor,
           [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                // The suffixes keep the two keys distinct for one caller key: "scan7" gives
                // "scan7F" and "scan7Q". A null caller key still yields "F" and "Q", because C#
                // string concatenation treats null as empty.
                mpFlatCacheKey = ppCacheKey + "F";
                mpQuickCacheKey = ppCacheKey + "Q";
                mUseAdditiveColor = pUseAdditiveColor;
                
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public unsafe DrawFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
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
        /// Without a cache key both keys stay null, so an ExecuteCommand that checks for null
        /// generates them from the cache.
        /// </summary>
        public unsafe DrawFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor,
           [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                mUseAdditiveColor = pUseAdditiveColor;
                
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public unsafe DrawFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
        }
        #endregion Constructor & destructor

    }

    /// <summary>
    /// Draws with a single colour for both faces by passing ppColor twice to the base constructor
    /// as the front and the back colour.
    /// </summary>
    public class DrawProtectedFacetsCommand : DrawFacetsBaseCommand
    {
        #region Constructor & destructor

        public unsafe DrawProtectedFacetsCommand(Scan *ppScan, Color3d ppColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppColor, ppColor, pSmoothShading, false, pOffsetFactor, pType)
        {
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

        public unsafe DrawProtectedFacetsCommand(Scan *ppScan, Color3d ppColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppColor, ppColor, pSmoothShading, false, pOffsetFactor, pType)
        {
        }
        #endregion Constructor & destructor

    }

    /// <summary>
    /// Passes true for the colour array, and overrides ExecuteCommand to walk every triangle model
    /// in the scan's rendering list.
    /// </summary>
    public class DrawColorMapCommand : DrawFacetsBaseCommand
    {
        #region Constructor & destructor
        /// <summary>
        /// Both overloads draw with the colour array.
        /// </summary>
        public unsafe DrawColorMapCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, true, pOffsetFactor, pType)
        {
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

        public unsafe DrawColorMapCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, true, pOffsetFactor, pType)
        {
        }
        #endregion Constructor & destructor

        #region ExecuteCommand

        /// <summary>
        /// Returns false only when building the rendering list fails. A null scan or a null
        /// renderables list counts as success with nothing drawn.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter,
            Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            Scan * scan = mpScan;
            if (scan == null)
            {
                return true;
            }
            // On -1 the method returns at once, so ClearRenderingList is not called on this path.
            if (Viewer3dCommandsUtilities.BuildRenderingList(scan, 0u, 100000u) == -1)
            {
                return false;
            }
            if (Viewer3dCommandsUtilities.GetRenderables(mpScan) == null)
            {
                // Clears the list built just above before the early return, which keeps build and
                // clear paired.
                Viewer3dCommandsUtilities.ClearRenderingList(mpScan);
                return true;
            }
            // Generated keys stay in the fields, so later calls reuse them. The two GetUniqueKey
            // calls are separate, so the flat and quick keys need not share a prefix.
            if ((mpFlatCacheKey == null) || (mpQuickCacheKey == null))
            {
                mpFlatCacheKey = string.Concat(ppCache.GetUniqueKey(8), "F");
                mpQuickCacheKey = string.Concat(ppCache.GetUniqueKey(8), "Q");
            }
            EntityBase* item = Viewer3dCommandsUtilities.FindByType(Viewer3dCommandsUtilities.GetRenderables(mpScan), EntityType.Type.TriangleModel);
            if (null != item)
            {
                // Model keys start at 199 and grow by one for each triangle model visited, drawn
                // or not, so a key follows the model's position. With three models where the
                // second is not displayable, the first is drawn with 199 and the third with 201.
                int num = 199;
                do
                {
                    if ((Viewer3dCommandsUtilities.GetTriangleModel(item) != null) && Viewer3dCommandsUtilities.IsDisplayable(item))
                    {
                        InternalExecute(Viewer3dCommandsUtilities.GetTriangleModel(item), num, ppViewpointManager, ppPainter, ppMouseManager, ppCache);
                    }
                    num = num + 1;
                    // FindByType starts the walk, and FindNext continues it on the same
                    // renderables list until it returns null.
                    item = Viewer3dCommandsUtilities.FindNext(Viewer3dCommandsUtilities.GetRenderables(mpScan));
                }
                while (null != item);

            }
            // Clears the rendering list after the walk, so the next call starts from a fresh
            // build.
            Viewer3dCommandsUtilities.ClearRenderingList(mpScan);
            return true;
        }

        #endregion ExecuteCommand
    }

    /// <summary>
    /// Draws only the first 3d image found in the rendering list, always with model key 0.
    /// </summary>
    public class DrawPositioned3dImageFacetsCommand : DrawFacetsBaseCommand
    {
        #region Constructor & destructor
        public unsafe DrawPositioned3dImageFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor,
           [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                mpFlatCacheKey = ppCacheKey + "F";
                mpQuickCacheKey = ppCacheKey + "Q";
                mUseAdditiveColor = pUseAdditiveColor;
                
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public unsafe DrawPositioned3dImageFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType, string ppCacheKey)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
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

        public unsafe DrawPositioned3dImageFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor,
           [MarshalAs(UnmanagedType.U1)] bool pUseAdditiveColor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
            try
            {
                mUseAdditiveColor = pUseAdditiveColor;
                
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        public unsafe DrawPositioned3dImageFacetsCommand(Scan *ppScan, Color3d ppFrontColor, Color3d ppBackColor,
           [MarshalAs(UnmanagedType.U1)] bool pSmoothShading, int pOffsetFactor, TriangleModelPrimitiveType pType)
            : base(ppScan, ppFrontColor, ppBackColor, pSmoothShading, false, pOffsetFactor, pType)
        {
        }
        #endregion Constructor & destructor

        #region ExecuteCommand
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter,
            Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            Scan * scan = mpScan;
            if (scan == null)
            {
                return true;
            }
            if (Viewer3dCommandsUtilities.BuildRenderingList(scan, 0u, 100000u) == -1)
            {
                return false;
            }
            if (Viewer3dCommandsUtilities.GetRenderables(mpScan) == null)
            {
                Viewer3dCommandsUtilities.ClearRenderingList(mpScan);
                return true;
            }
            if ((mpFlatCacheKey == null) || (mpQuickCacheKey == null))
            {
                mpFlatCacheKey = string.Concat(ppCache.GetUniqueKey(8), "F");
                mpQuickCacheKey = string.Concat(ppCache.GetUniqueKey(8), "Q");
            }
            // Only one item is fetched here, so any further 3d images in the list are not visited.
            TriangleModelHeapAllocator* item = Viewer3dCommandsUtilities.FindNext3dImage(Viewer3dCommandsUtilities.GetRenderables(mpScan));
            if (null != item)
            {
                InternalExecute(item, 0, ppViewpointManager, ppPainter, ppMouseManager, ppCache);

            }
            Viewer3dCommandsUtilities.ClearRenderingList(mpScan);
            return true;
        }
        #endregion ExecuteCommand
    }
}
