// Stand-in for the engine types ConfigurationGui names (points, features, entities, fill types, selection curves, clipping planes, the native heap, the interop namespaces): plain, opaque where only pointed at.
using System;
using System.Runtime.InteropServices;
using Engine;

public partial struct MetaPoint2d { }
public partial struct MetaPoint3d { }
public partial struct MetaInformation { }
public partial struct Log { }
public partial struct BgrPixel { }
public partial struct CodedFeature { }
public partial struct ScanFeature { public IntPtr mHandle; }
public partial struct ScanCodedFeature { public IntPtr mHandle; }

public partial struct b
{
    public partial struct LanguageSupport { }
    public partial struct pm { }
    public partial class ThisModule { }
    public partial class Progress
    {
        public enum State
        {
            Uninitialized,
            Started,
            Completed
        }
    }
}

public partial struct ck
{
    public partial struct FeatureState
    {
        public enum Type
        {
            Undefined,
            Active,
            Inactive
        }
    }
}

public partial struct TrackingModel
{
    public partial struct FeaturesStatus
    {
        public enum Type
        {
            Undefined,
            Valid,
            Invalid
        }
    }
}

public partial class FillType
{
    public enum Type
    {
        None,
        Fill,
        Boundaries
    }
}

public partial class OriginOffsetType
{
    public enum Type
    {
        None,
        Reference
    }
}

/// <summary>How each boundary of the surface is filled: its count and one fill type per boundary.</summary>
public unsafe partial struct BoundariesFillType
{
    public IntPtr mHandle;
    public int miCount;

    public static BoundariesFillType* New()
    {
        return Native.New<BoundariesFillType>(new System.Collections.Generic.List<FillType.Type>());
    }

    public static void Delete(BoundariesFillType* ppFillType)
    {
        Native.Free(ppFillType->mHandle);
        Marshal.FreeHGlobal((IntPtr)ppFillType);
    }
}

public partial struct SurfaceReconstructionBase
{
    public partial struct ClippingPlanes
    {
        public enum Type
        {
            MinimumX = 0,
            MaximumX = 1,
            MinimumY = 2,
            MaximumY = 3,
            MinimumZ = 4,
            MaximumZ = 5
        }
    }
}

/// <summary>A selection drawn on screen (a closed polyline): a fixed 56-byte native block.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
public unsafe partial struct SelectionCurve
{
    public IntPtr mHandle;

    public SelectionCurve* Construct()
    {
        fixed (SelectionCurve* lpThis = &this)
        {
            *lpThis = default(SelectionCurve);
            return lpThis;
        }
    }
}

/// <summary>The engine's heap (C++ new/delete), from the C library.</summary>
public static unsafe partial class NativeHeap
{
    [DllImport("libc", EntryPoint = "malloc")]
    private static extern void* malloc(UIntPtr pSize);

    [DllImport("libc", EntryPoint = "free")]
    private static extern void free(void* ppMemory);

    public static void* New(uint pSize)
    {
        return malloc((UIntPtr)pSize);
    }

    public static void Delete(void* ppMemory)
    {
        free(ppMemory);
    }
}

namespace ConfigurationGuiTypes
{
    /// <summary>The entity kinds as the interop layer numbers them (the same numbers as EntityType).</summary>
    public partial class EntityType
    {
        public enum Type
        {
            AllEntity = global::EntityType.Type.AllEntity,
            Reference = global::EntityType.Type.Reference,
            Plane = global::EntityType.Type.Plane,
            Line = global::EntityType.Type.Line,
            Point = global::EntityType.Type.Point,
            Sphere = global::EntityType.Type.Sphere,
            Cylinder = global::EntityType.Type.Cylinder,
            Circle = global::EntityType.Type.Circle,
            Distance = global::EntityType.Type.Distance,
            TriangleModel = global::EntityType.Type.TriangleModel,
            Primitive = global::EntityType.Type.Primitive
        }
    }
}

namespace ConfigurationGui
{
    /// <summary>An entity of a scan section as ConfigurationGui sees it: the same object as Vx.clEntity2.EntityBase.</summary>
    public unsafe partial struct EntityBase
    {
        public IntPtr mHandle;
    }
}

// The interop namespaces ConfigurationGui imports (their types are the ones above).
namespace Systems.Interop.UpgEntities { internal static class Namespace { } }
namespace Systems.Interop.UpgConfig { internal static class Namespace { } }
namespace Systems.Interop.UpgScan { internal static class Namespace { } }
namespace Systems.Interop.UpgUtilities { internal static class Namespace { } }
namespace Systems.Interop.UpgPhotogrammetry { internal static class Namespace { } }
namespace Systems.Interop.UpgSystem { internal static class Namespace { } }
namespace Systems.Interop.UpgTracker { internal static class Namespace { } }
namespace Controls.TrackerGui { internal static class Namespace { } }
