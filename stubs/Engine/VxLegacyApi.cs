// Stand-in for the native engine calls and types that VxLegacyApi's entry points (Module1) and bridge (Module1vc13) make and point at: the scan's section, positioning, counters, tracking models and octree, the colour map's error range, C++ new/delete, and the short compiler-made names (opaque or plain).
using System;
using System.Runtime.InteropServices;
using Engine;

/// <summary>An ARGB colour as four ints (A, R, G, B), as the API hands status colours out.</summary>
public partial struct a
{
    public partial struct aa
    {
        public int A;
        public int R;
        public int G;
        public int B;
    }
}

public partial struct b
{
    /// <summary>A native object holding a GC handle in its first four bytes.</summary>
    public partial struct h { }
}

/// <summary>The C++ module's load message holder (a GC handle in its first four bytes).</summary>
public partial struct c { }

public partial struct p { }
public partial struct az { }
public partial struct bd { }
public partial struct be { }

namespace tvmet
{
    public partial struct n { }
}

public unsafe partial struct Scan
{
    public partial class State
    {
        /// <summary>The sensor's stand-off distance as the engine last measured it, and whether it is valid.</summary>
        public double mSensorStandoff;
        public bool mSensorStandoffValid;
        /// <summary>The scan's counters as a native block (the engine's counter at byte 28).</summary>
        public int* mpCounters;
        /// <summary>The scan's tracking models as a native container: its scan (first 8 bytes) and the count at byte 28.</summary>
        public int* mpTrackingModelContainer;
    }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>Whether the section is the one the sensor is scanning into, and its value (frames taken into it).</summary>
        public bool mActive;
        public int mValue;
        /// <summary>The section's positioning data as a native block: the feature count at byte 28.</summary>
        public int* mpPositioning;
    }
}

public unsafe partial struct Octree
{
    public partial class State
    {
        /// <summary>
        /// The octree's box and range values, each as a native block (the value at byte 28): the side
        /// of the surface's volume (mm) and its resolution level, as the surface parameters were applied.
        /// </summary>
        public int mBoxValue;
        public int mRangeValue;
        public int* mpBox;
        public int* mpRange;
    }
}

namespace VxLegacyApi
{
    /// <summary>
    /// The engine calls of VxLegacyApi's entry points (Module1): the scan's current section, its
    /// positioning, counters and tracking models, the error range of the colour map, the texture
    /// projection primitive. They read and change the engine stand-in's plain state.
    /// </summary>
    public static unsafe partial class Module1
    {
        /// <summary>The colour map's error range: the critical limits last given to an entity's colour map (ColorMapData_SetBoundaries).</summary>
        internal static double sErrorMinimum;
        internal static double sErrorMaximum;

        public static double GetErrorMinimum() { return sErrorMinimum; }
        public static double GetErrorMaximum() { return sErrorMaximum; }

        /// <summary>A zeroed native block of 32 bytes, made once and kept.</summary>
        private static int* Block(ref int* rpBlock)
        {
            if (rpBlock == null)
            {
                rpBlock = (int*)Marshal.AllocHGlobal(32);
                for (int lIndex = 0; lIndex < 8; lIndex++)
                    rpBlock[lIndex] = 0;
            }
            return rpBlock;
        }

        public static ScanSection* GetCurrentSection(Scan* ppScan) { return Scan.Of((void*)ppScan).mpSection; }
        public static bool IsSectionActive(ScanSection* ppSection) { return Native.Of<ScanSection.State>(ppSection).mActive; }
        public static int GetSectionValue(ScanSection* ppSection) { return Native.Of<ScanSection.State>(ppSection).mValue; }
        public static ScanCommand.PositioningStatus.Type GetScanPositioningStatus(Scan* ppScan) { return Scan.Of(ppScan).mPositioningStatus; }

        /// <summary>Empties the scan: its section loses its entities and facets.</summary>
        public static void ResetScan(Scan* ppScan) { Scan.Of((void*)ppScan).Clear(); }

        /// <summary>Starts a new, empty section in the scan; it becomes the current one.</summary>
        public static void CreateScanSection(Scan* ppScan) { Scan.Of((void*)ppScan).mpSection = Native.New<ScanSection>(new ScanSection.State()); }

        public static void GetSensorStandoff(Scan* ppScan, double* prStandoff, bool* prIsValid)
        {
            Scan.State lpState = Scan.Of((void*)ppScan);
            *prStandoff = lpState.mSensorStandoff;
            *prIsValid = lpState.mSensorStandoffValid;
        }

