// Stand-in for the native engine types that ProcessGui points at: colour-map error boundaries, the progress indicator, the unmanaged callback object, C++ new/delete, the log database and its streams, scan sections and their entities (plain stand-ins, see Native.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Engine;

/// <summary>Colour-map limits in millimetres: a plain value type holding its data.</summary>
[StructLayout(LayoutKind.Sequential)]
public partial struct ErrorBoundaries
{
    public float mLowerCritical;
    public float mUpperCritical;
    public float mLowerNominal;
    public float mUpperNominal;
}

public static unsafe partial class ErrorBoundariesClass
{
    public static double GetNominalLowerValue(ErrorBoundaries* ppBoundaries)
    {
        return ppBoundaries->mLowerNominal;
    }

    public static double GetNominalUpperValue(ErrorBoundaries* ppBoundaries)
    {
        return ppBoundaries->mUpperNominal;
    }
}

/// <summary>C++ operator new/delete, which the native side takes from the C library.</summary>
public static unsafe partial class VideoOpsProcessInterface
{
    [DllImport("libc", EntryPoint = "malloc")]
    private static extern void* malloc(UIntPtr pSize);

    [DllImport("libc", EntryPoint = "free")]
    private static extern void free(void* ppMemory);

    /// <summary>
    /// Unlike C++ operator new, which throws std::bad_alloc when no memory is left and gives a
    /// distinct non-null pointer even for a size of 0, this returns whatever malloc returns, so a
    /// failed or zero-size allocation can come back as a null pointer.
    /// </summary>
    public static void* @new(uint pSize)
    {
        return malloc((UIntPtr)pSize);
    }

    public static void delete(void* ppMemory)
    {
        free(ppMemory);
    }
}

/// <summary>Native callback object: its handle holds the managed delegate the engine calls back.</summary>
public unsafe partial struct UnmanagedCallback
{
    public IntPtr mHandle;

    public static UnmanagedCallback* Construct(UnmanagedCallback* ppThis, Delegate ppDelegate)
    {
        ppThis->mHandle = Native.Handle(ppDelegate);
        return ppThis;
    }

    public static void Destruct(UnmanagedCallback* ppThis)
    {
        Native.Free(ppThis->mHandle);
        ppThis->mHandle = IntPtr.Zero;
    }
}

/// <summary>Progress of the engine's running operations, one indicator per nested operation.</summary>
public unsafe partial struct ProgressIndicator
{
    public IntPtr mHandle;

    public partial struct OperationId
    {
        public enum Type
        {
            NONE = 0,
            PROCESS_MANAGER_OPENING_FILE,
            PROCESS_MANAGER_LOADING_SCAN,
            PROCESS_MANAGER_SAVING_SCAN,
            PROCESS_MANAGER_READING_CURVE_DATA,
            PROCESS_MANAGER_WRITING_CURVE_DATA,
            XML_FILE_READING_DATA,
            XML_FILE_WRITING_DATA,
            ACQUISITION_TESTING_SENSOR,
            SURFACE_RECONSTRUCTION_UPDATING_SCAN,
            STATIC_REFERENCE_EVALUATION,
            SURFACE_RECONSTRUCTION_RECONSTRUCTING_WITH_CURVE,
            SURFACE_RECONSTRUCTION_UPDATING_WITH_CURVE,
            SURFACE_RECONSTRUCTION_REGISTERING_CURVE,
            SURFACE_RECONSTRUCTION_ANALYZING_CURVE,
            SURFACE_RECONSTRUCTION_REMOVING_FEATURE,
            SURFACE_RECONSTRUCTION_OPTIMIZING_ITERATION,
            SURFACE_RECONSTRUCTION_OPTIMIZING_ITERATION_STEP,
            SURFACE_RECONSTRUCTION_RECONSTRUCTING_FACETS,
            SURFACE_RECONSTRUCTION_UPDATING_TEXTURE_WITH_CURVE,
            PHOTOGRAMMETRY_MANAGER_COMPUTE_ASSOCIATION,
            RIGID_BODY_CREATION,
            BENDED_PROBE_CALIBRATION_PROBE_PLANE,
            PROBE_CALIBRATION_PROBE_NORMAL,
            PHOTOGRAMMETRY_SAVE_IMAGES,
            PHOTOGRAMMETRY_LOAD_IMAGES,
            POSITIONING_LOAD_PHOTO_IMAGE,
            POSITIONING_SAVE_PHOTO_IMAGE
        }
    }

    public partial class Indicator
    {
        public OperationId.Type mOperation;
        public int mProgress;
        public int mMaxProgress;
    }

