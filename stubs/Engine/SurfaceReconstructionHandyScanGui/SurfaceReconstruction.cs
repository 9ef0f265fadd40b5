// Stand-in for the engine's surface reconstruction process (SurfaceReconstructionBase, SurfaceReconstructionHandyScan, ReconstructionProcess, SurfaceReconstructionSoftware.CExports), its parameters and its debug bounding box: holds what the GUI writes, hands back what it holds, reconstructs nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

/// <summary>
/// A box placed by a pose: a cube of side mSize. 009's helper declares the same two fields
/// (stubs/Engine/ConfigurationGui/Module1.cs); one declaration stays at merge.
/// </summary>
public unsafe partial struct BoundingBox3d
{
    public Pose3d mPose;
    public float mSize;

    /// <summary>A new box in native memory: identity pose, size 0; released with free().</summary>
    public static BoundingBox3d* Create()
    {
        BoundingBox3d* lpBox = (BoundingBox3d*)Marshal.AllocHGlobal(sizeof(BoundingBox3d));
        *lpBox = default(BoundingBox3d);
        Pose3d.Construct(&lpBox->mPose);
        return lpBox;
    }

    public void free()
    {
        fixed (BoundingBox3d* lpThis = &this)
        {
            Marshal.FreeHGlobal((IntPtr)lpThis);
        }
    }

    public float GetBoundingBoxLength()
    {
        return mSize;
    }

    public void SetBoundingBoxLength(float pLength)
    {
        mSize = pLength;
    }

    public void SetBoundingBoxPosition(float pX, float pY, float pZ)
    {
        mPose.mMatrix[3] = pX;
        mPose.mMatrix[7] = pY;
        mPose.mMatrix[11] = pZ;
    }

    /// <summary>Angles in degrees about X, then Y, then Z (rotation Rz * Ry * Rx).</summary>
    public void GetBoundingBoxAngleValue(float* prX, float* prY, float* prZ)
    {
        fixed (double* m = mPose.mMatrix)
        {
            *prX = (float)(Math.Atan2(m[9], m[10]) * 180.0 / Math.PI);
            *prY = (float)(Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m[8]))) * 180.0 / Math.PI);
            *prZ = (float)(Math.Atan2(m[4], m[0]) * 180.0 / Math.PI);
        }
    }

    public void SetBoundingBoxAngleValue(float pX, float pY, float pZ)
    {
        double x = pX * Math.PI / 180.0, y = pY * Math.PI / 180.0, z = pZ * Math.PI / 180.0;
        double cx = Math.Cos(x), sx = Math.Sin(x), cy = Math.Cos(y), sy = Math.Sin(y), cz = Math.Cos(z), sz = Math.Sin(z);
        fixed (double* m = mPose.mMatrix)
        {
            m[0] = cz * cy; m[1] = cz * sy * sx - sz * cx; m[2] = cz * sy * cx + sz * sx;
            m[4] = sz * cy; m[5] = sz * sy * sx + cz * cx; m[6] = sz * sy * cx - cz * sx;
            m[8] = -sy; m[9] = cy * sx; m[10] = cy * cx;
        }
    }
}

/// <summary>The surface reconstruction process as its base class: the state every view of it reaches.</summary>
public unsafe partial struct SurfaceReconstructionBase
{
    public IntPtr mHandle;

    /// <summary>The notifications the process raises to its GUI, in the order of SetCallbacks.</summary>
    public enum Callback
    {
        Reset = 0,
        LoopStarted,
        LoopAbort,
        LoopEnded,
        Done
    }

    /// <summary>The other settings that the surface reconstruction GUI edits (defaults: the GUI's first values).</summary>
    public partial class Parameters
    {
        public int mEnvelopeSizeVoxels = 1;
        public int mSegmentationThreshold;
        public int mTangentFilterSize;
        public int mTangentFilteringLevel;
        public bool mCurveRegistration;
        public int mFacetsSpikeFilter;
        public bool mFacetsFillPositioningFeatures;
    }

    public partial class State
    {
        /// <summary>Results of the last reconstruction.</summary>
        public uint mTag;
        public int mElapsedTimeMs;
        /// <summary>Parameters.</summary>
        public double mVolumeSize;
        public int mResolutionLevel = ReconstructionProcess.DefaultResolutionLevel;
        public bool mTextureSupported;
        public Parameters mpParameters = new Parameters();
        /// <summary>The debug bounding box in force, and whether it is used.</summary>
        public BoundingBox3d mDebugBoundingBox;
        public bool mDebugBoundingBoxActive;
        /// <summary>The scan being reconstructed and its facets' selection (one flag a facet).</summary>
        public Scan* mpScan;
        public bool[] mpSelectedFacets = new bool[0];
        public bool mSelectThrough = true;
        /// <summary>The operations asked of the process, in order.</summary>
        public List<string> mpRequests = new List<string>();
        public IntPtr[] mpCallbacks = new IntPtr[5];

        public State()
        {
            fixed (BoundingBox3d* lpBox = &mDebugBoundingBox)
            {
                Pose3d.Construct(&lpBox->mPose);
            }
        }
    }

    public static State Of(void* ppProcess)
    {
        return Native.Of<State>(ppProcess);
    }

    public static bool IsDebugBoundingBoxActive(SurfaceReconstructionBase* ppProcess)
    {
        return Of(ppProcess).mDebugBoundingBoxActive;
    }

