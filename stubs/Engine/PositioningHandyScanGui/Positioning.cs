// Stand-in for the engine's hand-held positioning process (PositioningHandyScan) and the data it hands the positioning GUI (its model, the sensor's travel, 2D point sets, index vectors and arrays): plain state holders per Native.cs, no positioning is computed.
using System;
using System.Collections.Generic;
using Engine;

/// <summary>The positioning process: its parameters, its last results and the GUI callbacks attached to it.</summary>
public unsafe partial struct PositioningHandyScan
{
    public IntPtr mHandle;

    /// <summary>The process calls back through these, in the order AttachCallbacks takes them.</summary>
    public enum Callback { Reset = 0, LoopStarted, LoopAbort, LoopEnded, Done, Count }

    /// <summary>The modes, in the order the GUI's lists show them.</summary>
    public enum TrackingMode { Tracking2d = 0, Tracking3d, None }
    public enum FeatureRefinerType { Average = 0, Median, None }

    /// <summary>The settings that the positioning GUI edits (defaults: the GUI's first values).</summary>
    public partial class Parameters
    {
        public double targetRadiusTolerance;
        public double targetEccentricityTolerance;
        public int featureType;
        public TrackingMode trackingMode = TrackingMode.None;
        public double trackingSearchRadius;
        public int maxTrackingDuration = 5;
        public double pretrackingTolerance;
        public double trackingTolerance;
        public int minimumMatchedPoints = 3;
        public double matchingDistanceTolerance;
        public double maximalRegistrationError;
        public double maximal2dRegistrationError;
        public int maximalNumberOfModels = 3;
        public int minimumForNewModel = 1;
        public double matchExpandTolerance;
        public int modelValidationPeriod = 1;
        public double observationErrorTolerance;
        public FeatureRefinerType featureRefinerType;
        public double minimalDistanceBetweenModelFeatures;
        public int quarantineDuration = 1;
        public int quarantineDurationInitial = 1;
        public int maximalValidationTime = 1;
        public bool dynamicModel;
        public string workingFolderName = "";
        public string photoFolderName = "";
        public string aiconImagesFolder = "";
        public string aiconTemplateName = "";
    }

    /// <summary>What the last loop left: the frame's counters, the positioning model and the sensor's travel.</summary>
    public partial class Results
    {
        public uint dataTag;
        public double elapsedTime;
        public string frameState = "Undefined";
        public Set3d.State positioningModel = new Set3d.State();
        public List<slamBase.SensorTravel3d<double>> sensorTravel = new List<slamBase.SensorTravel3d<double>>();
    }

    public partial class State
    {
        public Parameters mpParameters = new Parameters();
        public Results mpResults = new Results();
        /// <summary>The names of the target types the engine knows, in its order.</summary>
        public List<string> mpFeatureTypeNames = new List<string>();
        public int mCalibrationRuns;
        public IntPtr[] mpCallbacks = new IntPtr[(int)Callback.Count];
    }

    public static PositioningHandyScan* New(State pState)
    {
        return Native.New<PositioningHandyScan>(pState);
    }

    public State state { get { return Native.State<State>(mHandle); } }

    /// <summary>Calls the GUI callback attached for this event (as the running process does), if any.</summary>
    public void Notify(Callback pCallback)
    {
        UnmanagedCallback* lpCallback = (UnmanagedCallback*)state.mpCallbacks[(int)pCallback];
        if (lpCallback != null)
            Native.State<Delegate>(lpCallback->mHandle).DynamicInvoke((uint)0);
    }
}

/// <summary>A positioning model: its features (the same native object that Viewer3d reads as a Set3d).</summary>
public unsafe partial struct PositioningModel
{
    public IntPtr mHandle;
}

namespace slamBase
{
    /// <summary>One position of the sensor along its travel.</summary>
    public partial struct SensorTravel3d<T>
    {
        public T mX;
        public T mY;
        public T mZ;
    }
}

namespace tsai
{
    /// <summary>Image points of one camera: x, y per point.</summary>
    public unsafe partial struct Points
    {
        public IntPtr mHandle;

        public uint Size()
        {
            return (uint)Native.State<List<double[]>>(mHandle).Count;
        }

        public double[] this[uint pIndex]
        {
            get { return Native.State<List<double[]>>(mHandle)[(int)pIndex]; }
        }
    }
}

/// <summary>The engine's vector: its elements in order.</summary>
public unsafe partial struct Vector<T>
{
    public IntPtr mHandle;

    public uint Size()
    {
        return (uint)Native.State<List<T>>(mHandle).Count;
    }

    public T this[uint pIndex]
    {
        get { return Native.State<List<T>>(mHandle)[(int)pIndex]; }
    }
}

/// <summary>The engine's two-dimensional array: mSize1 rows.</summary>
public unsafe partial struct Array2d<T>
{
    public IntPtr mHandle;

    public uint mSize1
    {
        get { return (uint)Native.State<List<T[]>>(mHandle).Count; }
    }

    public T[] this[uint pRow]
    {
        get { return Native.State<List<T[]>>(mHandle)[(int)pRow]; }
    }
}