    /// <summary>The active indicators, outermost first.</summary>
    public partial class State
    {
        public List<Indicator> mpIndicators = new List<Indicator>();
    }

    private State Get()
    {
        return Native.State<State>(mHandle);
    }

    public static ProgressIndicator* @new()
    {
        return Native.New<ProgressIndicator>(new State());
    }

    /// <summary>How many operations can be nested (the rows a progress display needs).</summary>
    public static int indicatorCount()
    {
        return 4;
    }

    public uint getActiveIndicatorCount()
    {
        return (uint)Get().mpIndicators.Count;
    }

    public OperationId.Type getIndicatorOperation(int pIndex)
    {
        return Get().mpIndicators[pIndex].mOperation;
    }

    public int getIndicatorProgress(int pIndex)
    {
        return Get().mpIndicators[pIndex].mProgress;
    }

    public int getIndicatorMaxProgress(int pIndex)
    {
        return Get().mpIndicators[pIndex].mMaxProgress;
    }

    public void reset()
    {
        Get().mpIndicators.Clear();
    }
}

/// <summary>One output stream of the engine's log database.</summary>
public unsafe partial struct LogStream
{
    public IntPtr mHandle;

    public partial struct StreamType
    {
        public enum Type
        {
            Console = 0,
            File = 1
        }
    }

    /// <summary>The per-stream settings the log selection menu edits.</summary>
    public enum Option
    {
        TimeStamping = 0,
        OnTagChangeAction = 1,
        ThreadIDStamping = 2
    }

    public partial class State
    {
        public StreamType.Type mType = StreamType.Type.Console;
        public string mpName = "";
        public bool mEditing;
        /// <summary>The chosen value of each Option, by index.</summary>
        public int[] mpOptions = new int[3];
        /// <summary>What the stream was sent by IdentifyLogs.</summary>
        public List<string> mpWritten = new List<string>();
    }
}

/// <summary>The engine's log database; the GUI writes the export-to-console flag at byte 0x60.</summary>
[StructLayout(LayoutKind.Explicit, Size = 0x68)]
public unsafe partial struct LogDBase
{
    [FieldOffset(0)]
    public IntPtr mHandle;

    [FieldOffset(0x60)]
    public sbyte mExportToConsole;

    public partial class State
    {
        public List<IntPtr> mpStreams = new List<IntPtr>();
        public List<string> mpRegistry;
        /// <summary>The logs, by path in the log tree (none until an engine registers some).</summary>
        public List<string> mpLogs = new List<string>();
        public List<string> mpActiveLogs = new List<string>();
        /// <summary>The streams attached to each log.</summary>
        public Dictionary<string, List<IntPtr>> mpAttachedStreams = new Dictionary<string, List<IntPtr>>();
        /// <summary>How many log plots the database can feed (a capacity of the engine).</summary>
        public uint mMaxLogPlot = 8;
    }
}

/// <summary>The native functions the log selection GUI calls.</summary>
public static unsafe partial class ModuleDynamicGui
{
    private static LogDBase* spLogDBase;

    public static LogDBase* GetLogDBase()
    {
        if (spLogDBase == null)
        {
            spLogDBase = Native.New<LogDBase>(new LogDBase.State());
        }
        return spLogDBase;
    }

    public static LogStream* GetLogStreamNew(LogDBase* ppLogDBase)
    {
        LogStream* lpLogStream = Native.New<LogStream>(new LogStream.State());
        Native.Of<LogDBase.State>(ppLogDBase).mpStreams.Add((IntPtr)lpLogStream);
        return lpLogStream;
    }

    public static void SetLogStreamType(LogStream* ppLogStream, LogStream.StreamType.Type pType)
    {
        Native.Of<LogStream.State>(ppLogStream).mType = pType;
    }

    public static void BeginLogStreamEdit(LogStream* ppLogStream)
    {
        Native.Of<LogStream.State>(ppLogStream).mEditing = true;
    }

    public static void EndLogStreamEdit(LogStream* ppLogStream)
    {
        Native.Of<LogStream.State>(ppLogStream).mEditing = false;
    }

    public static void SetLogStreamName(LogStream* ppLogStream, string ppName)
    {
        Native.Of<LogStream.State>(ppLogStream).mpName = ppName;
    }

    public static string GetLogStreamName(LogStream* ppLogStream)
    {
        return Native.Of<LogStream.State>(ppLogStream).mpName;
    }

    public static void DeleteLogStream(LogDBase* ppLogDBase, LogStream* ppLogStream)
    {
        Native.Of<LogDBase.State>(ppLogDBase).mpStreams.Remove((IntPtr)ppLogStream);
        Native.Free(ppLogStream->mHandle);
        Marshal.FreeHGlobal((IntPtr)ppLogStream);
    }

