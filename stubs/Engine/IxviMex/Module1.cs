// Stand-in for the engine and Windows functions that IxviMex's classes call as IxviMex.Module1 (thread id, sleep, wait cursor, the scan's entity lists, its surface octree): plain, on the engine stand-in's state.
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Engine;

namespace IxviMex
{
    public static unsafe partial class Module1
    {
        /// <summary>The calling thread's id (the program compares it with its main thread's).</summary>
        public static uint GetCurrentThreadId()
        {
            return (uint)Thread.CurrentThread.ManagedThreadId;
        }

        public static void Sleep(uint pMilliseconds)
        {
            Thread.Sleep((int)pMilliseconds);
        }

        public static void MouseCursor_WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void MouseCursor_DefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>The section's surface octree (made on first use) and the points it holds.</summary>
        public Octree* mpOctree;
        public uint mSurfacePointCount;
        /// <summary>Entities kept while an entity is sketched (removed when the sketch ends).</summary>
        public List<IntPtr> mpSketchEntities = new List<IntPtr>();
    }
}

namespace IxviMex
{
    public static unsafe partial class Module1
    {
        /// <summary>True while the scan holds no surface (no facets in its current section).</summary>
        public static bool IsSurfaceNotAvailable(Scan* ppScan)
        {
            return Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection).mpFacets.Count == 0;
        }

        public static ScanSection* GetScanSection(Scan* ppScan)
        {
            return Scan.Of(ppScan).mpSection;
        }

        /// <summary>The section's octree (an empty one until the engine builds it).</summary>
        public static Octree* GetOctree(ScanSection* ppSection)
        {
            ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
            if (lpState.mpOctree == null)
                lpState.mpOctree = Native.New<Octree>(new Octree.State());
            return lpState.mpOctree;
        }

        public static uint GetNumberSurfacePoints(Octree* ppOctree)
        {
            return 0;
        }

        public static int GetLevel(Octree* ppOctree, Octree.Level.Type pLevel)
        {
            return ppOctree->cLevel(pLevel);
        }

        /// <summary>The cell size at a level: the largest cell halved once per level.</summary>
        public static double GetResolution(Octree* ppOctree, int pLevel)
        {
            return ppOctree->kMaxLevel() / Math.Pow(2.0, pLevel);
        }

        /// <summary>The entities of the scan's current section.</summary>
        public static ScanSection* GetEntities(void* ppScan)
        {
            return ppScan == null ? null : Scan.Of(ppScan).mpSection;
        }

        /// <summary>Removes the reference frames shown as construction aids (sketch entities) from the section.</summary>
        public static void EmptyReferenceEntities(ScanSection* ppSection)
        {
            if (ppSection != null)
            {
                ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
                Predicate<IntPtr> lIsSketchReference = lpEntity => lpState.mpSketchEntities.Contains(lpEntity) && Native.Of<Vx.clEntity2.EntityBase.State>((void*)lpEntity).mType == EntityType.Type.Reference;
                lpState.mpEntities.RemoveAll(lIsSketchReference);
                lpState.mpSketchEntities.RemoveAll(lIsSketchReference);
            }
        }

        /// <summary>Removes the sketch entities from the section.</summary>
        public static void EmptySketchEntities(ScanSection* ppSection)
        {
            if (ppSection != null)
            {
                ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
                lpState.mpEntities.RemoveAll(lpEntity => lpState.mpSketchEntities.Contains(lpEntity));
                lpState.mpSketchEntities.Clear();
            }
        }
    }
}

namespace Vx.clEntity2
{
    public unsafe partial struct EntityBase
    {
        public unsafe partial class State
        {
            /// <summary>A reference tagged complete by its wizard.</summary>
            public bool mComplete;
        }

        /// <summary>Whether the entity is selected (as the reference list reads it).</summary>
        public bool __IsSelected() { fixed (EntityBase* lpThis = &this) return Native.Of<State>(lpThis).mSelected; }
    }
}