    public static void GetDebugBoundingBox(SurfaceReconstructionBase* ppProcess, BoundingBox3d* prBox)
    {
        *prBox = Of(ppProcess).mDebugBoundingBox;
    }

    public static void SetDebugBoundingBox(SurfaceReconstructionBase* ppProcess, BoundingBox3d* ppBox, bool pActive)
    {
        Of(ppProcess).mDebugBoundingBox = *ppBox;
        Of(ppProcess).mDebugBoundingBoxActive = pActive;
    }

    /// <summary>Calls the GUI back through the callback object set for this notification.</summary>
    public static void Notify(void* ppProcess, Callback pCallback, uint pData)
    {
        IntPtr lpCallback = Of(ppProcess).mpCallbacks[(int)pCallback];
        if (lpCallback != IntPtr.Zero)
        {
            Delegate lpDelegate = Native.State<Delegate>(*(IntPtr*)lpCallback);
            if (lpDelegate != null)
            {
                lpDelegate.DynamicInvoke(pData);
            }
        }
    }
}

/// <summary>The hand-held scanner's surface reconstruction process (same object as its SurfaceReconstructionBase).</summary>
public unsafe partial struct SurfaceReconstructionHandyScan
{
    public IntPtr mHandle;

    public static SurfaceReconstructionHandyScan* New(SurfaceReconstructionBase.State pState)
    {
        return Native.New<SurfaceReconstructionHandyScan>(pState);
    }

    private static SurfaceReconstructionBase.State Of(SurfaceReconstructionHandyScan* ppProcess)
    {
        return SurfaceReconstructionBase.Of(ppProcess);
    }

    public static void SetCallbacks(SurfaceReconstructionHandyScan* ppProcess, void* ppReset, void* ppLoopStarted, void* ppLoopAbort, void* ppLoopEnded, void* ppDone)
    {
        IntPtr[] lpCallbacks = Of(ppProcess).mpCallbacks;
        lpCallbacks[0] = (IntPtr)ppReset;
        lpCallbacks[1] = (IntPtr)ppLoopStarted;
        lpCallbacks[2] = (IntPtr)ppLoopAbort;
        lpCallbacks[3] = (IntPtr)ppLoopEnded;
        lpCallbacks[4] = (IntPtr)ppDone;
    }

    public static uint GetTag(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mTag; }
    public static int GetElapsedTime(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mElapsedTimeMs; }
    public static double GetVolumeSize(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mVolumeSize; }
    public static void SetVolumeSize(SurfaceReconstructionHandyScan* ppProcess, double pSize) { Of(ppProcess).mVolumeSize = pSize; }
    public static int GetResolutionLevel(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mResolutionLevel; }
    public static void SetResolutionLevel(SurfaceReconstructionHandyScan* ppProcess, int pLevel) { Of(ppProcess).mResolutionLevel = pLevel; }
    public static SurfaceReconstructionBase.Parameters GetParameters(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mpParameters; }
    public static bool IsTextureSupported(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mTextureSupported; }
    public static Scan* GetScan(SurfaceReconstructionHandyScan* ppProcess) { return Of(ppProcess).mpScan; }

    public static void ClearFacetsSelection(SurfaceReconstructionHandyScan* ppProcess)
    {
        Array.Clear(Of(ppProcess).mpSelectedFacets, 0, Of(ppProcess).mpSelectedFacets.Length);
    }

    public static void ReverseFacetsSelection(SurfaceReconstructionHandyScan* ppProcess)
    {
        bool[] lpSelected = Of(ppProcess).mpSelectedFacets;
        for (int i = 0; i < lpSelected.Length; i++)
        {
            lpSelected[i] = !lpSelected[i];
        }
    }

    /// <summary>Through: a selection takes every facet under it; otherwise only the visible ones.</summary>
    public static void SetSelectThrough(SurfaceReconstructionHandyScan* ppProcess, bool pThrough)
    {
        Of(ppProcess).mSelectThrough = pThrough;
    }

    /// <summary>Asks for one of the process's operations (UpdateScan, OptimizeSurface, OptimizeTexture).</summary>
    public static void Request(SurfaceReconstructionHandyScan* ppProcess, string ppOperation)
    {
        Of(ppProcess).mpRequests.Add(ppOperation);
    }
}

/// <summary>The reconstruction's constants.</summary>
public static partial class ReconstructionProcess
{
    /// <summary>The middle of the three octree levels the configuration offers (8, 9, 10).</summary>
    public const int DefaultResolutionLevel = 9;
}

namespace SurfaceReconstructionSoftware
{
    /// <summary>The reconstruction library's exports for objects it shares with the GUI (counted owners).</summary>
    public static class CExports
    {
        private static Dictionary<IntPtr, int> spOwners = new Dictionary<IntPtr, int>();

        public static void ReconstructionDecreaseOwnerCount(IntPtr ppObject)
        {
            int lCount;
            spOwners.TryGetValue(ppObject, out lCount);
            spOwners[ppObject] = lCount - 1;
        }

        /// <summary>Frees the object once no owner is left.</summary>
        public static void ReconstructionDelete(IntPtr ppObject)
        {
            int lCount;
            spOwners.TryGetValue(ppObject, out lCount);
            if (lCount <= 0)
            {
                spOwners.Remove(ppObject);
                Marshal.FreeHGlobal(ppObject);
            }
        }
    }
}