    public static LogStream.StreamType.Type GetLogStreamType(LogStream* ppLogStream)
    {
        return Native.Of<LogStream.State>(ppLogStream).mType;
    }

    public static string[] GetLogStreamOptionNames(LogStream.Option pOption)
    {
        switch (pOption)
        {
            case LogStream.Option.TimeStamping:
                return new string[] { "None", "Time", "Date and Time" };
            case LogStream.Option.OnTagChangeAction:
                return new string[] { "None", "Separator", "Clear" };
            default:
                return new string[] { "Off", "On" };
        }
    }

    public static int GetLogStreamOption(LogStream* ppLogStream, LogStream.Option pOption)
    {
        return Native.Of<LogStream.State>(ppLogStream).mpOptions[(int)pOption];
    }

    public static void SetLogStreamOption(LogStream* ppLogStream, LogStream.Option pOption, int pValue)
    {
        Native.Of<LogStream.State>(ppLogStream).mpOptions[(int)pOption] = pValue;
    }

    public static void DetachLogStreams(LogDBase* ppLogDBase, string ppLogPath)
    {
        Native.Of<LogDBase.State>(ppLogDBase).mpAttachedStreams.Remove(ppLogPath);
    }

    public static void IdentifyLogs(LogDBase* ppLogDBase, LogStream* ppLogStream, bool pOnlyActive)
    {
        LogDBase.State lpState = Native.Of<LogDBase.State>(ppLogDBase);
        Native.Of<LogStream.State>(ppLogStream).mpWritten.AddRange(pOnlyActive ? lpState.mpActiveLogs : lpState.mpLogs);
    }

    public static void ClearRegistry(LogDBase* ppLogDBase)
    {
        Native.Of<LogDBase.State>(ppLogDBase).mpRegistry = null;
    }

    public static uint GetMaxLogPlot(LogDBase* ppLogDBase)
    {
        return Native.Of<LogDBase.State>(ppLogDBase).mMaxLogPlot;
    }

    private static List<string> Describe(LogDBase* ppLogDBase)
    {
        List<string> lpLines = new List<string>();
        foreach (IntPtr lStream in Native.Of<LogDBase.State>(ppLogDBase).mpStreams)
        {
            LogStream.State lpState = Native.Of<LogStream.State>((void*)lStream);
            lpLines.Add((int)lpState.mType + " " + lpState.mpName);
        }
        return lpLines;
    }

    private static void Restore(LogDBase* ppLogDBase, IEnumerable<string> ppLines)
    {
        LogDBase.State lpState = Native.Of<LogDBase.State>(ppLogDBase);
        while (lpState.mpStreams.Count > 0)
        {
            DeleteLogStream(ppLogDBase, (LogStream*)lpState.mpStreams[0]);
        }
        foreach (string lpLine in ppLines)
        {
            int lSpace = lpLine.IndexOf(' ');
            LogStream* lpLogStream = GetLogStreamNew(ppLogDBase);
            SetLogStreamType(lpLogStream, (LogStream.StreamType.Type)int.Parse(lpLine.Substring(0, lSpace)));
            SetLogStreamName(lpLogStream, lpLine.Substring(lSpace + 1));
        }
    }

    public static void SaveSettings(LogDBase* ppLogDBase, sbyte* ppFileName)
    {
        File.WriteAllLines(new string(ppFileName), Describe(ppLogDBase));
    }

    public static bool LoadSettings(LogDBase* ppLogDBase, sbyte* ppFileName, bool pAppend)
    {
        string lpFileName = new string(ppFileName);
        if (!File.Exists(lpFileName))
        {
            return false;
        }
        List<string> lpLines = pAppend ? Describe(ppLogDBase) : new List<string>();
        lpLines.AddRange(File.ReadAllLines(lpFileName));
        Restore(ppLogDBase, lpLines);
        return true;
    }

    public static void SaveToRegistry(LogDBase* ppLogDBase, bool pVolatile)
    {
        Native.Of<LogDBase.State>(ppLogDBase).mpRegistry = Describe(ppLogDBase);
    }

    public static bool LoadFromRegistry(LogDBase* ppLogDBase)
    {
        List<string> lpRegistry = Native.Of<LogDBase.State>(ppLogDBase).mpRegistry;
        if (lpRegistry == null)
        {
            return false;
        }
        Restore(ppLogDBase, lpRegistry);
        return true;
    }
}

