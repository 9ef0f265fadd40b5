// Stand-in for the engine's hand-held sensor parameters (SensorParametersHandyScan, its base, camera, laser and distortion models, the recalibrator and its calibration-errors recorder) and the native functions SensorParametersHandyScanGui calls on them: plain state, no calibration is computed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Engine;

namespace tvmet
{
    /// <summary>A 3D point or vector of floats (x, y, z).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct m
    {
        public float _0;
        public float _1;
        public float _2;
    }
}

/// <summary>The engine's callback object as the scanner communication takes it (its handle is the UnmanagedCallback's).</summary>
public unsafe partial struct CallbackBase
{
}

/// <summary>A distortion model of a camera at one calibration distance.</summary>
public unsafe partial struct DistortionModel
{
    public IntPtr mHandle;

    public partial class State
    {
        public double distance;
        public double[] center = new double[2];
        public double[] radial = new double[4];
        public double[] tangential = new double[2];
        public double scaleFactor;
        public double pixelSize;
    }
}

/// <summary>A camera of the sensor: its calibrations and the laser segmentation limits and lookup tables.</summary>
public unsafe partial struct CameraModel
{
    public IntPtr mHandle;

    /// <summary>A lookup table of the laser plane seen by the camera: x, y, z of each pixel, row by row (NaN: none).</summary>
    public partial class LookupTable
    {
        public int width;
        public int height;
        public float[] points = new float[0];
    }

    /// <summary>One calibration of the camera: intrinsics, poses and distortion models (index distance * 2 + order).</summary>
    public partial class CameraCalibration
    {
        public double focalLengthX;
        public double focalLengthY;
        public double principalPointX;
        public double principalPointY;
        public double skew;
        public Pose3d* initialPose = Pose3d.Construct((Pose3d*)Marshal.AllocHGlobal(sizeof(Pose3d)));
        public Pose3d* pose = Pose3d.Construct((Pose3d*)Marshal.AllocHGlobal(sizeof(Pose3d)));
        public DistortionModel*[] distortionModels = new DistortionModel*[6];

        public CameraCalibration()
        {
            for (int i = 0; i < distortionModels.Length; i++)
                distortionModels[i] = Native.New<DistortionModel>(new DistortionModel.State());
        }
    }

    public partial class State
    {
        public int activeLimitLeft;
        public int activeLimitRight;
        public int inactiveLimitTop;
        public int inactiveLimitBottom;
        public List<CameraCalibration> calibrations = new List<CameraCalibration> { new CameraCalibration() };
        /// <summary>The laser lookup table at the low and the high temperature.</summary>
        public LookupTable[] laserLookupTables = { new LookupTable(), new LookupTable() };
    }

    private State Get() { return Native.State<State>(mHandle); }

    public int activeLimitLeft { get { return Get().activeLimitLeft; } set { Get().activeLimitLeft = value; } }
    public int activeLimitRight { get { return Get().activeLimitRight; } set { Get().activeLimitRight = value; } }
    public int inactiveLimitTop { get { return Get().inactiveLimitTop; } set { Get().inactiveLimitTop = value; } }
    public int inactiveLimitBottom { get { return Get().inactiveLimitBottom; } set { Get().inactiveLimitBottom = value; } }

    public int GetCalibrationCount() { return Get().calibrations.Count; }
    public CameraCalibration GetCalibration(int pIndex) { return Get().calibrations[pIndex]; }

    public DistortionModel* GetDistortionModel(int pCalibration, int pDistance, int pOrder)
    {
        return Get().calibrations[pCalibration].distortionModels[pDistance * 2 + pOrder];
    }

    public LookupTable GetLaserLookupTable(int pTemperature) { return Get().laserLookupTables[pTemperature]; }
}

/// <summary>The laser of the sensor: its segmentation parameters and temperature corrections.</summary>
public unsafe partial struct LaserModel
{
    public IntPtr mHandle;

