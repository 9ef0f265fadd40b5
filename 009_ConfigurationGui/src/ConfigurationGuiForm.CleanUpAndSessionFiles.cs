/*
 * Shuts the form down, switches pop-ups on and off across its child components, exposes scanner
 * accessors, and loads, saves, creates and destroys sessions. Load and save run the same way:
 * disable the GUI, take the file name from the caller or a dialog, show or reuse a progress form,
 * run a wrapper through Utilities.StartAndWaitForCompletion, then restore the cursor, interface
 * and GUI state. The worker's outcome comes back through the shared mError field. Template
 * creation and DestroySession keep one order: raise ScanInvalid, terminate the process-flow GUI,
 * call a Module1 routine on the Module1.amd() handle, rebuild the process-flow GUI, update the
 * interface and raise ScanChanged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;

namespace ConfigurationGui
{
  public partial class ConfigurationGuiForm : Form
  {
    /// <summary>
    /// Tears the form down in a fixed order: process-flow GUI, static event, owned forms, child
    /// forms, manager GUIs, the volume bounding box, the Module1 calls, the callback objects,
    /// Module1.atd, the mutex and the designer components. Each child has its handlers removed
    /// before it is disposed. Its field is then set to null, so a later call skips that block.
    /// </summary>
    private unsafe void CleanUp()
    {
      // The process-flow GUI is stopped while the child forms and managers it may use still exist.
      TerminateProcessFlowGui();
      // A static event keeps a reference to this form through the delegate. Without this removal,
      // UpdateSoftwareDefinition could still run on the form after cleanup.
      UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChanged -= new UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChangedDelegate(UpdateSoftwareDefinition);

      // Owned forms are detached from the parent first, so the parent does not keep references to
      // forms that are disposed just below.
      if (mpParent != null)
      {
        mpParent.RemoveOwnedForm(mpSensorConfigurationForm);
        mpParent.RemoveOwnedForm(mpSensorCalibrationForm);
        mpParent.RemoveOwnedForm(mpAiconForm);
      }

      if (mpSensorConfigurationForm != null)
      {
        mpSensorConfigurationForm.FormClosed -= new SensorConfigurationForm.FormClosedDelegate(mpSensorConfigurationForm_FormClosed);
        mpSensorConfigurationForm.Dispose();
        mpSensorConfigurationForm = null;
      }

      if (mpSensorCalibrationForm != null)
      {
        mpSensorCalibrationForm.FormClosed -= new SensorCalibrationForm.FormClosedDelegate(mpSensorCalibrationForm_FormClosed);
        mpSensorCalibrationForm.Dispose();
        mpSensorCalibrationForm = null;
      }

      if (mpAiconForm != null)
      {
        mpAiconForm.FormClosed -= new AiconForm.FormClosedDelegate(mpAiconForm_FormClosed);
        mpAiconForm.Dispose();
        mpAiconForm = null;
      }

      // Ten tracker events are removed before disposal. The block is skipped when no tracker GUI
      // exists, because optional manager GUIs stay null.
      if (mpTrackerManagerGui != null)
      {
        mpTrackerManagerGui.UpdateTemplateWithConfigurationRequested -= new TrackerGui.TrackerManagerGui.UpdateTemplateWithConfigurationRequestedDelegate(mpTrackerManagerGui_UpdateTemplateWithConfigurationRequested);
        mpTrackerManagerGui.UpdateConfigurationWithTemplateRequested -= new TrackerGui.TrackerManagerGui.UpdateConfigurationWithTemplateRequestedDelegate(mpTrackerManagerGui_UpdateConfigurationWithTemplateRequested);
        mpTrackerManagerGui.ProbingStartedEvent -= new TrackerGui.TrackerManagerGui.ProbingStartedDelegate(mpTrackerManagerGui_ProbingStartedEvent);
        mpTrackerManagerGui.ProbingStoppedEvent -= new TrackerGui.TrackerManagerGui.ProbingStoppedDelegate(mpTrackerManagerGui_ProbingStoppedEvent);
        mpTrackerManagerGui.TrackerCalibrationStartedEvent -= new TrackerGui.TrackerManagerGui.TrackerCalibrationStartedDelegate(mpTrackerManagerGui_TrackerCalibrationStartedEvent);
        mpTrackerManagerGui.TrackerCalibrationStoppedEvent -= new TrackerGui.TrackerManagerGui.TrackerCalibrationStoppedDelegate(mpTrackerManagerGui_TrackerCalibrationStoppedEvent);
        mpTrackerManagerGui.ProbeCalibrationStartedEvent -= new TrackerGui.TrackerManagerGui.ProbeCalibrationStartedDelegate(mpTrackerManagerGui_ProbeCalibrationStartedEvent);
        mpTrackerManagerGui.ProbeCalibrationStoppedEvent -= new TrackerGui.TrackerManagerGui.ProbeCalibrationStoppedDelegate(mpTrackerManagerGui_ProbeCalibrationStoppedEvent);
        mpTrackerManagerGui.RigidBodyCreationStartedEvent -= new TrackerGui.TrackerManagerGui.RigidBodyCreationStartedDelegate(mpTrackerManagerGui_RigidBodyCreationStartedEvent);
        mpTrackerManagerGui.RigidBodyCreationStoppedEvent -= new TrackerGui.TrackerManagerGui.RigidBodyCreationStoppedDelegate(mpTrackerManagerGui_RigidBodyCreationStoppedEvent);
        mpTrackerManagerGui.Dispose();
        mpTrackerManagerGui = null;
      }

      if (mpPhotogrammetryManagerGui != null)
      {
        mpPhotogrammetryManagerGui.PhotogrammetryStarted -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryStartedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryStarted);
        mpPhotogrammetryManagerGui.PhotogrammetryStopped -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryStoppedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryStopped);
        mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStartRequested -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStartRequestedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartRequested);
        mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStartCompleted -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStartCompletedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartCompleted);
        mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStopRequested -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopRequestedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopRequested);
        mpPhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompleted -= new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompletedDelegate(mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted);
        mpPhotogrammetryManagerGui.UpdateTemplateWithConfigurationRequested -= new PhotogrammetryGui.PhotogrammetryManagerGui.UpdateTemplateWithConfigurationRequestedDelegate(mpPhotogrammetryManagerGui_UpdateTemplateWithConfigurationRequested);
        mpPhotogrammetryManagerGui.UpdateRequested -= new PhotogrammetryGui.PhotogrammetryManagerGui.UpdateRequestedDelegate(mpPhotogrammetryManagerGui_UpdateRequested);
        mpPhotogrammetryManagerGui.Dispose();
        mpPhotogrammetryManagerGui = null;
      }

      if (mpParametersManager != null)
      {
        mpParametersManager.UserParametersUpdated -= new UserParametersManager.UserParametersUpdatedDelegate(mpParametersManager_UserParametersUpdated);
        mpParametersManager.TextureContrastBrightnessApplied -= new UserParametersManager.TextureContrastBrightnessAppliedDelegate(mpParametersManager_TextureContrastBrightnessApplied);
        mpParametersManager.Dispose();
        mpParametersManager = null;
      }

      // The string and selection managers are disposed only if their runtime type implements
      // IDisposable. The field is cleared in either case.
      if (mpStringManager != null)
      {
        IDisposable lStringManager = mpStringManager as IDisposable;
        if (lStringManager != null)
          lStringManager.Dispose();
        mpStringManager = null;
      }

      if (mpSelectionManager != null)
      {
        IDisposable lSelectionManager = mpSelectionManager as IDisposable;
        if (lSelectionManager != null)
          lSelectionManager.Dispose();
        mpSelectionManager = null;
      }

      if (mpViewTextureForm != null)
      {
        mpViewTextureForm.ViewTextureFormHide -= new ViewTextureForm.ViewTextureFormHideDelegate(mpViewTextureForm_ViewTextureFormHide);
        mpViewTextureForm.Dispose();
        mpViewTextureForm = null;
      }

      if (mpVolumeBoundingBox != null)
      {
        // The bounding box is released through the native module and the field nulled, so a
        // second call skips it.
        Module1.asz(mpVolumeBoundingBox);
        Module1.delete(mpVolumeBoundingBox);
        mpVolumeBoundingBox = null;
      }

      // Module1.ata is the same call DestroySession makes on this handle. Here it comes first,
      // followed by nine calls that each pass 0 on the same handle, all before any callback object
      // is disposed.
      Module1.ata(Module1.amd());
      Module1.atq(Module1.amd(), 0);
      Module1.atp(Module1.amd(), 0);
      Module1.ato(Module1.amd(), 0);
      Module1.atn(Module1.amd(), 0);
      Module1.atm(Module1.amd(), 0);
      Module1.atl(Module1.amd(), 0);
      Module1.atk(Module1.amd(), 0);
      Module1.atj(Module1.amd(), 0);
      Module1.ati(Module1.amd(), 0);

      // The callback objects are disposed only after the Module1 calls with 0 above, and before
      // Module1.atd below.
      if (mpQuitCallback != null)
        mpQuitCallback.Dispose();
      if (mpResetRequestedCallback != null)
        mpResetRequestedCallback.Dispose();
      if (mpResetCompletedCallback != null)
        mpResetCompletedCallback.Dispose();
      if (mpStepCallback != null)
        mpStepCallback.Dispose();
      if (mpStartCallback != null)
        mpStartCallback.Dispose();
      if (mpFlushCallback != null)
        mpFlushCallback.Dispose();
      if (mpHaltCallback != null)
        mpHaltCallback.Dispose();
      if (mpExceptionCallback != null)
        mpExceptionCallback.Dispose();
      if (mpGuiMessageCallback != null)
        mpGuiMessageCallback.Dispose();
      if (mpSequenceChangedCallback != null)
        mpSequenceChangedCallback.Dispose();
      if (mpModelChangedCallback != null)
        mpModelChangedCallback.Dispose();

      // Module1.atd runs after every callback object has been disposed.
      Module1.atd(Module1.amd());

      // ReleaseMutex requires the calling thread to own the mutex, so CleanUp has to run on the
      // thread that acquired it.
      if (mpSingleInstanceMutex != null)
      {
        mpSingleInstanceMutex.ReleaseMutex();
        mpSingleInstanceMutex.Dispose();
      }

      // The designer components are disposed last, after every child and native resource.
      if (components != null)
        components.Dispose();
    }


    /// <summary>
    /// Stores the flag that later dialogs read: ProgressUpdateForm and WaitingForm take it in their
    /// constructors, and message boxes check it before showing. The flag is then passed on to each
    /// child. The sensor configuration, calibration and Aicon forms and the parameters and
    /// selection managers are called without null checks, so they must exist and CleanUp must not
    /// have run yet. The positioning, tracker and photogrammetry GUIs are optional.
    /// </summary>
    public void EnablePopUps()
    {
      mShowPopUps = true;
      mpSensorCalibrationForm.EnablePopUps();
      mpSensorConfigurationForm.EnablePopUps();
      mpAiconForm.EnablePopUps();

      if (GetPositioningGui() != null)
        GetPositioningGui().EnablePopUps();

      mpParametersManager.EnablePopUps();
      mpSelectionManager.EnablePopUps();
      if (mpTrackerManagerGui != null)
        mpTrackerManagerGui.EnablePopUps();
      if (mpPhotogrammetryManagerGui != null)
        mpPhotogrammetryManagerGui.EnablePopUps();
    }


    /// <summary>
    /// Mirrors EnablePopUps and has the same preconditions. While the flag is false, the
    /// default-template creation shows no message boxes and SaveCurrentSettingAsDefaultTemplates
    /// skips its confirmation.
    /// </summary>
    public void DisablePopUps()
    {
      mShowPopUps = false;
      mpSensorCalibrationForm.DisablePopUps();
      mpSensorConfigurationForm.DisablePopUps();
      mpAiconForm.DisablePopUps();

      if (GetPositioningGui() != null)
        GetPositioningGui().DisablePopUps();

      mpParametersManager.DisablePopUps();
      mpSelectionManager.DisablePopUps();
      if (mpTrackerManagerGui != null)
        mpTrackerManagerGui.DisablePopUps();
      if (mpPhotogrammetryManagerGui != null)
        mpPhotogrammetryManagerGui.DisablePopUps();
    }


    /// <summary>
    /// With a visible parent, the form opens offset from the parent's top-left corner. For example,
    /// a parent at (100, 200) places this form at (140, 270). Otherwise the form is centred on the
    /// screen.
    /// </summary>
    public void ShowForm()
    {
      if (mpParent != null && mpParent.Visible)
      {
        StartPosition = FormStartPosition.Manual;
        Point lPoint = mpParent.Location;
        lPoint.X += 40;
        lPoint.Y += 70;
        Location = lPoint;
      }
      else
        StartPosition = FormStartPosition.CenterScreen;

      // sets the focus automatically
      Show();
    }


    #region public functions


    // scanner specific functions


    public uint GetTag()
    {
      // Gives 0 whenever the scanner is not ready. Callers write the result into mpDataTagTextBox,
      // so the box then shows 0.
      if (IsScannerReady() == true)
      {
        return mpSurfaceReconstructionGui.GetTag();
      }
      return 0;
    }


    public unsafe RemoteMode GetScannerRemoteMode()
    {
      // Translates the native mode into the public RemoteMode. Any value outside the three known
      // modes is reported as Local.
      switch (Module1.asy(Module1.amd()))
      {
        case ProcessManager.RemoteMode.Mode.Local:
          return RemoteMode.Local;
        case ProcessManager.RemoteMode.Mode.Server:
          return RemoteMode.Server;
        case ProcessManager.RemoteMode.Mode.Client:
          return RemoteMode.Client;
        default:
          return RemoteMode.Local;
      }
    }


    public unsafe void SetScannerRemoteMode(RemoteMode pMode)
    {
      // A RemoteMode value outside the three cases matches no branch and leaves the native mode
      // unchanged.
      switch (pMode)
      {
        case RemoteMode.Local:
          Module1.asx(Module1.amd(), ProcessManager.RemoteMode.Mode.Local);
          break;
        case RemoteMode.Server:
          Module1.asx(Module1.amd(), ProcessManager.RemoteMode.Mode.Server);
          break;
        case RemoteMode.Client:
          Module1.asx(Module1.amd(), ProcessManager.RemoteMode.Mode.Client);
          break;
      }
    }


    public unsafe String GetScannerRemoteIpAdress()
    {
      // The native character buffer from Module1.asw is read up to its terminating null into a new
      // managed string.
      return new String(Module1.asw(Module1.amd()));
    }


    /// <summary>
    /// This getter and the five that follow return null until IsScannerCreated is true.
    /// EnablePopUps and DisablePopUps rely on that null to skip the positioning GUI.
    /// </summary>
    public AcquisitionGuiBase GetAcquisitionGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpAcquisitionGui;
      }
      return null;
    }


    public ImageProcessingGuiBase GetImageProcessingGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpImageProcessingGui;
      }
      return null;
    }


    public PositioningGuiBase GetPositioningGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpPositioningGui;
      }
      return null;
    }


    public CurveReconstructionGuiBase GetCurveReconstructionGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpCurveReconstructionGui;
      }
      return null;
    }


    public SurfaceReconstructionGuiBase GetSurfaceReconstructionGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpSurfaceReconstructionGui;
      }
      return null;
    }


    public SensorParametersGuiBase GetSensorParametersGui()
    {
      if (IsScannerCreated() == true)
      {
        return mpSensorParametersGui;
      }
      return null;
    }


    public unsafe bool IsReadyToTerminate()
    {
      // Passes the native Module1.asu result through without any change.
      return Module1.asu(Module1.amd());
    }


    // common functions


    public String GetScannerTemplateFileName()
    {
      // The three template names are null after DestroySession. After the matching Create*Template
      // call they hold the bracketed text.
      return mpScannerTemplateFileName;
    }


    public String GetTrackerTemplateFileName()
    {
      return mpTrackerTemplateFileName;
    }


    public String GetPhotogrammetryTemplateFileName()
    {
      return mpPhotogrammetryTemplateFileName;
    }


    public String GetSessionFileName()
    {
      // Null after DestroySession and the Create*Template methods. Load and Save set it before
      // their worker runs.
      return mpSessionFileName;
    }


    /// <summary>
    /// Uses the dialog's choice when ppFileName is null. A caller's progress form is reused and
    /// left open; otherwise one is created and owned here. Returns CanceledByUser if the dialog is
    /// dismissed, Error if the worker set mError, and Ok otherwise.
    /// </summary>
    public FunctionResult LoadSessionFile(string ppFileName, bool pForceUpdateScan, ProgressUpdateForm ppProgressUpdateForm)
    {
      // Every return path below calls EnableGuiState again, including the early return on cancel.
      DisableGuiState();

      OpenFileDialog lOpenFileDialog = FileAccessControl.Instance().GetSessionOpenDialog();
      if (ppFileName == null)
      {
        lOpenFileDialog.FilterIndex = 1;
        // On cancel the current session name and working folder stay as they were.
        if (ModalDialog.ShowModalDialog(lOpenFileDialog, GetParentNativeWindow()) != DialogResult.OK)
        {
          EnableGuiState();
          ActivateApplication();
          return FunctionResult.CanceledByUser;
        }
        mpSessionFileName = lOpenFileDialog.FileName;
        FileAccessControl.Instance().SetCurrentWorkingFolder(lOpenFileDialog.FileName);
      }
      else
        mpSessionFileName = ppFileName;

      // Repaints before the wait cursor and the blocking load, so the windows are not left half
      // drawn.
      if ((mpParent != null) && mpParent.Visible)
        mpParent.Refresh();
      if (Visible == true)
        Refresh();
      Cursor = Cursors.WaitCursor;

      // Consumers are told the scan is invalid and the process-flow GUI is removed before the
      // session is replaced. The GUI is rebuilt further down only if the load succeeds.
      raise_ScanInvalid();
      TerminateProcessFlowGui();
      // mError is cleared before the worker starts, so the result reflects only this load.
      mError = false;
      mForceUpdateScan = pForceUpdateScan;

      if (ppProgressUpdateForm == null)
      {
        mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
        mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormTitleLoadingSession"), GetParentForm(), true);
      }
      else
        mpProgressUpdateForm = ppProgressUpdateForm;

      // Blocks until LoadSessionFileWrapper finishes. The progress form is stored in the field
      // before this call and cleared only after it, so it stays available for the whole run.
      Utilities.StartAndWaitForCompletion(new ThreadStart(LoadSessionFileWrapper));

      // Only a progress form created in this method is closed and disposed. A caller's form is
      // dropped from the field but stays open.
      if (ppProgressUpdateForm == null)
      {
        mpProgressUpdateForm.CloseForm();
        mpProgressUpdateForm.Dispose();
      }
      mpProgressUpdateForm = null;

      ActivateApplication();

      // The first control on the log tab is cast to LogSelectionGuiCtrl and refreshed after the
      // load.
      if (mpLogTabPage.Controls.Count > 0)
      {
        LogSelectionGuiCtrl lLogSelectionGuiCtrl = (LogSelectionGuiCtrl)mpLogTabPage.Controls[0];
        if (lLogSelectionGuiCtrl != null)
          lLogSelectionGuiCtrl.Refresh(true);
      }

      // On error the process-flow GUI stays down, yet the interface update and both events still
      // run.
      if (mError == false)
        CreateProcessFlowGui();
      UpdateInterface();
      raise_ScanChanged();
      raise_UpdateRequested(true);

      // GetTag gives 0 here if the loaded session leaves the scanner not ready.
      uint lDataTag = GetTag();
      mpDataTagTextBox.Text = lDataTag.ToString();

      Cursor = Cursors.Default;
      // A freshly loaded session counts as unchanged.
      mConfigurationChanged = false;

      EnableGuiState();
      return mError == false ? FunctionResult.Ok : FunctionResult.Error;
    }


    /// <summary>
    /// Stores the preview size, pointer and length in fields before the worker runs. The pointer is
    /// kept as a raw byte pointer, so the caller must keep that memory valid until this method
    /// returns. The file-name, dialog and progress-form handling match LoadSessionFile. Failure is
    /// reported as CannotSaveSessionFile.
    /// </summary>
    public unsafe FunctionResult SaveSessionFile(string ppFileName, uint pPreviewWidth, uint ppPreviewHeight, nint pPreviewData, int pPreviewDataLength, ProgressUpdateForm ppProgressUpdateForm)
    {
      mPreviewWidth = pPreviewWidth;
      mPreviewHeight = ppPreviewHeight;
      mpPreviewData = (byte*)pPreviewData;
      mPreviewDataLength = pPreviewDataLength;

      DisableGuiState();

      SaveFileDialog lSaveFileDialog = FileAccessControl.Instance().GetSessionSaveDialog();
      if (ppFileName == null)
      {
        lSaveFileDialog.FilterIndex = 1;
        if (ModalDialog.ShowModalDialog(lSaveFileDialog, GetParentNativeWindow()) != DialogResult.OK)
        {
          EnableGuiState();
          ActivateApplication();
          return FunctionResult.CanceledByUser;
        }
        mpSessionFileName = lSaveFileDialog.FileName;
        FileAccessControl.Instance().SetCurrentWorkingFolder(lSaveFileDialog.FileName);
      }
      else
        mpSessionFileName = ppFileName;

      if ((mpParent != null) && mpParent.Visible)
        mpParent.Refresh();
      if (Visible == true)
        Refresh();
      Cursor = Cursors.WaitCursor;

      // Unlike loading, saving does not raise ScanInvalid or tear down the process-flow GUI. Only
      // mError is reset.
      mError = false;

      if (ppProgressUpdateForm == null)
      {
        mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
        mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormTitleSavingSession"), GetParentForm(), true);
      }
      else
        mpProgressUpdateForm = ppProgressUpdateForm;

      Utilities.StartAndWaitForCompletion(new ThreadStart(SaveSessionFileWrapper));

      if (ppProgressUpdateForm == null)
      {
        mpProgressUpdateForm.CloseForm();
        mpProgressUpdateForm.Dispose();
      }
      mpProgressUpdateForm = null;

      ActivateApplication();

      Cursor = Cursors.Default;
      // The change flag is cleared once the save worker has returned.
      mConfigurationChanged = false;
      UpdateInterface();

      EnableGuiState();
      return mError == false ? FunctionResult.Ok : FunctionResult.CannotSaveSessionFile;
    }


    /// <summary>
    /// Replaces the session with one built from the installation's Configuration folder. For each
    /// of the scanner, tracker and photogrammetry, it tries the .cst files in the order
    /// Directory.GetFiles returns them. It stops at the first file after which that sensor reports
    /// ready. Returns ConfigurationFileNotFound if no valid session results, CannotInitializeSensor
    /// if a created sensor is not ready, and Ok otherwise.
    /// </summary>
    public unsafe FunctionResult CreateSessionFromDefaultTemplates()
    {
      DisableGuiState();
      TerminateProcessFlowGui();
      DestroySession();

      // If the folder is missing, all three loops are skipped, and only the fallback below can
      // still configure a session.
      if (Directory.Exists(Path.Combine(mpInstallationPath, "Configuration")) == true)
      {
        string[] lScannerConfigurationFileNames = Directory.GetFiles(Path.Combine(mpInstallationPath, "Configuration"), "*.cst");
        for (int lScannerConfigurationFileNameIndex = 0; lScannerConfigurationFileNameIndex < lScannerConfigurationFileNames.Length; lScannerConfigurationFileNameIndex++)
        {
          ConfigureSessionWithScannerTemplate(lScannerConfigurationFileNames[lScannerConfigurationFileNameIndex], false);
          // Tracker readiness is read from Module1.asm and photogrammetry readiness from
          // Module1.asl, both on the Module1.amd() handle.
          if (IsScannerReady() == true)
            break;
        }

        string[] lTrackerConfigurationFileNames = Directory.GetFiles(Path.Combine(mpInstallationPath, "Configuration"), "*.cst");
        for (int lTrackerConfigurationFileNameIndex = 0; lTrackerConfigurationFileNameIndex < lTrackerConfigurationFileNames.Length; lTrackerConfigurationFileNameIndex++)
        {
          ConfigureSessionWithTrackerTemplate(lTrackerConfigurationFileNames[lTrackerConfigurationFileNameIndex], false);
          if (Module1.asm(Module1.amd()) == true)
            break;
        }

        string[] lPhotogrammetryConfigurationFileNames = Directory.GetFiles(Path.Combine(mpInstallationPath, "Configuration"), "*.cst");
        for (int lPhotogrammetryConfigurationFileNameIndex = 0; lPhotogrammetryConfigurationFileNameIndex < lPhotogrammetryConfigurationFileNames.Length; lPhotogrammetryConfigurationFileNameIndex++)
        {
          ConfigureSessionWithPhotogrammetryTemplate(lPhotogrammetryConfigurationFileNames[lPhotogrammetryConfigurationFileNameIndex], false);
          if (Module1.asl(Module1.amd()) == true)
            break;
        }
      }

      // Only when mOpenCstIfNoSensor is set and none of the three sensors is ready,
      // ConfigureSessionWithTemplate is called with a null file name.
      if ((mOpenCstIfNoSensor && (IsScannerReady() == false)) && (Module1.asm(Module1.amd()) == false) && (Module1.asl(Module1.amd()) == false))
        ConfigureSessionWithTemplate(null, false);

      if (IsSessionValid() == false)
      {
        if (mShowPopUps == true)
          MessageBox.Show(GetParentNativeWindow(), mpResourceManager.GetString("ConfigurationGuiFormMessageNoConfigurationFile"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        EnableGuiState();
        return FunctionResult.ConfigurationFileNotFound;
      }

      // A sensor counts as failed only when it was created but is not ready. A sensor that was
      // never created is ignored.
      bool lScanner = IsScannerCreated() && (IsScannerReady() == false);
      bool lTracker = IsTrackerCreated() && (Module1.asm(Module1.amd()) == false);
      bool lPhotogrammetry = IsPhotogrammetryCreated() && (Module1.asl(Module1.amd()) == false);

      if (lScanner || lTracker || lPhotogrammetry)
      {
        String lMessage;

        // Two or more failures give the generic message. For example, if the scanner and tracker
        // both fail, the sum is 2. If only the scanner fails while a tracker exists and is ready,
        // the scanner message gets the sensor-manager hint added.
        if ((lScanner ? 1 : 0) + (lTracker ? 1 : 0) + (lPhotogrammetry ? 1 : 0) > 1)
          lMessage = mpResourceManager.GetString("ConfigurationGuiFormMessageCannotInitializeSensor");
        else if (lScanner == true)
        {
          lMessage = mpResourceManager.GetString("ConfigurationGuiFormMessageCannotInitializeScanner");
          if (IsTrackerCreated() == true && lTracker == false)
            lMessage += "\n\n" + mpResourceManager.GetString("ConfigurationGuiFormMessageDisableInSensorManager");
        }
        else if (lTracker == true)
        {
          lMessage = mpResourceManager.GetString("ConfigurationGuiFormMessageCannotInitializeTracker");
          if (IsScannerCreated() == true)
            lMessage += "\n\n" + mpResourceManager.GetString("ConfigurationGuiFormMessageDisableInSensorManager");
        }
        else
        {
          lMessage = mpResourceManager.GetString("ConfigurationGuiFormMessageCannotInitializePhotogrammetry");
          if (IsScannerCreated() == true)
            lMessage += "\n\n" + mpResourceManager.GetString("ConfigurationGuiFormMessageDisableInSensorManager");
        }

        if (mShowPopUps)
          MessageBox.Show(GetParentNativeWindow(), lMessage, GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        EnableGuiState();
        return FunctionResult.CannotInitializeSensor;
      }

      EnableGuiState();
      return FunctionResult.Ok;
    }


    /// <summary>
    /// Starts a blank scanner template through Module1.asi and rebuilds the GUI around it. The
    /// session file name is cleared, so a later save has no file to reuse.
    /// </summary>
    public unsafe void CreateScannerTemplate()
    {
      DisableGuiState();
      // GetScannerTemplateFileName returns this bracketed text until another template or session
      // replaces it.
      mpScannerTemplateFileName = "[Blank scanner template]";
      mpSessionFileName = null;
      Cursor = Cursors.WaitCursor;

      raise_ScanInvalid();
      TerminateProcessFlowGui();
      Module1.asi(Module1.amd());
      CreateProcessFlowGui();
      UpdateInterface();
      raise_ScanChanged();
      raise_UpdateRequested(true);

      uint lDataTag = GetTag();
      mpDataTagTextBox.Text = lDataTag.ToString();

      Cursor = Cursors.Default;
      // A new blank template counts as an unsaved change.
      mConfigurationChanged = true;
      EnableGuiState();
    }


    /// <summary>
    /// Same sequence as CreateScannerTemplate, but it sets the tracker name and calls Module1.ask.
    /// </summary>
    public unsafe void CreateTrackerTemplate()
    {
      DisableGuiState();
      mpTrackerTemplateFileName = "[Blank tracker template]";
      mpSessionFileName = null;
      Cursor = Cursors.WaitCursor;

      raise_ScanInvalid();
      TerminateProcessFlowGui();
      Module1.ask(Module1.amd());
      CreateProcessFlowGui();
      UpdateInterface();
      raise_ScanChanged();
      raise_UpdateRequested(true);

      uint lDataTag = GetTag();
      mpDataTagTextBox.Text = lDataTag.ToString();

      Cursor = Cursors.Default;
      mConfigurationChanged = true;
      EnableGuiState();
    }


    /// <summary>
    /// Same sequence as CreateScannerTemplate, but it sets the photogrammetry name and calls
    /// Module1.asj.
    /// </summary>
    public unsafe void CreatePhotogrammetryTemplate()
    {
      DisableGuiState();
      mpPhotogrammetryTemplateFileName = "[Blank photogrammetry template]";
      mpSessionFileName = null;
      Cursor = Cursors.WaitCursor;

      raise_ScanInvalid();
      TerminateProcessFlowGui();
      Module1.asj(Module1.amd());
      CreateProcessFlowGui();
      UpdateInterface();
      raise_ScanChanged();
      raise_UpdateRequested(true);

      uint lDataTag = GetTag();
      mpDataTagTextBox.Text = lDataTag.ToString();

      Cursor = Cursors.Default;
      mConfigurationChanged = true;
      EnableGuiState();
    }


    /// <summary>
    /// Clears all template and session names and calls Module1.ata between tearing down and
    /// rebuilding the process-flow GUI. It neither disables nor re-enables the GUI and raises no
    /// UpdateRequested. CreateSessionFromDefaultTemplates calls it while the GUI is already
    /// disabled.
    /// </summary>
    public unsafe void DestroySession()
    {
      mpScannerTemplateFileName = null;
      mpTrackerTemplateFileName = null;
      mpPhotogrammetryTemplateFileName = null;
      mpSessionFileName = null;
      Cursor = Cursors.WaitCursor;

      raise_ScanInvalid();
      TerminateProcessFlowGui();
      Module1.ata(Module1.amd());
      CreateProcessFlowGui();
      UpdateInterface();
      raise_ScanChanged();

      uint lDataTag = GetTag();
      mpDataTagTextBox.Text = lDataTag.ToString();

      Cursor = Cursors.Default;
      // An emptied session is marked changed, as with the blank templates.
      mConfigurationChanged = true;
    }


    /// <summary>
    /// With pop-ups off, the short-circuit skips the confirmation and the save goes ahead. With
    /// pop-ups on, it runs only when the user answers OK.
    /// </summary>
    public void SaveCurrentSettingAsDefaultTemplates()
    {
      // ask user confirmation
      if (mShowPopUps == false || MessageBox.Show(GetParentNativeWindow(), mpResourceManager.GetString("ConfigurationGuiFormMessageSaveCurrentSettingAsDefaultTemplates"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
      {
        DisableGuiState();
        mpWaitingForm = new WaitingForm(mShowPopUps);
        mpWaitingForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormSaveCurrentTemplateFileWaiting"), GetParentForm(), true);
        // Blocks until the wrapper finishes, while the waiting form stays shown. The form is
        // closed and disposed only afterwards.
        Utilities.StartAndWaitForCompletion(new ThreadStart(SaveCurrentSettingAsDefaultTemplatesWrapper));
        mpWaitingForm.CloseForm();
        mpWaitingForm.Dispose();
        mpWaitingForm = null;
        ActivateApplication();
        UpdateInterface();
        EnableGuiState();
      }
    }
    
    #endregion
  }
}
