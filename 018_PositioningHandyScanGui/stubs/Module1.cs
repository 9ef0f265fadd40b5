// Stand-in for the native functions of the positioning GUI's module (C++ new/delete of the engine's point sets, model, pose, arrays and vectors; the positioning process's calibration, callbacks and results): they hold and copy what the process holds.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

internal static unsafe class Module1
{
    internal static tsai.Points* new_Points()
    {
        return Native.New<tsai.Points>(new List<double[]>());
    }

    internal static void delete_Points(tsai.Points* ppPoints)
    {
        Delete(ppPoints);
    }

    internal static PositioningModel* new_PositioningModel()
    {
        return Native.New<PositioningModel>(new Set3d.State());
    }

    internal static void delete_PositioningModel(PositioningModel* ppModel)
    {
        Delete(ppModel);
    }

    internal static Array2d<float>* new_Array2d_float()
    {
        return Native.New<Array2d<float>>(new List<float[]>());
    }

    internal static Array2d<int>* new_Array2d_int()
    {
        return Native.New<Array2d<int>>(new List<int[]>());
    }

    internal static Vector<int>* new_Vector_int()
    {
        return Native.New<Vector<int>>(new List<int>());
    }

    internal static Vector<slamBase.SensorTravel3d<double>>* new_SensorTravelVector()
    {
        return Native.New<Vector<slamBase.SensorTravel3d<double>>>(new List<slamBase.SensorTravel3d<double>>());
    }

    internal static Pose3d* new_Pose3d()
    {
        return Pose3d.Construct((Pose3d*)Marshal.AllocHGlobal(sizeof(Pose3d)));
    }

    internal static void delete_Pose3d(Pose3d* ppPose)
    {
        Marshal.FreeHGlobal((IntPtr)ppPose);
    }

    /// <summary>Releases a handle object made by Native.New.</summary>
    private static void Delete(void* ppObject)
    {
        Native.Free(*(IntPtr*)ppObject);
        Marshal.FreeHGlobal((IntPtr)ppObject);
    }

    /// <summary>Asks the process to update its calibration target (counted: no calibration is computed).</summary>
    internal static void PositioningHandyScan_RunCalibration(PositioningHandyScan* ppProcess)
    {
        ppProcess->state.mCalibrationRuns++;
    }

    /// <summary>Attaches the GUI's callbacks (UnmanagedCallback objects, or null to detach), in the order of PositioningHandyScan.Callback.</summary>
    internal static void PositioningHandyScan_AttachCallbacks(PositioningHandyScan* ppProcess, void* ppReset, void* ppLoopStarted, void* ppLoopAbort, void* ppLoopEnded, void* ppDone)
    {
        IntPtr[] lpCallbacks = ppProcess->state.mpCallbacks;
        lpCallbacks[(int)PositioningHandyScan.Callback.Reset] = (IntPtr)ppReset;
        lpCallbacks[(int)PositioningHandyScan.Callback.LoopStarted] = (IntPtr)ppLoopStarted;
        lpCallbacks[(int)PositioningHandyScan.Callback.LoopAbort] = (IntPtr)ppLoopAbort;
        lpCallbacks[(int)PositioningHandyScan.Callback.LoopEnded] = (IntPtr)ppLoopEnded;
        lpCallbacks[(int)PositioningHandyScan.Callback.Done] = (IntPtr)ppDone;
    }

    /// <summary>Copies the process's positioning model into prModel.</summary>
    internal static void PositioningHandyScan_GetPositioningModel(PositioningHandyScan* ppProcess, PositioningModel* prModel)
    {
        Set3d.State lpFrom = ppProcess->state.mpResults.positioningModel;
        Set3d.State lpTo = Native.Of<Set3d.State>(prModel);
        lpTo.mpPoints = new List<float>(lpFrom.mpPoints);
        lpTo.mRadius = lpFrom.mRadius;
    }

    /// <summary>Copies the process's sensor travel into prTravel.</summary>
    internal static void PositioningHandyScan_GetSensorTravel(PositioningHandyScan* ppProcess, Vector<slamBase.SensorTravel3d<double>>* prTravel)
    {
        List<slamBase.SensorTravel3d<double>> lpTo = Native.Of<List<slamBase.SensorTravel3d<double>>>(prTravel);
        lpTo.Clear();
        lpTo.AddRange(ppProcess->state.mpResults.sensorTravel);
    }
}