    public partial struct CompensationMode
    {
        /// <summary>In the order of the GUI's list.</summary>
        public enum Type
        {
            ENABLED = 0,
            TEMPERATURE_0_ONLY,
            TEMPERATURE_1_ONLY
        }
    }

    public partial class SegmentationParameters
    {
        public double offSetMinimumTemperature;
        public double offSetMaximumTemperature;
        public CompensationMode.Type compensationMode;
    }

    public partial class State
    {
        public SegmentationParameters segmentationParameters = new SegmentationParameters();
        /// <summary>The four correction coefficients at the low and the high temperature.</summary>
        public double[][] corrections = { new double[4], new double[4] };
    }

    public SegmentationParameters segmentationParameters { get { return Native.State<State>(mHandle).segmentationParameters; } }

    public double GetCorrection(int pTemperature, int pIndex) { return Native.State<State>(mHandle).corrections[pTemperature][pIndex]; }
}

/// <summary>What the recalibrator recorded: errors per series over the frames, and the sensor's temperature.</summary>
public unsafe partial struct CalibrationErrorsRecorder
{
    public IntPtr mHandle;

    public partial class State
    {
        public float temperature;
        /// <summary>Errors by series, then frame.</summary>
        public float[][] stereoErrors = new float[0][];
        public float[][] laserErrors = new float[0][];
        /// <summary>Colour errors by channel (red, green, blue), then series, then frame.</summary>
        public float[][][] colorErrors = { new float[0][], new float[0][], new float[0][] };
        public int resetCount;
    }

    private State Get() { return Native.State<State>(mHandle); }

    public float GetTemperature() { return Get().temperature; }
    public float[][] GetStereoErrors() { return Get().stereoErrors; }
    public float[][] GetLaserErrors() { return Get().laserErrors; }
    public float[][] GetColorErrors(int pChannel) { return Get().colorErrors[pChannel]; }

    public void Reset()
    {
        State lpState = Get();
        lpState.stereoErrors = new float[0][];
        lpState.laserErrors = new float[0][];
        lpState.colorErrors = new float[][][] { new float[0][], new float[0][], new float[0][] };
        lpState.resetCount++;
    }
}

namespace Calibration
{
    public unsafe partial struct RecalibratorBase
    {
        public IntPtr mHandle;

        public partial class State
        {
            public uint goodSampleCvGroupCount;
        }

        public uint GetGoodSampleCvGroupCount() { return Native.State<State>(mHandle).goodSampleCvGroupCount; }
    }

    /// <summary>The recalibrator of the stereo pair and the laser: its mode, diagnostic, recorder and the sensor poses it asks for.</summary>
    public unsafe partial struct RecalibratorStereoAndLaser
    {
        public IntPtr mHandle;

        public partial struct VerifyDiagnosticCode
        {
            public enum Type
            {
                NO_DIAGNOSTIC = 0,
                CALIBRATED,
                UNCALIBRATED,
                RECALIBRATION_NEEDED,
                RECALIBRATION_FAILED,
                VERIFICATION_FAILED
            }
        }

        public partial struct OperatingMode
        {
            public enum Type
            {
                DEFAULT_OPERATING_MODE = 0,
                VERIFY_OPERATING_MODE,
                ANALYZE_OPERATING_MODE
            }
        }

        /// <summary>A sensor pose with the positions of camera 2 and the laser (and the laser's projection) in it.</summary>
        public partial class SensorPose
        {
            public double[] pose = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
            public float[] camera2Position = new float[3];
            public float[] laserPosition = new float[3];
            public float[] laserProjection = new float[3];
        }

        public partial class State : RecalibratorBase.State
        {
            public OperatingMode.Type mode;
            public VerifyDiagnosticCode.Type lastDiagnosticCode;
            public uint lastGoodMinimumSampleCount;
            public CalibrationErrorsRecorder* recorder = Native.New<CalibrationErrorsRecorder>(new CalibrationErrorsRecorder.State());
            /// <summary>Where the sensor is, and where it should go next (null: not known).</summary>
            public SensorPose currentSensorPose;
            public SensorPose nextSensorPose;
        }

