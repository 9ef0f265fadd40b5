namespace ConfigurationGui
{
    partial class ConfigurationGuiForm
    {
        /// <summary>
        /// The parent is stored before the owned forms are added, since two of those calls read it
        /// from the field. Owned forms are minimized and closed with their owner and stay in front
        /// of it.
        /// </summary>
        public void AttachParentForm(System.Windows.Forms.Form ppParent)
        {
            this.mpParent = ppParent;
            this.mpParentNativeWindow = ppParent;

            if (this.mpSensorCalibrationForm != null)
            {
                ppParent.AddOwnedForm(this.mpSensorCalibrationForm);
            }

            if (this.mpSensorConfigurationForm != null)
            {
                this.mpParent.AddOwnedForm(this.mpSensorConfigurationForm);
            }

            if (this.mpAiconForm != null)
            {
                this.mpParent.AddOwnedForm(this.mpAiconForm);
            }

            TrackerGui.TrackerManagerGui lpTrackerManagerGui;
            lpTrackerManagerGui = this.mpTrackerManagerGui;
            if (lpTrackerManagerGui != null)
            {
                lpTrackerManagerGui.AttachParentForm(ppParent);
            }

            PhotogrammetryGui.PhotogrammetryManagerGui lpPhotogrammetryManagerGui;

            lpPhotogrammetryManagerGui = this.mpPhotogrammetryManagerGui;
            if (lpPhotogrammetryManagerGui != null)
            {
                lpPhotogrammetryManagerGui.AttachParentForm(ppParent);
            }
        }

        /// <summary>
        /// Owned forms are only removed when a parent was attached. The tracker and photogrammetry
        /// GUIs are detached either way. The fields are cleared last because the removals read
        /// mpParent.
        /// </summary>
        public void DetachParentForm()
        {
            System.Windows.Forms.Form lpParent;
            lpParent = this.mpParent;
            if (lpParent != null)
            {
                if (this.mpSensorCalibrationForm != null)
                {
                    lpParent.RemoveOwnedForm(this.mpSensorCalibrationForm);
                }

                if (this.mpSensorConfigurationForm != null)
                {
                    this.mpParent.RemoveOwnedForm(this.mpSensorConfigurationForm);
                }

                if (this.mpAiconForm != null)
                {
                    this.mpParent.RemoveOwnedForm(this.mpAiconForm);
                }


            }

            TrackerGui.TrackerManagerGui lpTrackerManagerGui;

            lpTrackerManagerGui = this.mpTrackerManagerGui;
            if (lpTrackerManagerGui != null)
            {
                lpTrackerManagerGui.DetachParentForm();
            }

            PhotogrammetryGui.PhotogrammetryManagerGui lpPhotogrammetryManagerGui;

            lpPhotogrammetryManagerGui = this.mpPhotogrammetryManagerGui;
            if (lpPhotogrammetryManagerGui != null)
            {
                lpPhotogrammetryManagerGui.DetachParentForm();
            }

            this.mpParent = null;
            this.mpParentNativeWindow = null;
        }

        /// <summary>
        /// Gives the window to own dialogs: this form while it is visible, else the first visible
        /// form owned by the parent, else the parent itself. Returns null when no parent is
        /// attached and this form is hidden.
        /// </summary>
        public System.Windows.Forms.Form GetParentForm()
        {
            if (this.Visible)
            {
                return this;
            }

            System.Windows.Forms.Form lpParent;
            lpParent = this.mpParent;
            if (lpParent != null)
            {
                for (int lIndex = 0; lIndex < lpParent.OwnedForms.Length; ++lIndex)
                {
                    if (this.mpParent.OwnedForms[lIndex].Visible)
                    {
                        return this.mpParent.OwnedForms[lIndex];
                    }
                }
            }
            return this.mpParent;
        }

        /// <summary>
        /// Uses the stored native window only when GetParentForm returns null.
        /// </summary>
        public System.Windows.Forms.IWin32Window GetParentNativeWindow()
        {
            System.Windows.Forms.Form lpParent = this.GetParentForm();
            if (lpParent != null)
            {
                return lpParent;
            }
            else
            {
                return mpParentNativeWindow;
            }
        }

        /// <summary>
        /// Does nothing at all unless the controller is stopped: no parameter push, no interface
        /// refresh. Otherwise the GUI values go to the processes, and then the templates are
        /// updated on this thread with no prompt.
        /// </summary>
        public unsafe void ApplyChange()
        {
            if (NativeController.IsStopped(NativeController.GetController()))
            {
                this.UpdateParameters();

                this.UpdateTemplatesWithCurrentConfigurationWrapper();

                if (this.IsScannerCreated() && this.mBufferLengthChanged)
                {
                    // The flag is cleared before the question. On Cancel the new lengths stay in
                    // the up-down controls, but the buffers are only rebuilt after another length
                    // change and Apply.
                    this.mBufferLengthChanged = false;

                    if (System.Windows.Forms.MessageBox.Show(
                        this,
                        this.mpResourceManager.GetString("ConfigurationGuiFormProcessFlowResetBuffers"),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        // Order matters: listeners learn the scan is invalid, then the process
                        // GUIs drop their native processes, then the buffers are rebuilt and the
                        // GUIs made again. The wait cursor is only reset when the whole sequence
                        // completes without an exception.
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                        this.raise_ScanInvalid();

                        this.TerminateProcessFlowGui();

                        decimal lImageArrayBufferLength = this.mpImageArrayBufferLengthUpDown.Value;
                        decimal lCurveArrayBufferLength = this.mpCurve2dArrayBufferLengthUpDown.Value;
                        decimal lPositioning2dFeaturesArrayBufferLength = this.mpPositioning2dFeaturesArrayBufferLengthUpDown.Value;
                        decimal l3dImageArrayBufferLength = this.mp3dImageArrayBufferLengthUpDown.Value;
                        decimal lPose3dArrayBufferLength = this.mpPose3dArrayBufferLengthUpDown.Value;
                        decimal l3dImageCopyArrayBufferLength = this.mp3dImageCopyArrayBufferLengthUpDown.Value;
                        decimal lCurve3dArrayBufferLength = this.mpCurve3dArrayBufferLengthUpDown.Value;
                        decimal lTransformed3dImageArrayBufferLength = this.mpTransformed3dImageArrayBufferLengthUpDown.Value;
                        decimal lScanCommandArrayBufferLength = this.mpScanCommandArrayBufferLengthUpDown.Value;

                        // Convert.ToInt32 rounds a decimal to the nearest integer, ties to even
                        // (2.5 becomes 2, 3.5 becomes 4), and throws OverflowException outside the
                        // Int32 range. Then the value is cast to uint.
                        NativeController.CreateBufferStructure
                            (
                                NativeController.GetController(),

                                (uint)System.Convert.ToInt32(lImageArrayBufferLength),
                                (uint)System.Convert.ToInt32(lCurveArrayBufferLength),
                                (uint)System.Convert.ToInt32(lPositioning2dFeaturesArrayBufferLength),
                                (uint)System.Convert.ToInt32(l3dImageArrayBufferLength),
                                (uint)System.Convert.ToInt32(lPose3dArrayBufferLength),
                                (uint)System.Convert.ToInt32(l3dImageCopyArrayBufferLength),
                                (uint)System.Convert.ToInt32(lCurve3dArrayBufferLength),
                                (uint)System.Convert.ToInt32(lTransformed3dImageArrayBufferLength),
                                (uint)System.Convert.ToInt32(lScanCommandArrayBufferLength)
                            );

                        this.CreateProcessFlowGui();

                        this.raise_ScanChanged();

                        uint lTag = this.GetTag();
                        this.mpDataTagTextBox.Text = lTag.ToString();

                        this.Cursor = System.Windows.Forms.Cursors.Default;
                    }
                }

                // Runs whether or not the buffers were rebuilt or the user cancelled.
                this.UpdateInterface();
                this.raise_ParametersChanged();

                this.mConfigurationChanged = true;
            }
        }

        /// <summary>
        /// Asks for confirmation only when pop-ups are on; with them off, || skips the message box
        /// and the update runs directly. The native update runs on a worker while this thread waits
        /// behind the waiting form.
        /// </summary>
        public void UpdateCurrentConfigurationWithTemplates()
        {
            if (this.mShowPopUps == false ||
                System.Windows.Forms.MessageBox.Show(
                    this.GetParentNativeWindow(),
                    this.mpResourceManager.GetString("ConfigurationGuiFormMessageResetProcessFlowWithTemplate"),
                    UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                this.DisableGuiState();

                this.mpWaitingForm = new ProcessGui.WaitingForm(this.mShowPopUps);
                this.mpWaitingForm.ShowForm(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormResetDefaultConfigurationWaiting"), this.GetParentForm(), true);
                UtilitiesGui.Utilities.StartAndWaitForCompletion(new System.Threading.ThreadStart(this.UpdateCurrentConfigurationWithTemplatesWrapper));
                // Runs after the worker has finished, so it sees the configuration the templates
                // produced.
                this.mpParametersManager.ResetAllParameters();
                this.mpWaitingForm.CloseForm();
                if (this.mpWaitingForm != null)
                    this.mpWaitingForm.Dispose();
                this.mpWaitingForm = null;

                this.ActivateApplication();

                this.EnableGuiState();

                this.UpdateSurface();
            }
        }

        /// <summary>
        /// Same sequence as UpdateCurrentConfigurationWithTemplates, but in the other direction and
        /// without resetting the parameters afterwards.
        /// </summary>
        public void UpdateTemplatesWithCurrentConfiguration()
        {
            if (this.mShowPopUps == false ||
                System.Windows.Forms.MessageBox.Show(
                    this.GetParentNativeWindow(),
                    this.mpResourceManager.GetString("ConfigurationGuiFormMessageResetProcessFlowWithTemplate"),
                    UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                    System.Windows.Forms.MessageBoxButtons.OKCancel,
                    System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
            {
                this.DisableGuiState();

                this.mpWaitingForm = new ProcessGui.WaitingForm(this.mShowPopUps);
                this.mpWaitingForm.ShowForm(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormResetDefaultConfigurationWaiting"), this.GetParentForm(), true);
                UtilitiesGui.Utilities.StartAndWaitForCompletion(new System.Threading.ThreadStart(this.UpdateTemplatesWithCurrentConfigurationWrapper));
                this.mpWaitingForm.CloseForm();
                if (this.mpWaitingForm != null)
                    this.mpWaitingForm.Dispose();
                this.mpWaitingForm = null;

                this.ActivateApplication();

                this.EnableGuiState();

                this.UpdateSurface();
            }
        }

        /// <summary>
        /// A null file name opens the file dialog. Cancelling restores the GUI state and returns
        /// null. A named file is read without any dialog.
        /// </summary>
        public System.Drawing.Bitmap LoadForegroundImage(string ppFileName)
        {
            this.DisableGuiState();

            System.Drawing.Bitmap lpBitmap = null;

            string lFileName;

            if (ppFileName == null)
            {
                System.Windows.Forms.OpenFileDialog lpOpenFileDialog;

                lpOpenFileDialog = UtilitiesGui.FileAccessControl.Instance().GetForegroundOpenFileDialog();

                if (ProcessGui.ModalDialog.ShowModalDialog(lpOpenFileDialog, this.GetParentNativeWindow()) == System.Windows.Forms.DialogResult.OK)
                {
                    lFileName = lpOpenFileDialog.FileName;
                }
                else
                {
                    this.EnableGuiState();
                    this.ActivateApplication();
                    return null;
                }
            }
            else
            {
                lFileName = ppFileName;
            }

            try
            {
                if (lFileName != null)
                {
                    // FileShare.ReadWrite lets the file open even while another process has it
                    // open for writing. An exception from the stream or the bitmap reaches the
                    // caller, but the finally blocks still close the stream and restore the GUI
                    // state.
                    System.IO.FileStream lpFileStream = new System.IO.FileStream(lFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                    try
                    {
                        // GDI+ needs the stream a Bitmap was built from for that bitmap's whole
                        // lifetime, so the image is copied into a second Bitmap that owns its
                        // pixels; the stream and the first bitmap can then be released.
                        using (System.Drawing.Bitmap lpStreamBitmap = new System.Drawing.Bitmap(lpFileStream))
                        {
                            lpBitmap = new System.Drawing.Bitmap(lpStreamBitmap);
                        }
                    }
                    finally
                    {
                        lpFileStream.Close();
                    }
                }
            }
            finally
            {
                this.EnableGuiState();
            }

            return lpBitmap;
        }

        public System.Drawing.Bitmap LoadForegroundImage()
        {
            return LoadForegroundImage(null);
        }

        public TrackerGui.TrackerManagerGui GetTrackerManagerGui()
        {
            return this.mpTrackerManagerGui;
        }

        public PhotogrammetryGui.PhotogrammetryManagerGui GetPhotogrammetryManagerGui()
        {
            return this.mpPhotogrammetryManagerGui;
        }

        #region Private Methods =====================================================
        /// <summary>
        /// Activates this form only when it is visible and the command came from it; that flag is
        /// cleared only on this branch. In every other case the parent is activated, if one is
        /// attached.
        /// </summary>
        private void ActivateApplication()
        {
            if (this.Visible == true && mCommandFromConfigurationGuiForm)
            {
                this.Activate();
                mCommandFromConfigurationGuiForm = false;
            }
            else
            {
                System.Windows.Forms.Form lpParent;

                lpParent = this.mpParent;
                if (lpParent != null)
                {
                    lpParent.Activate();
                }
            }
        }

        /// <summary>
        /// Saves only the templates whose file name is set.
        /// </summary>
        private void SaveCurrentSettingAsDefaultTemplatesWrapper()
        {
            if (this.mpScannerTemplateFileName != null)
            {
                this.SaveScannerTemplate(this.mpScannerTemplateFileName);
            }

            if (this.mpTrackerTemplateFileName != null)
            {
                this.SaveTrackerTemplate(this.mpTrackerTemplateFileName);
            }
            if (this.mpPhotogrammetryTemplateFileName != null)
            {
                this.SavePhotogrammetryTemplate(this.mpPhotogrammetryTemplateFileName);
            }
        }

        /// <summary>
        /// Each template is updated only for a device that has been created.
        /// </summary>
        private unsafe void UpdateTemplatesWithCurrentConfigurationWrapper()
        {
            if (this.IsScannerCreated())
                NativeController.UpdateScannerTemplateWithCurrentConfiguration(NativeController.GetController(), 0);

            if (this.IsTrackerCreated())
                NativeController.UpdateTrackerTemplateWithCurrentConfiguration(NativeController.GetController(), false);

            if (this.IsPhotogrammetryCreated())
                NativeController.UpdatePhotogrammetryTemplateWithCurrentConfiguration(NativeController.GetController(), false);
        }

        private unsafe void UpdateCurrentConfigurationWithTemplatesWrapper()
        {
            if (this.IsScannerCreated())
                NativeController.UpdateCurrentConfigurationWithScannerTemplate(NativeController.GetController(), false);

            if (this.IsTrackerCreated())
                NativeController.UpdateCurrentConfigurationWithTrackerTemplate(NativeController.GetController());

            if (this.IsPhotogrammetryCreated())
                NativeController.UpdateCurrentConfigurationWithPhotogrammetryTemplate(NativeController.GetController(), false);
        }

        /// <summary>
        /// The requested mode reaches the sensor only when it differs from the current mode and
        /// nothing is running. Otherwise the request is left unapplied.
        /// </summary>
        private unsafe void SetVirtualizationModeWrapper()
        {
            bool lEnabledVirtualization = this.mEnabledVirtualization;
            if ((lEnabledVirtualization != this.IsVirtualizationEnabled()) && (!this.IsRunning()))
            {
                NativeController.EnableVirtualization(NativeController.GetScanSensor(NativeController.GetController()), lEnabledVirtualization);
            }
        }

        private unsafe void TransformDataWrapper()
        {
            if (this.IsScanValid())
                NativeController.TransformData(NativeController.GetController(), mpPose, mpProgressUpdateForm.GetProgressIndicator());
        }

        /// <summary>
        /// Needs mpWaitingForm to exist, since its stop flag goes to the controller.
        /// </summary>
        private unsafe void UpdateControllerWrapper()
        {
            NativeController.UpdateRequested(NativeController.AsProcessFlowBase(NativeController.GetController()), this.mpWaitingForm.GetStopRequested());
        }

        private unsafe void ConfigureDiagnosticMode(bool pEnable, int pDiagnosticLevel)
        {
            this.mDiagnosticModeEnabled = pEnable;

            // The timestamp is taken on every call, so when diagnostics are turned off the
            // session, facets and features files are named after the time they stop, and are
            // written into the folder made when they started. The "yyyy-MM-dd_HH-mm-ss" format has
            // no ':', which Windows rejects in file names.
            System.DateTime lpDateTime = System.DateTime.Now;
            string lDiagnosticModeSubFolder = "DiagnosticMode_" + lpDateTime.ToString("yyyy-MM-dd_HH-mm-ss");

            string lSessionFileName = this.mpSessionFileName;

            if (pEnable)
            {
                System.Windows.Forms.FolderBrowserDialog lpFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();

                lpFolderBrowserDialog.Description = mpResourceManager.GetString("ConfigurationGuiFormDiagnosticFolderDescription");

                // Asks again until the folder exists. Cancelling at any pass leaves diagnostic
                // mode off and saves nothing. Each failure rebuilds the description from the
                // resources, so the error text is shown once, not stacked up.
                do
                {
                    if (ProcessGui.ModalDialog.ShowModalDialog(lpFolderBrowserDialog, this.GetParentNativeWindow()) != System.Windows.Forms.DialogResult.OK)
                    {
                        this.mDiagnosticModeEnabled = false;
                        return;
                    }

                    this.mpDiagnosticModePath = lpFolderBrowserDialog.SelectedPath + "\\" + lDiagnosticModeSubFolder;
                    try
                    {
                        if (!System.IO.Directory.Exists(this.mpDiagnosticModePath))
                        {
                            System.IO.Directory.CreateDirectory(this.mpDiagnosticModePath);
                        }
                    }
                    catch (System.Exception)
                    {
                        lpFolderBrowserDialog.Description = mpResourceManager.GetString("ConfigurationGuiFormDiagnosticFolderError") + 
                            " " + mpResourceManager.GetString("ConfigurationGuiFormDiagnosticFolderDescription");
                    }
                }
                while (!System.IO.Directory.Exists(this.mpDiagnosticModePath));

                if (this.IsScannerCreated())
                {
                    // Saving into the diagnostic folder can change the stored template file name,
                    // so it is put back afterwards and later saves still go to the original
                    // template. With no template name set, GetFileNameWithoutExtension returns
                    // null and the copy is saved as just ".cst".
                    string lTempFileNameTemplate = this.mpScannerTemplateFileName;
                    this.SaveScannerTemplate(this.mpDiagnosticModePath + "\\" + ((System.IO.Path.GetFileNameWithoutExtension(lTempFileNameTemplate) + ".cst")));
                    this.mpScannerTemplateFileName = lTempFileNameTemplate;

                    if (!System.IO.Directory.Exists(this.mpDiagnosticModePath + "\\" + "Images"))
                    {
                        System.IO.Directory.CreateDirectory(this.mpDiagnosticModePath + "\\" + "Images");
                    }

                    this.mpAcquisitionGui.EnableDiagnosticMode(this.mpDiagnosticModePath + "\\" + "Images" + "\\" + "image");
                    this.mpPositioningGui.EnableDiagnosticMode(this.mpDiagnosticModePath + "\\" + "Positions.xml");
                }
                if (this.IsTrackerCreated())
                {
                    string lTempFileNameTemplate = this.mpTrackerTemplateFileName;
                    this.SaveTrackerTemplate(this.mpDiagnosticModePath + "\\" + ((System.IO.Path.GetFileNameWithoutExtension(lTempFileNameTemplate) + ".cst")));
                    this.mpTrackerTemplateFileName = lTempFileNameTemplate;
                    this.mpTrackerManagerGui.EnableDiagnosticMode();
                }
                if (this.IsPhotogrammetryCreated())
                {
                    string lTempFileNameTemplate = this.mpPhotogrammetryTemplateFileName;
                    this.SavePhotogrammetryTemplate(this.mpDiagnosticModePath + "\\" + ((System.IO.Path.GetFileNameWithoutExtension(lTempFileNameTemplate) + ".cst")));
                    this.mpPhotogrammetryTemplateFileName = lTempFileNameTemplate;
                    this.mpPhotogrammetryManagerGui.EnableDiagnosticMode();
                }
                UtilitiesGui.Utilities.CopyFolder(this.mpInstallationPath + "\\" + "License", this.mpDiagnosticModePath + "\\" + "License");
            }
            else
            {
                // Needs mpDiagnosticModePath from an earlier enabling call; otherwise these paths
                // start with "\".
                this.SaveSessionFile(this.mpDiagnosticModePath + "\\" + lDiagnosticModeSubFolder + ".csf", 0, 0, 0, 0, null);
                this.SaveFacets(this.mpDiagnosticModePath + "\\" + lDiagnosticModeSubFolder + ".stl");
                this.SavePositioningFeatures(this.mpDiagnosticModePath + "\\" + lDiagnosticModeSubFolder + ".txt");
                if (this.IsScannerCreated())
                {
                    this.mpAcquisitionGui.DisableDiagnosticMode();
                    this.mpPositioningGui.DisableDiagnosticMode();
                }
                if (this.IsTrackerCreated())
                {
                    this.mpTrackerManagerGui.DisableDiagnosticMode(this.mpDiagnosticModePath);
                }
                if (this.IsPhotogrammetryCreated())
                {
                    this.mpPhotogrammetryManagerGui.DisableDiagnosticMode(this.mpDiagnosticModePath);
                }
            }

            // Both branches save files that can replace the session file name, so it is put back
            // here.
            this.mpSessionFileName = lSessionFileName;
        }

        #region Registry ============================================================
        /// <summary>
        /// The configuration id is set before any value below is read.
        /// </summary>
        private unsafe void ReadRegistry()
        {
            UtilitiesGui.RegistryManager.Instance.SetConfigurationId(893448941);

            this.mpInstallationPath = UtilitiesGui.RegistryManager.Instance.InstallationPath.Get();

            this.mpExecutionPath = UtilitiesGui.RegistryManager.Instance.ExecutionPath.Get();

            this.mSaveBinaryFormat = UtilitiesGui.RegistryManager.Instance.SaveBinaryFormat.GetBool();

            this.mEnableAnalyzeCalibration = UtilitiesGui.RegistryManager.Instance.EnableAnalyzeCalibration.GetBool();

            this.mOpenCstIfNoSensor = UtilitiesGui.RegistryManager.Instance.OpenCstIfNoSensor.GetBool();

            this.mUseProjectsFolder = UtilitiesGui.RegistryManager.Instance.UseProjectsFolder.GetBool();

            this.mDiagnosticModeRegistry = UtilitiesGui.RegistryManager.Instance.EnableDiagnosticMode.GetBool();

            this.mEnablePrototypeFeatures = UtilitiesGui.RegistryManager.Instance.EnablePrototypeFeatures.GetBool();

            this.mSuperUserMode = UtilitiesGui.RegistryManager.Instance.SuperUserMode.GetBool();

            // These two settings go straight to the native side instead of being kept in fields.
            NativeController.EnableStackTrace(NativeController.GetController(), UtilitiesGui.RegistryManager.Instance.ShowExceptionStackTrace.GetBool());

            NativeController.UseConsoleInApp(NativeController.GetSystemConsole(), UtilitiesGui.RegistryManager.Instance.UseConsoleInApp.GetBool());
        }
        #endregion

        /// <summary>
        /// Detaches first, so the GUIs let go of their native processes before they are disposed.
        /// Disposal runs only if they were created, but the pages are cleared and the references
        /// dropped in every case.
        /// </summary>
        private void TerminateProcessFlowGui()
        {
            this.DetachProcessFlowGui();

            if (this.mProcessFlowGuiCreated)
            {
                if (this.mpAcquisitionGui != null)
                    this.mpAcquisitionGui.Dispose();
                if (this.mpImageProcessingGui != null)
                    this.mpImageProcessingGui.Dispose();
                if (this.mpPositioningGui != null)
                    this.mpPositioningGui.Dispose();
                if (this.mpCurveReconstructionGui != null)
                    this.mpCurveReconstructionGui.Dispose();
                if (this.mpSurfaceReconstructionGui != null)
                    this.mpSurfaceReconstructionGui.Dispose();
                if (this.mpSensorParametersGui != null)
                    this.mpSensorParametersGui.Dispose();

                mProcessFlowGuiCreated = false;
            }
            this.ClearProcessFlowGui();

            this.mpSensorType = "";

            this.mpAcquisitionGui = null;
            this.mpImageProcessingGui = null;
            this.mpPositioningGui = null;
            this.mpCurveReconstructionGui = null;
            this.mpSurfaceReconstructionGui = null;
            this.mpSensorParametersGui = null;

            System.GC.Collect();
        }

        /// <summary>
        /// The three forms are used without a null check, so they must exist. Only the General and
        /// Log pages remain afterwards.
        /// </summary>
        private void ClearProcessFlowGui()
        {
            this.mpSensorConfigurationForm.RemoveAllControls();
            this.mpSensorCalibrationForm.RemoveAllControls();
            this.mpAiconForm.RemoveAllControls();
            // The focus leaves the pages first: under Mono, removing the selected page while it holds the focus moves the focus to the tab control before its selected index is updated
            this.ActiveControl = this.mpMainControl;
            this.mpMainControl.TabPages.Clear();
            this.mpMainControl.TabPages.Add(this.mpGeneralTabPage);
            this.mpMainControl.TabPages.Add(this.mpLogTabPage);
            this.mpPhotogrammetryTabPage.Controls.Clear();
            this.mpAcquisitionTabPage.Controls.Clear();
            this.mpImageProcessingTabPage.Controls.Clear();
            this.mpPositioningTabPage.Controls.Clear();
            this.mpCurveReconstructionTabPage.Controls.Clear();
            this.mpSurfaceReconstructionTabPage.Controls.Clear();
            this.mpSensorParametersTabPage.Controls.Clear();
        }

        /// <summary>
        /// When the scanner exists but its process GUIs do not yet, they are created and the method
        /// returns at once. The tracker and photogrammetry attach, the mode reset and the interface
        /// refresh below are skipped on that path.
        /// </summary>
        private unsafe void AttachProcessFlowGui()
        {
            if (this.IsScannerCreated())
            {
                if (!this.mProcessFlowGuiCreated)
                {
                    this.CreateProcessFlowGui();
                    return;
                }
                else
                {
                    this.mpAcquisitionGui.AttachProcess(NativeController.GetICGAcquisitionProcess(NativeController.GetController()));
                    this.mpImageProcessingGui.AttachProcess(NativeController.GetIcgImageProcessingProcess(NativeController.GetController()));
                    this.mpPositioningGui.AttachProcess(NativeController.GetIcgPositioningProcess(NativeController.GetController()));
                    this.mpCurveReconstructionGui.AttachProcess(NativeController.GetIcgCurveReconstructionProcess(NativeController.GetController()));
                    this.mpSurfaceReconstructionGui.AttachProcess(NativeController.GetIcgSurfaceReconstructionProcess(NativeController.GetController()));
                    this.mpSensorParametersGui.AttachParameters(NativeController.GetIcgScanParameters(NativeController.GetController()));

                    // Result updates start only while this form is visible.
                    if (this.Visible == true)
                    {
                        this.mpAcquisitionGui.ActivateUpdateResults();
                        this.mpImageProcessingGui.ActivateUpdateResults();
                        this.mpPositioningGui.ActivateUpdateResults();
                        this.mpCurveReconstructionGui.ActivateUpdateResults();
                        this.mpSurfaceReconstructionGui.ActivateUpdateResults();
                    }

                    this.mpParametersManager.ResetAllParameters();
                }
            }

            if (this.IsTrackerCreated())
            {
                this.mpTrackerManagerGui.AttachTrackerManager(NativeController.GetTrackerManager(NativeController.GetController()));
            }
            if (this.IsPhotogrammetryCreated())
            {
                this.mpPhotogrammetryManagerGui.AttachPhotogrammetryManager(NativeController.GetPhotogrammetryManager(NativeController.GetController()));
            }

            // Reapplies the current mode so the newly attached processes get it.
            this.SetProcessMode(this.GetProcessMode());

            this.UpdateInterface();
            this.ResetResults();
        }

        /// <summary>
        /// Result updates stop before the processes are detached, so no update runs against a
        /// process that was just set to null. The tracker and photogrammetry GUIs are always
        /// detached, so both must exist here.
        /// </summary>
        private unsafe void DetachProcessFlowGui()
        {
            if (this.mProcessFlowGuiCreated)
            {
                this.mpAcquisitionGui.DeactivateUpdateResults();
                this.mpImageProcessingGui.DeactivateUpdateResults();
                this.mpPositioningGui.DeactivateUpdateResults();
                this.mpCurveReconstructionGui.DeactivateUpdateResults();
                this.mpSurfaceReconstructionGui.DeactivateUpdateResults();

                this.mpAcquisitionGui.AttachProcess(null);
                this.mpImageProcessingGui.AttachProcess(null);
                this.mpPositioningGui.AttachProcess(null);
                this.mpCurveReconstructionGui.AttachProcess(null);
                this.mpSurfaceReconstructionGui.AttachProcess(null);
                this.mpSensorParametersGui.AttachParameters(null);
            }
            this.mpTrackerManagerGui.AttachTrackerManager(null);
            this.mpPhotogrammetryManagerGui.AttachPhotogrammetryManager(null);
        }
        #region Low level methods ===================================================
        private void UpdateParameters()
        {
            if (this.IsScannerCreated())
            {
                this.mpAcquisitionGui.UpdateParameters();
                this.mpImageProcessingGui.UpdateParameters();
                this.mpPositioningGui.UpdateParameters();
                this.mpCurveReconstructionGui.UpdateParameters();
                this.mpSurfaceReconstructionGui.UpdateParameters();
                this.mpSensorParametersGui.UpdateParameters();
            }
        }

        /// <summary>
        /// Skipped while a session is loading or before the process GUIs exist.
        /// </summary>
        private unsafe void UpdateResults()
        {
            if (this.mProcessFlowGuiCreated == true && NativeController.GetLoadingSessionState(NativeController.GetController()) == false)
            {
                this.mpAcquisitionGui.UpdateResults();
                this.mpImageProcessingGui.UpdateResults();
                this.mpPositioningGui.UpdateResults();
                this.mpCurveReconstructionGui.UpdateResults();
                this.mpSurfaceReconstructionGui.UpdateResults();
            }
        }

        /// <summary>
        /// Same conditions as UpdateResults.
        /// </summary>
        private unsafe void ResetResults()
        {
            if (this.mProcessFlowGuiCreated == true && NativeController.GetLoadingSessionState(NativeController.GetController()) == false)
            {
                this.mpAcquisitionGui.ResetResults();
                this.mpImageProcessingGui.ResetResults();
                this.mpPositioningGui.ResetResults();
                this.mpCurveReconstructionGui.ResetResults();
                this.mpSurfaceReconstructionGui.ResetResults();
            }
        }

        /// <summary>
        /// Calls nest through a counter. Only the first one saves the current state and disables
        /// everything. Disable, Disable, Enable, Enable brings the saved state back only on the
        /// second Enable, so every call here needs a matching EnableGuiState.
        /// </summary>
        private void DisableGuiState()
        {
            if (this.mNumberOfAskForDisabledState == 0)
            {
                this.mPreviousGuiState = this.GetGuiState();
                this.SetGuiState(GuiState.AllDisabled);
            }
            ++this.mNumberOfAskForDisabledState;
        }

        /// <summary>
        /// An Enable with no pending Disable reapplies the current state, so the counter never goes
        /// below zero.
        /// </summary>
        private void EnableGuiState()
        {
            if (this.mNumberOfAskForDisabledState == 0)
            {
                this.SetGuiState(this.GetGuiState());
            }
            else
            {
                if (--this.mNumberOfAskForDisabledState == 0)
                {
                    this.SetGuiState(this.mPreviousGuiState);
                }
            }
        }

        #endregion

        #region Events Handlers =====================================================
        #region Process Gui Handlers ================================================
        /// <summary>
        /// Changes made while the interface refreshes itself do not enable Apply and Restore; only
        /// user edits do. The handlers below follow the same rule.
        /// </summary>
        private void mpAcquisitionGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }
        }

        private void mpImageProcessingGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }
        }

        private void mpPositioningGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }

        }

        private void mpCurveReconstructionGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }
        }

        private void mpSurfaceReconstructionGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }
        }

        private void mpSensorParametersGui_ParametersChanged()
        {
            if (this.mUpdatingInterface == false)
            {
                this.mpApplyButton.Enabled = true;
                this.mpRestoreButton.Enabled = true;
            }
        }

        private void mpAcquisitionGui_ProcessAbort()
        {
            this.Stop();
        }

        private void mpImageProcessingGui_ProcessAbort()
        {
            this.Stop();
        }

        private void mpPositioningGui_ProcessAbort()
        {
            this.Stop();
        }

        private void mpCurveReconstructionGui_ProcessAbort()
        {
            this.Stop();
        }

        private void mpSurfaceReconstructionGui_ProcessAbort()
        {
            this.Stop();
        }

        private void mpAcquisitionGui_ProcessDone()
        {
            this.raise_AcquisitionDataReady();
        }

        private void mpImageProcessingGui_ProcessDone()
        {

        }

        private unsafe void mpPositioningGui_ProcessDone()
        {
            if (NativeController.GetProcessFlowMode(NativeController.GetController()) == ProcessBase.ProcessMode.Type.AICON) // AICON
            {
                this.raise_AiconDataReady();
            }
        }

        private void mpCurveReconstructionGui_ProcessDone()
        {

        }

        /// <summary>
        /// Internal runs update neither the tag box nor ScanDataReady listeners.
        /// </summary>
        private void mpSurfaceReconstructionGui_ProcessDone()
        {
            if (!this.mInternalProcess)
            {
                uint lTag = this.GetTag();
                this.mpDataTagTextBox.Text = lTag.ToString();
                this.raise_ScanDataReady();
            }
        }

        private void mpSensorParametersGui_CalibrationChanged()
        {
            this.mpSensorCalibrationForm.EnabledOkButton(true);
        }

        private void mpSensorParametersGui_CalibrationOptimal()
        {
            this.mpSensorCalibrationForm.EnabledOkButton(true);
        }

        #endregion
        #region Acquisition Gui Handlers ============================================
        private void mpAcquisitionGui_PreviewModeChanged(bool pPreviewActive)
        {
            if (pPreviewActive)
            {
                this.SetGuiState(GuiState.Preview);
                this.raise_AcquisitionPreviewStarted();
            }
            else
            {
                this.SetGuiState(GuiState.Stopped);
                this.raise_AcquisitionPreviewStopped();
            }
        }
        #endregion
        #region Region Gui Handlers =================================================
        private void mpPositioningGui_AiconParametersChanged()
        {
            if (this.mpAiconForm != null)
            {
                this.mpAiconForm.UpdateInterface(false);
            }
        }

        private void mpPositioningGui_SaveAiconParametersRequested()
        {
            if (this.mpAiconForm != null)
            {
                this.mpAiconForm.SaveAiconParameters();
            }
        }

        private void mpPositioningGui_ResetAiconParametersRequested()
        {
            if (this.mpAiconForm != null)
            {
                this.mpAiconForm.ResetAiconParameters();
            }
        }

        private void mpPositioningGui_ApplyAiconParametersRequested()
        {
            if (this.mpAiconForm != null)
            {
                this.mpAiconForm.ApplyAiconParameters();
            }
        }

        private void mpPositioningGui_CancelAiconParametersRequested()
        {
            if (this.mpAiconForm != null)
            {
                this.mpAiconForm.CancelAiconParameters();
            }
        }

        private void mpPositioningGui_UpdateRequestedEvent()
        {
            this.raise_UpdateRequested(false);
        }
        #endregion
        #region Low Level Gui Handlers ==============================================

        /// <summary>
        /// Clears the quitting flag and re-enables the form only once the quit has completed.
        /// </summary>
        private void mpQuitCallback_Notification(uint pData)
        {
            if (this.mpQuitWaitingForm != null)
            {
                this.mpQuitWaitingForm.CloseForm();
                if (this.mpQuitWaitingForm != null)
                    this.mpQuitWaitingForm.Dispose();
                this.mpQuitWaitingForm = null;
            }
            this.mQuitting = false;
            this.raise_QuitCompleted(pData);
            this.Enabled = true;
        }

        /// <summary>
        /// The DisableGuiState here is balanced by the EnableGuiState in the reset-completed
        /// callback. The form stays disabled until that callback runs.
        /// </summary>
        private void mpResetRequestedCallback_Notification(uint pData)
        {
            this.Enabled = false;
            this.mResetting = true;
            this.DisableGuiState();
            this.raise_ResetRequested();
        }

        private void mpResetCompletedCallback_Notification(uint pData)
        {
            this.mResetting = false;
            this.EnableGuiState();
            this.mpParametersManager.ResetAllParameters();
            mpSelectionManager.SetDisplayTypeOnFirstLevel();
            this.raise_ResetCompleted(pData);
            this.Enabled = true;
        }

        private void mpStepCallback_Notification(uint pData)
        {
            this.SetGuiState(GuiState.Stopped);
            this.raise_StepCompleted(pData);
            this.Enabled = true;
        }

        /// <summary>
        /// An internal start only reports completion. It leaves the GUI state, the waiting form and
        /// Enabled untouched. mRunning is set in both cases.
        /// </summary>
        private unsafe void mpStartCallback_Notification(uint pData)
        {
            if (this.mInternalStart)
            {
                this.raise_InternalStartCompleted(pData);
            }
            else
            {
                this.SetGuiState(GuiState.Running);
                if (this.mpStartWaitingForm != null)
                {
                    this.mpStartWaitingForm.CloseForm();
                    if (this.mpStartWaitingForm != null)
                        this.mpStartWaitingForm.Dispose();
                    this.mpStartWaitingForm = null;
                    this.ActivateApplication();
                }

                if (NativeController.GetProcessFlowMode(NativeController.GetController()) == ProcessBase.ProcessMode.Type.AICON) // AICON
                {
                    this.mpAiconForm.BringToFront();
                    this.raise_AiconStartCompleted(pData);
                }
                else
                {
                    // Positioning-only and calibration-target runs have no surface to show, so
                    // they show features. Every other mode uses the default display type.
                    if (this.GetProcessMode() != ProcessMode.PositioningOnly && this.GetProcessMode() != ProcessMode.CalibrationTarget)
                    {
                        this.mpSelectionManager.SetDisplayType(this.mpSelectionManager.GetDefaultDisplayType());
                    }
                    else
                    {
                        this.mpSelectionManager.SetDisplayType(DisplayType.Features);
                    }

                    this.raise_StartCompleted(pData);
                }
                this.Enabled = true;
            }
            this.mRunning = true;
        }
        #endregion
        #endregion
        #endregion
    }
}