/// <summary>Kinds of scan entities (the names the parts use).</summary>
public partial class EntityType
{
    public enum Type
    {
        AllEntity = 0,
        Reference,
        Plane,
        Line,
        Point,
        Sphere,
        Cylinder,
        Circle,
        Distance,
        TriangleModel,
        Primitive
    }
}

namespace Vx.clEntity2
{
    /// <summary>An entity of a scan section.</summary>
    public unsafe partial struct EntityBase
    {
        public IntPtr mHandle;

        public unsafe partial class State
        {
            public EntityType.Type mType;
            public string mpName = "";
            public bool mSelected;
            /// <summary>Point position or axis direction (x, y, z), for entities that have one.</summary>
            public float* mpVector;

            public State()
            {
                mpVector = (float*)Marshal.AllocHGlobal(3 * sizeof(float));
                mpVector[0] = mpVector[1] = mpVector[2] = 0;
            }
        }
    }

    /// <summary>An entity point (same object as its EntityBase).</summary>
    public partial struct Point
    {
        public IntPtr mHandle;
    }
}

/// <summary>An entity axis (same object as its EntityBase).</summary>
public partial struct Axis
{
    public IntPtr mHandle;
}

/// <summary>A section of a scan: the entities it holds.</summary>
public unsafe partial struct ScanSection
{
    public IntPtr mHandle;

    public partial class State
    {
        public List<IntPtr> mpEntities = new List<IntPtr>();
        /// <summary>Where GetFirstEntity/GetNextEntity stand, and the type they walk.</summary>
        public int mCursor;
        public EntityType.Type mCursorType;
    }
}

/// <summary>The native entity functions that ProcessGui's EntityUtilities calls.</summary>
public static unsafe partial class NativeEntities
{
    private static Vx.clEntity2.EntityBase.State Of(void* ppEntity)
    {
        return Native.Of<Vx.clEntity2.EntityBase.State>(ppEntity);
    }

    private static bool IsOfType(IntPtr pEntity, EntityType.Type pType)
    {
        EntityType.Type lType = Of((void*)pEntity).mType;
        return pType == EntityType.Type.AllEntity
            || lType == pType
            || (pType == EntityType.Type.Primitive && lType != EntityType.Type.Reference && lType != EntityType.Type.TriangleModel);
    }

    public static Vx.clEntity2.EntityBase* GetEntity(ScanSection* ppSection, uint pIndex)
    {
        List<IntPtr> lpEntities = Native.Of<ScanSection.State>(ppSection).mpEntities;
        return pIndex < lpEntities.Count ? (Vx.clEntity2.EntityBase*)lpEntities[(int)pIndex] : null;
    }

    public static Vx.clEntity2.EntityBase* GetFirstEntity(ScanSection* ppSection, EntityType.Type pType)
    {
        ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
        lpState.mCursor = -1;
        lpState.mCursorType = pType;
        return GetNextEntity(ppSection);
    }

    public static Vx.clEntity2.EntityBase* GetNextEntity(ScanSection* ppSection)
    {
        ScanSection.State lpState = Native.Of<ScanSection.State>(ppSection);
        for (lpState.mCursor++; lpState.mCursor < lpState.mpEntities.Count; lpState.mCursor++)
        {
            if (IsOfType(lpState.mpEntities[lpState.mCursor], lpState.mCursorType))
            {
                return (Vx.clEntity2.EntityBase*)lpState.mpEntities[lpState.mCursor];
            }
        }
        return null;
    }

    public static int GetEntityCount(ScanSection* ppSection)
    {
        return Native.Of<ScanSection.State>(ppSection).mpEntities.Count;
    }

    public static bool IsSelected(Vx.clEntity2.EntityBase* ppEntity)
    {
        return Of(ppEntity).mSelected;
    }

    public static EntityType.Type GetEntityType(void* ppEntity)
    {
        return Of(ppEntity).mType;
    }

    public static string GetName(void* ppEntity)
    {
        return Of(ppEntity).mpName;
    }

    public static void SetName(void* ppEntity, string ppName)
    {
        Of(ppEntity).mpName = ppName;
    }

    public static float* GetPointVector(Vx.clEntity2.Point* ppPoint)
    {
        return Of(ppPoint).mpVector;
    }

    public static float* GetAxisVector(Axis* ppAxis)
    {
        return Of(ppAxis).mpVector;
    }
}

/// <summary>
/// The licence library's view of a sensor licence file: no licence library is here, so it never
/// finds a Zenteno licence, and installing one does nothing.
/// </summary>
public static partial class ZentenoLicense
{
    public static bool IsPresent(string ppLicenseFileName)
    {
        return false;
    }

    public static void Install(string ppLicenseFileName)
    {
    }
}
