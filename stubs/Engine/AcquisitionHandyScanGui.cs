// Stand-in for the engine's hand-held scanner acquisition process (AcquisitionHandyScan) and the native functions AcquisitionHandyScanGui calls on it: it holds the parameters, the cameras' settings and last images and the frame results that the GUI reads and writes, and calls back the GUI's process callbacks; no sensor is driven.
using System;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The acquisition process: a handle to its state (see Native.cs).</summary>
public unsafe partial struct AcquisitionHandyScan
{
    public IntPtr mHandle;

    public partial struct FrameState
    {
        public enum Type
        {
            Normal = 0,
            Rejected,
            Drop,
            Error
        }
    }

    /// <summary>The modes, in the order the GUI's lists show them.</summary>
    public enum TriggerMode { Continuous = 0, Software, Hardware, Snapshot, Calibration }
    public enum TriggerPolarity { Off = 0, Low, High }
    public enum SynchroMode { FreeRunning = 0, SynchronizedNext, SynchronizedLatest }
    public enum ImageFileFormat { Raw = 0, CompressedRaw, Bitmap }

    /// <summary>The process calls back through these, in the order AttachCallbacks takes them.</summary>
    public enum Callback { Reset = 0, LoopStarted, LoopAbort, LoopEnded, Done, Count }

    /// <summary>The process settings that the GUI edits.</summary>
    public partial class Parameters
    {
        public bool lighting;
        public bool automaticLightingPower;
        /// <summary>Lighting and laser power as a fraction of full power (0 to 1).</summary>
        public double lightingPower;
        public double laserPower;
        public bool laserStrobing;
        public TriggerMode triggerMode;
        public bool cameraTrigger;
        public int internalTriggerActiveLength;
        public int internalTriggerInactiveLength;
        public TriggerPolarity internalTriggerPolarity;
        public SynchroMode synchroMode;
        public double frameRate;
        public bool saveSequence;
        public ImageFileFormat imageFileFormat;
        public int firstImage;
        public int lastImage;
        public string sequencePath = "";
        public string photoPath = "";
    }

    /// <summary>One camera setting: the requested value, the value the camera reports, its range and register.</summary>
    public partial class CameraParameter
    {
        public double value;
        public double current;
        public double minimum;
        public double maximum;
        public double defaultValue;
        public uint register;
        public bool automatic;
    }

    /// <summary>A camera's region of interest.</summary>
    public partial class Roi
    {
        public int width;
        public int height;
        public int left;
        public int top;
        public int packetSize;
    }

    /// <summary>One camera: its settings and the last image it delivered (8-bit, rows of imageWidth bytes).</summary>
    public partial class Camera
    {
        public uint serialNumber;
        public bool enabled = true;
        public CameraParameter brightness = new CameraParameter();
        public CameraParameter exposure = new CameraParameter();
        public CameraParameter shutter = new CameraParameter();
        public CameraParameter gain = new CameraParameter();
        public CameraParameter sharpness = new CameraParameter();
        public CameraParameter redGain = new CameraParameter();
        public CameraParameter blueGain = new CameraParameter();
        public CameraParameter gamma = new CameraParameter();
        public double shutterScale;
        public bool autoWhiteBalance;
        public Roi roi = new Roi();
        public Roi currentRoi = new Roi();
        public byte[] image;
        public int imageWidth;
        public int imageHeight;
    }

    /// <summary>What the last frames left: the sensor's state and counters.</summary>
    public partial class Results
    {
        public FrameState.Type frameState;
        public double temperature;
        public uint dataTag;
        public string firmware = "";
        public double timestamp;
        public int currentImage;
        public bool lastTriggerState;
        public int photoIndex;
        /// <summary>The serial numbers of the cameras found on the bus.</summary>
        public uint[] detectedSerialNumbers = new uint[0];
    }

    public partial class State
    {
        public Parameters mpParameters = new Parameters();
        public Camera[] mpCameras;
        public Results mpResults = new Results();
        public IntPtr[] mpCallbacks = new IntPtr[(int)Callback.Count];

