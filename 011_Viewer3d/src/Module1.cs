using System;
using System.Runtime.InteropServices;
using Engine;

/// <summary>
/// The assembly's native functions: the C library's heap (C++ new/delete are malloc/free) and the
/// engine calls that the viewer makes under their short native names.
/// </summary>
internal static unsafe class Module1
{
    [DllImport("libc", EntryPoint = "malloc")]
    internal static extern void* @new(uint pSize);

    [DllImport("libc", EntryPoint = "free")]
    internal static extern void delete(void* pBlock);

    [DllImport("libc", EntryPoint = "calloc")]
    private static extern void* calloc(uint pCount, uint pSize);

    [DllImport("libc", EntryPoint = "free")]
    internal static extern void free(void* pBlock);

    internal static void* calloc(uint pSize)
    {
        return calloc(1u, pSize);
    }

    internal static Pose3d* ConstructPose(Pose3d* pPose)
    {
        return Pose3d.Construct(pPose);
    }

    internal static void DestructPose(Pose3d* pPose)
    {
    }

    internal static void DestroyPose(Pose3d* pPose)
    {
    }

    internal static void SetPose(Pose3d* pDestination, Pose3d* pSource)
    {
        Pose3d.Assign(pDestination, pSource);
    }

    internal static double GetBoundingBoxLength(BoundingBox3d* pBox)
    {
        return BoundingBox3d.GetLength(pBox);
    }

    internal static void MoveBoundingBox(BoundingBox3d* pBox, Pose3d* pPose, float pLength)
    {
        BoundingBox3d.Move(pBox, pPose, pLength);
    }

    /// <summary>Triangle count of a model.</summary>
    internal static uint ajz(TriangleModelBase* pModel)
    {
        return Native.Of<TriangleModelHeapAllocator.State>(pModel).mTriangleCount;
    }

    /// <summary>Texture of a model.</summary>
    internal static TextureArray* aph(TriangleModelBase* pModel)
    {
        return Native.Of<TriangleModelHeapAllocator.State>(pModel).mpTexture;
    }

    /// <summary>Size of the octree's largest cell (Octree::kMaxLevel).</summary>
    internal static double ajl(Octree* pOctree)
    {
        return pOctree->kMaxLevel();
    }

    /// <summary>Depth of an octree level (Octree::cLevel).</summary>
    internal static int ajm(Octree* pOctree, Octree.Level.Type pLevel)
    {
        return pOctree->cLevel(pLevel);
    }

    /// <summary>pow.</summary>
    internal static double zj(int pBase, int pExponent)
    {
        return Math.Pow(pBase, pExponent);
    }

    /// <summary>Scan::DoWorkIfNeeded.</summary>
    internal static int alb(Scan* pScan, int pMinimum, int pMaximum)
    {
        return Scan.DoWorkIfNeeded(pScan, pMinimum, pMaximum);
    }

    /// <summary>Scan::GetViewport.</summary>
    internal static Viewport* alc(Scan* pScan)
    {
        return Scan.GetViewport(pScan);
    }

    /// <summary>Scan::UnlockPrimitives.</summary>
    internal static void ala(Scan* pScan)
    {
        Scan.UnlockPrimitives(pScan);
    }

    /// <summary>Positioning status of a scan.</summary>
    internal static ScanCommand.PositioningStatus.Type aoq(Scan* pScan)
    {
        return Scan.GetPositioningStatus(pScan);
    }

    /// <summary>Empties a quick model's blocks.</summary>
    internal static void zc(_quick_model* pModel)
    {
        BlockVector.Clear(pModel->mWords);
    }

    internal static void zq(_vector_Tvect3_int_4_4_Huge* pVector)
    {
        BlockVector.Clear(pVector->mWords);
    }

    internal static void zr(_vector_int_4_4_Huge* pVector)
    {
        BlockVector.Clear(pVector->mWords);
    }
}
