/*
 * Handles the form's reactions to native notifications and to its own controls. The flush, halt,
 * exception, GUI-message, sequence-change and model-change callbacks update the GUI state and pass
 * most events on through matching raise_ methods. The button and combo handlers ask the user to
 * confirm before unsaved changes would be discarded, then call the load, save, import, change and
 * run-control methods. Run state is shared through mRunning, mStopping, mAborting and
 * mInternalStart: the flush callback clears mRunning, and the close handlers of the sensor
 * configuration and calibration forms pump messages until it does. A timer polls the native
 * processing buffers while the form is visible, and closing the form only hides it so it can be
 * shown again.
 */
namespace ConfigurationGui
{
   using global::System;
   using global::System.Data;
   using global::System.Drawing;
   using global::System.IO;
   using global::System.Threading;
   using global::System.Resources;
   using global::System.Windows.Forms;
   using global::System.Diagnostics;
   using global::System.Globalization;
   using global::System.Collections;
   using global::System.Runtime.InteropServices;

   public partial class ConfigurationGuiForm : Form
   {
      //--------------------------------------------------------------------------
      // Notification callbacks
      //--------------------------------------------------------------------------
      unsafe void mpFlushCallback_Notification( 
         uint pData )
      {
         // A stop of a run the form started itself (mInternalStart) is only reported internally;
         // the GUI-state, waiting-form, parameter and process-mode handling in the else branch
         // applies only to user-visible stops.
         if ( mInternalStart)
         {
            raise_InternalStopCompleted( pData);
         }
         else
         {
            // Clearing mStopping and entering the Stopped state marks the end of the stop sequence
            // for the rest of the form.
            mStopping = false;
            SetGuiState( GuiState.Stopped);

            // The stop waiting form is only present while a stop is awaited; it is closed,
            // disposed and set to null so a later stop starts from a fresh one, and
            // ActivateApplication is called afterwards.
            if ( mpStopWaitingForm != null)
            {
               mpStopWaitingForm.CloseForm();
               mpStopWaitingForm.Dispose();
               mpStopWaitingForm = null;
               ActivateApplication();
            }

            // Parameters are reset before any stop event is raised below, so handlers of those
            // events already see the reset values.
            mpParametersManager.ResetAllParameters();

            // In the acquisition-photo process the stop belongs to the Aicon form's run: that form
            // is brought to the front and notified, then the process mode held in
            // mPreviousProcessMode is put back and mInternalProcess is cleared.
            if ( StaticProcessConfigurationMethods.GetProcessMode() == ProcessBase.ProcessMode.Type.AcquisitionPhotoProcess)
            {
               mpAiconForm.BringToFront();
               raise_AiconStopCompleted( pData);
               StaticConfigurableInterfaceMethods.SetProcessMode( mPreviousProcessMode);
               mInternalProcess = false;
            }
            else
            {
               // Any other process mode reports an ordinary stop completion.
               raise_StopCompleted( pData);
            }

            // Re-enables the whole form, which other handlers in this form disable while an
            // acquisition is being started or stopped.
            this.Enabled = true;
         }

         // Cleared on both paths; the sensor configuration and calibration close handlers loop on
         // this flag after calling Stop, so it must also be reset for internal stops or those
         // loops would never end.
         mRunning = false;
      }
      /// <summary>
      /// Completion callback for Halt. It repeats the state handling of a user-visible stop,
      /// clearing mAborting instead of mStopping, but does not reset parameters, close a waiting
      /// form or restore a process mode.
      /// </summary>
      private void mpHaltCallback_Notification(
         uint pData)
      {
         // Clears the abort flag first so the state change below is made with no abort pending.
         mAborting = false;
         SetGuiState(GuiState.Stopped);
         raise_HaltCompleted(pData);
         this.Enabled = true;
      }
      /// <summary>
      /// pData is read as the address of a null-terminated ANSI string that holds the native
      /// exception message.
      /// </summary>
      unsafe void mpExceptionCallback_Notification( 
         uint pData )
      {
         // Listeners are notified before any pop-up, so they learn of the exception even when
         // mShowPopUps is false.
         raise_ExceptionCaught( pData);

         if ( mShowPopUps)
         {
            // The current state is saved, all controls are disabled while the modal exception form
            // is open, and the saved state is restored after it closes.
            GuiState previousGuiState = GetGuiState();
            SetGuiState( GuiState.AllDisabled);
            ProcessGui.ExceptionForm.Show( mpResourceManager.GetString( "ConfigurationGuiFormException"),
                                           (string) Marshal.PtrToStringAnsi( new IntPtr( pData)),
                                           GetParentNativeWindow());
            SetGuiState( previousGuiState);
         }

         // A running process is stopped after any exception, whether or not the message was shown.
         if ( GetGuiState() == GuiState.Running)
         {
            Stop();
         }
      }
      /// <summary>
      /// Here pData is a SpatioCodGuiMessage value, not a pointer. Each branch handles one message
      /// and at most prepares one message box, which is shown once at the end.
      /// </summary>
      unsafe void mpGuiMessageCallback_Notification( 
         uint pData)
      {
         UtilitiesGui.MesssageBox pMessageBox = null;

         UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();

         if ( pData == (uint) SpatioCodGuiMessage.SensorUnplugged)
         {
            raise_SensorUnplugged( (uint) SpatioCodGuiMessage.SensorUnplugged);

            pMessageBox = new UtilitiesGui.MesssageBox( GetParentNativeWindow(),
                                                        mpResourceManager.GetString( "ConfigurationGuiFormSensorDisconnected"),
                                                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleError"),
                                                        MessageBoxIcon.Error);
         }
         else if ( pData == (uint) SpatioCodGuiMessage.SensorPlugged)
         {
            // When the sensor is reconnected, a scanner that exists but is not ready gets its
            // controller rebuilt through natCreateControler before listeners hear that the sensor
            // is back.
            if ( IsScannerCreated() && !IsScannerReady())
            {
               natCreateControler( mpNativeAccess);
            }

            raise_SensorPlugged( (uint) SpatioCodGuiMessage.SensorPlugged);

            pMessageBox = new UtilitiesGui.MesssageBox( GetParentNativeWindow(),
                                                        mpResourceManager.GetString( "ConfigurationGuiFormSensorReconnected"),
                                                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleMessage"),
                                                        MessageBoxIcon.Information);
         }
         else if ( pData == (uint) SpatioCodGuiMessage.ControllerUpdateRequest)
         {
            // After the user cancels once, mControlerUpdateRefused makes later update requests
            // skip the prompt and do nothing.
            if ( !mControlerUpdateRefused)
            {
               if ( MessageBox.Show( GetParentNativeWindow(),
                                     mpResourceManager.GetString( "ConfigurationGuiVersionMismatch"),
                                     UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName(),
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Question) == DialogResult.Cancel)
               {
                  mControlerUpdateRefused = true;
               }
               else
               {
                  // The stoppable waiting form is shown first. UpdateControllerWrapper is then run
                  // through StartAndWaitForCompletion, and the waiting form is closed and disposed
                  // only after that call returns.
                  mpWaitingForm = new ProcessGui.WaitingForm( true);
                  mpWaitingForm.ShowFormStoppableDialog( UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiUpdatingController"),
                                                         GetParentForm(),
                                                         true);

                  UtilitiesGui.Utilities.StartAndWaitForCompletion( new ThreadStart( UpdateControllerWrapper));

                  mpWaitingForm.CloseForm();
                  mpWaitingForm.Dispose();
                  mpWaitingForm = null;
               }
            }
         }
         else if ( pData == (uint) SpatioCodGuiMessage.OutOfMemory)
         {
            // Listeners are told before the error box is prepared; the box itself depends on
            // mShowPopUps.
            raise_OutOfMemory();

            pMessageBox = new UtilitiesGui.MesssageBox( GetParentNativeWindow(),
                                                        mpResourceManager.GetString( "ConfigurationGuiFormOutOfMemory"),
                                                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleMessage"),
                                                        MessageBoxIcon.Error);
         }
         else if ( pData == (uint) SpatioCodGuiMessage.StartRequested)
         {
            // Start and stop requests from native code call the same methods as the Start and Stop
            // buttons but leave mCommandFromConfigurationGuiForm unset. Halt has no button in this
            // form.
            Start();
         }
         else if ( pData == (uint) SpatioCodGuiMessage.StopRequested)
         {
            Stop();
         }
         else if ( pData == (uint) SpatioCodGuiMessage.HaltRequested)
         {
            Halt();
         }

         // Only the unplugged, plugged and out-of-memory messages prepare a message box, and it is
         // shown only when pop-ups are enabled. The events above are raised either way.
         if ( pMessageBox != null && mShowPopUps)
         {
            pMessageBox.Show();
         }
      }
      /// <summary>
      /// UI-thread half of the sequence-changed notification. It refreshes the tracker's sequence
      /// data from the tracking-model target and coded-feature node names, using
      /// mNeedTrackingForceClear as set by the overload below, then requests an update.
      /// </summary>
      private void mpSequenceChangedCallback_Notification()
      {
         mpTrackerManagerGui.UpdateSequenceData( GetStringManager().GetTrackingModelTargetNodeName(),
                                                 GetStringManager().GetCodedFeatureNodeName(),
                                                 mNeedTrackingForceClear,
                                                 true);
         raise_UpdateRequested( false);
      }
      /// <summary>
      /// Entry point for the native callback, which can arrive on a thread other than the UI
      /// thread.
      /// </summary>
      private void mpSequenceChangedCallback_Notification( 
         uint pData)
      {
         // Any non-zero pData asks for a forced tracking clear: 0 gives false, while 1 or 7 both
         // give true.
         mNeedTrackingForceClear = (pData!= 0);

         // Invoke waits for the UI-thread overload to finish, so that overload reads the flag
         // stored just above, and this method returns only after the tracker data has been
         // updated.
         if ( this.InvokeRequired)
         {
            this.Invoke( new MethodInvoker( mpSequenceChangedCallback_Notification))
                                            ;
         }
         else
         {
            mpSequenceChangedCallback_Notification();
         }
      }
      /// <summary>
      /// pData is ignored; the tracker GUI refreshes its model data directly on the calling thread.
      /// </summary>
      private void mpModelChangedCallback_Notification( 
         uint pData)
      {
         mpTrackerManagerGui.UpdateModelData();
      }

