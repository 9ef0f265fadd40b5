// Stand-in for the engine's process manager that ConfigurationGui drives: the session (templates read from .cst files, sensors, processes, scans), the run state and the callbacks it raises. Plain: no device, no processing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Engine;

/// <summary>The engine's process manager: one per program, its state behind the handle.</summary>
public unsafe partial struct ProcessManager
{
    public IntPtr mHandle;

    public partial struct RemoteMode
    {
        public enum Mode
        {
            Local,
            Server,
            Client
        }
    }

    private static ProcessManager* spInstance;

    /// <summary>The program's process manager, created on first use.</summary>
    public static ProcessManager* Instance()
    {
        if (spInstance == null)
        {
            spInstance = Native.New<ProcessManager>(new Session());
        }
        return spInstance;
    }

    public static Session Of(void* ppManager)
    {
        return Native.Of<Session>(ppManager);
    }
}

/// <summary>A process of the flow (acquisition, image processing, ...) seen as the engine's base class: the same object as the plug-in's process.</summary>
public unsafe partial struct ProcessBase
{
    public IntPtr mHandle;

    public partial struct ProcessMode
    {
        /// <summary>The engine's process modes, under both spellings the parts use.</summary>
        public enum Type
        {
            NORMAL = 0,
            ACQUISITION = 1,
            POSITIONING = 2,
            CALIBRATION_TARGET = 3,
            SENSOR_CONFIGURATION = 4,
            SENSOR_CALIBRATION = 5,
            PHOTO = 6,
            ACQUISITION_PHOTO = 7,
            Normal = NORMAL,
            AcquisitionOnly = ACQUISITION,
            PositioningOnly = POSITIONING,
            CalibrationTarget = CALIBRATION_TARGET,
            SensorConfiguration = SENSOR_CONFIGURATION,
            SensorCalibration = SENSOR_CALIBRATION,
            DocumentationSnapShot = PHOTO,
            AICON = PHOTO,
            AcquisitionPhotoProcess = PHOTO,
            DocumentationSnapShotAcquisitionOnly = ACQUISITION_PHOTO
        }
    }
}

namespace Engine
{
    /// <summary>
    /// Makes the process a template names, as the engine loads a process module by name: an object
    /// of the process type of that name (its state class: the type's own State, or its stage base's),
    /// so that the plug-in showing it reads it as its own.
    /// </summary>
    public static unsafe partial class ProcessFactory
    {
        public static IntPtr New(FlowStage pStage, string ppName)
        {
            System.Reflection.Assembly lpEngine = typeof(ProcessFactory).Assembly;
            Type lpType = lpEngine.GetType(ppName);
            Type lpState = (lpType == null ? null : lpType.GetNestedType("State")) ?? lpEngine.GetType(pStage + "Base+State");
            object lpStateObject = lpState == null ? null : Activator.CreateInstance(lpState);
            IntPtr lpProcess = Marshal.AllocHGlobal(256);
            for (int lOffset = 0; lOffset < 256; lOffset += 8)
                Marshal.WriteInt64(lpProcess, lOffset, 0);
            Marshal.WriteIntPtr(lpProcess, Native.Handle(lpStateObject));
            return lpProcess;
        }
    }

    /// <summary>A template (.cst) or session (.csf) file: sections of key=value lines.</summary>
    public partial class ConfigurationFile
    {
        public Dictionary<string, Dictionary<string, string>> mpSections = new Dictionary<string, Dictionary<string, string>>();
        public List<KeyValuePair<string, string>> mpLines = new List<KeyValuePair<string, string>>();

        /// <summary>Reads "[Section]" headers and "key=value" lines; blank lines and "#" comments are skipped.</summary>
        public static ConfigurationFile Read(string ppFileName)
        {
            ConfigurationFile lpFile = new ConfigurationFile();
            string lSection = "";
            foreach (string lLine in File.ReadAllLines(ppFileName))
            {
                string lText = lLine.Trim();
                if (lText.Length == 0 || lText.StartsWith("#"))
                    continue;
                if (lText.StartsWith("[") && lText.EndsWith("]"))
                {
                    lSection = lText.Substring(1, lText.Length - 2);
                    lpFile.Section(lSection);
                    continue;
                }
                int lEqual = lText.IndexOf('=');
                string lKey = lEqual < 0 ? lText : lText.Substring(0, lEqual).Trim();
                string lValue = lEqual < 0 ? "" : lText.Substring(lEqual + 1).Trim();
                lpFile.Section(lSection)[lKey] = lValue;
                lpFile.mpLines.Add(new KeyValuePair<string, string>(lSection + "/" + lKey, lValue));
            }
            return lpFile;
        }

        public Dictionary<string, string> Section(string ppName)
        {
            Dictionary<string, string> lpSection;
            if (!mpSections.TryGetValue(ppName, out lpSection))
            {
                lpSection = new Dictionary<string, string>();
                mpSections[ppName] = lpSection;
            }
            return lpSection;
        }