        private State Get() { return Native.State<State>(mHandle); }

        public VerifyDiagnosticCode.Type GetLastDiagnosticCode() { return Get().lastDiagnosticCode; }
        public OperatingMode.Type GetMode() { return Get().mode; }
        public void SetMode(OperatingMode.Type pMode) { Get().mode = pMode; }
        public uint GetLastGoodMinimumSampleCount() { return Get().lastGoodMinimumSampleCount; }
        public CalibrationErrorsRecorder* GetRecorder() { return Get().recorder; }

        private static bool Copy(SensorPose ppFrom, Pose3d* prPose, tvmet.m* prCamera2, tvmet.m* prLaser, tvmet.m* prProjection)
        {
            if (ppFrom == null)
                return false;
            for (int i = 0; i < 16; i++)
                prPose->mMatrix[i] = ppFrom.pose[i];
            Marshal.Copy(ppFrom.camera2Position, 0, (IntPtr)prCamera2, 3);
            Marshal.Copy(ppFrom.laserPosition, 0, (IntPtr)prLaser, 3);
            if (prProjection != null)
                Marshal.Copy(ppFrom.laserProjection, 0, (IntPtr)prProjection, 3);
            return true;
        }

        /// <summary>Copies the current sensor pose and positions out; false when there is none.</summary>
        public bool GetCurrentSensorPose(Pose3d* prPose, tvmet.m* prCamera2Position, tvmet.m* prLaserPosition, tvmet.m* prLaserProjection)
        {
            return Copy(Get().currentSensorPose, prPose, prCamera2Position, prLaserPosition, prLaserProjection);
        }

        public bool GetNextSensorPose(Pose3d* prPose, tvmet.m* prCamera2Position, tvmet.m* prLaserPosition)
        {
            return Copy(Get().nextSensorPose, prPose, prCamera2Position, prLaserPosition, null);
        }
    }
}

namespace Sensor
{
    /// <summary>What every sensor's parameters hold: the calibration and optimization dates (yyyymmdd, 0: none).</summary>
    public unsafe partial struct SensorParametersBase
    {
        public IntPtr mHandle;

        public partial class State
        {
            public int sensorParametersTimeStamp;
            public int optimizationTimeStamp;
        }

        private State Get() { return Native.State<State>(mHandle); }

        public int GetSensorParametersTimeStampInt() { return Get().sensorParametersTimeStamp; }
        public void SetSensorParametersTimeStampInt(int pTimeStamp) { Get().sensorParametersTimeStamp = pTimeStamp; }
        public int GetOptimizationTimeStampInt() { return Get().optimizationTimeStamp; }
    }

    /// <summary>The loaders of sensor parameters; the default one the host installs (here: resets the calibration).</summary>
    public static unsafe partial class VxSensorParametersLoaderBase
    {
        public delegate void LoadMethod(SensorParametersHandyScan* ppParameters);

        public static LoadMethod mDefaultLoadMethod = ppParameters => SensorParametersHandyScanGui.Module1.lc(ppParameters);
    }
}

/// <summary>The hand-held sensor's parameters: its identity, cameras, laser, colours, targets, sensor poses and recalibrator.</summary>
public unsafe partial struct SensorParametersHandyScan
{
    public IntPtr mHandle;
    public AppObjects* pAppObjects;

    /// <summary>The scanner communication's callbacks (null: none).</summary>
    public partial struct ScannerCommunication
    {
        public CallbackBase* tagRecordedCallback;
        public CallbackBase* tagProcessedCallback;
        public CallbackBase* recordCompletedCallback;
        public CallbackBase* processCompletedCallback;