        /// <summary>The section's positioning data: the count of its positioning features at byte 28.</summary>
        public static void* GetSectionPositioning(ScanSection* ppSection)
        {
            ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
            int* lpBlock = Block(ref lpState.mpPositioning);
            lpBlock[7] = lpState.mpFeatures.Count;
            return lpBlock;
        }

        public static void* GetScanCounters(Scan* ppScan) { return Block(ref Scan.Of((void*)ppScan).mpCounters); }

        /// <summary>The scan's tracking models as a container: the scan in its first 8 bytes, the count at byte 28.</summary>
        public static void* GetTrackingModels(Scan* ppScan)
        {
            Scan.State lpState = Scan.Of((void*)ppScan);
            int* lpBlock = Block(ref lpState.mpTrackingModelContainer);
            *(Scan**)lpBlock = ppScan;
            lpBlock[7] = lpState.mpTrackingModels.Count;
            return lpBlock;
        }

        /// <summary>Resizes a tracking model container (GetTrackingModels): models past pCount are dropped.</summary>
        public static void ResizeTrackingModels(void* ppContainer, uint pCount)
        {
            Scan.State lpState = Scan.Of((void*)*(Scan**)ppContainer);
            if (pCount < lpState.mpTrackingModels.Count)
                lpState.mpTrackingModels.RemoveRange((int)pCount, lpState.mpTrackingModels.Count - (int)pCount);
            ((int*)ppContainer)[7] = lpState.mpTrackingModels.Count;
        }

        /// <summary>The key of the recycled facets at an index of the section's recycle bin (index + 1), 0 when there are none there.</summary>
        public static int GetRecycledFacetsKey(Scan* ppScan, int pIndex)
        {
            if (ppScan == null)
                return 0;
            ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of((void*)ppScan).mpSection);
            return pIndex >= 0 && pIndex < lpSection.mpRecycledFacets.Count ? pIndex + 1 : 0;
        }

        public static void* GetOctreeBox(Octree* ppOctree)
        {
            Octree.State lpState = Native.Of<Octree.State>(ppOctree);
            lpState.mBoxValue = (int)ConfigurationGuiNative.GetParameter("Surface.Volume", ConfigurationGuiNative.DefaultVolume()).mSize;
            int* lpBlock = Block(ref lpState.mpBox);
            lpBlock[7] = lpState.mBoxValue;
            return lpBlock;
        }

        public static void* GetOctreeRange(Octree* ppOctree)
        {
            Octree.State lpState = Native.Of<Octree.State>(ppOctree);
            lpState.mRangeValue = ConfigurationGuiNative.GetParameter("Surface.ResolutionLevel", ReconstructionProcess.DefaultResolutionLevel);
            int* lpBlock = Block(ref lpState.mpRange);
            lpBlock[7] = lpState.mRangeValue;
            return lpBlock;
        }

        public static TextureProjectionPrimitive.ProjectionType.Type GetProjectionType(TextureProjectionPrimitive* ppPrimitive) { return ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(ppPrimitive); }
        public static TextureProjectionPrimitive.TextureSize.Type GetPixelSize(TextureProjectionPrimitive* ppPrimitive) { return ConfigurationGuiNative.TextureProjectionPrimitive_GetPixelSize(ppPrimitive); }
    }
}

/// <summary>The bridge's native helpers: C++ new/delete (the C library's malloc/free) and the scan calls it makes.</summary>
public static unsafe partial class Module1vc13
{
    [DllImport("libc", EntryPoint = "malloc")]
    private static extern void* malloc(UIntPtr pSize);

    [DllImport("libc", EntryPoint = "free")]
    private static extern void free(void* ppMemory);

    public static void* new_ptr__(uint pSize) { return malloc((UIntPtr)pSize); }
    public static void delete_ptr__(void* ppMemory) { free(ppMemory); }

    /// <summary>The scan behind the configuration window's scan pointer.</summary>
    public static Scan* GetScan(void* ppScan) { return (Scan*)ppScan; }

    /// <summary>The renderer is not here: the scan's renderables have nothing to redraw.</summary>
    public static void InvalidateAllRenderers(Scan* ppScan) { }

    /// <summary>The scan's edits are kept as they are made: nothing is pending.</summary>
    public static void Commit(Scan* ppScan) { }
}

/// <summary>A positioning feature's native record: its state is the int at byte 40.</summary>
public unsafe partial struct ScanFeature
{
    public int State
    {
        get
        {
            fixed (ScanFeature* lpThis = &this)
                return *(int*)((byte*)lpThis + 40);
        }
    }
}