        public static void Write(TextWriter ppWriter, string ppSection, Dictionary<string, string> ppValues)
        {
            ppWriter.WriteLine("[" + ppSection + "]");
            foreach (KeyValuePair<string, string> lpPair in ppValues)
            {
                ppWriter.WriteLine(lpPair.Key + "=" + lpPair.Value);
            }
        }
    }

    /// <summary>The callbacks the process manager raises, in the order of its callback setters.</summary>
    public enum SessionCallback
    {
        Quit,
        ResetRequested,
        ResetCompleted,
        Step,
        Start,
        Flush,
        Halt,
        Exception,
        GuiMessage,
        SequenceChanged,
        ModelChanged,
        Count
    }

    /// <summary>The names of the process-flow stages, in the order of Session.mpProcesses.</summary>
    public enum FlowStage
    {
        Acquisition,
        ImageProcessing,
        Positioning,
        CurveReconstruction,
        SurfaceReconstruction,
        SensorParameters,
        Count
    }

    /// <summary>
    /// The session the process manager holds: the sensors the templates configure, the processes of
    /// the flow, the scans, the process mode and the run state.
    /// </summary>
    public unsafe partial class Session
    {
        public const string Scanner = "Scanner";
        public const string Tracker = "Tracker";
        public const string Photogrammetry = "Photogrammetry";

        /// <summary>The template sections in force, per sensor (Scanner, Tracker, Photogrammetry).</summary>
        public Dictionary<string, Dictionary<string, string>> mpTemplates = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>The sensors whose device answered (the stand-in devices answer once configured).</summary>
        public HashSet<string> mpReady = new HashSet<string>();
        /// <summary>The processes of the flow, and their names (the template's), per stage.</summary>
        public IntPtr[] mpProcesses = new IntPtr[(int)FlowStage.Count];
        public string[] mpProcessNames = new string[(int)FlowStage.Count];
        public IntPtr[] mpCallbacks = new IntPtr[(int)SessionCallback.Count];
        public List<IntPtr> mpScans = new List<IntPtr>();
        public int mCurrentScan = -1;
        public ProcessBase.ProcessMode.Type mProcessMode;
        public bool mRunning;
        public bool mSuspended;
        public bool mLoadingSession;
        public bool mVirtualization;
        public ProcessManager.RemoteMode.Mode mRemoteMode;
        public string mpRemoteIpAddress = "";
        public uint[] mpBufferLengths = new uint[9];

        public bool IsCreated(string ppSensor)
        {
            return mpTemplates.ContainsKey(ppSensor);
        }

        public bool IsReady(string ppSensor)
        {
            return mpReady.Contains(ppSensor);
        }

        /// <summary>
        /// Configures one sensor from the section of that name in a template file; a file without
        /// that section leaves the sensor out of the session. False when the file cannot be read.
        /// </summary>
        public bool ConfigureSensor(string ppSensor, string ppFileName)
        {
            ConfigurationFile lpFile;
            try
            {
                lpFile = ConfigurationFile.Read(ppFileName);
            }
            catch (Exception)
            {
                return false;
            }
            Destroy(ppSensor);
            if (lpFile.mpSections.ContainsKey(ppSensor))
            {
                Create(ppSensor, lpFile.mpSections[ppSensor]);
            }
            return true;
        }

        /// <summary>Puts a sensor in the session with the given settings; its stand-in device answers at once.</summary>
        public void Create(string ppSensor, Dictionary<string, string> ppValues)
        {
            mpTemplates[ppSensor] = new Dictionary<string, string>(ppValues);
            mpReady.Add(ppSensor);
            if (ppSensor == Tracker)
                mpTrackerManager = (IntPtr)TrackerManager.New();
            if (ppSensor == Photogrammetry)
                mpPhotogrammetryManager = (IntPtr)PhotogrammetryManager.Create(new PhotogrammetrySessionState());
            if (ppSensor == Scanner)
            {
                for (int lStage = 0; lStage < (int)FlowStage.Count; lStage++)
                {
                    string lName;
                    ppValues.TryGetValue(((FlowStage)lStage).ToString(), out lName);
                    mpProcessNames[lStage] = lName;
                    mpProcesses[lStage] = lName == null ? IntPtr.Zero : ProcessFactory.New((FlowStage)lStage, lName);
                }
            }
        }