        /// <summary>What the scanner does on an event: calls the callback attached for it, if any.</summary>
        public static void Notify(CallbackBase* ppCallback, uint pTag)
        {
            if (ppCallback != null)
                Native.State<Delegate>(*(IntPtr*)ppCallback).DynamicInvoke(pTag);
        }
    }

    /// <summary>The application's objects the parameters reach.</summary>
    public partial struct AppObjects
    {
        public ScannerCommunication scannerCommunication;
    }

    /// <summary>The colour settings of one channel.</summary>
    public partial class ColorParameters
    {
        public double reference;
        public double optimization;
        public double whiteBalanceGain;
        public double staticGain;
        public double gamma;
        public double contrast;
        public double contrastCenter;
        public double contrastBalance;
    }

    public partial class State : Sensor.SensorParametersBase.State
    {
        public string sensorId = "";
        public string recalibrationTargetId = "";
        public double epipolarErrorThreshold;
        public double targetsThickness;
        public ColorParameters[] colorParameters = { new ColorParameters(), new ColorParameters(), new ColorParameters() };
        public CameraModel*[] cameraModels =
        {
            Native.New<CameraModel>(new CameraModel.State()), Native.New<CameraModel>(new CameraModel.State())
        };
        public LaserModel* laserModel = Native.New<LaserModel>(new LaserModel.State());
        public Pose3d* initialSensorPose = Pose3d.Construct((Pose3d*)Marshal.AllocHGlobal(sizeof(Pose3d)));
        public Pose3d* sensorPose = Pose3d.Construct((Pose3d*)Marshal.AllocHGlobal(sizeof(Pose3d)));
        /// <summary>The calibration target's points (x, y, z) and the sensor's targets (position and normal).</summary>
        public List<float[]> calibrationTarget = new List<float[]>();
        public List<float[]> sensorTargets = new List<float[]>();
        public Calibration.RecalibratorStereoAndLaser* recalibrator = Native.New<Calibration.RecalibratorStereoAndLaser>(new Calibration.RecalibratorStereoAndLaser.State());
        public int optimizationCount;
    }

    /// <summary>New parameters with the application objects they reach.</summary>
    public static SensorParametersHandyScan* @new()
    {
        SensorParametersHandyScan* lpParameters = Native.New<SensorParametersHandyScan>(new State());
        lpParameters->pAppObjects = (AppObjects*)Marshal.AllocHGlobal(sizeof(AppObjects));
        *lpParameters->pAppObjects = default(AppObjects);
        return lpParameters;
    }

    public State state { get { return Native.State<State>(mHandle); } }

    public string sensorId { get { return state.sensorId; } set { state.sensorId = value; } }
    public string recalibrationTargetId { get { return state.recalibrationTargetId; } set { state.recalibrationTargetId = value; } }
    public double epipolarErrorThreshold { get { return state.epipolarErrorThreshold; } set { state.epipolarErrorThreshold = value; } }
    public double targetsThickness { get { return state.targetsThickness; } set { state.targetsThickness = value; } }

    public Calibration.RecalibratorStereoAndLaser* GetRecalibrator() { return state.recalibrator; }
    public int GetNumberOfCameras() { return state.cameraModels.Length; }
    public CameraModel* GetCameraModel(int pCamera) { return state.cameraModels[pCamera]; }
    public LaserModel* GetLaserModel() { return state.laserModel; }
    public ColorParameters GetColorParameters(int pChannel) { return state.colorParameters[pChannel]; }
    public List<float[]> GetCalibrationTarget() { return state.calibrationTarget; }
    public List<float[]> GetSensorTargets() { return state.sensorTargets; }

    /// <summary>Marks the recorded poses optimized today (no optimization is computed here).</summary>
    public void OptimizeRecordedPoses()
    {
        state.optimizationTimeStamp = int.Parse(DateTime.Today.ToString("yyyyMMdd"));
        state.optimizationCount++;
    }

