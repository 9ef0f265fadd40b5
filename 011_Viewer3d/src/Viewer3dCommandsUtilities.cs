/*
 * Builds or reuses render-ready copies of a native triangle model, with Viewer3dCache as the
 * store. Each getter builds a fresh object when no cache key is given. Otherwise it looks up the
 * cache key with the model key appended, and rebuilds and replaces the entry when the ajz result
 * for the source model differs from the count stored at build time. The flat getter returns the
 * native model pointer held by its wrapper, while the quick getter returns the wrapper itself. The
 * octree overload only derives a triangle size and then delegates to the explicit-size overload.
 */
using System;

using System.Windows.Forms;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

using tvmet;
// using Utilities; (no such namespace: nothing of it is used here)
using UtilitiesGui;

using ProcessGui;

namespace Viewer3d
{
    public partial class Viewer3dCommandsUtilities
    {
        #region commande communes
        /// <summary>
        /// Public, static and writable, so any code in the process can change this value; it starts
        /// at 14.
        /// </summary>
        public static uint LogElementPerBloc = 14;

        /// <summary>
        /// Returns the mpTriangleModel field of a Viewer3dFlatTriangleModel filled by
        /// PopulateFlatFacetsArray from ppTriangleModel. That wrapper is kept in ppCache whenever a
        /// cache key is given.
        /// </summary>
        public static unsafe TriangleModelHeapAllocator* GetFlatTriangleModel(TriangleModelHeapAllocator* ppTriangleModel, 
            int pTriangleModelKey, Viewer3dCache ppCache, String ppCacheKey, bool pUseColorArray)
        {
            Viewer3dFlatTriangleModel viewer3dFlatTriangleModel;
            // A null key bypasses the cache entirely, so a new flat model is built on every call
            // and nothing is stored.
            if( ppCacheKey == null )
            {
                viewer3dFlatTriangleModel = new Viewer3dFlatTriangleModel();
                PopulateFlatFacetsArray(ppTriangleModel, viewer3dFlatTriangleModel.mpTriangleModel, pUseColorArray);
                viewer3dFlatTriangleModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
                return viewer3dFlatTriangleModel.mpTriangleModel;
            }

            // The entry name is the cache key with the model key appended as text; for example,
            // key "flat" with model key 7 gives "flat7".
            String name = ppCacheKey + pTriangleModelKey;

            if( ppCache.ContainItem(name) )
            {
              viewer3dFlatTriangleModel = (Viewer3dFlatTriangleModel)ppCache.FetchItem(name);

              // Staleness is judged only by comparing the current ajz result for the source with
              // the stored count. A source that changes without changing that result keeps its
              // cached copy.
              if( Module1.ajz((TriangleModelBase*)ppTriangleModel) != viewer3dFlatTriangleModel.mOriginalTriangleCount)
              {
                viewer3dFlatTriangleModel = new Viewer3dFlatTriangleModel();
                PopulateFlatFacetsArray(ppTriangleModel, viewer3dFlatTriangleModel.mpTriangleModel, pUseColorArray);
                viewer3dFlatTriangleModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
                // The rebuilt wrapper takes the old entry's place under the same name, so later
                // calls with this key find the new one.
                ppCache.ReplaceItem(name, viewer3dFlatTriangleModel);
              }
            }
            else
            {
              viewer3dFlatTriangleModel = new Viewer3dFlatTriangleModel();
              PopulateFlatFacetsArray(ppTriangleModel, viewer3dFlatTriangleModel.mpTriangleModel, pUseColorArray);
              viewer3dFlatTriangleModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
              ppCache.AddItem(name, viewer3dFlatTriangleModel);
            }

            // On a cache hit with a matching count, no population runs at all and the cached
            // wrapper's pointer is returned.
            return viewer3dFlatTriangleModel.mpTriangleModel;
        }

        /// <summary> This method give back the quick model </summary>
        /// <param name="pUseColorArray">
        /// Build a quick model with color
        /// </param>
        public static unsafe Viewer3dQuickFacetsModel GetQuickFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, 
            int pTriangleModelKey, int pTriangleSize, Viewer3dCache ppCache, String ppCacheKey, bool pUseColorArray, 
            bool pFillTriangle)
        {
            // Follows the same cache rules as the flat getter, but returns the whole quick model
            // so callers can reach all of its buffers.
            Viewer3dQuickFacetsModel viewer3dQuickFacetsModel;
            if (ppCacheKey == null)
            {
                viewer3dQuickFacetsModel = new Viewer3dQuickFacetsModel();
                PopulateQuickFacetsModel(ppTriangleModel, pTriangleSize, viewer3dQuickFacetsModel, pUseColorArray, pFillTriangle);
                viewer3dQuickFacetsModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
                return viewer3dQuickFacetsModel;
            }

            // The name format is the same as in the flat getter, so the caller's cache key is what
            // keeps flat and quick entries for one model apart.
            String name = ppCacheKey + pTriangleModelKey;
            if (ppCache.ContainItem(name))
            {
                viewer3dQuickFacetsModel = (Viewer3dQuickFacetsModel)ppCache.FetchItem(name);

                if (Module1.ajz((TriangleModelBase*)ppTriangleModel) != viewer3dQuickFacetsModel.mOriginalTriangleCount)
                {
                    viewer3dQuickFacetsModel = new Viewer3dQuickFacetsModel();
                    PopulateQuickFacetsModel(ppTriangleModel, pTriangleSize, viewer3dQuickFacetsModel, pUseColorArray, pFillTriangle);
                    viewer3dQuickFacetsModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
                    ppCache.ReplaceItem(name, viewer3dQuickFacetsModel);
                }
            }
            else
            {
                viewer3dQuickFacetsModel = new Viewer3dQuickFacetsModel();
                PopulateQuickFacetsModel(ppTriangleModel, pTriangleSize, viewer3dQuickFacetsModel, pUseColorArray, pFillTriangle);
                viewer3dQuickFacetsModel.mOriginalTriangleCount = Module1.ajz((TriangleModelBase*)ppTriangleModel);
                ppCache.AddItem(name, viewer3dQuickFacetsModel);
            }
            return viewer3dQuickFacetsModel;
        }

        /// <summary>
        /// Derives the triangle size by dividing ajl's result for the octree by zj applied to 2 and
        /// the primary level's ajm value. The int cast truncates toward zero, and all other
        /// arguments are passed through unchanged.
        /// </summary>
        public static unsafe Viewer3dQuickFacetsModel GetQuickFacetsModel(TriangleModelHeapAllocator* ppTriangleModel,
            int pTriangleModelKey, Octree* ppPrimaryOctree, Viewer3dCache ppCache, String ppCacheKey, bool pUseColorArray,
            bool pFillTriangle)
        {
            double l_min_array_size = Module1.zj(2, Module1.ajm(ppPrimaryOctree, Octree.Level.Type.LEVEL_PRIMARY));
            return GetQuickFacetsModel(ppTriangleModel, pTriangleModelKey,
                (int)(Module1.ajl(ppPrimaryOctree) / l_min_array_size),
                ppCache, ppCacheKey, pUseColorArray, pFillTriangle);
        }

        #endregion

    }
}
