/*
 * Lets the configuration form answer capability questions, drive the process and run long surface
 * edits by forwarding to native `_Cpp` functions through the configuration, acquisition and
 * photogrammetry pointers. Most capability queries return false without a native call when the
 * pointer they need is null. Process commands (Quit, Step, Stop, Halt, Suspend, Resume) set form
 * flags and a GuiState and raise their events before making the native call. Long operations share
 * one sequence: DisableGuiState, show a progress or waiting form, hand a parameterless wrapper to
 * Utilities.StartAndWaitForCompletion, close, dispose and null the form, ActivateApplication, then
 * EnableGuiState. Inputs for the wrappers travel through fields such as mSelectionKey, because a
 * ThreadStart cannot take arguments.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

using UtilitiesGui;
using ProcessGui;
using TrackerGui;
using UtilitiesGui;

namespace ConfigurationGui

{
    public partial class ConfigurationGuiForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The GUI is disabled before the support check. The unsupported path re-enables it and
        /// returns NoSensorSupport. The success path returns Ok without calling EnableGuiState in
        /// this method.
        /// </summary>
        public FunctionResult ShowAiconForm(int pMouseMode)
        {
            DisableGuiState();
            if (!IsAiconSupported())
            {
                // With pop-ups off, the unsupported case is reported only through the return code.
                if (mShowPopUps)
                {
                    MessageBox.Show(GetParentNativeWindow(), mpResourceManager.GetString("ConfigurationGuiFormNoSensorSupport"),
                                    GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                    mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Undoes the DisableGuiState call above; without it the GUI would stay disabled
                // after a refused request.
                EnableGuiState();

                return FunctionResult.NoSensorSupport;
            }

            // The owner is attached before the placement below, which reads only the parent's
            // position and flags.
            mpAiconForm.AttachOwner(mpParent);
            if (mpParent != null && mpParent.Visible)
            {
                mpAiconForm.StartPosition = FormStartPosition.Manual;
                // Cascades the window down and right of the parent's top-left corner. For example,
                // a parent at (100, 200) places the form at (140, 270).
                mpAiconForm.Location = new Point(mpParent.Location.X + 40, mpParent.Location.Y + 70);
                // Copies the parent's TopMost so the form is not hidden behind a topmost parent;
                // it stays off the taskbar because the parent already owns it.
                mpAiconForm.TopMost = mpParent.TopMost;
                mpAiconForm.ShowInTaskbar = false;
            }
            else
            {
                // With no visible parent, the form is centred, kept on top and put on the taskbar
                // so the user can still reach it.
                mpAiconForm.StartPosition = FormStartPosition.CenterScreen;
                mpAiconForm.TopMost = true;
                mpAiconForm.ShowInTaskbar = true;
            }

            // Refreshes the form's contents before it is shown.
            mpAiconForm.UpdateInterface(false);

            // Listeners are notified before ShowForm, so they act before the form appears.
            raise_AiconFormOpened();
            mpAiconForm.ShowForm(pMouseMode);

            return FunctionResult.Ok;
        }

        /// <summary>
        /// A form that was never created counts as not visible, which makes this safe to call at
        /// any time.
        /// </summary>
        public bool IsAiconFormVisible()
        {
            if (mpAiconForm == null)
            {
                return false;
            }
            else
            {
                return mpAiconForm.Visible;
            }
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes. A modally shown WinForms form is not disposed
        /// on close, so Dispose is called explicitly before the GUI is re-enabled.
        /// </summary>
        public void ShowSensorFileManagerGui()
        {
            DisableGuiState();

            SensorManagerForm sensorManagerForm = new SensorManagerForm();

            sensorManagerForm.ShowDialog(mpParent);

            sensorManagerForm.Dispose();

            EnableGuiState();
        }

        /// <summary>
        /// Does nothing when texture is unsupported. Otherwise the form is created on first use and
        /// then shown or hidden depending on its current visibility.
        /// </summary>
        public void ToggleViewTexture()
        {
            if (IsTextureSupported())
            {
                if (mpViewTextureForm == null)
                {
                    mpViewTextureForm = new ViewTextureForm(this);
                    // The hide handler is subscribed only when the form is created, so repeated
                    // toggles never add it twice.
                    mpViewTextureForm.ViewTextureFormHide += new ViewTextureForm.ViewTextureFormHideDelegate(mpViewTextureForm_ViewTextureFormHide);
                }

                if (!mpViewTextureForm.Visible)
                {
                    ShowViewTextureForm();
                }
                else
                {
                    HideViewTextureForm();
                }
            }
        }

        /// <summary>
        /// Safe to call repeatedly. The opened event is raised only on a real change from hidden to
        /// shown.
        /// </summary>
        public void ShowViewTextureForm()
        {
            if (IsTextureSupported())
            {
                if (mpViewTextureForm == null)
                {
                    mpViewTextureForm = new ViewTextureForm(this);
                    mpViewTextureForm.ViewTextureFormHide += new ViewTextureForm.ViewTextureFormHideDelegate(mpViewTextureForm_ViewTextureFormHide);
                }

                if (!mpViewTextureForm.Visible)
                {
                    // The event follows ShowForm, so listeners see a form that is already visible.
                    mpViewTextureForm.ShowForm();

                    raise_ViewTextureFormOpened();
                }
            }
        }

        /// <summary>
        /// No texture-support check here. The closed event fires only when a visible form is
        /// actually hidden, so a null or hidden form is a no-op.
        /// </summary>
        public void HideViewTextureForm()
        {
            if (mpViewTextureForm != null && mpViewTextureForm.Visible)
            {
                mpViewTextureForm.Hide();

                raise_ViewTextureFormClosed();
            }
        }

        /// <summary>
        /// Returns false when the form was never created.
        /// </summary>
        public bool IsViewTextureVisible()
        {
            if (mpViewTextureForm == null)
            {
                return false;
            }
            else
            {
                return mpViewTextureForm.Visible;
            }
        }

        /// <summary>
        /// Both branches amount to returning the field, so callers get null when no parameters
        /// manager exists.
        /// </summary>
        public UserParametersManager GetParametersManager()
        {
            if (mpParametersManager != null)
            {
                return mpParametersManager;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the field, or null when no string manager exists.
        /// </summary>
        public UserStringManager GetStringManager()
        {
            if (mpStringManager != null)
            {
                return mpStringManager;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the field, or null when no selection manager exists.
        /// </summary>
        public UserSelectionManager GetSelectionManager()
        {
            if (mpSelectionManager != null)
            {
                return mpSelectionManager;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the first free scan name, starting from mpDefaultNewScanName and adding a numbered
        /// suffix.
        /// </summary>
        public void CreateScan()
        {
            String lScanName = mpDefaultNewScanName;

            // The loop runs only when the base name is taken. The suffix starts at 1 and grows
            // until GetScanIndex returns -1, the not-found value. With a base name "Name" where
            // "Name" and "Name (1)" exist, the result is "Name (2)".
            if (GetScanIndex(lScanName) != -1)
            {
                int lSuffix = 0;
                do
                {
                    lSuffix++;
                    // The custom format " (0)" wraps the number in literal text, so 3 becomes "
                    // (3)".
                    lScanName = mpDefaultNewScanName + lSuffix.ToString(" (0)");
                } while (GetScanIndex(lScanName) != -1);
            }

            // Delegates to the string overload with the name that was found free.
            CreateScan(lScanName);
        }

        /// <summary>
        /// new string(char*) copies the native characters up to the terminating null. An empty
        /// result becomes null so callers test a single value for "no name".
        /// </summary>
        public unsafe String GetScanName(int pScanIndex)
        {
            String lString;

            lString = new string(GetScanName_Cpp(GetConfigurationPointer(), pScanIndex));

            if (lString.Equals(""))
            {
                lString = null;
            }

            return lString;
        }

        /// <summary>
        /// Same as the indexed overload, but passes -1 instead of an index.
        /// </summary>
        public unsafe String GetScanName()
        {
            String lString;

            lString = new string(GetScanName_Cpp(GetConfigurationPointer(), -1));

            if (lString.Equals(""))
            {
                lString = null;
            }

            return lString;
        }

        /// <summary>
        /// Passes 0 as the second argument to the native lookup.
        /// </summary>
        public unsafe int GetScanIndex()
        {
            return GetScanIndex_Cpp(GetConfigurationPointer(), 0);
        }

        public unsafe int GetScanCount()
        {
            return GetScanCount_Cpp(GetConfigurationPointer());
        }

        public String GetSensorType()
        {
            return mpSensorType;
        }

        /// <summary>
        /// The null check keeps the native call from being given a null acquisition pointer.
        /// </summary>
        public unsafe bool IsEntityCreationSupported()
        {
            if (GetAcquisitionObjectPointer() == null)
            {
                return false;
            }

            return IsEntityCreationSupported_Cpp(GetAcquisitionObjectPointer());
        }

        public unsafe bool IsEntityCreationByProbingSupported()
        {
            if (GetAcquisitionObjectPointer() == null)
            {
                return false;
            }

            return IsEntityCreationByProbingSupported_Cpp(GetAcquisitionObjectPointer());
        }

        /// <summary>
        /// Requires a created scanner as well as an acquisition object; either check failing gives
        /// false without calling the native side.
        /// </summary>
        public unsafe bool IsAlignSupported()
        {
            if (!IsScannerCreated())
            {
                return false;
            }

            if (GetAcquisitionObjectPointer() == null)
            {
                return false;
            }

            return IsAlignSupported_Cpp(GetAcquisitionObjectPointer());
        }

        /// <summary>
        /// Entities count as supported when either entity creation or alignment is supported.
        /// </summary>
        public bool IsEntitySupported()
        {
            return IsEntityCreationSupported() || IsAlignSupported();
        }

        public bool IsProbingSupported()
        {
            // Short-circuit evaluation keeps mpTrackerManagerGui from being queried when no
            // tracker is created.
            return IsTrackerCreated() && mpTrackerManagerGui.IsProbingSupported();
        }

        public bool IsTrackingSupported()
        {
            return IsTrackerCreated() && mpTrackerManagerGui.IsTrackingSupported();
        }

        /// <summary>
        /// False unless photogrammetry is created. After that, a created tracker or native
        /// compute-points support makes it true.
        /// </summary>
        public unsafe bool IsPhotogrammetrySupported()
        {
            if (!IsPhotogrammetryCreated())
            {
                return false;
            }

            bool lResult = IsTrackerCreated();
            if (GetPhotogrammetryObjectPointer() != null)
            {
                // The native call comes before "|| lResult", so it runs whenever the pointer is
                // non-null, even if a tracker already made the result true.
                lResult = IsComputePointsSupported_Cpp(GetPhotogrammetryObjectPointer()) || lResult;
            }

            return lResult;
        }

        /// <summary>
        /// True when a tracker or photogrammetry is created, or when the native display query
        /// returns non-zero. For example, with neither created and a native result of 2, the method
        /// returns true.
        /// </summary>
        public unsafe bool IsFeaturesSupported()
        {
            bool lResult = IsTrackerCreated();
            lResult = IsPhotogrammetryCreated() || lResult;
            if (GetPhotogrammetryObjectPointer() != null)
            {
                lResult = (IsFeaturesDisplaySupported_Cpp(GetPhotogrammetryObjectPointer()) != 0) || lResult;
            }

            return lResult;
        }

        /// <summary>
        /// Unlike export and copy, a created photogrammetry object alone does not enable import;
        /// only a tracker or the native query does.
        /// </summary>
        public unsafe bool IsFeaturesImportSupported()
        {
            bool lResult = IsTrackerCreated();
            if (GetPhotogrammetryObjectPointer() != null)
            {
                lResult = IsFeaturesImportSupported_Cpp(GetPhotogrammetryObjectPointer()) || lResult;
            }

            return lResult;
        }

        /// <summary>
        /// Same combination as the features check, but the native query asks about export.
        /// </summary>
        public unsafe bool IsFeaturesExportSupported()
        {
            bool lResult = IsTrackerCreated();
            lResult = IsPhotogrammetryCreated() || lResult;
            if (GetPhotogrammetryObjectPointer() != null)
            {
                lResult = IsFeaturesExportSupported_Cpp(GetPhotogrammetryObjectPointer()) || lResult;
            }

            return lResult;
        }

        /// <summary>
        /// Same combination as export, but the native query asks about copy.
        /// </summary>
        public unsafe bool IsFeaturesCopySupported()
        {
            bool lResult = IsTrackerCreated();
            lResult = IsPhotogrammetryCreated() || lResult;
            if (GetPhotogrammetryObjectPointer() != null)
            {
                lResult = IsFeaturesCopySupported_Cpp(GetPhotogrammetryObjectPointer()) || lResult;
            }

            return lResult;
        }

        /// <summary>
        /// Decided only by the native query, so a created tracker does not affect it.
        /// </summary>
        public unsafe bool IsScanFeaturesSupported()
        {
            if (GetPhotogrammetryObjectPointer() == null)
            {
                return false;
            }

            return IsScanFeaturesDisplaySupported_Cpp(GetPhotogrammetryObjectPointer());
        }

        /// <summary>
        /// Facet editing is offered when either multi-resolution surfaces or facet deletion is
        /// supported.
        /// </summary>
        public bool IsFacetsEditingSupported()
        {
            return IsMultiResolutionSurfaceSupported() || IsDeleteFacetsSupported();
        }

        /// <summary>
        /// Needs the photogrammetry object; ShowAiconForm relies on this check before showing its
        /// form.
        /// </summary>
        public unsafe bool IsAiconSupported()
        {
            if (GetPhotogrammetryObjectPointer() == null)
            {
                return false;
            }

            return IsAiconDisplaySupported_Cpp(GetPhotogrammetryObjectPointer());
        }

        public unsafe bool IsModifyScanParametersSupported()
        {
            if (GetAcquisitionObjectPointer() == null)
            {
                return false;
            }

            return IsModifyScanParametersSupported_Cpp(GetAcquisitionObjectPointer());
        }

        /// <summary>
        /// No photogrammetry object means no tracker is required. The "AcquisitionFileEmulation"
        /// implementation also returns false before the native query is reached.
        /// </summary>
        public unsafe bool IsTrackerRequiredToScan()
        {
            if (GetPhotogrammetryObjectPointer() == null)
            {
                return false;
            }

            if (GetAcquisitionGui() != null) {
                // An ordinal string comparison; any other implementation name falls through to the
                // native answer.
                if( GetAcquisitionGui().GetImplementationName() == "AcquisitionFileEmulation" )
                {
                    return false;
                }
            }

            return IsTrackerRequiredToScan_Cpp(GetPhotogrammetryObjectPointer());
        }

        public unsafe bool IsSessionValid()
        {
            return IsSessionValid_Cpp(GetConfigurationPointer());
        }

        public unsafe bool IsScanValid()
        {
            // A scan counts as valid when GetScan returns a non-null pointer.
            return GetScan() != null;
        }

        /// <summary>
        /// True only when every link holds: a scan exists, it has a best section, that section's
        /// current surface has facets in volume index 0, and the native side reports a surface in
        /// its container. Any broken link gives false.
        /// </summary>
        public unsafe bool IsSurfaceValid()
        {
            if (GetScan() != null)
            {
                ScanSection* lBestScanSection = GetBestScanSection((Scan*)GetScan());
                if (lBestScanSection != null)
                {
                    // The facet count is checked first; the native surface check runs only when
                    // the count is non-zero.
                    if (lBestScanSection->GetCurrentSurfacePointerConst()->GetFacetCountPerVolumeIndex(0) != 0)
                    {
                        if (IsSurfaceExisting_Cpp(lBestScanSection->GetSurfaceContainerPointer()))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public unsafe bool IsScannerCreated()
        {
            return IsScannerCreated_Cpp(GetConfigurationPointer());
        }

        public unsafe bool IsScannerReady()
        {
            return IsScannerReady_Cpp(GetConfigurationPointer());
        }

        public unsafe bool IsTrackerCreated()
        {
            return IsTrackerCreated_Cpp(GetConfigurationPointer());
        }

        public unsafe bool IsPhotogrammetryCreated()
        {
            return IsPhogrammetryCreated_Cpp(GetConfigurationPointer());
        }

        /// <summary>
        /// The mQuitting, mStopping and mAborting flags are set by Quit, Stop and Halt
        /// respectively; these getters just report the fields.
        /// </summary>
        public bool IsRunning()
        {
            return mRunning;
        }

        public bool IsQuitting()
        {
            return mQuitting;
        }

        public bool IsResetting()
        {
            return mResetting;
        }

        public bool IsAborting()
        {
            return mAborting;
        }

        public bool IsStopping()
        {
            return mStopping;
        }

        /// <summary>
        /// Without an acquisition object this reports uninitialized rather than calling the native
        /// side.
        /// </summary>
        public unsafe bool IsAcquisitionObjectInitialized()
        {
            if (GetAcquisitionObjectPointer() != null)
            {
                return IsInitialized_Cpp(GetAcquisitionObjectPointer());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reports empty when there is no scan or no best section, so "absent" and "empty" look the
        /// same to callers; it returns false only when the count is above zero.
        /// </summary>
        public unsafe bool IsCurveArrayEmpty()
        {
            if (GetScan() != null)
            {
                ScanSection* lBestScanSection = GetBestScanSection((Scan*)GetScan());
                if (lBestScanSection != null)
                {
                    if (lBestScanSection->GetCurveArrayConst()->GetCount() > 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Setting SelectedIndex can raise the combo box's SelectedIndexChanged event. The
        /// mInSetProcessMode flag makes any nested call return at once instead of re-entering.
        /// </summary>
        public unsafe void SetProcessMode(ProcessMode pProcessMode)
        {
            if (mInSetProcessMode == false)
            {
                mInSetProcessMode = true;

                // Each case sets the native mode and then mirrors it in the combo box. The indices
                // do not follow enum order: SensorConfiguration maps to 5 and SensorCalibration to
                // 4. A value not listed changes neither.
                switch (pProcessMode)
                {
                    case ProcessMode.Normal:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.NORMAL);
                        mpProcessModeComboBox.SelectedIndex = 0;
                        break;
                    case ProcessMode.AcquisitionOnly:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.ACQUISITION);
                        mpProcessModeComboBox.SelectedIndex = 1;
                        break;
                    case ProcessMode.PositioningOnly:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.POSITIONING);
                        mpProcessModeComboBox.SelectedIndex = 2;
                        break;
                    case ProcessMode.CalibrationTarget:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.CALIBRATION_TARGET);
                        mpProcessModeComboBox.SelectedIndex = 3;
                        break;
                    case ProcessMode.SensorConfiguration:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.SENSOR_CONFIGURATION);
                        mpProcessModeComboBox.SelectedIndex = 5;
                        break;
                    case ProcessMode.SensorCalibration:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.SENSOR_CALIBRATION);
                        mpProcessModeComboBox.SelectedIndex = 4;
                        break;
                    case ProcessMode.Photo:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.PHOTO);
                        mpProcessModeComboBox.SelectedIndex = 6;
                        break;
                    case ProcessMode.AcquisitionPhotoOnly:
                        SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.ACQUISITION_PHOTO);
                        mpProcessModeComboBox.SelectedIndex = 7;
                        break;
                }

                // Raised for every call that passes the guard, including one whose value matched
                // no case.
                raise_ProcessModeChanged();

                mInSetProcessMode = false;
            }
        }

        /// <summary>
        /// The form is disabled and mQuitting set before the waiting dialog and event, so handlers
        /// see the quitting state. The waiting form is kept in mpQuitWaitingForm and is not closed
        /// here.
        /// </summary>
        public unsafe void Quit()
        {
            this.Enabled = false;
            mQuitting = true;

            SetGuiState(GuiState.AllDisabled);

            mpQuitWaitingForm = new WaitingForm(mShowPopUps);
            mpQuitWaitingForm.ShowFormDialog(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                             mpResourceManager.GetString("ConfigurationGuiFormQuitting"),
                                             GetParentForm(), true);

            raise_QuitRequested();

            // The native quit is the last step, after the GUI is locked and listeners are told.
            Quit_Cpp(GetConfigurationPointer(), false);
        }

        /// <summary>
        /// Only forwards to the native side. It changes no GUI state and raises no event.
        /// </summary>
        public unsafe void Reset()
        {
            Reset_Cpp(GetConfigurationPointer(), false);
        }

        /// <summary>
        /// Disables the form and shows the Stepping state before the event and the native step.
        /// </summary>
        public unsafe void Step()
        {
            this.Enabled = false;

            SetGuiState(GuiState.Stepping);

            raise_StepRequested();

            Step_Cpp(GetConfigurationPointer(), false);
        }

        /// <summary>
        /// Saves the current native mode, switches to PHOTO and starts. On any result other than Ok
        /// the saved mode is restored, so a failed start leaves the mode unchanged. Stop later
        /// recognises PHOTO mode and raises the matching stop event.
        /// </summary>
        public unsafe FunctionResult AiconStart()
        {
            mInternalProcess = true;
            mPreviousProcessMode = GetProcessMode_Cpp(GetConfigurationPointer());
            SetProcessMode_Cpp(GetConfigurationPointer(), ProcessBase.ProcessMode.Type.PHOTO);
            FunctionResult lFunctionResult = Start();
            if (lFunctionResult != FunctionResult.Ok)
            {
                SetProcessMode_Cpp(GetConfigurationPointer(), mPreviousProcessMode);
            }
            return lFunctionResult;
        }

        /// <summary>
        /// The sequence is requested event, GUI state, native suspend, then completed event; Resume
        /// mirrors it with the Running state.
        /// </summary>
        public unsafe void Suspend()
        {
            raise_SuspendRequested();

            SetGuiState(GuiState.Suspended);

            Suspend_Cpp(GetConfigurationPointer());

            raise_SuspendCompleted();
        }

        public unsafe void Resume()
        {
            raise_ResumeRequested();

            SetGuiState(GuiState.Running);

            Resume_Cpp(GetConfigurationPointer());

            raise_ResumeCompleted();
        }

        /// <summary>
        /// Does nothing unless running. An internally started run only raises InternalStopRequested
        /// and keeps the form enabled. A user run is locked down with a waiting dialog. Both paths
        /// end in the native stop.
        /// </summary>
        public unsafe void Stop()
        {
            if (mRunning)
            {
                if (mInternalStart)
                {
                    raise_InternalStopRequested();
                }
                else
                {
                    this.Enabled = false;
                    mStopping = true;

                    SetGuiState(GuiState.AllDisabled);

                    mpStopWaitingForm = new WaitingForm(mShowPopUps);
                    // The waiting dialog is owned by this form when the command came from it, and
                    // by the parent form otherwise.
                    if (mCommandFromConfigurationGuiForm)
                    {
                        mpStopWaitingForm.ShowFormDialog(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                         mpResourceManager.GetString("ConfigurationGuiFormStopping"),
                                                         this, true);
                    }
                    else
                    {
                        mpStopWaitingForm.ShowFormDialog(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                         mpResourceManager.GetString("ConfigurationGuiFormStopping"),
                                                         GetParentForm(), true);
                    }

                    // PHOTO is the mode AiconStart switches to, so a stop in that mode raises the
                    // dedicated stop event instead of the general one.
                    if (GetProcessMode_Cpp(GetConfigurationPointer()) == ProcessBase.ProcessMode.Type.PHOTO)
                    {
                        raise_AiconStopRequested();
                    }
                    else
                    {
                        raise_StopRequested();
                    }
                }

                Stop_Cpp(GetConfigurationPointer(), false);
            }
        }

        /// <summary>
        /// Sets mAborting and disables everything before the event and the native halt; no waiting
        /// form is shown.
        /// </summary>
        public unsafe void Halt()
        {
            this.Enabled = false;
            mAborting = true;

            SetGuiState(GuiState.AllDisabled);

            raise_HaltRequested();

            Halt_Cpp(GetConfigurationPointer(), false);
        }

        /// <summary>
        /// Returns false when no acquisition GUI exists.
        /// </summary>
        public bool GetSensorTriggerState()
        {
            if (mpAcquisitionGui != null)
            {
                return mpAcquisitionGui.GetLastTriggerState();
            }
            return false;
        }

        /// <summary>
        /// Without a scanner an error box is shown whether or not pop-ups are enabled, and nothing
        /// else happens. When already running, the call does nothing.
        /// </summary>
        public void TestSensor()
        {
            if (!IsScannerCreated())
            {
                MessageBox.Show(GetParentNativeWindow(),
                                mpResourceManager.GetString("ConfigurationGuiFormMessageNoConfigurationFile"),
                                GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                mpResourceManager.GetString("ConfigurationGuiFormMessageTitleError"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!IsRunning())
            {
                DisableGuiState();

                // InternalStartRequested before the work and InternalStopCompleted(0) after it
                // bracket the test for listeners.
                raise_InternalStartRequested();

                mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
                // Uses the stoppable variant of the progress form, unlike the surface operations
                // below.
                mpProgressUpdateForm.ShowFormStoppable(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                       mpResourceManager.GetString("ConfigurationGuiFormTestingSensor"),
                                                       GetParentForm(), true);

                // TestSensorWrapper is handed to Utilities.StartAndWaitForCompletion; the form is
                // torn down only after that call returns.
                ThreadStart lpThreadStart = new ThreadStart(TestSensorWrapper);
                Utilities.StartAndWaitForCompletion(lpThreadStart);

                mpProgressUpdateForm.CloseForm();
                mpProgressUpdateForm.Dispose();
                mpProgressUpdateForm = null;

                raise_InternalStopCompleted(0);

                ActivateApplication();

                EnableGuiState();
            }
        }

        public void OptimizePositioningFeatures()
        {
            // With pop-ups off the operation runs without asking. With pop-ups on it runs only on
            // OK, and Cancel leaves everything untouched.
            if (!mShowPopUps || MessageBox.Show(GetParentNativeWindow(), mpResourceManager.GetString("ConfigurationGuiFormOptimizePositioningWarning"),
                                                GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                DisableGuiState();

                mpWaitingForm = new WaitingForm(mShowPopUps);
                mpWaitingForm.ShowFormStoppable(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                                mpResourceManager.GetString("ConfigurationGuiFormOptimizePositioningWaiting"),
                                                GetParentForm(), true);

                ThreadStart lpThreadStart = new ThreadStart(OptimizePositioningFeaturesWrapper);
                Utilities.StartAndWaitForCompletion(lpThreadStart);

                mpWaitingForm.CloseForm();
                mpWaitingForm.Dispose();
                mpWaitingForm = null;

                ActivateApplication();

                EnableGuiState();

                // The surface is rebuilt after the GUI is re-enabled, because UpdateSurface
                // disables it again and shows its own progress form.
                UpdateSurface();
            }
        }

        /// <summary>
        /// Runs UpdateSurfaceWrapper, then resets the facet parameters. The parameters manager must
        /// be non-null at this point.
        /// </summary>
        public void UpdateSurface()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormUpdatingSurface"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(UpdateSurfaceWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            // The reset happens after the wrapper finishes and while the progress form is still
            // shown.
            mpParametersManager.GetFacetsParameters().ResetParameters();

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// Same sequence as UpdateSurface, running CenterVolumeWrapper under a
        /// surface-reconstruction message, with no parameter reset.
        /// </summary>
        public void CenterVolume()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormReconstructingSurface"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(CenterVolumeWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// Same sequence, running DeleteSelectedFacetsWrapper on the current selection.
        /// </summary>
        public void DeleteSelectedFacets()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormRecyclingFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(DeleteSelectedFacetsWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// Same sequence, running ExcludeSelectedFacetsFromRemoveIsolatedFilterWrapper.
        /// </summary>
        public void ExcludeSelectedFacetsFromRemoveIsolatedFilter()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormExcludingFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(ExcludeSelectedFacetsFromRemoveIsolatedFilterWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// Same sequence, running IncludeSelectedFacetsInRemoveIsolatedFilterWrapper.
        /// </summary>
        public void IncludeSelectedFacetsInRemoveIsolatedFilter()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormIncludingFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(IncludeSelectedFacetsInRemoveIsolatedFilterWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// The key array and patch count are stored in fields because the ThreadStart wrapper takes
        /// no arguments. The caller's pointer must stay valid until StartAndWaitForCompletion
        /// returns, and the fields are not cleared afterwards.
        /// </summary>
        public unsafe void RestoreDeletedFacets(int* ppSelectionKeys, uint pNumberOfPatch)
        {
            DisableGuiState();

            // Init pointer and data given by the forms
            mpSelectionKeys = ppSelectionKeys;
            // Both fields are set before the wrapper starts, so it reads this call's values.
            mNumberOfPatch = pNumberOfPatch;

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormRestoringFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(RestoreDeletedFacetsListWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// The single key is passed to RestoreDeletedFacetsWrapper through mSelectionKey, for the
        /// same reason as the pointer overload.
        /// </summary>
        public void RestoreDeletedFacets(int pSelectionKey)
        {
            DisableGuiState();

            mSelectionKey = pSelectionKey;

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormRestoringFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(RestoreDeletedFacetsWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// The progress form is owned by mpParent directly instead of GetParentForm(), unlike the
        /// other operations in this file.
        /// </summary>
        public void RestoreSelectedDeletedFacets()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                mpResourceManager.GetString("ConfigurationGuiFormRestoringFacets"),
                mpParent, true);

            ThreadStart lpThreadStart = new ThreadStart(RestoreSelectedDeletedFacetsWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }

        /// <summary>
        /// Same sequence, running RestoreAllDeletedFacetsWrapper, with no selection input needed.
        /// </summary>
        public void RestoreAllDeletedFacets()
        {
            DisableGuiState();

            mpProgressUpdateForm = new ProgressUpdateForm(mShowPopUps);
            mpProgressUpdateForm.ShowForm(GlobalDefinitionsBase.Instance().GetSoftwareName() +
                                          mpResourceManager.GetString("ConfigurationGuiFormRestoringFacets"),
                                          GetParentForm(), true);

            ThreadStart lpThreadStart = new ThreadStart(RestoreAllDeletedFacetsWrapper);
            Utilities.StartAndWaitForCompletion(lpThreadStart);

            mpProgressUpdateForm.CloseForm();
            mpProgressUpdateForm.Dispose();
            mpProgressUpdateForm = null;

            ActivateApplication();

            EnableGuiState();
        }
    }
}
