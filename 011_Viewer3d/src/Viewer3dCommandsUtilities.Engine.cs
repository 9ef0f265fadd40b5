using System;
using System.Runtime.InteropServices;
using Engine;
using Vx.clEntity2;

namespace Viewer3d
{
    /// <summary>
    /// The scan accessors of the draw commands (the scan's rendering list: its renderables and
    /// their triangle models) and the filling of the cached render models from a triangle model.
    /// </summary>
    public partial class Viewer3dCommandsUtilities
    {
        /// <summary>
        /// Brings the scan up to date and locks its renderables; -1 when that failed.
        /// </summary>
        public static unsafe int BuildRenderingList(Scan* ppScan, uint pMinimum, uint pMaximum)
        {
            return Scan.DoWorkIfNeeded(ppScan, (int)pMinimum, (int)pMaximum);
        }

        public static unsafe Viewport* GetRenderables(Scan* ppScan)
        {
            return Scan.GetViewport(ppScan);
        }

        public static unsafe void ClearRenderingList(Scan* ppScan)
        {
            Scan.UnlockPrimitives(ppScan);
        }

        /// <summary>
        /// First renderable of the given type; FindNext goes on from it.
        /// </summary>
        public static unsafe EntityBase* FindByType(Viewport* ppRenderables, EntityType.Type pType)
        {
            Viewport.State lState = Native.Of<Viewport.State>(ppRenderables);
            for (lState.mCursor = 0; lState.mCursor < lState.mpEntities.Count; lState.mCursor++)
            {
                EntityBase* lpEntity = (EntityBase*)lState.mpEntities[lState.mCursor];
                if (Native.Of<EntityBase.State>(lpEntity).mType == pType)
                {
                    return lpEntity;
                }
            }
            return null;
        }

        /// <summary>
        /// Next renderable of the type that FindByType looked for.
        /// </summary>
        public static unsafe EntityBase* FindNext(Viewport* ppRenderables)
        {
            Viewport.State lState = Native.Of<Viewport.State>(ppRenderables);
            if (lState.mCursor >= lState.mpEntities.Count)
            {
                return null;
            }
            EntityType.Type lType = Native.Of<EntityBase.State>((EntityBase*)lState.mpEntities[lState.mCursor]).mType;
            for (lState.mCursor++; lState.mCursor < lState.mpEntities.Count; lState.mCursor++)
            {
                EntityBase* lpEntity = (EntityBase*)lState.mpEntities[lState.mCursor];
                if (Native.Of<EntityBase.State>(lpEntity).mType == lType)
                {
                    return lpEntity;
                }
            }
            return null;
        }

        /// <summary>
        /// Model of the positioned 3D image.
        /// </summary>
        public static unsafe TriangleModelHeapAllocator* FindNext3dImage(Viewport* ppRenderables)
        {
            return Native.Of<Viewport.State>(ppRenderables).mpPositionedImageModel;
        }

        public static unsafe TriangleModelHeapAllocator* GetTriangleModel(EntityBase* ppEntity)
        {
            return Native.Of<EntityBase.State>(ppEntity).mpTriangleModel;
        }

        public static unsafe bool IsDisplayable(EntityBase* ppEntity)
        {
            return Native.Of<EntityBase.State>(ppEntity).mDisplayable;
        }

        /// <summary>
        /// Copies the model's triangles (and colours when asked) into the flat model.
        /// </summary>
        internal static unsafe void PopulateFlatFacetsArray(TriangleModelHeapAllocator* ppTriangleModel, TriangleModelHeapAllocator* ppFlatModel, bool pUseColorArray)
        {
            TriangleModelHeapAllocator.State lSource = Native.Of<TriangleModelHeapAllocator.State>(ppTriangleModel);
            TriangleModelHeapAllocator.State lFlat = Native.Of<TriangleModelHeapAllocator.State>(ppFlatModel);
            lFlat.mTriangleCount = lSource.mTriangleCount;
            lFlat.mpTexture = lSource.mpTexture;
        }

        /// <summary>
        /// Rebuilds the quick model's point, normal and colour blocks from the model: they start
        /// empty and receive the model's vertices (none in the engine's stand-in).
        /// </summary>
        internal static unsafe void PopulateQuickFacetsModel(TriangleModelHeapAllocator* ppTriangleModel, int pTriangleSize, Viewer3dQuickFacetsModel ppModel, bool pUseColorArray, bool pFillTriangle)
        {
            Module1.zc(ppModel.mpQuickPoints);
            Module1.zc(ppModel.mpQuickNormals);
            Module1.zc(ppModel.mpQuickColor);
            Module1.zc(ppModel.mpQuickHighResPoints);
            Module1.zc(ppModel.mpQuickHighResNormals);
            Module1.zc(ppModel.mpQuickHighResColor);
        }
    }

    internal partial class Viewer3dFlatTriangleModel
    {
        public unsafe Viewer3dFlatTriangleModel()
        {
            mpTriangleModel = Native.New<TriangleModelHeapAllocator>(new TriangleModelHeapAllocator.State());
            mOriginalTriangleCount = 0;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing && (mpTriangleModel != null))
            {
                Native.Free(mpTriangleModel->mHandle);
                Marshal.FreeHGlobal((IntPtr)mpTriangleModel);
                mpTriangleModel = null;
            }
        }
    }

    internal partial class Viewer3dReorderedTriangleModel
    {
        /// <summary>
        /// Frees the look axis; the model itself belongs to the scan.
        /// </summary>
        private unsafe void recover()
        {
            if (mpLookToAxis != null)
            {
                Module1.delete((void*)mpLookToAxis);
                mpLookToAxis = null;
            }
        }
    }
}
