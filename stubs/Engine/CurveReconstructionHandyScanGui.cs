// Stand-in for the native curve reconstruction process (CurveReconstructionHandyScan) and the 2D/3D curve arrays that CurveReconstructionHandyScanGui shows (plain stand-ins, see Native.cs).
using System;
using System.Collections.Generic;
using Engine;

/// <summary>Curves in the cameras' images: each curve its points as x, y, x, y, ...</summary>
public unsafe partial struct Curve2dArray
{
    public IntPtr mHandle;

    public partial class State
    {
        public List<float[]> mpCurves = new List<float[]>();
    }
}

/// <summary>Curves in space: each curve its points as x, y, z, ... (Viewer3d's Curves3dArray is the same native object).</summary>
public unsafe partial struct Curve3dArray
{
    public IntPtr mHandle;

    public partial class State
    {
        public List<float[]> mpCurves = new List<float[]>();
    }
}

/// <summary>The curve reconstruction process: its latest results and the callbacks a GUI attached to it.</summary>
public unsafe partial struct CurveReconstructionHandyScan
{
    public IntPtr mHandle;

    /// <summary>The process's notices, one callback each.</summary>
    public enum Notice
    {
        Reset = 0,
        LoopStarted,
        LoopAbort,
        LoopEnded,
        Done
    }

    public partial class State
    {
        public uint mDataTag;
        public double mElapsedTime;
        public Curve2dArray.State mpCurve2dArray = new Curve2dArray.State();
        public Curve3dArray.State mpCurve3dArray = new Curve3dArray.State();
        /// <summary>The attached UnmanagedCallback* of each Notice (zero: none).</summary>
        public IntPtr[] mpCallbacks = new IntPtr[5];

        /// <summary>What the engine does on a notice: calls the callback attached for it.</summary>
        public void Raise(Notice pNotice)
        {
            UnmanagedCallback* lpCallback = (UnmanagedCallback*)mpCallbacks[(int)pNotice];
            if (lpCallback != null)
            {
                Native.State<Delegate>(lpCallback->mHandle).DynamicInvoke(0u);
            }
        }
    }
}

/// <summary>The native functions CurveReconstructionHandyScanGui calls: C++ new/delete, the curve arrays, the process.</summary>
public static unsafe partial class NativeModule
{
    public static void* New(uint pSize)
    {
        return VideoOpsProcessInterface.@new(pSize);
    }

    public static void Delete(void* ppMemory)
    {
        VideoOpsProcessInterface.delete(ppMemory);
    }

    public static Curve2dArray* ConstructCurve2dArray(Curve2dArray* ppThis)
    {
        ppThis->mHandle = Native.Handle(new Curve2dArray.State());
        return ppThis;
    }

    public static void DestroyCurve2dArray(Curve2dArray* ppThis)
    {
        Native.Free(ppThis->mHandle);
        ppThis->mHandle = IntPtr.Zero;
    }

    public static Curve3dArray* ConstructCurve3dArray(Curve3dArray* ppThis)
    {
        ppThis->mHandle = Native.Handle(new Curve3dArray.State());
        return ppThis;
    }

    public static void DestroyCurve3dArray(Curve3dArray* ppThis)
    {
        Native.Free(ppThis->mHandle);
        ppThis->mHandle = IntPtr.Zero;
    }

    public static uint GetCurveCount(Curve2dArray* ppArray)
    {
        return (uint)Native.Of<Curve2dArray.State>(ppArray).mpCurves.Count;
    }

    public static uint GetCurveCount(Curve3dArray* ppArray)
    {
        return (uint)Native.Of<Curve3dArray.State>(ppArray).mpCurves.Count;
    }

    /// <summary>The coordinates of one curve's points, x, y (, z) after each other.</summary>
    public static float[] GetCurve(Curve2dArray* ppArray, uint pCurve)
    {
        return (float[])Native.Of<Curve2dArray.State>(ppArray).mpCurves[(int)pCurve].Clone();
    }

    public static float[] GetCurve(Curve3dArray* ppArray, uint pCurve)
    {
        return (float[])Native.Of<Curve3dArray.State>(ppArray).mpCurves[(int)pCurve].Clone();
    }

    /// <summary>Attaches the process's callbacks (null: none), in the order of CurveReconstructionHandyScan.Notice.</summary>
    public static void AttachCallbacks(CurveReconstructionHandyScan* ppProcess, UnmanagedCallback* ppReset, UnmanagedCallback* ppLoopStarted, UnmanagedCallback* ppLoopAbort, UnmanagedCallback* ppLoopEnded, UnmanagedCallback* ppDone)
    {
        IntPtr[] lpCallbacks = Native.Of<CurveReconstructionHandyScan.State>(ppProcess).mpCallbacks;
        lpCallbacks[0] = (IntPtr)ppReset;
        lpCallbacks[1] = (IntPtr)ppLoopStarted;
        lpCallbacks[2] = (IntPtr)ppLoopAbort;
        lpCallbacks[3] = (IntPtr)ppLoopEnded;
        lpCallbacks[4] = (IntPtr)ppDone;
    }

    public static uint GetDataTag(CurveReconstructionHandyScan* ppProcess)
    {
        return Native.Of<CurveReconstructionHandyScan.State>(ppProcess).mDataTag;
    }

    /// <summary>How long the last loop took, in milliseconds.</summary>
    public static double GetElapsedTime(CurveReconstructionHandyScan* ppProcess)
    {
        return Native.Of<CurveReconstructionHandyScan.State>(ppProcess).mElapsedTime;
    }

    /// <summary>Copies the process's last 2D curves into prArray.</summary>
    public static void GetCurve2dArray(CurveReconstructionHandyScan* ppProcess, Curve2dArray* prArray)
    {
        List<float[]> lpCurves = Native.Of<Curve2dArray.State>(prArray).mpCurves;
        lpCurves.Clear();
        foreach (float[] lpCurve in Native.Of<CurveReconstructionHandyScan.State>(ppProcess).mpCurve2dArray.mpCurves)
        {
            lpCurves.Add((float[])lpCurve.Clone());
        }
    }

    /// <summary>Copies the process's last 3D curves into prArray.</summary>
    public static void GetCurve3dArray(CurveReconstructionHandyScan* ppProcess, Curve3dArray* prArray)
    {
        List<float[]> lpCurves = Native.Of<Curve3dArray.State>(prArray).mpCurves;
        lpCurves.Clear();
        foreach (float[] lpCurve in Native.Of<CurveReconstructionHandyScan.State>(ppProcess).mpCurve3dArray.mpCurves)
        {
            lpCurves.Add((float[])lpCurve.Clone());
        }
    }
}