        /// <summary>
        /// The scanner's process flow: the process lines of the installation's scanner template
        /// (the first Configuration/*.cst beside the engine with a [Scanner] section), nothing else of it.
        /// </summary>
        public static Dictionary<string, string> InstalledProcesses()
        {
            Dictionary<string, string> lpProcesses = new Dictionary<string, string>();
            string lFolder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Session).Assembly.CodeBase).LocalPath), "Configuration");
            foreach (string lFileName in Directory.Exists(lFolder) ? Directory.GetFiles(lFolder, "*.cst") : new string[0])
            {
                Dictionary<string, string> lpScanner;
                if (ConfigurationFile.Read(lFileName).mpSections.TryGetValue(Scanner, out lpScanner))
                {
                    for (FlowStage lStage = 0; lStage < FlowStage.Count; lStage++)
                    {
                        if (lpScanner.ContainsKey(lStage.ToString()))
                            lpProcesses[lStage.ToString()] = lpScanner[lStage.ToString()];
                    }
                    break;
                }
            }
            return lpProcesses;
        }

        public void Destroy(string ppSensor)
        {
            mpTemplates.Remove(ppSensor);
            mpReady.Remove(ppSensor);
            if (ppSensor == Tracker)
                mpTrackerManager = IntPtr.Zero;
            if (ppSensor == Photogrammetry)
                mpPhotogrammetryManager = IntPtr.Zero;
            if (ppSensor == Scanner)
            {
                for (int lStage = 0; lStage < (int)FlowStage.Count; lStage++)
                {
                    mpProcesses[lStage] = IntPtr.Zero;
                    mpProcessNames[lStage] = null;
                }
            }
        }

        /// <summary>Ends the session: no sensor, no scan, normal mode.</summary>
        public void DestroySession()
        {
            Destroy(Scanner);
            Destroy(Tracker);
            Destroy(Photogrammetry);
            mpScans.Clear();
            mCurrentScan = -1;
            mProcessMode = ProcessBase.ProcessMode.Type.NORMAL;
        }

        /// <summary>
        /// Writes the sensor's section into the file; the rest of an existing file (a session's
        /// scans, another sensor's section) stays, the section taking its old place.
        /// </summary>
        public void SaveTemplate(string ppSensor, string ppFileName)
        {
            List<string> lpLines = new List<string>();
            int lAt = -1;
            bool lInSection = false;
            foreach (string lLine in File.Exists(ppFileName) ? File.ReadAllLines(ppFileName) : new string[0])
            {
                string lText = lLine.Trim();
                if (lText.StartsWith("[") && lText.EndsWith("]"))
                    lInSection = lText == "[" + ppSensor + "]";
                if (lInSection && lAt < 0)
                    lAt = lpLines.Count;
                if (!lInSection)
                    lpLines.Add(lLine);
            }
            StringWriter lpSection = new StringWriter();
            ConfigurationFile.Write(lpSection, ppSensor, mpTemplates.ContainsKey(ppSensor) ? mpTemplates[ppSensor] : new Dictionary<string, string>());
            lpLines.Insert(lAt < 0 ? lpLines.Count : lAt, lpSection.ToString().TrimEnd());
            File.WriteAllLines(ppFileName, lpLines.ToArray());
        }

        public ProcessBase* GetProcess(FlowStage pStage)
        {
            return (ProcessBase*)mpProcesses[(int)pStage];
        }

        public string GetProcessName(FlowStage pStage)
        {
            return mpProcessNames[(int)pStage];
        }

        /// <summary>The name of a process of the flow (null for one that is not).</summary>
        public string GetProcessName(void* ppProcess)
        {
            int lStage = Array.IndexOf(mpProcesses, (IntPtr)ppProcess);
            return ppProcess == null || lStage < 0 ? null : mpProcessNames[lStage];
        }

        /// <summary>A setting of the scanner's template (null when it has none).</summary>
        public string GetScannerSetting(string ppKey)
        {
            string lValue;
            return IsCreated(Scanner) && mpTemplates[Scanner].TryGetValue(ppKey, out lValue) ? lValue : null;
        }

        /// <summary>Replaces one stage's process by the named one (the settings of the scanner stay).</summary>
        public void ChangeProcess(FlowStage pStage, string ppName)
        {
            if (IsCreated(Scanner))
            {
                mpTemplates[Scanner][pStage.ToString()] = ppName;
                mpProcessNames[(int)pStage] = ppName;
                mpProcesses[(int)pStage] = ProcessFactory.New(pStage, ppName);
            }
        }

        /// <summary>Calls back the managed side through the callback object set for this notification.</summary>
        public void Notify(SessionCallback pCallback, uint pData)
        {
            IntPtr lpCallback = mpCallbacks[(int)pCallback];
            if (lpCallback != IntPtr.Zero)
            {
                Delegate lpDelegate = Native.State<Delegate>(*(IntPtr*)lpCallback);
                if (lpDelegate != null)
                {
                    lpDelegate.DynamicInvoke(pData);
                }
            }
        }

        public void Start()
        {
            mRunning = true;
            mSuspended = false;
            Notify(SessionCallback.Start, 0);
        }

        public void Step()
        {
            Notify(SessionCallback.Step, 0);
        }

        public void Suspend()
        {
            mSuspended = true;
        }

        public void Resume()
        {
            mSuspended = false;
        }

        /// <summary>Stops the run: the buffers are flushed, then the flush callback tells the end.</summary>
        public void Stop()
        {
            mRunning = false;
            mSuspended = false;
            Notify(SessionCallback.Flush, 0);
        }

        public void Halt()
        {
            mRunning = false;
            mSuspended = false;
            Notify(SessionCallback.Halt, 0);
        }

        public void Reset()
        {
            Notify(SessionCallback.ResetRequested, 0);
            for (int lIndex = 0; lIndex < mpScans.Count; lIndex++)
            {
                Scan.Of((void*)mpScans[lIndex]).Clear();
            }
            Notify(SessionCallback.ResetCompleted, 0);
        }

        public void Quit()
        {
            mRunning = false;
            Notify(SessionCallback.Quit, 0);
        }
    }
}