namespace IxviMex
{
    public static unsafe partial class Module1
    {
        /// <summary>
        /// Selects the facets (kind 0), triangles only (1) or splats (2) of the scan's current section
        /// whose centre, projected on the view plane (p.axisX + centerX, p.axisY + centerY), falls in
        /// the curve (with a brush width, under the curve as a brush stroke: round pen of that width),
        /// in place of the earlier selection; unless pSelect, those facets leave the selection instead.
        /// </summary>
        public static void SelectFacetsInCurve(void* ppScan, int pKind, System.Drawing.PointF[] ppCurve, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, bool pSelect, float pBrushWidth = 0.0f)
        {
            if (ppScan == null)
                return;
            ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
            List<bool> lpFlags = lpSection.Flags(pKind == 0 ? lpSection.mpFacetSelected : pKind == 1 ? lpSection.mpTriangleOnlySelected : lpSection.mpSplatSelected);
            for (int lIndex = 0; lIndex < lpSection.mpFacets.Count; lIndex++)
            {
                float[] lpFacet = lpSection.mpFacets[lIndex];
                float lX = (lpFacet[0] + lpFacet[3] + lpFacet[6]) / 3.0f, lY = (lpFacet[1] + lpFacet[4] + lpFacet[7]) / 3.0f, lZ = (lpFacet[2] + lpFacet[5] + lpFacet[8]) / 3.0f;
                float lScreenX = lX * pAxisX[0] + lY * pAxisX[1] + lZ * pAxisX[2] + pCenterX, lScreenY = lX * pAxisY[0] + lY * pAxisY[1] + lZ * pAxisY[2] + pCenterY;
                bool lInside = pBrushWidth > 0.0f ? UnderStroke(ppCurve, pBrushWidth / 2.0f, lScreenX, lScreenY) : Inside(ppCurve, lScreenX, lScreenY);
                lpFlags[lIndex] = pSelect ? lInside : lpFlags[lIndex] && !lInside;
            }
        }

        private static bool Inside(System.Drawing.PointF[] ppCurve, float pX, float pY)
        {
            bool lInside = false;
            for (int lIndex = 0, lPrevious = ppCurve.Length - 1; lIndex < ppCurve.Length; lPrevious = lIndex++)
            {
                if ((ppCurve[lIndex].Y > pY) != (ppCurve[lPrevious].Y > pY) &&
                    pX < (ppCurve[lPrevious].X - ppCurve[lIndex].X) * (pY - ppCurve[lIndex].Y) / (ppCurve[lPrevious].Y - ppCurve[lIndex].Y) + ppCurve[lIndex].X)
                    lInside = !lInside;
            }
            return lInside;
        }

        /// <summary>Whether a point is at most the half width from one of the stroke's segments.</summary>
        private static bool UnderStroke(System.Drawing.PointF[] ppStroke, float pHalfWidth, float pX, float pY)
        {
            for (int lIndex = 0; lIndex < ppStroke.Length; lIndex++)
            {
                System.Drawing.PointF lFrom = ppStroke[Math.Max(lIndex - 1, 0)], lTo = ppStroke[lIndex];
                float lDX = lTo.X - lFrom.X, lDY = lTo.Y - lFrom.Y, lLength2 = lDX * lDX + lDY * lDY;
                float lT = lLength2 > 0.0f ? Math.Max(0.0f, Math.Min(1.0f, ((pX - lFrom.X) * lDX + (pY - lFrom.Y) * lDY) / lLength2)) : 0.0f;
                float lEX = lFrom.X + lT * lDX - pX, lEY = lFrom.Y + lT * lDY - pY;
                if (lEX * lEX + lEY * lEY <= pHalfWidth * pHalfWidth)
                    return true;
            }
            return false;
        }
    }
}

/// <summary>The triangle model functions IxviMex reads (a model's triangle count).</summary>
public static unsafe partial class TriangleModelNative
{
    public static uint GetTriangleCount(TriangleModelBase* ppModel)
    {
        return ppModel == null ? 0 : Native.Of<TriangleModelHeapAllocator.State>(ppModel).mTriangleCount;
    }
}

namespace IxviMex
{
    public static unsafe partial class Module1
    {
        [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "malloc")]
        private static extern void* malloc(UIntPtr pSize);

        [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "free")]
        private static extern void free(void* ppMemory);

        /// <summary>C++ operator new and delete.</summary>
        public static void* @new(uint pSize)
        {
            return malloc((UIntPtr)pSize);
        }

        public static void delete(void* ppMemory)
        {
            free(ppMemory);
        }
    }
}
