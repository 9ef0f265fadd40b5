/*
 * Builds and runs the main configuration window around one native engine session, reached through
 * the pointer Module1.amd() returns and turned into an Engine.Session by ProcessManager.Of.
 * Construction wires the tracker, photogrammetry and parameter managers, the child windows and the
 * native callbacks, then leaves the form stopped with no process interfaces. Loading a template or
 * replacing a process follows a fixed order: the GUI is disabled and the process interfaces are
 * torn down, the session is changed, the interfaces are rebuilt from plug-in names, and
 * UpdateInterface copies the session back into the controls. The many static _Cpp helpers are thin
 * reads or writes on that same session. Static extension classes at the end add
 * product-definition, acquisition-name and rigid-body anchor helpers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using UtilitiesGui;
using ProcessGui;

namespace ConfigurationGui
{
	public partial class ConfigurationGuiForm : Form
	{
		#region Native access

		/// <summary>
		/// The process manager of the engine, under the two names the event handlers use.
		/// </summary>
		private IntPtr mpSensorCtxId;
		private IntPtr mpNativeAccess;

		/// <summary>
		/// Each _Cpp helper that takes a ProcessManager* is given this pointer; ProcessManager.Of
		/// turns it into the managed session object they read and write.
		/// </summary>
		private unsafe ProcessManager* GetConfigurationPointer()
		{
			return Module1.amd();
		}

		private unsafe ProcessBase* GetAcquisitionObjectPointer()
		{
			// The native controller looks up the acquisition process of the session; callers such
			// as IsTextureSupported compare the result with null before using it.
			return (ProcessBase*)NativeController.GetICGAcquisitionProcess(GetConfigurationPointer());
		}

		/// <summary>The positioning process answers for the photogrammetry capabilities of the scanner.</summary>
		private unsafe ProcessBase* GetPhotogrammetryObjectPointer()
		{
			// Same lookup as the acquisition pointer, but for the positioning process.
			return (ProcessBase*)NativeController.GetIcgPositioningProcess(GetConfigurationPointer());
		}

		/// <summary>What the scanner's processes support: the features its template lists.</summary>
		private static unsafe bool Supports(ProcessBase* ppProcess, string ppFeature)
		{
			// The feature list is read from the session that NativeSession resolves, so every
			// wrapper below asks one session about one feature name.
			return NativeSession().Supports(ppFeature);
		}

		/// <summary>
		/// Each wrapper maps one capability to one feature name string; renaming a feature here
		/// changes what the template must list for the capability to be reported.
		/// </summary>
		private static unsafe bool IsEntityCreationSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "EntityCreation"); }
		private static unsafe bool IsEntityCreationByProbingSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "EntityCreationByProbing"); }
		private static unsafe bool IsAlignSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "Align"); }
		private static unsafe bool IsModifyScanParametersSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "ModifyScanParameters"); }
		private static unsafe bool IsComputePointsSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "ComputePoints"); }
		/// <summary>
		/// Unlike its neighbours this one reports through an int: 1 when the feature is listed, 0
		/// when it is not.
		/// </summary>
		private static unsafe int IsFeaturesDisplaySupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "FeaturesDisplay") ? 1 : 0; }
		private static unsafe bool IsFeaturesImportSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "FeaturesImport"); }
		private static unsafe bool IsFeaturesExportSupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "FeaturesExport"); }
		private static unsafe bool IsFeaturesCopySupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "FeaturesCopy"); }
		private static unsafe bool IsScanFeaturesDisplaySupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "ScanFeaturesDisplay"); }
		private static unsafe bool IsAiconDisplaySupported_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "AiconDisplay"); }
		private static unsafe bool IsTrackerRequiredToScan_Cpp(ProcessBase* ppProcess) { return Supports(ppProcess, "TrackerRequired"); }
		/// <summary>
		/// Readiness of the scanner sensor of the session stands for the whole initialization
		/// state.
		/// </summary>
		private static unsafe bool IsInitialized_Cpp(ProcessBase* ppProcess) { return NativeSession().IsReady(Engine.Session.Scanner); }

		private static unsafe Engine.Session NativeSession()
		{
			// The session is resolved again on every call rather than kept in a field, so after a
			// template or session load the newest state is read.
			return ProcessManager.Of(Module1.amd());
		}

		private static unsafe bool IsSessionValid_Cpp(ProcessManager* ppManager)
		{
			// The session counts as valid as soon as any one of the three sensors has been
			// created; a tracker-only session, for example, is valid.
			Engine.Session lpSession = ProcessManager.Of(ppManager);
			return lpSession.IsCreated(Engine.Session.Scanner) || lpSession.IsCreated(Engine.Session.Tracker) || lpSession.IsCreated(Engine.Session.Photogrammetry);
		}

		/// <summary>
		/// These helpers are one-line forwards to the session: created and ready flags per sensor,
		/// the process mode field, the run commands and the scan list count.
		/// </summary>
		private static unsafe bool IsScannerCreated_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).IsCreated(Engine.Session.Scanner); }
		private static unsafe bool IsScannerReady_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).IsReady(Engine.Session.Scanner); }
		private static unsafe bool IsTrackerCreated_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).IsCreated(Engine.Session.Tracker); }
		private static unsafe bool IsPhogrammetryCreated_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).IsCreated(Engine.Session.Photogrammetry); }
		/// <summary>
		/// The process mode lives in the session's mProcessMode field; getter and setter read and
		/// write it directly with no checks.
		/// </summary>
		private static unsafe ProcessBase.ProcessMode.Type GetProcessMode_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).mProcessMode; }
		private static unsafe void SetProcessMode_Cpp(ProcessManager* ppManager, ProcessBase.ProcessMode.Type pMode) { ProcessManager.Of(ppManager).mProcessMode = pMode; }
		private static unsafe void Start_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Start(); }
		private static unsafe void Step_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Step(); }
		private static unsafe void Suspend_Cpp(ProcessManager* ppManager) { ProcessManager.Of(ppManager).Suspend(); }
		private static unsafe void Resume_Cpp(ProcessManager* ppManager) { ProcessManager.Of(ppManager).Resume(); }
		private static unsafe void Stop_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Stop(); }
		private static unsafe void Halt_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Halt(); }
		private static unsafe void Reset_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Reset(); }
		private static unsafe void Quit_Cpp(ProcessManager* ppManager, bool pWait) { ProcessManager.Of(ppManager).Quit(); }
		private static unsafe int GetScanCount_Cpp(ProcessManager* ppManager) { return ProcessManager.Of(ppManager).mpScans.Count; }

		/// <summary>Index of the named scan (-1 when absent); no name (0) is the current scan's.</summary>
		private static unsafe int GetScanIndex_Cpp(ProcessManager* ppManager, string ppName)
		{
			// Lookup by name is left to the session's FindScan; GetScanIndex and SelectScan rely
			// on a negative result meaning the name is unknown.
			return ProcessManager.Of(ppManager).FindScan(ppName);
		}

		private static unsafe int GetScanIndex_Cpp(ProcessManager* ppManager, int pNoName)
		{
			// Overload resolution picks this version when an int is passed, as with the literal 0
			// of the summary; the current scan index is returned as it stands.
			return ProcessManager.Of(ppManager).mCurrentScan;
		}

		/// <summary>
		/// One unmanaged empty string, allocated once when the class is initialized and shared by
		/// every lookup that finds no scan, so callers of GetScanName_Cpp must not free what they
		/// receive.
		/// </summary>
		private static readonly IntPtr spEmptyName = Marshal.StringToHGlobalUni("");

		/// <summary>The name of a scan, -1 for the current one; an empty string when there is none.</summary>
		private static unsafe char* GetScanName_Cpp(ProcessManager* ppManager, int pIndex)
		{
			Engine.Session lpSession = ProcessManager.Of(ppManager);
			// -1 stands for the current scan. With three scans and mCurrentScan 2, pIndex -1 gives
			// index 2 and that scan's name; pIndex 5 falls outside 0..2 and gets the shared empty
			// string.
			int lIndex = pIndex == -1 ? lpSession.mCurrentScan : pIndex;
			// The range test also covers a current scan index that is itself negative, which
			// yields the empty string too.
			if (lIndex < 0 || lIndex >= lpSession.mpScans.Count)
				return (char*)spEmptyName;
			return (char*)Scan.Of((void*)lpSession.mpScans[lIndex]).mpNameChars;
		}

		private static unsafe bool IsSurfaceExisting_Cpp(ScanSection* ppSection)
		{
			// A surface exists once the section state holds at least one facet; zero facets means
			// none.
			return Engine.Native.Of<ScanSection.State>(ppSection).mpFacets.Count > 0;
		}

		private void natCreateControler(IntPtr ppManager)
		{
			// Initialization is delegated to ProcessManagerGui; the pointer passed in is not
			// needed for it.
			ProcessManagerGui.InitializeSensor();
		}

		private unsafe void natRestoreDefaultParameters(IntPtr ppManager, bool pAll)
		{
			// Parameters of the scanner that ScannerNative.GetScanner returns are reset through
			// ScannerNative with the flag set to true.
			ScannerNative.ResetParameters(ScannerNative.GetScanner(), true);
		}

		private void natRestoreTrackerDefaultParameters(IntPtr ppManager) { }
		private void natRestorePhotogrammetryDefaultParameters(IntPtr ppManager, bool pAll) { }
		/// <summary>
		/// Any nonzero flag value is passed to the native controller as true, zero as false.
		/// </summary>
		private unsafe void natUpdateTrackerTemplateWithConfiguration(IntPtr ppManager, int pFlags) { NativeController.UpdateTrackerTemplateWithCurrentConfiguration((ProcessManager*)ppManager, pFlags != 0); }
		private unsafe void natUpdateTrackerConfigurationWithTemplate(IntPtr ppManager) { NativeController.UpdateCurrentConfigurationWithTrackerTemplate((ProcessManager*)ppManager); }

		#endregion

		#region Construction

		/// <summary>
		/// Builds the form, its managers and child forms, and hands the callbacks to the process
		/// manager. No session is made here: the caller creates or loads one.
		/// </summary>
		public unsafe ConfigurationGuiForm()
		{
			// Stays false until the last step of the constructor; if anything before it throws,
			// the finally block disposes the base form so its partly built window is released, and
			// the exception still propagates since there is no catch.
			bool lConstructed = false;
			try
			{
				// The registry language is attached before InitializeComponent creates the
				// designer controls.
				LocalizationManager.Instance().AttachRegistryLanguage();
				InitializeComponent();

				// String resources of the form come from the ConfigurationGui.StringTable resource
				// of this assembly; the default scan name and the waiting-dialog captions are read
				// from it.
				mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());
				// The software name is put in front of the designer caption;
				// UpdateSoftwareDefinition rebuilds the same caption when the product definition
				// changes.
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
				mpDefaultNewScanName = mpResourceManager.GetString("ConfigurationGuiFormDefaultScanName");

				// Initial state: pop-ups shown, GUI stopped in both the current and previous
				// state, no sensor type and a resolution level of -1 until a scanner is
				// configured.
				mShowPopUps = true;
				mGuiState = GuiState.Stopped;
				mPreviousGuiState = GuiState.Stopped;
				mpSensorType = "";
				mResolutionLevel = -1;

				// Both fields keep the same native pointer; the handlers use either name.
				mpSensorCtxId = (IntPtr)Module1.amd();
				mpNativeAccess = mpSensorCtxId;

				// The projects folder starts as the installation path, taken after ReadRegistry
				// has run.
				ReadRegistry();
				mpProjectsFolderPath = mpInstallationPath;

				// Every tracker event is routed to a handler of this form, which keeps the main
				// GUI state in step with probing, calibration, rigid-body creation and tracking.
				mpTrackerManagerGui = new TrackerGui.TrackerManagerGui();
				mpTrackerManagerGui.UpdateTemplateWithConfigurationRequested += new TrackerGui.TrackerManagerGui.UpdateTemplateWithConfigurationRequestedDelegate(mpTrackerManagerGui_UpdateTemplateWithConfigurationRequested);
				mpTrackerManagerGui.UpdateConfigurationWithTemplateRequested += new TrackerGui.TrackerManagerGui.UpdateConfigurationWithTemplateRequestedDelegate(mpTrackerManagerGui_UpdateConfigurationWithTemplateRequested);
				mpTrackerManagerGui.ProbingStartedEvent += new TrackerGui.TrackerManagerGui.ProbingStartedDelegate(mpTrackerManagerGui_ProbingStartedEvent);
				mpTrackerManagerGui.ProbingStoppedEvent += new TrackerGui.TrackerManagerGui.ProbingStoppedDelegate(mpTrackerManagerGui_ProbingStoppedEvent);
				mpTrackerManagerGui.TrackerCalibrationStartedEvent += new TrackerGui.TrackerManagerGui.TrackerCalibrationStartedDelegate(mpTrackerManagerGui_TrackerCalibrationStartedEvent);
				mpTrackerManagerGui.TrackerCalibrationStoppedEvent += new TrackerGui.TrackerManagerGui.TrackerCalibrationStoppedDelegate(mpTrackerManagerGui_TrackerCalibrationStoppedEvent);
				mpTrackerManagerGui.ProbeCalibrationStartedEvent += new TrackerGui.TrackerManagerGui.ProbeCalibrationStartedDelegate(mpTrackerManagerGui_ProbeCalibrationStartedEvent);
				mpTrackerManagerGui.ProbeCalibrationStoppedEvent += new TrackerGui.TrackerManagerGui.ProbeCalibrationStoppedDelegate(mpTrackerManagerGui_ProbeCalibrationStoppedEvent);
				mpTrackerManagerGui.RigidBodyCreationStartedEvent += new TrackerGui.TrackerManagerGui.RigidBodyCreationStartedDelegate(mpTrackerManagerGui_RigidBodyCreationStartedEvent);
				mpTrackerManagerGui.RigidBodyCreationStoppedEvent += new TrackerGui.TrackerManagerGui.RigidBodyCreationStoppedDelegate(mpTrackerManagerGui_RigidBodyCreationStoppedEvent);
				mpTrackerManagerGui.TrackingStartedEvent += new TrackerGui.TrackerManagerGui.TrackingStartedDelegate(mpTrackerManagerGui_TrackingStartedEvent);
				mpTrackerManagerGui.TrackingStoppedEvent += new TrackerGui.TrackerManagerGui.TrackingStoppedDelegate(mpTrackerManagerGui_TrackingStoppedEvent);
				mpTrackerManagerGui.UpdateRequestedEvent += new TrackerGui.TrackerManagerGui.UpdateRequestedDelegate(mpTrackerManagerGui_UpdateRequestedEvent);
				mpTrackerManagerGui.UpdateGuiStateEvent += new TrackerGui.TrackerManagerGui.UpdateGuiStateDelegate(mpTrackerManagerGui_UpdateGuiStateEvent);

				// Photogrammetry start, stop, acquisition and template requests are routed to
				// handlers of this form in the same way.
				mpPhotogrammetryManagerGui = new PhotogrammetryGui.PhotogrammetryManagerGui();
				mpPhotogrammetryManagerGui.PhotogrammetryStarted += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryStartedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryStarted);
				mpPhotogrammetryManagerGui.PhotogrammetryStopped += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryStoppedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryStopped);
				mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStartRequested += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStartRequestedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartRequested);
				mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStartCompleted += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStartCompletedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartCompleted);
				mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStopRequested += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopRequestedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopRequested);
				mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompleted += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompletedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted);
				mpPhotogrammetryManagerGui.UpdateTemplateWithConfigurationRequested += new PhotogrammetryGui.PhotogrammetryManagerGui.UpdateTemplateWithConfigurationRequestedDelegate(mpPhotogrammetryManagerGui_UpdateTemplateWithConfigurationRequested);
				mpPhotogrammetryManagerGui.UpdateRequested += new PhotogrammetryGui.PhotogrammetryManagerGui.UpdateRequestedDelegate(mpPhotogrammetryManagerGui_UpdateRequested);

				// The parameter manager gets this form and reports parameter updates and applied
				// texture contrast and brightness back through its events.
				mpParametersManager = new UserParametersManager(this);
				mpParametersManager.UserParametersUpdated += new UserParametersManager.UserParametersUpdatedDelegate(mpParametersManager_UserParametersUpdated);
				mpParametersManager.TextureContrastBrightnessApplied += new UserParametersManager.TextureContrastBrightnessAppliedDelegate(mpParametersManager_TextureContrastBrightnessApplied);
				mpStringManager = new UserStringManager();
				mpSelectionManager = new UserSelectionManager(this);

				// The three child windows are built now and filled later by CreateProcessFlowGui;
				// their FormClosed events let this form restore its own state.
				mpSensorConfigurationForm = new SensorConfigurationForm(this);
				mpSensorConfigurationForm.FormClosed += new SensorConfigurationForm.FormClosedDelegate(mpSensorConfigurationForm_FormClosed);
				mpSensorCalibrationForm = new SensorCalibrationForm(this);
				mpSensorCalibrationForm.FormClosed += new SensorCalibrationForm.FormClosedDelegate(mpSensorCalibrationForm_FormClosed);
				mpAiconForm = new AiconForm(this);
				mpAiconForm.FormClosed += new AiconForm.FormClosedDelegate(mpAiconForm_FormClosed);

				mpLogTabPage.Controls.Add(new LogSelectionGuiCtrl());

				// NewCallback wraps each handler in its own ManagedCallback; the fields keep every
				// one referenced by the form for as long as the form lives.
				mpQuitCallback = NewCallback(mpQuitCallback_Notification);
				mpResetRequestedCallback = NewCallback(mpResetRequestedCallback_Notification);
				mpResetCompletedCallback = NewCallback(mpResetCompletedCallback_Notification);
				mpStepCallback = NewCallback(mpStepCallback_Notification);
				mpStartCallback = NewCallback(mpStartCallback_Notification);
				mpFlushCallback = NewCallback(mpFlushCallback_Notification);
				mpHaltCallback = NewCallback(mpHaltCallback_Notification);
				mpExceptionCallback = NewCallback(mpExceptionCallback_Notification);
				mpGuiMessageCallback = NewCallback(mpGuiMessageCallback_Notification);
				mpSequenceChangedCallback = NewCallback(mpSequenceChangedCallback_Notification);
				mpModelChangedCallback = NewCallback(mpModelChangedCallback_Notification);
				// Nine unmanaged callback pointers are handed to the native side, one per Module1
				// call, each together with the pointer Module1.amd() returns.
				Module1.ati(Module1.amd(), (nint)mpQuitCallback.GetUnmanagedCallback());
				Module1.atj(Module1.amd(), (nint)mpResetRequestedCallback.GetUnmanagedCallback());
				Module1.atk(Module1.amd(), (nint)mpResetCompletedCallback.GetUnmanagedCallback());
				Module1.atl(Module1.amd(), (nint)mpStepCallback.GetUnmanagedCallback());
				Module1.atm(Module1.amd(), (nint)mpStartCallback.GetUnmanagedCallback());
				Module1.atn(Module1.amd(), (nint)mpFlushCallback.GetUnmanagedCallback());
				Module1.ato(Module1.amd(), (nint)mpHaltCallback.GetUnmanagedCallback());
				Module1.atp(Module1.amd(), (nint)mpExceptionCallback.GetUnmanagedCallback());
				Module1.atq(Module1.amd(), (nint)mpGuiMessageCallback.GetUnmanagedCallback());

				// A static event: while this subscription stands, GlobalDefinitionsBase holds a
				// reference to this form.
				GlobalDefinitionsBase.SoftwareDefinitionChanged += new GlobalDefinitionsBase.SoftwareDefinitionChangedDelegate(UpdateSoftwareDefinition);

				// The form ends construction with no process interfaces, in the stopped state and
				// with controls showing whatever the session holds; only then is lConstructed set.
				ClearProcessFlowGui();
				SetGuiState(GuiState.Stopped);
				UpdateInterface();
				lConstructed = true;
			}
			finally
			{
				if (!lConstructed)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Subscribes the handler to a fresh ManagedCallback and returns it, so each native
		/// notification gets its own object.
		/// </summary>
		private static ManagedCallback NewCallback(ManagedCallback.ManagedNotificationDelegate ppHandler)
		{
			ManagedCallback lpCallback = new ManagedCallback();
			lpCallback.ManagedNotification += ppHandler;
			return lpCallback;
		}

		private void DisposeManagedResources()
		{
			// Releasing managed resources is left entirely to CleanUp.
			CleanUp();
		}

		/// <summary>The product definition changed: the captions carry the software name again.</summary>
		private void UpdateSoftwareDefinition()
		{
			// The designer caption is read back from the resources under "$this.Text" instead of
			// using Text, so the name is not prefixed twice: with name "N" and caption "X", Text
			// becomes "NX", not "NNX".
			Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + new ResourceManager(typeof(ConfigurationGuiForm)).GetString("$this.Text");
		}

		#endregion

		#region Interface

		/// <summary>Shows the session: files, templates, processes, buffers and mode, with nothing left to apply.</summary>
		public unsafe void UpdateInterface()
		{
			// The flag stays true while every control is written and is cleared as the very last
			// step.
			mUpdatingInterface = true;
			Engine.Session lpSession = NativeSession();

			// A null file name shows as an empty text box.
			mpSessionFileTextBox.Text = mpSessionFileName == null ? "" : mpSessionFileName;
			mpScannerTemplateTextBox.Text = mpScannerTemplateFileName == null ? "" : mpScannerTemplateFileName;
			mpTrackerTemplateTextBox.Text = mpTrackerTemplateFileName == null ? "" : mpTrackerTemplateFileName;
			mpPhotogrammetryTemplateTextBox.Text = mpPhotogrammetryTemplateFileName == null ? "" : mpPhotogrammetryTemplateFileName;
			// Versions come from each sensor's template; a sensor that is not created, or a
			// template without a Version key, shows an empty string.
			mpScannerTemplateVersionTextBox.Text = TemplateValue(lpSession, Engine.Session.Scanner, "Version");
			mpTrackerTemplateVersionTextBox.Text = TemplateValue(lpSession, Engine.Session.Tracker, "Version");
			mpPhotogrammetryTemplateVersionTextBox.Text = TemplateValue(lpSession, Engine.Session.Photogrammetry, "Version");

			// Each stage shows the name of its process; a stage without a process shows an empty
			// string through ProcessName.
			mpAcquisitionProcessTextBox.Text = ProcessName(NativeController.GetICGAcquisitionProcess(Module1.amd()));
			mpImageProcessingProcessTextBox.Text = ProcessName(NativeController.GetIcgImageProcessingProcess(Module1.amd()));
			mpPositioningProcessTextBox.Text = ProcessName(NativeController.GetIcgPositioningProcess(Module1.amd()));
			mpCurveReconstructionProcessTextBox.Text = ProcessName(NativeController.GetIcgCurveReconstructionProcess(Module1.amd()));
			mpSurfaceReconstructionProcessTextBox.Text = ProcessName(NativeController.GetIcgSurfaceReconstructionProcess(Module1.amd()));
			mpSensorParametersTextBox.Text = ProcessName(NativeController.GetIcgScanParameters(Module1.amd()));

			// The order of this array must match the indices of the session's mpBufferLengths;
			// moving one control shifts every length after it.
			NumericUpDown[] lpBufferLengths = { mpImageArrayBufferLengthUpDown, mpCurve2dArrayBufferLengthUpDown, mpPositioning2dFeaturesArrayBufferLengthUpDown, mp3dImageArrayBufferLengthUpDown, mpPose3dArrayBufferLengthUpDown, mp3dImageCopyArrayBufferLengthUpDown, mpCurve3dArrayBufferLengthUpDown, mpTransformed3dImageArrayBufferLengthUpDown, mpScanCommandArrayBufferLengthUpDown };
			for (int lIndex = 0; lIndex < lpBufferLengths.Length; lIndex++)
			{
				// A zero length leaves the control's current value; any other length is clamped
				// into the control's range. With Minimum 1 and Maximum 100, a length of 250 shows
				// as 100.
				if (lpSession.mpBufferLengths[lIndex] != 0)
					lpBufferLengths[lIndex].Value = Math.Max(lpBufferLengths[lIndex].Minimum, Math.Min(lpBufferLengths[lIndex].Maximum, lpSession.mpBufferLengths[lIndex]));
			}

			// Template saving follows each sensor's created flag; the process and buffer groups
			// are usable only with a scanner.
			bool lScanner = IsScannerCreated();
			mpSaveScannerTemplateButton.Enabled = lScanner;
			mpSaveTrackerTemplateButton.Enabled = IsTrackerCreated();
			mpSavePhotogrammetryTemplateButton.Enabled = IsPhotogrammetryCreated();
			mpProcessesGroupBox.Enabled = lScanner;
			mpBuffersGroupBox.Enabled = lScanner;

			// Setting SelectedIndex raises the combo box's SelectedIndexChanged; the flag is
			// raised around the write, and the write is skipped while the flag is already set.
			if (!mInSetProcessMode)
			{
				mInSetProcessMode = true;
				mpProcessModeComboBox.SelectedIndex = ProcessModeComboIndex(GetProcessMode());
				mInSetProcessMode = false;
			}

			// Process interfaces are refreshed only when a scanner exists and CreateProcessFlowGui
			// has built them.
			if (lScanner && mProcessFlowGuiCreated)
			{
				mpAcquisitionGui.UpdateInterface();
				mpImageProcessingGui.UpdateInterface();
				mpPositioningGui.UpdateInterface();
				mpCurveReconstructionGui.UpdateInterface();
				mpSurfaceReconstructionGui.UpdateInterface();
				mpSensorParametersGui.UpdateInterface();
			}

			// After a refresh the controls match the session, so nothing is left to apply or
			// restore and no buffer length counts as changed.
			mpApplyButton.Enabled = false;
			mpRestoreButton.Enabled = false;
			mBufferLengthChanged = false;
			mUpdatingInterface = false;
		}

		private static string TemplateValue(Engine.Session ppSession, string ppSensor, string ppKey)
		{
			string lValue;
			// The && stops before the template lookup when the sensor is not created; a missing
			// key also gives an empty string.
			return ppSession.IsCreated(ppSensor) && ppSession.mpTemplates[ppSensor].TryGetValue(ppKey, out lValue) ? lValue : "";
		}

		private static unsafe string ProcessName(void* ppProcess)
		{
			// A null process gives an empty string without asking the session.
			return ppProcess == null ? "" : NativeSession().GetProcessName(ppProcess);
		}

		/// <summary>The combo box lists the modes in its own order (see SetProcessMode).</summary>
		private static int ProcessModeComboIndex(ProcessMode pMode)
		{
			// Photo, for example, maps to index 6; any mode not listed, including the normal one,
			// maps to index 0.
			switch (pMode)
			{
				case ProcessMode.AcquisitionOnly: return 1;
				case ProcessMode.PositioningOnly: return 2;
				case ProcessMode.CalibrationTarget: return 3;
				case ProcessMode.SensorCalibration: return 4;
				case ProcessMode.SensorConfiguration: return 5;
				case ProcessMode.Photo: return 6;
				case ProcessMode.AcquisitionPhotoOnly: return 7;
				default: return 0;
			}
		}

		/// <summary>
		/// Creates the graphical interface of each process of the scanner's flow from the plug-in
		/// assembly named after the process (its name + "Gui"), shows them in the scanner tabs and
		/// attaches them to their processes.
		/// </summary>
		private unsafe void CreateProcessFlowGui()
		{
			// Existing interfaces are cleared first so that tabs and controls are not added twice
			// on a rebuild.
			ClearProcessFlowGui();
			if (IsScannerCreated())
			{
				// Each interface is created from the name of its stage's process plus "Gui": a
				// process named "Abc" loads the interface named "AbcGui".
				mpAcquisitionGui = AcquisitionGuiBase.CreateObject(ProcessName(NativeController.GetICGAcquisitionProcess(Module1.amd())) + "Gui");
				mpImageProcessingGui = ImageProcessingGuiBase.CreateObject(ProcessName(NativeController.GetIcgImageProcessingProcess(Module1.amd())) + "Gui");
				mpPositioningGui = PositioningGuiBase.CreateObject(ProcessName(NativeController.GetIcgPositioningProcess(Module1.amd())) + "Gui");
				mpCurveReconstructionGui = CurveReconstructionGuiBase.CreateObject(ProcessName(NativeController.GetIcgCurveReconstructionProcess(Module1.amd())) + "Gui");
				mpSurfaceReconstructionGui = SurfaceReconstructionGuiBase.CreateObject(ProcessName(NativeController.GetIcgSurfaceReconstructionProcess(Module1.amd())) + "Gui");
				mpSensorParametersGui = SensorParametersGuiBase.CreateObject(ProcessName(NativeController.GetIcgScanParameters(Module1.amd())) + "Gui");
				// The sensor type is the name of the acquisition process.
				mpSensorType = ProcessName(NativeController.GetICGAcquisitionProcess(Module1.amd()));

				// All six interfaces report parameter changes; abort and done come from the five
				// processing stages and not from the sensor parameters interface; only acquisition
				// reports preview mode changes.
				mpAcquisitionGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpAcquisitionGui_ParametersChanged);
				mpImageProcessingGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpImageProcessingGui_ParametersChanged);
				mpPositioningGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpPositioningGui_ParametersChanged);
				mpCurveReconstructionGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpCurveReconstructionGui_ParametersChanged);
				mpSurfaceReconstructionGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpSurfaceReconstructionGui_ParametersChanged);
				mpSensorParametersGui.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpSensorParametersGui_ParametersChanged);
				mpAcquisitionGui.ProcessAbort += new ProcessAbortDelegate(mpAcquisitionGui_ProcessAbort);
				mpImageProcessingGui.ProcessAbort += new ProcessAbortDelegate(mpImageProcessingGui_ProcessAbort);
				mpPositioningGui.ProcessAbort += new ProcessAbortDelegate(mpPositioningGui_ProcessAbort);
				mpCurveReconstructionGui.ProcessAbort += new ProcessAbortDelegate(mpCurveReconstructionGui_ProcessAbort);
				mpSurfaceReconstructionGui.ProcessAbort += new ProcessAbortDelegate(mpSurfaceReconstructionGui_ProcessAbort);
				mpAcquisitionGui.ProcessDone += new ProcessDoneDelegate(mpAcquisitionGui_ProcessDone);
				mpImageProcessingGui.ProcessDone += new ProcessDoneDelegate(mpImageProcessingGui_ProcessDone);
				mpPositioningGui.ProcessDone += new ProcessDoneDelegate(mpPositioningGui_ProcessDone);
				mpCurveReconstructionGui.ProcessDone += new ProcessDoneDelegate(mpCurveReconstructionGui_ProcessDone);
				mpSurfaceReconstructionGui.ProcessDone += new ProcessDoneDelegate(mpSurfaceReconstructionGui_ProcessDone);
				mpAcquisitionGui.PreviewModeChanged += new PreviewModeChangedDelegate(mpAcquisitionGui_PreviewModeChanged);

				// Each interface's main control fills its own tab; a null control is skipped by
				// AddProcessControl.
				AddProcessControl(mpAcquisitionTabPage, mpAcquisitionGui.GetControl());
				AddProcessControl(mpImageProcessingTabPage, mpImageProcessingGui.GetControl());
				AddProcessControl(mpPositioningTabPage, mpPositioningGui.GetControl());
				AddProcessControl(mpCurveReconstructionTabPage, mpCurveReconstructionGui.GetControl());
				AddProcessControl(mpSurfaceReconstructionTabPage, mpSurfaceReconstructionGui.GetControl());
				AddProcessControl(mpSensorParametersTabPage, mpSensorParametersGui.GetControl());
				// The child windows get sub-controls of the interfaces: configuration from
				// acquisition and image processing, calibration from sensor parameters, and the
				// positioning control for AiconForm.
				mpSensorConfigurationForm.AddControl(mpAcquisitionGui.GetSensorConfigurationControl());
				mpSensorConfigurationForm.AddControl(mpImageProcessingGui.GetSensorConfigurationControl());
				mpSensorCalibrationForm.AddControl(mpSensorParametersGui.GetCalibrationControl());
				mpAiconForm.AddControl(mpPositioningGui.GetAiconControl());
				// The scanner tab is added only after its interfaces exist; the photogrammetry tab
				// is added independently, when that sensor exists.
				mpMainControl.TabPages.Add(mpScannerTabPage);

				mProcessFlowGuiCreated = true;
			}
			if (IsPhotogrammetryCreated())
				mpMainControl.TabPages.Add(mpPhotogrammetryTabPage);

			// Attachment runs whether or not any interface was built.
			AttachProcessFlowGui();
		}

		private static void AddProcessControl(TabPage ppTabPage, Control ppControl)
		{
			if (ppControl != null)
			{
				// A non-null control is docked to fill the tab page before it is added.
				ppControl.Dock = DockStyle.Fill;
				ppTabPage.Controls.Add(ppControl);
			}
		}

		#endregion

		#region Scan flow

		/// <summary>
		/// Starts the process flow on the current scan (one is created when there is none). The
		/// completion comes through the start callback.
		/// </summary>
		public unsafe FunctionResult Start()
		{
			// Checks run in order: a scanner must exist, then be ready, and no run may be going;
			// each failure returns its own result and starts nothing.
			if (!IsScannerCreated())
				return FunctionResult.ConfigurationFileNotFound;
			if (!IsScannerReady())
				return FunctionResult.SensorNotInitialized;
			if (mRunning)
				return FunctionResult.ErrorProcessMode;
			// A run needs a scan, so one is created when the session has none.
			if (GetScanCount() == 0)
				CreateScan();

			// An internal start, set by the sensor configuration and calibration windows, raises
			// its own request and shows no waiting dialog.
			if (mInternalStart)
			{
				raise_InternalStartRequested();
			}
			else
			{
				// The form is disabled and a waiting dialog is shown, owned by this form when the
				// command came from it and by the parent form otherwise.
				this.Enabled = false;
				SetGuiState(GuiState.AllDisabled);
				mpStartWaitingForm = new WaitingForm(mShowPopUps);
				mpStartWaitingForm.ShowFormDialog(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormStarting"), mCommandFromConfigurationGuiForm ? this : GetParentForm(), true);
				// Photo mode raises the Aicon start request; every other mode raises the normal
				// one.
				if (GetProcessMode_Cpp(GetConfigurationPointer()) == ProcessBase.ProcessMode.Type.PHOTO)
					raise_AiconStartRequested();
				else
					raise_StartRequested();
			}

			// The native start is requested after the events are raised and not waited for; Ok
			// means only that it was requested.
			Start_Cpp(GetConfigurationPointer(), false);
			return FunctionResult.Ok;
		}

		#endregion

		#region Session and templates

		/// <summary>
		/// Configures the session from one template for every sensor it holds (a null file name
		/// asks for it). Returns ConfigurationFileNotFound when the file gives no sensor.
		/// </summary>
		public unsafe FunctionResult ConfigureSessionWithTemplate(string ppFileName, bool pUpdateInterface)
		{
			// The name is asked once here; the three sensor calls then get a non-null name, so
			// AskTemplateFileName returns it without a second dialog.
			string lFileName = AskTemplateFileName(ppFileName);
			if (lFileName == null)
				return FunctionResult.CanceledByUser;

			// Only the scanner's result is kept. When it is Ok, the outcome depends on the
			// session: Ok if any sensor was created, ConfigurationFileNotFound if none was.
			FunctionResult lResult = ConfigureSessionWithScannerTemplate(lFileName, pUpdateInterface);
			ConfigureSessionWithTrackerTemplate(lFileName, pUpdateInterface);
			ConfigureSessionWithPhotogrammetryTemplate(lFileName, pUpdateInterface);
			if (lResult != FunctionResult.Ok)
				return lResult;
			return IsSessionValid() ? FunctionResult.Ok : FunctionResult.ConfigurationFileNotFound;
		}

		public FunctionResult ConfigureSessionWithScannerTemplate(string ppFileName, bool pUpdateInterface)
		{
			return ConfigureSessionWithTemplate(Engine.Session.Scanner, ppFileName, pUpdateInterface);
		}

		public FunctionResult ConfigureSessionWithTrackerTemplate(string ppFileName, bool pUpdateInterface)
		{
			return ConfigureSessionWithTemplate(Engine.Session.Tracker, ppFileName, pUpdateInterface);
		}

		public FunctionResult ConfigureSessionWithPhotogrammetryTemplate(string ppFileName, bool pUpdateInterface)
		{
			return ConfigureSessionWithTemplate(Engine.Session.Photogrammetry, ppFileName, pUpdateInterface);
		}

		private string AskTemplateFileName(string ppFileName)
		{
			// A given name is returned as is; otherwise the template open dialog is shown, cancel
			// gives null, and a chosen file also becomes the current working folder.
			if (ppFileName != null)
				return ppFileName;
			OpenFileDialog lOpenFileDialog = FileAccessControl.Instance().GetTemplateOpenDialog();
			lOpenFileDialog.FilterIndex = 1;
			if (ModalDialog.ShowModalDialog(lOpenFileDialog, GetParentNativeWindow()) != DialogResult.OK)
				return null;
			FileAccessControl.Instance().SetCurrentWorkingFolder(lOpenFileDialog.FileName);
			return lOpenFileDialog.FileName;
		}

		/// <summary>
		/// One sensor of the session from a template: the process flow is rebuilt around it. The
		/// result tells a file that cannot be read (ErrorReadingFile) from one that configures the
		/// sensor (Ok), and a sensor that does not answer (CannotInitializeSensor).
		/// </summary>
		private unsafe FunctionResult ConfigureSessionWithTemplate(string ppSensor, string ppFileName, bool pUpdateInterface)
		{
			string lFileName = AskTemplateFileName(ppFileName);
			if (lFileName == null)
				return FunctionResult.CanceledByUser;

			// Before the native session changes, the GUI is disabled, listeners are told the scan
			// is invalid and the process interfaces are terminated; CreateProcessFlowGui rebuilds
			// them afterwards.
			DisableGuiState();
			raise_ScanInvalid();
			TerminateProcessFlowGui();
			// The read result is kept for the end; the interfaces are rebuilt even when the file
			// could not be read.
			bool lRead = NativeSession().ConfigureSensor(ppSensor, lFileName);
			// The file name is recorded only when the sensor exists after the load; the session
			// file name is dropped, since the session no longer matches it, and the configuration
			// is marked changed.
			if (NativeSession().IsCreated(ppSensor))
			{
				if (ppSensor == Engine.Session.Scanner)
					mpScannerTemplateFileName = lFileName;
				else if (ppSensor == Engine.Session.Tracker)
					mpTrackerTemplateFileName = lFileName;
				else
					mpPhotogrammetryTemplateFileName = lFileName;
				mpSessionFileName = null;
				mConfigurationChanged = true;
			}
			CreateProcessFlowGui();
			// With pUpdateInterface false the controls and listeners are not refreshed; the GUI
			// state is re-enabled in either case.
			if (pUpdateInterface)
			{
				UpdateInterface();
				raise_ScanChanged();
				raise_UpdateRequested(true);
			}
			EnableGuiState();

			// The read failure is reported first. A file that was read and created the sensor,
			// which then is not ready, gives CannotInitializeSensor.
			if (!lRead)
				return FunctionResult.ErrorReadingFile;
			if (NativeSession().IsCreated(ppSensor) && !NativeSession().IsReady(ppSensor))
				return FunctionResult.CannotInitializeSensor;
			return FunctionResult.Ok;
		}

		public FunctionResult SaveScannerTemplate(string ppFileName)
		{
			return SaveTemplate(Engine.Session.Scanner, ref mpScannerTemplateFileName, ppFileName);
		}

		public FunctionResult SaveTrackerTemplate(string ppFileName)
		{
			return SaveTemplate(Engine.Session.Tracker, ref mpTrackerTemplateFileName, ppFileName);
		}

		public FunctionResult SavePhotogrammetryTemplate(string ppFileName)
		{
			return SaveTemplate(Engine.Session.Photogrammetry, ref mpPhotogrammetryTemplateFileName, ppFileName);
		}

		private FunctionResult SaveTemplate(string ppSensor, ref string prTemplateFileName, string ppFileName)
		{
			// Saving needs the sensor to exist; a null file name opens the template save dialog,
			// and cancel returns CanceledByUser.
			if (!NativeSession().IsCreated(ppSensor))
				return FunctionResult.ConfigurationFileNotFound;
			string lFileName = ppFileName;
			if (lFileName == null)
			{
				SaveFileDialog lSaveFileDialog = FileAccessControl.Instance().GetTemplateSaveDialog();
				lSaveFileDialog.FilterIndex = 1;
				if (ModalDialog.ShowModalDialog(lSaveFileDialog, GetParentNativeWindow()) != DialogResult.OK)
					return FunctionResult.CanceledByUser;
				lFileName = lSaveFileDialog.FileName;
				FileAccessControl.Instance().SetCurrentWorkingFolder(lFileName);
			}
			try
			{
				// Any exception from the native save becomes ErrorWritingFile, and the recorded
				// template name is left unchanged.
				NativeSession().SaveTemplate(ppSensor, lFileName);
			}
			catch (Exception)
			{
				return FunctionResult.ErrorWritingFile;
			}
			// Only a successful save replaces the recorded template name through the ref field;
			// the controls are refreshed only when the form is visible.
			prTemplateFileName = lFileName;
			if (Visible)
				UpdateInterface();
			return FunctionResult.Ok;
		}

		public unsafe FunctionResult SaveSessionFile(string ppFileName)
		{
			// Delegates to the six-argument overload with zeros and null for the other arguments.
			return SaveSessionFile(ppFileName, 0, 0, 0, 0, null);
		}

		private unsafe void LoadSessionFileWrapper()
		{
			// mError carries the result of the load. On success each created sensor's template
			// name becomes the session file name, and each absent sensor's name becomes null.
			mError = !NativeSession().LoadSession(mpSessionFileName);
			if (!mError)
			{
				mpScannerTemplateFileName = NativeSession().IsCreated(Engine.Session.Scanner) ? mpSessionFileName : null;
				mpTrackerTemplateFileName = NativeSession().IsCreated(Engine.Session.Tracker) ? mpSessionFileName : null;
				mpPhotogrammetryTemplateFileName = NativeSession().IsCreated(Engine.Session.Photogrammetry) ? mpSessionFileName : null;
			}
		}

		private unsafe void SaveSessionFileWrapper()
		{
			try
			{
				// Any exception from the native save is turned into mError = true instead of
				// propagating.
				NativeSession().SaveSession(mpSessionFileName);
			}
			catch (Exception)
			{
				mError = true;
			}
		}

		// The process of a stage is replaced by the one the user names, or by the one of a template.
		public FunctionResult ChangeAcquisitionProcess(string ppName) { return ChangeProcess(Engine.FlowStage.Acquisition, "Acquisition", ppName); }
		/// <summary>
		/// The type string is what DllChangeForm.SelectDll is given when no name is passed, so it
		/// must match the type names that window knows.
		/// </summary>
		public FunctionResult ChangeImageProcessingProcess(string ppName) { return ChangeProcess(Engine.FlowStage.ImageProcessing, "ImageProcessing", ppName); }
		public FunctionResult ChangePositioningProcess(string ppName) { return ChangeProcess(Engine.FlowStage.Positioning, "Positioning", ppName); }
		public FunctionResult ChangeCurveReconstructionProcess(string ppName) { return ChangeProcess(Engine.FlowStage.CurveReconstruction, "CurveReconstruction", ppName); }
		public FunctionResult ChangeSurfaceReconstructionProcess(string ppName) { return ChangeProcess(Engine.FlowStage.SurfaceReconstruction, "SurfaceReconstruction", ppName); }
		public FunctionResult ChangeSensorParameters(string ppName) { return ChangeProcess(Engine.FlowStage.SensorParameters, "SensorParameters", ppName); }
		public FunctionResult ImportAcquisition(string ppFileName) { return ImportProcess(Engine.FlowStage.Acquisition, ppFileName); }
		public FunctionResult ImportImageProcessing(string ppFileName) { return ImportProcess(Engine.FlowStage.ImageProcessing, ppFileName); }
		public FunctionResult ImportPositioning(string ppFileName) { return ImportProcess(Engine.FlowStage.Positioning, ppFileName); }
		public FunctionResult ImportCurveReconstruction(string ppFileName) { return ImportProcess(Engine.FlowStage.CurveReconstruction, ppFileName); }
		public FunctionResult ImportSurfaceReconstruction(string ppFileName) { return ImportProcess(Engine.FlowStage.SurfaceReconstruction, ppFileName); }
		public FunctionResult ImportSensorParameters(string ppFileName) { return ImportProcess(Engine.FlowStage.SensorParameters, ppFileName); }

		private FunctionResult ChangeProcess(Engine.FlowStage pStage, string ppType, string ppName)
		{
			// Processes can only be replaced in a scanner session; a null name opens the selection
			// window and cancel returns CanceledByUser.
			if (!IsScannerCreated())
				return FunctionResult.ConfigurationFileNotFound;
			string lName = ppName;
			if (lName == null)
			{
				DllChangeForm lDllChangeForm = new DllChangeForm();
				if (lDllChangeForm.SelectDll(ppType) != DialogResult.OK)
					return FunctionResult.CanceledByUser;
				lName = lDllChangeForm.DllName;
			}
			return ReplaceProcess(pStage, lName);
		}

		private FunctionResult ImportProcess(Engine.FlowStage pStage, string ppFileName)
		{
			Engine.ConfigurationFile lpFile;
			try
			{
				// A file that cannot be read gives ErrorReadingFile before anything changes.
				lpFile = Engine.ConfigurationFile.Read(ppFileName);
			}
			catch (Exception)
			{
				return FunctionResult.ErrorReadingFile;
			}
			string lName;
			// The key is the stage's enum name in the scanner section: stage Positioning reads the
			// key "Positioning"; a missing key gives ConfigurationFileNotFound.
			if (!lpFile.Section(Engine.Session.Scanner).TryGetValue(pStage.ToString(), out lName))
				return FunctionResult.ConfigurationFileNotFound;
			return ReplaceProcess(pStage, lName);
		}

		private FunctionResult ReplaceProcess(Engine.FlowStage pStage, string ppName)
		{
			// Same teardown and rebuild order as a template load, but the interface is always
			// refreshed and the result is always Ok.
			DisableGuiState();
			raise_ScanInvalid();
			TerminateProcessFlowGui();
			NativeSession().ChangeProcess(pStage, ppName);
			CreateProcessFlowGui();
			UpdateInterface();
			raise_ScanChanged();
			mConfigurationChanged = true;
			EnableGuiState();
			return FunctionResult.Ok;
		}

		/// <summary>The process settings in force become the scanner template's.</summary>
		public void SaveAcquisitionToTemplate() { SaveScannerTemplateIfNamed(); }
		public void SaveSensorParametersToTemplate() { SaveScannerTemplateIfNamed(); }
		public void SavePositioningToTemplate() { SaveScannerTemplateIfNamed(); }

		private unsafe void SaveScannerTemplateIfNamed()
		{
			// The scanner template is first updated from the configuration in force; it is written
			// to disk only when a template name is recorded and that file still exists.
			NativeController.UpdateScannerTemplateWithCurrentConfiguration(Module1.amd(), 0);
			if (mpScannerTemplateFileName != null && File.Exists(mpScannerTemplateFileName))
				SaveScannerTemplate(mpScannerTemplateFileName);
		}

		public unsafe void RestoreDefaultAcquisition()
		{
			natRestoreDefaultParameters(mpSensorCtxId, false);
		}

		/// <summary>
		/// A sensor configuration file (.csc) sets the acquisition settings of the scanner; a name
		/// without folder is one of the installation's configuration files.
		/// </summary>
		public FunctionResult OpenSensorConfigurationFile(string ppFileName)
		{
			Engine.ConfigurationFile lpFile;
			try
			{
				// Names are resolved under the installation's Configuration folder; a full path is
				// used as is, because Path.Combine returns its second argument when that is
				// rooted.
				lpFile = Engine.ConfigurationFile.Read(Path.Combine(Path.Combine(mpInstallationPath, "Configuration"), ppFileName));
			}
			catch (Exception)
			{
				return FunctionResult.ErrorReadingFile;
			}
			// Every key of the file's unnamed section overwrites the scanner parameter of the same
			// name; keys absent from the file keep their values.
			foreach (System.Collections.Generic.KeyValuePair<string, string> lpPair in lpFile.Section(""))
				NativeSession().mpScannerParameters[lpPair.Key] = lpPair.Value;
			UpdateInterface();
			return FunctionResult.Ok;
		}

		/// <summary>The sensor configuration window, opened in sensor configuration mode with an internal run.</summary>
		public FunctionResult ShowSensorConfigurationForm()
		{
			// The scanner must be ready. The previous process mode is saved and mInternalProcess
			// set before the mode changes, so it can be restored when the window closes.
			if (!IsScannerReady())
				return FunctionResult.SensorNotInitialized;
			DisableGuiState();
			mPreviousProcessMode = GetProcessModeType();
			mInternalProcess = true;
			SetProcessMode(ProcessMode.SensorConfiguration);
			mpSensorConfigurationForm.AttachOwner(mpParent);
			mpSensorConfigurationForm.ShowForm();
			raise_SensorConfigurationFormOpened();
			// mInternalStart is set just before Start, which then raises the internal request and
			// skips the waiting dialog.
			mInternalStart = true;
			Start();
			return FunctionResult.Ok;
		}

		/// <summary>The sensor calibration window, opened in sensor calibration mode with an internal run.</summary>
		public FunctionResult ShowSensorCalibrationForm(int pMouseMode)
		{
			// Same sequence as the configuration window, with the calibration mode and window.
			if (!IsScannerReady())
				return FunctionResult.SensorNotInitialized;
			DisableGuiState();
			mPreviousProcessMode = GetProcessModeType();
			mInternalProcess = true;
			SetProcessMode(ProcessMode.SensorCalibration);
			mpSensorCalibrationForm.AttachOwner(mpParent);
			mpSensorCalibrationForm.ShowForm();
			raise_SensorCalibrationFormOpened();
			mInternalStart = true;
			Start();
			return FunctionResult.Ok;
		}

		private unsafe ProcessBase.ProcessMode.Type GetProcessModeType()
		{
			return GetProcessMode_Cpp(GetConfigurationPointer());
		}

		#endregion

		#region Scans

		public unsafe void CreateScan(string ppName)
		{
			// After the session creates the scan, listeners are told the scan list changed.
			NativeSession().CreateScan(ppName);
			raise_ScanChanged();
		}

		public unsafe int GetScanIndex(string ppName)
		{
			return GetScanIndex_Cpp(GetConfigurationPointer(), ppName);
		}

		public unsafe void SelectScan(string ppName)
		{
			// An unknown name leaves the current scan unchanged and raises no event.
			int lIndex = GetScanIndex(ppName);
			if (lIndex >= 0)
			{
				NativeSession().mCurrentScan = lIndex;
				raise_ScanChanged();
			}
		}

		public unsafe void DestroyScan(string ppName)
		{
			NativeSession().DestroyScan(GetScanIndex(ppName));
			raise_ScanChanged();
		}

		public unsafe void RenameScan(string ppOldName, string ppNewName)
		{
			// Renaming changes only the scan object and raises no event.
			int lIndex = GetScanIndex(ppOldName);
			if (lIndex >= 0)
				Scan.Of((void*)NativeSession().mpScans[lIndex]).SetName(ppNewName);
		}

		/// <summary>A scan without facets, curves or entities.</summary>
		public unsafe bool IsCurrentScanEmpty()
		{
			// Without a current scan the scan counts as empty; otherwise both the facet list and
			// the entity list of its section state must hold zero items.
			if (GetScan() == null)
				return true;
			ScanSection.State lpSection = Engine.Native.Of<ScanSection.State>(Scan.Of(GetScan()).mpSection);
			return lpSection.mpFacets.Count == 0 && lpSection.mpEntities.Count == 0;
		}

		private unsafe ScanSection* GetBestScanSection(Scan* ppScan)
		{
			// A null scan gives a null section instead of being dereferenced.
			return ppScan == null ? null : Scan.Of(ppScan).mpSection;
		}

		/// <summary>
		/// Facet deletion follows surface validity; scanning follows the scanner's created flag;
		/// the rest ask the session about one feature name each.
		/// </summary>
		public unsafe bool IsDeleteFacetsSupported() { return IsSurfaceValid(); }
		public bool IsScanSupported() { return IsScannerCreated(); }
		public unsafe bool IsImportScanSupported() { return Supports(null, "ImportScan"); }
		public unsafe bool IsAutomaticOctreeSupported() { return Supports(null, "AutomaticOctree"); }
		public unsafe bool IsClippingPlanesSupported() { return Supports(null, "ClippingPlanes"); }
		public unsafe bool IsDecimateTriangleSupported() { return Supports(null, "DecimateTriangle"); }
		public unsafe bool IsFeaturesOptimizable() { return Supports(null, "FeaturesOptimization"); }
		public unsafe bool IsManualVolumePositioningSupported() { return Supports(null, "ManualVolumePositioning"); }
		public unsafe bool IsSoftwareMultiResolutionSupported() { return Supports(null, "SoftwareMultiResolution"); }
		public unsafe bool IsSurfaceResolutionChangeSupported() { return Supports(null, "SurfaceResolutionChange"); }

		/// <summary>Whether the surface is rebuilt at high resolution (kept by the engine).</summary>
		public unsafe bool GetSoftwareHighResolutionMode() { return NativeSession().mHighResolution; }
		/// <summary>
		/// The flag is written straight to the session, so it stays with the session and not with
		/// this form.
		/// </summary>
		public unsafe void SetSoftwareHighResolutionMode(bool pHighResolution) { NativeSession().mHighResolution = pHighResolution; }

		/// <summary>Every process of every sensor back to its default parameters.</summary>
		public void RestoreDefaultForAllProcess()
		{
			// Only the created sensors are restored; the controls are refreshed once at the end.
			if (IsScannerCreated())
				natRestoreDefaultParameters(mpSensorCtxId, false);
			if (IsTrackerCreated())
				natRestoreTrackerDefaultParameters(mpSensorCtxId);
			if (IsPhotogrammetryCreated())
				natRestorePhotogrammetryDefaultParameters(mpSensorCtxId, false);
			UpdateInterface();
		}

		/// <summary>The current scan's positioning features are copied to every other scan of the session.</summary>
		public unsafe void CopyPositioningFeatures()
		{
			// With no current scan nothing is copied.
			Scan* lpScan = (Scan*)GetScan();
			if (lpScan != null)
				NativeSession().CopyFeatures(lpScan);
		}
		/// <summary>
		/// Without an acquisition process these return false without asking about the feature.
		/// </summary>
		public unsafe bool IsMultiResolutionSurfaceSupported() { return GetAcquisitionObjectPointer() != null && Supports(GetAcquisitionObjectPointer(), "MultiResolutionSurface"); }
		public unsafe bool IsTextureSupported() { return GetAcquisitionObjectPointer() != null && Supports(GetAcquisitionObjectPointer(), "Texture"); }
		public unsafe bool IsFitVolumeToSelectionSupported() { return GetAcquisitionObjectPointer() != null && Supports(GetAcquisitionObjectPointer(), "FitVolumeToSelection"); }

		#endregion

		#region Files of the scan

		/// <summary>
		/// Saves the facets of the current scan in a format (a null file name asks for it, the
		/// filter chosen giving the format).
		/// </summary>
		public unsafe FunctionResult SaveFacets(string ppFileName, SaveFacetsMode pMode)
		{
			// A valid scan is checked before a valid surface, so a missing scan reports
			// NoValidScan even when there is no surface either.
			if (!IsScanValid())
				return FunctionResult.NoValidScan;
			if (!IsSurfaceValid())
				return FunctionResult.NoValidTriangleModel;
			string lFileName = ppFileName;
			SaveFacetsMode lMode = pMode;
			if (lFileName == null)
			{
				SaveFileDialog lSaveFileDialog = FileAccessControl.Instance().GetFacetsSaveDialog();
				if (ModalDialog.ShowModalDialog(lSaveFileDialog, GetParentNativeWindow()) != DialogResult.OK)
					return FunctionResult.CanceledByUser;
				lFileName = lSaveFileDialog.FileName;
				// When the dialog is used, the chosen filter index decides the format and replaces
				// the mode passed in.
				lMode = SaveFacetsDialogFilterToEnum(lSaveFileDialog.FilterIndex);
				FileAccessControl.Instance().SetCurrentWorkingFolder(lFileName);
			}
			DisableGuiState();
			// The format is passed to the native writer as the enum member's name, so renaming a
			// SaveFacetsMode member changes the format string.
			bool lWritten = ScanFiles.SaveFacets(GetBestScanSection((Scan*)GetScan()), lFileName, lMode.ToString());
			EnableGuiState();
			return lWritten ? FunctionResult.Ok : FunctionResult.ErrorWritingFile;
		}

		public unsafe FunctionResult SaveTexture(string ppFileName) { return ScanFile(ppFileName, "Texture", false, FileAccessControl.Instance().GetTextureBitmapSaveDialog()); }
		public unsafe FunctionResult OpenTexture(string ppFileName) { return ScanFile(ppFileName, "Texture", true, FileAccessControl.Instance().GetTextureBitmapOpenDialog()); }
		public unsafe FunctionResult SaveTextureSnapshot(float* ppFrom, float* ppTo, float* ppUp, double pFovY, string ppFileName) { return ScanFile(ppFileName, "TextureSnapshot", false, FileAccessControl.Instance().GetTextureSnapshotSaveDialog()); }
		public unsafe FunctionResult OpenTextureSnapshot(string ppFileName, float* ppFrom, float* ppTo, float* ppUp, double* prFovY) { return ScanFile(ppFileName, "TextureSnapshot", true, FileAccessControl.Instance().GetTextureSnapshotOpenDialog()); }
		/// <summary>
		/// The kind string joins "Entities" with the export mode's name, one kind per mode.
		/// </summary>
		public unsafe FunctionResult ExportEntity(bool pExportSelectedOnly, string ppFileName, ExportEntitiesMode pMode) { return ScanFile(ppFileName, "Entities" + pMode, false, FileAccessControl.Instance().GetIgesSaveFileDialog()); }
		public unsafe FunctionResult OpenTrackingModel(string ppFileName) { return ScanFile(ppFileName, "TrackingModels", true, FileAccessControl.Instance().GetFeaturesOpenDialog()); }
		public unsafe FunctionResult SaveTrackingModel(string ppFileName) { return ScanFile(ppFileName, "TrackingModels", false, FileAccessControl.Instance().GetFeaturesSaveDialog()); }
		public unsafe FunctionResult ExportTrackingSequence(string ppFileName, bool pExportOnlyModelShown) { return ScanFile(ppFileName, "TrackingSequences", false, FileAccessControl.Instance().GetCsvSaveFileDialog()); }
		public unsafe FunctionResult OpenPositioningFeatures(string ppFileName) { return ScanFile(ppFileName, "PositioningFeatures", true, FileAccessControl.Instance().GetFeaturesOpenDialog()); }
		public unsafe FunctionResult SavePositioningFeatures(string ppFileName) { return ScanFile(ppFileName, "PositioningFeatures", false, FileAccessControl.Instance().GetFeaturesSaveDialog()); }

		/// <summary>Reads or writes one kind of data of the current scan (a null file name asks for it).</summary>
		private unsafe FunctionResult ScanFile(string ppFileName, string ppKind, bool pOpen, FileDialog ppDialog)
		{
			// Every kind needs a valid scan; a null name opens the given dialog, cancel returns
			// CanceledByUser, and a chosen file also sets the working folder.
			if (!IsScanValid())
				return FunctionResult.NoValidScan;
			string lFileName = ppFileName;
			if (lFileName == null)
			{
				if (ModalDialog.ShowModalDialog(ppDialog, GetParentNativeWindow()) != DialogResult.OK)
					return FunctionResult.CanceledByUser;
				lFileName = ppDialog.FileName;
				FileAccessControl.Instance().SetCurrentWorkingFolder(lFileName);
			}
			DisableGuiState();
			bool lDone = pOpen ? ScanFiles.Open((Scan*)GetScan(), ppKind, lFileName) : ScanFiles.Save((Scan*)GetScan(), ppKind, lFileName);
			EnableGuiState();
			// Only a successful open asks for a view update; a failure maps to ErrorReadingFile
			// for an open and ErrorWritingFile for a save.
			if (pOpen && lDone)
				raise_UpdateRequested(false);
			return lDone ? FunctionResult.Ok : (pOpen ? FunctionResult.ErrorReadingFile : FunctionResult.ErrorWritingFile);
		}

		#endregion

		#region Workers

		// The engine's jobs on the current scan, each run on a worker thread by its caller.
		private unsafe void TestSensorWrapper() { ProcessManagerGui.InitializeSensor(); }
		private unsafe void OptimizePositioningFeaturesWrapper() { }
		private unsafe void UpdateSurfaceWrapper() { }
		private unsafe void CenterVolumeWrapper() { }
		private unsafe void UpdateResolutionPatchesWrapper() { }
		private unsafe void OptimizeSurfaceWrapper() { }
		private unsafe void OptimizeTextureWrapper() { }
		private unsafe void DeleteSelectedFacetsWrapper() { ScanFiles.RecycleSelectedFacets((Scan*)GetScan()); }
		private unsafe void ExcludeSelectedFacetsFromRemoveIsolatedFilterWrapper() { ConfigurationGuiNative.ScanSection_ProtectSelectedFacets((Scan*)GetScan(), true); }
		private unsafe void IncludeSelectedFacetsInRemoveIsolatedFilterWrapper() { ConfigurationGuiNative.ScanSection_ProtectSelectedFacets((Scan*)GetScan(), false); }
		/// <summary>
		/// Restores the recycled facets of the selection keys held in mpSelectionKeys,
		/// mNumberOfPatch of them.
		/// </summary>
		private unsafe void RestoreDeletedFacetsListWrapper() { ScanFiles.RestoreRecycledFacets((Scan*)GetScan(), mpSelectionKeys, (int)mNumberOfPatch, false); }
		/// <summary>
		/// mSelectionKey is copied into a local because the address of a field of a class cannot be
		/// taken with &amp; without fixing the object; the local gives a one-element key list.
		/// </summary>
		private unsafe void RestoreDeletedFacetsWrapper() { int lKey = mSelectionKey; ScanFiles.RestoreRecycledFacets((Scan*)GetScan(), &lKey, 1, false); }
		/// <summary>
		/// The selected and the all variants pass no key list, as (null, 0, true) and (null, -1,
		/// false).
		/// </summary>
		private unsafe void RestoreSelectedDeletedFacetsWrapper() { ScanFiles.RestoreRecycledFacets((Scan*)GetScan(), null, 0, true); }
		private unsafe void RestoreAllDeletedFacetsWrapper() { ScanFiles.RestoreRecycledFacets((Scan*)GetScan(), null, -1, false); }

		#endregion

		#region Handlers

		private void mpPhotogrammetryManagerGui_PhotogrammetryStopped(bool pModelAccepted)
		{
			// The GUI state is reset before the update request, whether or not the model was
			// accepted.
			ResetGuiState();
			raise_UpdateRequested(false);
		}

		private void mpTrackerManagerGui_RigidBodyCreationStoppedEvent(TrackerGui.RigidBodyCreationMode pRigidBodyCreationMode, bool pDetectModelSucces)
		{
			// The GUI state is reset before the stop is passed on to this form's own listeners.
			ResetGuiState();
			raise_RigidBodyCreationStoppedEvent();
		}

		#endregion
	}

	/// <summary>The diagnostic-mode evaluation licence of the product definition.</summary>
	internal static class GlobalDefinitionsEvaluation
	{
		/// <summary>No product definition here carries an evaluation licence for the diagnostic mode.</summary>
		public static bool IsDiagnosticModeLincenceEvaluationEnabled(this GlobalDefinitionsBase ppDefinitions)
		{
			return false;
		}
	}

	/// <summary>The implementation of an acquisition interface: the name of the process it shows.</summary>
	internal static class AcquisitionGuiImplementation
	{
		public static unsafe string GetImplementationName(this AcquisitionGuiBase ppAcquisitionGui)
		{
			// The interface's process pointer is named by the session, as ProcessName does for the
			// stages.
			void* lpProcess = ppAcquisitionGui.GetProcess();
			return ProcessManager.Of(Module1.amd()).GetProcessName(lpProcess);
		}
	}

	/// <summary>
	/// The rigid-body anchors picked with a curve drawn on the view: the scan's positioning features
	/// inside it, as indices in the tracker's probing manager.
	/// </summary>
	internal static class TrackerManagerGuiAnchors
	{
		private static unsafe System.Collections.Generic.List<int> Anchors()
		{
			// No tracker manager gives null, which makes both public methods return without
			// changes; otherwise the list belongs to the probing manager and is edited in place.
			TrackerManager* lpTrackerManager = (TrackerManager*)NativeController.GetTrackerManager(Module1.amd());
			return lpTrackerManager == null ? null : ProbingManager.Of(lpTrackerManager->pProbingManager).mpRigidBodyAnchors;
		}

		private static unsafe System.Collections.Generic.List<int> FeaturesInCurve(PointF[] ppCurve, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
		{
			// Without a GUI scan the curve contains no features, giving an empty list.
			Scan* lpScan = ProcessManagerGui.GetGuiScan();
			return lpScan == null ? new System.Collections.Generic.List<int>() : lpScan->GetScanSection()->GetFeaturesInCurve(ppCurve, pCenterX, pCenterY, pAxisX, pAxisY);
		}

		public static void AddRigidBodyAnchors(this TrackerGui.TrackerManagerGui ppTrackerManagerGui, PointF[] ppCurve, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, bool pClearPreviousSelection, bool pTogglePreviousSelection)
		{
			System.Collections.Generic.List<int> lpAnchors = Anchors();
			if (lpAnchors == null)
				return;
			// With pClearPreviousSelection the old anchors are cleared first, so the curve's
			// features become the whole selection.
			if (pClearPreviousSelection)
				ppTrackerManagerGui.ClearRigidBodyAnchors();
			// New features are added; features already anchored are removed only when toggling.
			// With anchors {3,5} and curve {5,7}, toggling gives {3,7} and not toggling gives
			// {3,5,7}.
			foreach (int lFeature in FeaturesInCurve(ppCurve, pCenterX, pCenterY, pAxisX, pAxisY))
			{
				if (!lpAnchors.Contains(lFeature))
					lpAnchors.Add(lFeature);
				else if (pTogglePreviousSelection)
					lpAnchors.Remove(lFeature);
			}
		}

		public static void RemoveRigidBodyAnchors(this TrackerGui.TrackerManagerGui ppTrackerManagerGui, PointF[] ppCurve, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
		{
			System.Collections.Generic.List<int> lpAnchors = Anchors();
			// Every anchor found inside the curve is removed; anchors outside it stay.
			if (lpAnchors != null)
				lpAnchors.RemoveAll(lFeature => FeaturesInCurve(ppCurve, pCenterX, pCenterY, pAxisX, pAxisY).Contains(lFeature));
		}
	}
}