      //--------------------------------------------------------------------------
      // Events
      //--------------------------------------------------------------------------
      private void mpNewSessionButton_Click( 
         object sender, 
         EventArgs e)
      {
         CreateSessionFromDefaultTemplates();
      }
      /// <summary>
      /// Loading a session discards unsaved changes, so the user must confirm when
      /// mConfigurationChanged is set. With no changes, short-circuit evaluation skips the prompt
      /// entirely. The same guard comes before each template open or create handler below.
      /// </summary>
      private void mpSessionFileLoadButton_Click( 
         object sender, 
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
              MessageBox.Show( this,
                               mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                               MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Question) == DialogResult.OK)
         {
            LoadSessionFile( null, 
                             true, null);
         }
      }
      /// <summary>
      /// Saving discards nothing, so the save handlers ask for no confirmation.
      /// </summary>
      private void mpSessionFileSaveButton_Click( 
         object sender, 
         EventArgs e)
      {
         SaveSessionFile( null);
      }

      private void mpOpenScannerTemplateButton_Click(
         object sender,
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
               MessageBox.Show( this,
                                mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                                UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                                 MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Question) == DialogResult.OK)
         {
            ConfigureSessionWithScannerTemplate( null,
                                                 true);
         }
      }
      private void mpBlankScannerTemplateButton_Click(
         object sender,
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
              MessageBox.Show( this,
                               mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                               MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Question) == DialogResult.OK)
         {
            CreateScannerTemplate();
         }
      }
      private void mpSaveScannerTemplateButton_Click(
         object sender,
         EventArgs e)
      {
         SaveScannerTemplate( null);
      }

      private void mpBlankTrackerTemplateButton_Click(
         object sender, 
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
              MessageBox.Show( this,
                               mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                               MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Question) == DialogResult.OK)
         {
            CreateTrackerTemplate();
         }
      }
      private void mpOpenTrackerTemplateButton_Click(
         object sender,
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
               MessageBox.Show( this,
                                mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                                UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                                 MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Question) == DialogResult.OK)
         {
            ConfigureSessionWithTrackerTemplate( null,
                                                 true);
         }
      }
      private void mpSaveTrackerTemplateButton_Click(
         object sender,
         EventArgs e)
      {
         SaveTrackerTemplate( null);
      }

      private void mpBlankPhotogrammetryTemplateButton_Click( 
         object    sender, 
         EventArgs e)
      {
         if ( !mConfigurationChanged ||
              MessageBox.Show( this,
                               mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"),
                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                               MessageBoxButtons.OKCancel,
                               MessageBoxIcon.Question) == DialogResult.OK)
         {
            CreatePhotogrammetryTemplate();
         }
      }
      private void mpOpenPhotogrammetryTemplateButton_Click( 
         object   sender, 
         EventArgs e)
      {
         if (!mConfigurationChanged ||
              MessageBox.Show( this, 
                               mpResourceManager.GetString( "ConfigurationGuiFormSessionNotSaved"), 
                               UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                               MessageBoxButtons.OKCancel, 
                               MessageBoxIcon.Question) == DialogResult.OK)
         {
            ConfigureSessionWithPhotogrammetryTemplate( null, true);
         }
      }
      private void mpSavePhotogrammetryTemplateButton_Click( 
         object    sender, 
         EventArgs e)
      {
         SavePhotogrammetryTemplate( null);
      }

      /// <summary>
      /// Each change handler passes null, then selects the scanner tab unconditionally, whatever
      /// the change method did.
      /// </summary>
      private void mpAcquisitionProcessChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangeAcquisitionProcess( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }
      private void mpImageProcessingProcessChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangeImageProcessingProcess( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }
      private void mpPositioningProcessChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangePositioningProcess( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }
      private void mpCurveReconstructionProcessChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangeCurveReconstructionProcess( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }
      private void mpSurfaceReconstructionProcessChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangeSurfaceReconstructionProcess( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }
      private void mpSensorParametersChangeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         ChangeSensorParameters( null);
         mpMainControl.SelectedTab = mpScannerTabPage;
      }

      /// <summary>
      /// Imports need an existing scanner; without one the click does nothing. FilterIndex 1
      /// selects the first filter of the template dialog, because OpenFileDialog filter indices
      /// start at 1.
      /// </summary>
      private void mpAcquisitionProcessImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = ( int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportAcquisition( openFileDialog.FileName);
               // The working folder is updated from the chosen file only after the import, and
               // only when the dialog returned OK. A cancelled dialog leaves the folder and the
               // selected tab as they were.
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      private void mpImageProcessingProcessImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = (int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportImageProcessing( openFileDialog.FileName);
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      private void mpPositioningProcessImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = (int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportPositioning( openFileDialog.FileName);
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      private void mpCurveReconstructionProcessImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = (int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportCurveReconstruction( openFileDialog.FileName);
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      private void mpSurfaceReconstructionProcessImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = (int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportSurfaceReconstruction( openFileDialog.FileName);
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      private void mpSensorParametersImportButton_Click(
         object sender,
         EventArgs e)
      {
         if ( IsScannerCreated())
         {
            OpenFileDialog openFileDialog = UtilitiesGui.FileAccessControl.Instance().GetTemplateOpenDialog();
            openFileDialog.FilterIndex = (int) 1;

            if ( ProcessGui.ModalDialog.ShowModalDialog( openFileDialog, GetParentNativeWindow()) == DialogResult.OK)
            {
               ImportSensorParameters( openFileDialog.FileName);
               UtilitiesGui.FileAccessControl.Instance().SetCurrentWorkingFolder( openFileDialog.FileName);
               mpMainControl.SelectedTab = mpScannerTabPage;
            }
         }
      }
      /// <summary>
      /// When mUpdatingInterface is false, the value change counts as a user edit: the buffer
      /// length is marked as changed, and Apply and Restore become available.
      /// </summary>
      private void mpBufferLengthUpDown_ValueChanged( 
         object sender, 
         EventArgs e)
      {
         if ( !mUpdatingInterface)  
         {
            mBufferLengthChanged = true;
            mpApplyButton.Enabled = true;
            mpRestoreButton.Enabled = true;
         }
      }
      /// <summary>
      /// Runs on each tick of the buffer status timer, which VisibleChanged starts when the form is
      /// shown and stops when it is hidden.
      /// </summary>
      private void mpBufferStatusTimer_Tick( 
         object sender, 
         EventArgs e)
      {
         unsafe
         {
            if ( IsScannerCreated())
            {
               // Each pair reads a 32-bit unsigned value at byte offset 48 from one native buffer
               // structure of this sensor context and shows it on that buffer's progress bar. The
               // cast to int makes values above int.MaxValue negative (0x80000000 becomes
               // -2147483648), and Math.Max turns them into 0.
               uint imageArrayBufferMaxLength            = *((uint*) new IntPtr( StaticBufferAccessMethods.GetImageArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpImageArrayBufferProgressBar.Value       = Math.Max( 0, (int) imageArrayBufferMaxLength);

               uint curve2dArrayBufferMaxLength          = *((uint*) new IntPtr( StaticBufferAccessMethods.GetCurve2dArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpCurve2dArrayBufferProgressBar.Value     = Math.Max( 0, (int) curve2dArrayBufferMaxLength);
   
               uint positioning2dFeaturesArrayBufferMaxLength = *((uint*)new IntPtr( StaticBufferAccessMethods.GetPositioning2dFeaturesArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpPositioning2dFeaturesArrayBufferProgressBar.Value = Math.Max( 0, (int) positioning2dFeaturesArrayBufferMaxLength);

               uint image3dArrayBufferMaxLength          = *((uint*) new IntPtr( StaticBufferAccessMethods.Get3dImageArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mp3dImageArrayBufferProgressBar.Value     = Math.Max( 0, (int) image3dArrayBufferMaxLength);

               uint pose3dArrayBufferMaxLength           = *((uint*) new IntPtr( StaticBufferAccessMethods.GetPose3dArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpPose3dArrayBufferProgressBar.Value      = Math.Max( 0, (int) pose3dArrayBufferMaxLength);

               uint image3dCopyArrayBufferMaxLength      = *((uint*) new IntPtr( StaticBufferAccessMethods.Get3dImageCopyArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mp3dImageCopyArrayBufferProgressBar.Value = Math.Max( 0, (int) image3dCopyArrayBufferMaxLength);

               uint curve3dArrayBufferMaxLength          = *((uint*) new IntPtr( StaticBufferAccessMethods.GetCurve3dArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpCurve3dArrayBufferProgressBar.Value     = Math.Max( 0, (int) curve3dArrayBufferMaxLength);

               uint image3dTransformedArrayBufferMaxLength = *((uint*) new IntPtr( StaticBufferAccessMethods.GetTransformed3dImageArrayBuffer(mpSensorCtxId).Ptr.ToInt64() +48));
               mpTransformed3dImageArrayBufferProgressBar.Value = Math.Max( 0, (int) image3dTransformedArrayBufferMaxLength);

               uint scanCommandArrayBufferMaxLength      = *((uint*) new IntPtr( StaticBufferAccessMethods.GetScanCommandArrayBuffer(mpSensorCtxId).Ptr.ToInt64() + 48));
               mpScanCommandArrayBufferProgressBar.Value = Math.Max( 0, (int) scanCommandArrayBufferMaxLength);
            }
            else
            {
               // With no scanner there are no buffers to read, so every bar is reset to 0.
               mpImageArrayBufferProgressBar.Value = 0;
               mpCurve2dArrayBufferProgressBar.Value = 0;
               mpPositioning2dFeaturesArrayBufferProgressBar.Value = 0;
               mp3dImageArrayBufferProgressBar.Value = 0;
               mpPose3dArrayBufferProgressBar.Value = 0;
               mp3dImageCopyArrayBufferProgressBar.Value = 0;
               mpCurve3dArrayBufferProgressBar.Value = 0;
               mpTransformed3dImageArrayBufferProgressBar.Value = 0;
               mpScanCommandArrayBufferProgressBar.Value = 0;
            }
         }
      }

      /// <summary>
      /// Maps the combo index to a process mode: 0 Normal, 1 AcquisitionOnly, 2 PositioningOnly, 3
      /// CalibrationTarget, 4 SensorCalibration, 5 SensorConfiguration, 6 Photo, 7
      /// AcquisitionPhotoOnly. Any other index, such as -1 when nothing is selected, changes
      /// nothing.
      /// </summary>
      private void mpProcessModeComboBox_SelectedIndexChanged( 
         object sender, 
         EventArgs e)
      {
         if ( mpProcessModeComboBox.SelectedIndex == 0)
         {
            SetProcessMode( ProcessMode.Normal);
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 1)
         {
            SetProcessMode( ProcessMode.AcquisitionOnly);
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 2)
         {
            // PositioningOnly and CalibrationTarget need at least one supported positioning
            // feature type. When the count is 0, the current mode from GetProcessMode() is set
            // again, so the requested mode is not entered.
            if ( GetParametersManager().GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0)
            {
               SetProcessMode( ProcessMode.PositioningOnly);
            }
            else
            {
               SetProcessMode( GetProcessMode());
            }
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 3)
         {
            if ( GetParametersManager().GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0)
            {
               SetProcessMode( ProcessMode.CalibrationTarget);
            }
            else
            {
               SetProcessMode( GetProcessMode());
            }
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 4)
         {
            SetProcessMode( ProcessMode.SensorCalibration);
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 5)
         {
            SetProcessMode( ProcessMode.SensorConfiguration);
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 6)
         {
            SetProcessMode( ProcessMode.Photo);
         }
         else if ( mpProcessModeComboBox.SelectedIndex == 7)
         {
            SetProcessMode( ProcessMode.AcquisitionPhotoOnly);
         }

      }
      private void mpApplyButton_Click( 
         object sender, 
         EventArgs e)
      {
         ApplyChange();
      }
      private void mpRestoreButton_Click( 
         object sender, 
         EventArgs e)
      {
         // Restore applies nothing; it only refreshes the controls through UpdateInterface.
         UpdateInterface();
      }
      private void mpDefaultsButton_Click( 
         object sender, 
         EventArgs e)
      {
         // Defaults are offered only when a scanner exists and the user confirms. Each component
         // that has been created (scanner, tracker, photogrammetry) is then restored for this
         // sensor context, and the controls are refreshed afterwards.
         if ( IsScannerCreated() && MessageBox.Show( this, 
                                                     mpResourceManager.GetString( "ConfigurationGuiFormRestoreDefault"), 
                                                     UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString( "ConfigurationGuiFormMessageTitleWarning"),
                                                     MessageBoxButtons.OKCancel, 
                                                     MessageBoxIcon.Question) == DialogResult.OK)
         {
            if ( IsScannerCreated())
            {
               natRestoreDefaultParameters( mpSensorCtxId, false);
            }
            if ( IsTrackerCreated())
            {
               natRestoreTrackerDefaultParameters( mpSensorCtxId);
            }
            if ( IsPhotogrammetryCreated())
            {
               natRestorePhotogrammetryDefaultParameters( mpSensorCtxId, false);
            }

            UpdateInterface();
         }
      }
      private void mpOkButton_Click( 
         object sender, 
         EventArgs e)
      {
         // OK applies changes through the same path as the Apply button and then hides the form;
         // Cancel only hides it, so unapplied edits are not sent.
         mpApplyButton_Click( sender, e);
         this.Hide();
      }
      private void mpCancelButton_Click(
         object sender, 
         EventArgs e)
      {
         this.Hide();
      }

      private void mpProcessStepButton_Click( 
         object    sender, 
         EventArgs e)
      {
         Step();
      }
      private void mpProcessStartButton_Click( 
         object    sender, 
         EventArgs e)
      {
         // Marks that the command came from this form's own button rather than from a native
         // request; the stop button sets the same flag.
         mCommandFromConfigurationGuiForm = true;
         Start();
      }
      private void mpProcessSuspendButton_Click( 
         object    sender, 
         EventArgs e)
      {
         Suspend();
      }
      private void mpProcessResumeButton_Click( 
         object    sender, 
         EventArgs e)
      {
         Resume();
      }
      private void mpProcessStopButton_Click( 
         object    sender, 
         EventArgs e)
      {
         mCommandFromConfigurationGuiForm = true;
         Stop();
      }
      private void mpProcessResetButton_Click( 
         object    sender, 
         EventArgs e)
      {
         Reset();
      }

      /// <summary>
      /// Closing the sensor configuration form ends any run the form started internally. Stop is
      /// called, then DoEvents pumps messages until the flush callback clears mRunning, and only
      /// then is mInternalStart cleared; clearing it earlier would send the flush callback down the
      /// user-visible stop path.
      /// </summary>
      private void mpSensorConfigurationForm_FormClosed() 
      {
         ActivateApplication();

         if ( mInternalStart)
         {
            Stop();
            do
            {
               Application.DoEvents();
            }
            while ( mRunning);
            mInternalStart = false;
         }

         // The process mode saved in mPreviousProcessMode is restored only after any internal run
         // has finished.
         StaticConfigurableInterfaceMethods.SetProcessMode( mPreviousProcessMode);
         mInternalProcess = false;

         UpdateInterface();
         mpSensorConfigurationForm.Visible = false;
         EnableGuiState();

         raise_SensorConfigurationFormClosed();
      }
      /// <summary>
      /// Same sequence as the sensor configuration close handler, applied to the calibration form
      /// and its own closed event.
      /// </summary>
      private void mpSensorCalibrationForm_FormClosed()
      {
         ActivateApplication();

         if ( mInternalStart)
         {
            Stop();
            do
            {
               Application.DoEvents();
            }
            while ( mRunning);
            mInternalStart = false;
         }

         StaticConfigurableInterfaceMethods.SetProcessMode( mPreviousProcessMode);
         mInternalProcess = false;

         UpdateInterface();
         mpSensorCalibrationForm.Visible = false;
         EnableGuiState();

         raise_SensorCalibrationFormClosed();
      }
      /// <summary>
      /// Unlike the two close handlers above, this one neither stops a run nor restores the process
      /// mode; the acquisition-photo branch of the flush callback does that. pModelAccepted is
      /// marshaled as a one-byte boolean and is passed to listeners before the GUI state is
      /// re-enabled.
      /// </summary>
      private void mpAiconForm_FormClosed(
         [MarshalAs( UnmanagedType.U1)] bool pModelAccepted)
      {
         ActivateApplication();

         UpdateInterface();
         mpAiconForm.Visible = false;
         raise_AiconFormClosed( pModelAccepted);
         EnableGuiState();
      }

      void mpParametersManager_UserParametersUpdated()
      {
         this.Update();
      }
      /// <summary>
      /// Reloads the texture only when a texture view form exists.
      /// </summary>
      private void mpParametersManager_TextureContrastBrightnessApplied()
      {
         if ( mpViewTextureForm != null)
         {
            mpViewTextureForm.LoadTexture();
         }
      }

      private void mpViewTextureForm_ViewTextureFormHide()
      {
         raise_ViewTextureFormClosed();
      }

      /// <summary>
      /// Writes the current configuration into the tracker template natively, then saves the
      /// template to disk only when a template file name is known; otherwise only the template in
      /// memory changes.
      /// </summary>
      private void mpTrackerManagerGui_UpdateTemplateWithConfigurationRequested(
         Form ppOwner)
      {
         natUpdateTrackerTemplateWithConfiguration( mpSensorCtxId, 0);
         if ( mpTrackerTemplateFileName != null)
         {
            SaveTrackerTemplate( mpTrackerTemplateFileName);
         }
      }
      private void mpTrackerManagerGui_UpdateConfigurationWithTemplateRequested(
         Form ppOwner)
      {
         natUpdateTrackerConfigurationWithTemplate( mpSensorCtxId);
      }
      /// <summary>
      /// Each tracker activity's start event enters its own GUI state, and each stop event returns
      /// to the previous state through ResetGuiState.
      /// </summary>
      private void mpTrackerManagerGui_ProbingStartedEvent()
      {
         ResetGuiState();
      }
      private void mpTrackerManagerGui_ProbingStoppedEvent()
      {
         ResetGuiState();
      }
      private void mpTrackerManagerGui_TrackerCalibrationStartedEvent()
      {
         SetGuiState(GuiState.TrackerCalibration);
      }
      private void mpTrackerManagerGui_TrackerCalibrationStoppedEvent()
      {
         ResetGuiState();
      }
      private void mpTrackerManagerGui_ProbeCalibrationStartedEvent()
      {
         SetGuiState(GuiState.ProbeCalibration);
      }
      private void mpTrackerManagerGui_ProbeCalibrationStoppedEvent()
      {
         ResetGuiState();
      }
      private void mpTrackerManagerGui_RigidBodyCreationStartedEvent(
         TrackerGui.RigidBodyCreationMode pRigidBodyCreationMode)
      {
         SetGuiState(GuiState.RigidBodyCreation);
         // The selection manager's display follows the creation mode; creation modes other than
         // DetectFeatures and DetectModel leave the display type as it was.
         switch (pRigidBodyCreationMode)
         {
         case TrackerGui.RigidBodyCreationMode.DetectFeatures:
            mpSelectionManager.SetDisplayType( DisplayType.Features);
            break;
         case TrackerGui.RigidBodyCreationMode.DetectModel:
            mpSelectionManager.SetDisplayType(DisplayType.TrackingModels);
            break;
         }
      }
      private void mpTrackerManagerGui_TrackingStartedEvent()
      {
         SetGuiState(GuiState.Tracking);
      }
      private void mpTrackerManagerGui_TrackingStoppedEvent()
      {
         ResetGuiState();
      }
      private void mpTrackerManagerGui_UpdateRequestedEvent()
      {
         raise_UpdateRequested( false);
      }
      /// <summary>
      /// pDisable is marshaled as a one-byte boolean: true disables the GUI state, false enables
      /// it.
      /// </summary>
      private void mpTrackerManagerGui_UpdateGuiStateEvent(
         [MarshalAs( UnmanagedType.U1)] bool pDisable)
      {
         if ( pDisable)
         {
            DisableGuiState();
         }
         else
         {
            EnableGuiState();
         }
      }

      private void mpPhotogrammetryManagerGui_PhotogrammetryStarted() 
      {
         mpSelectionManager.SetDisplayType( DisplayType.Photogrammetry);
         ResetGuiState();
      }
      /// <summary>
      /// The form and the GUI state stay disabled from an acquisition start or stop request until
      /// the matching completion, which re-enables them in reverse order. Both stop steps also
      /// request an update.
      /// </summary>
      private void mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartRequested()
      {
         this.Enabled = false;
         DisableGuiState();
      }
      private void mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStartCompleted() 
      {
         EnableGuiState();
         this.Enabled = true;
      }
      private void mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopRequested()
      {
         this.Enabled = false;
         DisableGuiState();
         raise_UpdateRequested( false);
      }
      private void mpPhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted() 
      {
         EnableGuiState();
         this.Enabled = true;
         raise_UpdateRequested( false);
      }
      /// <summary>
      /// Same pattern as the tracker template: the photogrammetry template is updated from the
      /// configuration natively, then saved only when a file name is known.
      /// </summary>
      unsafe private void mpPhotogrammetryManagerGui_UpdateTemplateWithConfigurationRequested()
      {
         unsafe
         {
            StaticPhotogrammetryIOMethods.UpdatePhotogrammetryTemplateWithConfiguration( mpSensorCtxId, 0);
            if ( mpPhotogrammetryTemplateFileName != null)
            {
               SavePhotogrammetryTemplate( mpPhotogrammetryTemplateFileName);
            }
         }
      }
      private void mpPhotogrammetryManagerGui_UpdateRequested()
      {
          raise_UpdateRequested( false);
      }

      /// <summary>
      /// The five process GUIs update their results and the buffer timer runs only while the form
      /// is visible. Showing the form also selects the first tab, refreshes the controls and clears
      /// the results.
      /// </summary>
      private void ConfigurationGuiForm_VisibleChanged(
         object sender, 
         EventArgs e)
      {
         if ( this.Visible)
         {
            if ( IsScannerCreated())
            {
               mpAcquisitionGui.ActivateUpdateResults();
               mpImageProcessingGui.ActivateUpdateResults();
               mpPositioningGui.ActivateUpdateResults();   
               mpCurveReconstructionGui.ActivateUpdateResults();
               mpSurfaceReconstructionGui.ActivateUpdateResults();
            }

            mpMainControl.SelectedIndex = 0;

            UpdateInterface();
            ResetResults();
            mpBufferStatusTimer.Start();
         }
         else
         {
            if ( IsScannerCreated())
            {
               mpAcquisitionGui.DeactivateUpdateResults();
               mpImageProcessingGui.DeactivateUpdateResults();
               mpPositioningGui.DeactivateUpdateResults();   
               mpCurveReconstructionGui.DeactivateUpdateResults();
               mpSurfaceReconstructionGui.DeactivateUpdateResults();
            }

            mpBufferStatusTimer.Stop();
         }
      }
      /// <summary>
      /// Closing is cancelled and the form is hidden instead, so it keeps its state and can be
      /// shown again. Hiding raises VisibleChanged, which stops the timer and the result updates.
      /// </summary>
      private void ConfigurationGuiForm_Closing(
         object sender, 
         System.ComponentModel.CancelEventArgs e)
      {
         e.Cancel = true;
         this.Hide();
      }
   }
}