        public State()
        {
            mpCameras = new Camera[(int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS];
            for (int i = 0; i < mpCameras.Length; i++)
                mpCameras[i] = new Camera();
        }
    }

    public static AcquisitionHandyScan* @new()
    {
        return Native.New<AcquisitionHandyScan>(new State());
    }

    public Parameters parameters { get { return Native.State<State>(mHandle).mpParameters; } }
    public Camera[] cameras { get { return Native.State<State>(mHandle).mpCameras; } }
    public Results results { get { return Native.State<State>(mHandle).mpResults; } }

    /// <summary>Calls the GUI callback attached for this event (as the running process does), if any.</summary>
    public void Notify(Callback pCallback)
    {
        IntPtr lpCallback = Native.State<State>(mHandle).mpCallbacks[(int)pCallback];
        if (lpCallback != IntPtr.Zero)
            Native.State<Delegate>(((UnmanagedCallback*)lpCallback)->mHandle).DynamicInvoke((uint)0);
    }
}

/// <summary>The native functions of the acquisition process.</summary>
public static unsafe partial class AcquisitionHandyScanNative
{
    public static int GetNumberOfCameras()
    {
        return (int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS;
    }

    public static uint GetCameraSerialNumber(AcquisitionHandyScan* ppProcess, uint pCamera)
    {
        return ppProcess->cameras[pCamera].serialNumber;
    }

    public static bool GetLastTriggerState(AcquisitionHandyScan* ppProcess)
    {
        return ppProcess->results.lastTriggerState;
    }

    /// <summary>Attaches the GUI's callbacks (UnmanagedCallback objects, or null to detach).</summary>
    public static void AttachCallbacks(AcquisitionHandyScan* ppProcess, void* ppReset, void* ppLoopStarted, void* ppLoopAbort, void* ppLoopEnded, void* ppDone)
    {
        IntPtr[] lpCallbacks = Native.State<AcquisitionHandyScan.State>(ppProcess->mHandle).mpCallbacks;
        lpCallbacks[(int)AcquisitionHandyScan.Callback.Reset] = (IntPtr)ppReset;
        lpCallbacks[(int)AcquisitionHandyScan.Callback.LoopStarted] = (IntPtr)ppLoopStarted;
        lpCallbacks[(int)AcquisitionHandyScan.Callback.LoopAbort] = (IntPtr)ppLoopAbort;
        lpCallbacks[(int)AcquisitionHandyScan.Callback.LoopEnded] = (IntPtr)ppLoopEnded;
        lpCallbacks[(int)AcquisitionHandyScan.Callback.Done] = (IntPtr)ppDone;
    }

    /// <summary>Restarts the saved image sequence's numbering.</summary>
    public static void ResetImageSequence(AcquisitionHandyScan* ppProcess)
    {
        ppProcess->results.currentImage = 0;
    }
}

public static unsafe partial class NativeMethods
{
    /// <summary>The acquisition's build constants and its frame-state functions.</summary>
    public static unsafe partial class AcquisitionHandyScan
    {
        public enum Constants
        {
            MPA_HANDYSCAN_CAMERAS = 2
        }

        /// <summary>The acquisition board the engine is built for (1: the board with devices and trigger).</summary>
        public const int HANDYSCAN_BOARD_TYPE = 1;
        public const int MPI_HANDYSCAN_INTERNAL_TRIGGER = 1;

        private static readonly IntPtr[] spFrameStateNames =
        {
            Marshal.StringToHGlobalUni("Normal"), Marshal.StringToHGlobalUni("Rejected"),
            Marshal.StringToHGlobalUni("Drop"), Marshal.StringToHGlobalUni("Error")
        };

        public static global::AcquisitionHandyScan.FrameState.Type CHAR_FrameState(global::AcquisitionHandyScan* ppProcess)
        {
            return ppProcess->results.frameState;
        }

        /// <summary>The frame state's name, a native string that stays valid.</summary>
        public static char* CHAR_FrameStateName(global::AcquisitionHandyScan* ppProcess)
        {
            return (char*)spFrameStateNames[(int)ppProcess->results.frameState];
        }
    }
}