    /// <summary>Reads points from a text file, one per line (numbers separated by blanks); false if it can't.</summary>
    private static bool ReadPoints(string ppFileName, int pValues, List<float[]> prPoints)
    {
        List<float[]> lpPoints = new List<float[]>();
        try
        {
            foreach (string lpLine in File.ReadAllLines(ppFileName))
            {
                string[] lpValues = lpLine.Split(new char[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (lpValues.Length < pValues)
                    continue;
                float[] lpPoint = new float[pValues];
                for (int i = 0; i < pValues; i++)
                    lpPoint[i] = float.Parse(lpValues[i], System.Globalization.CultureInfo.InvariantCulture);
                lpPoints.Add(lpPoint);
            }
        }
        catch (Exception)
        {
            return false;
        }
        prPoints.Clear();
        prPoints.AddRange(lpPoints);
        return true;
    }

    /// <summary>Imports the calibration target from a point file (an Aicon export or a scan's).</summary>
    public bool ImportCalibrationTarget(string ppFileName, bool pFromAicon)
    {
        return ReadPoints(ppFileName, 3, state.calibrationTarget);
    }

    public bool ImportSensorTargets(string ppFileName)
    {
        return ReadPoints(ppFileName, 6, state.sensorTargets);
    }
}

/// <summary>The native functions SensorParametersHandyScanGui calls: poses and the laser picture scale.</summary>
public static unsafe partial class NativeModule
{
    /// <summary>Pixels per millimetre of the calibration control's laser picture.</summary>
    public static float LaserProjectionScale = 1.0f;

    /// <summary>The engine's expert-mode flag (0: off).</summary>
    public static int* ExpertModeFlag = NewFlag();

    private static int* NewFlag()
    {
        int* lpFlag = (int*)Marshal.AllocHGlobal(sizeof(int));
        *lpFlag = 0;
        return lpFlag;
    }

    /// <summary>A pose holds nothing to release.</summary>
    public static void DestroyPose(Pose3d* ppPose)
    {
    }
}

namespace SensorParametersHandyScanGui
{
    /// <summary>The engine functions SensorParametersHandyScanGui calls by their short native names.</summary>
    public static unsafe partial class Module1
    {
        /// <summary>The element (row, column) of a pose's matrix.</summary>
        public static double* mg(Pose3d* ppPose, int pRow, int pColumn)
        {
            return &ppPose->mMatrix[pRow * 4 + pColumn];
        }

        /// <summary>The sensor pose of the factory calibration.</summary>
        public static Pose3d* mn(SensorParametersHandyScan* ppParameters)
        {
            return ppParameters->state.initialSensorPose;
        }

        /// <summary>The current (optimized) sensor pose.</summary>
        public static Pose3d* mm(SensorParametersHandyScan* ppParameters)
        {
            return ppParameters->state.sensorPose;
        }

        /// <summary>Resets the calibration: the sensor pose back to the initial one, no optimization.</summary>
        public static void lc(SensorParametersHandyScan* ppParameters)
        {
            SensorParametersHandyScan.State lpState = ppParameters->state;
            Pose3d.Assign(lpState.sensorPose, lpState.initialSensorPose);
            lpState.optimizationTimeStamp = 0;
        }

        private static DistortionModel.State Of(DistortionModel* ppModel)
        {
            return Native.Of<DistortionModel.State>(ppModel);
        }

        public static double jf(DistortionModel* ppModel, int pIndex) { return Of(ppModel).center[pIndex]; }
        public static double jg(DistortionModel* ppModel, int pIndex) { return Of(ppModel).radial[pIndex]; }
        public static double jh(DistortionModel* ppModel, int pIndex) { return Of(ppModel).tangential[pIndex]; }
        public static double ji(DistortionModel* ppModel) { return Of(ppModel).distance; }
        public static double jj(DistortionModel* ppModel) { return Of(ppModel).scaleFactor; }
        public static double jk(DistortionModel* ppModel) { return Of(ppModel).pixelSize; }
    }
}
