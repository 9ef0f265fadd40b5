/*
 * Hosts the acquisition process's settings as a WinForms user control bound to a native
 * AcquisitionHandyScan pointer. The constructor lays out the designer controls and adds a tab and
 * image display for each camera after camera 0. It then shows or hides option groups by board type
 * and creates the camera properties form. AttachProcess must follow construction: it hands the
 * pointer to that form, and UpdateFrameState reads the frame state through native calls on it.
 * Edits in the controls or in the camera form end in ParametersChanged, which carries no values.
 * Dispose stops the timer and releases the form and the displays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProcessGui;
// using Utilities; (no such namespace: nothing of it is used here)

namespace AcquisitionHandyScanGui
{
    unsafe public partial class AcquisitionHandyScanGuiControl : UserControl
    {
        /// <summary>
        /// Raised with no arguments whenever a setting changes here or in the camera properties
        /// form, so subscribers must read the values from the controls themselves.
        /// </summary>
        public event ParametersChangedDelegate ParametersChanged;
        protected void raise_ParametersChanged() { if (ParametersChanged != null) { ParametersChanged(); } } 

        public event PreviewModeChangedDelegate PreviewModeChanged;
        /// <summary>
        /// Passes the flag on only when there are subscribers; with none it does nothing.
        /// </summary>
        protected void raise_PreviewModeChanged(bool value)
        {
            if (PreviewModeChanged != null) { PreviewModeChanged(value); }
        }

		/// <summary>
		/// Native process pointer: null until AttachProcess and again after Dispose, and
		/// UpdateFrameState tests it before each native call.
		/// </summary>
		private AcquisitionHandyScan* mpProcess;
        /// <summary>
        /// Set while the serial-number combo box is filled from the list selection, so the combo's
        /// change handlers neither copy the text back nor raise ParametersChanged.
        /// </summary>
        private bool mUpdating;
        private int mTemparatureCount;
        private double mTemparatureAccumulator;
		
		private AcquisitionHandyScanCameraForm mpAcquisitionHandyScanCameraForm;

        /// <summary>
        /// If any step throws, the catch disposes the base control to release what was already
        /// created and rethrows, so the caller never receives a half-built control.
        /// </summary>
        public AcquisitionHandyScanGuiControl()
        {
            mpProcess = null;
            mUpdating = false;
            mpAcquisitionHandyScanCameraForm = null;            

            try
            {            
                InitializeComponent();

                // Add dynamic controls
                mpCameraTabControl.SuspendLayout();
                // Both arrays have one slot per camera as given by MPA_HANDYSCAN_CAMERAS; slot 0
                // reuses the designer's tab and display, and the loop fills the remaining slots.
                mpCameraTabPage = new TabPage[(int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS]; 
                mpCameraImageDisplay = new ImageDisplay.ImageDisplayControl[(int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS];
                mpCameraTabPage[0] = mpCamera0TabPage;
                mpCameraImageDisplay[0] = mpCamera0ImageDisplay;
                // Each new tab copies camera 0's location and size, and each new display copies
                // its look. The custom numeric formats replace the 0 or # placeholder with i, so i
                // = 2 gives the tab name mpCamera2TabPage, the text Camera 2 and the display name
                // mpCamera2ImageDisplay.
                for (int i = 1; i < (int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS; i++)
                {
                    TabPage tTabPage = new TabPage();
                    ImageDisplay.ImageDisplayControl tImageDisplayControl = new ImageDisplay.ImageDisplayControl();
                    mpCameraTabPage[i] = tTabPage;
                    mpCameraImageDisplay[i] = tImageDisplayControl;
                    tTabPage.SuspendLayout();
                    mpCameraTabControl.Controls.Add(tTabPage);
                    tTabPage.Controls.Add(tImageDisplayControl);
                    //
                    // mpCameraTabPage
                    //
                    tTabPage.Location = this.mpCamera0TabPage.Location;
                    tTabPage.Name = i.ToString("mpCamera0TabPage");
                    tTabPage.Size = this.mpCamera0TabPage.Size;
                    tTabPage.TabIndex = 1;
                    tTabPage.Text = i.ToString("Camera 0");
                    tTabPage.Visible = false;
                    //
                    // mpCameraImageDisplay
                    //
                    tImageDisplayControl.BackColor = this.mpCamera0ImageDisplay.BackColor;
                    tImageDisplayControl.Location = this.mpCamera0ImageDisplay.Location;
                    tImageDisplayControl.Name = i.ToString("mpCamera#ImageDisplay");
                    tImageDisplayControl.ShowGrid = this.mpCamera0ImageDisplay.ShowGrid;
                    tImageDisplayControl.ShowHorizontalScrollBar = this.mpCamera0ImageDisplay.ShowHorizontalScrollBar;
                    tImageDisplayControl.ShowSelectMenu = this.mpCamera0ImageDisplay.ShowSelectMenu;
                    tImageDisplayControl.ShowVerticalScrollBar = this.mpCamera0ImageDisplay.ShowVerticalScrollBar;
                    tImageDisplayControl.ShowZoomValue = this.mpCamera0ImageDisplay.ShowZoomValue;
                    tImageDisplayControl.Size = this.mpCamera0ImageDisplay.Size;
                    tImageDisplayControl.TabIndex = 1;
                    tImageDisplayControl.ZoomPropertyEnabled = this.mpCamera0ImageDisplay.ZoomPropertyEnabled;
                    tImageDisplayControl.ResumeLayout(false);
                }
                mpCameraTabControl.ResumeLayout(false);
                // Runs over all slots, camera 0 included, refreshing each display with a null
                // image at 640 by 480 and zoom fit set to false.
                for (int i = 0; i < (int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS; i++)
                {
                    mpCameraImageDisplay[i].RefreshDisplay(null,640,480);
                    mpCameraImageDisplay[i].SetZoomFit(false);
                }

                // The Devices and Trigger groups appear only for board type 1 and Aicon only for
                // type 3, while Internal Trigger follows its own native flag.
                mpDevicesExpando.Visible = (NativeMethods.AcquisitionHandyScan.HANDYSCAN_BOARD_TYPE == 1);
                mpTriggerExpando.Visible = (NativeMethods.AcquisitionHandyScan.HANDYSCAN_BOARD_TYPE == 1);
                mpInternalTriggerExpando.Visible = (NativeMethods.AcquisitionHandyScan.MPI_HANDYSCAN_INTERNAL_TRIGGER == 1);
                mpAiconExpando.Visible = (NativeMethods.AcquisitionHandyScan.HANDYSCAN_BOARD_TYPE == 3);
                					
				// Create supporting forms
				mpAcquisitionHandyScanCameraForm = new AcquisitionHandyScanCameraForm();
				// Changes made in the camera properties form are forwarded as this control's
				// ParametersChanged.
				mpAcquisitionHandyScanCameraForm.ParametersChanged += new ProcessGui.ParametersChangedDelegate(mpAcquisitionHandyScanCameraForm_ParametersChanged);

                // Average temparature initialization
                mTemparatureCount = 0;
                mTemparatureAccumulator = 0;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// With disposing true, cleanup runs inside try with base.Dispose in finally, so the base
        /// is released even if a step throws. The camera form is closed, disposed and its reference
        /// cleared, while the native pointer is only set to null here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {               
                try
                {
                    // Stop Update Timer
                    mpUpdateInterfaceTimer.Stop();

                    // Destroy supplemental forms
                    if (mpAcquisitionHandyScanCameraForm != null) mpAcquisitionHandyScanCameraForm.Close();
                    if (mpAcquisitionHandyScanCameraForm != null) mpAcquisitionHandyScanCameraForm.Dispose(); mpAcquisitionHandyScanCameraForm = null;

                    // Close and destroy native resources
                    for (int i = 0; i < (int)NativeMethods.AcquisitionHandyScan.Constants.MPA_HANDYSCAN_CAMERAS; i++)
                    {
                        // Covers camera 0 as well, since slot 0 holds the designer display.
                        if (mpCameraImageDisplay[i] != null) mpCameraImageDisplay[i].Dispose(); 
                    }

                    // Detach from the process
                    mpProcess = null;

                    // Free components
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        #region Public Members
        /// <summary>
        /// Must be called after the constructor, which creates the camera form that receives the
        /// same pointer; passing null leaves UpdateFrameState showing an empty red box.
        /// </summary>
        public void AttachProcess(AcquisitionHandyScan* ppProcess)
        {
            mpProcess = ppProcess;
			
			mpAcquisitionHandyScanCameraForm.AttachProcess(mpProcess);
        }
        public void UpdateStatus(string ppStatus)
        {
            mpStatusTextBox.Text = ppStatus;
        }
        /// <summary>
        /// Reads the frame state's name and value from the native process. Normal shows green with
        /// black text, and Rejected and Drop use the system colours. Any other state, or no
        /// attached process, shows red with white text.
        /// </summary>
        public void UpdateFrameState()
        {
            if (mpProcess != null)
            {
                // new string(char*) copies characters up to the first null character, so the
                // native name must be null-terminated.
                mpFrameStateTextBox.Text = new string(CHAR_FrameStateName(mpProcess));

                switch (CHAR_FrameState(mpProcess))
                {
                    case AcquisitionHandyScan.FrameState.Type.Normal:
                        mpFrameStateTextBox.BackColor = Color.FromArgb(0, 255, 0);
                        mpFrameStateTextBox.ForeColor = Color.FromArgb(0, 0, 0);
                        break;
                    case AcquisitionHandyScan.FrameState.Type.Rejected:
                        mpFrameStateTextBox.BackColor = SystemColors.Control;
                        mpFrameStateTextBox.ForeColor = SystemColors.WindowText;
                        break;
                    case AcquisitionHandyScan.FrameState.Type.Drop:
                        mpFrameStateTextBox.BackColor = SystemColors.Control;
                        mpFrameStateTextBox.ForeColor = SystemColors.WindowText;
                        break;
                    default:
                        mpFrameStateTextBox.BackColor = Color.FromArgb(255, 0, 0);
                        mpFrameStateTextBox.ForeColor = Color.FromArgb(255, 255, 255);
                        break;
                }
            }
            else
            {
                mpFrameStateTextBox.Text = @"";
                mpFrameStateTextBox.BackColor = Color.FromArgb(255, 0, 0);
                mpFrameStateTextBox.ForeColor = Color.FromArgb(255, 255, 255);
            }
        }
        
        #endregion
		
		#region Expanded Forms event handlers
		private void mpAcquisitionHandyScanCameraForm_ParametersChanged()
		{
			raise_ParametersChanged();	
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Shared by the save, lighting, automatic lighting and strobing boxes, the image range
		/// boxes, the trigger mode, internal trigger fields, synchronization mode, frame rate, file
		/// format and photo path, so any change in them raises ParametersChanged.
		/// </summary>
		private void ControlValueChanged(object sender, System.EventArgs e)
        {            
            raise_ParametersChanged();
        }

        /// <summary>
        /// Only an OK result updates the path box and raises ParametersChanged; any other result
        /// leaves both untouched.
        /// </summary>
        private void mpBrowseButton_Click(object sender, EventArgs e)
        {
            if (ModalDialog.ShowModalDialog(mpImageFileSaveDialog, ParentForm) == DialogResult.OK)
            {
                mpPathTextBox.Text = mpImageFileSaveDialog.FileName;
                raise_ParametersChanged();
            }
        }

        /// <summary>
        /// Shows the position as a fraction of Maximum. With Maximum 100 and Value 37, lPower is
        /// 0.37, and the "0 %" format multiplies by 100 to give 37 %.
        /// </summary>
        private void mpLaserPowerTrackBar_Scroll(object sender, EventArgs e)
        {
            double lPower = (double)mpLaserPowerTrackBar.Value / (double)mpLaserPowerTrackBar.Maximum;

            mpLaserPowerTextBox.Text = lPower.ToString(@"0 %");
            raise_ParametersChanged();
        }
        /// <summary>
        /// Same percentage display as the laser track bar, applied to lighting power.
        /// </summary>
        private void mpLightingPowerTrackBar_Scroll(object sender, EventArgs e)
        {
            double lPower = (double)mpLightingPowerTrackBar.Value / (double)mpLightingPowerTrackBar.Maximum;

            mpLightingPowerTextBox.Text = lPower.ToString(@"0 %");
            raise_ParametersChanged();
        }

        /// <summary>
        /// Copies the selected row's serial number from the second column into the combo box under
        /// mUpdating, so the combo's handlers ignore it; with no selection the combo is left as is.
        /// </summary>
        private void mpCameraSerialNumberListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mpCameraSerialNumberListView.SelectedIndices.Count >= 1)
            {
                int lIndex = mpCameraSerialNumberListView.SelectedIndices[0];
                mUpdating = true;
                mpCameraSerialNumberComboBox.Text = mpCameraSerialNumberListView.Items[lIndex].SubItems[1].Text;
                mUpdating = false;
            }
        }
        private void mpCameraSerialNumberListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            raise_ParametersChanged();
        }

        /// <summary>
        /// A user edit of the combo text is written into the selected row's S/N column and
        /// announced; nothing happens with no row selected or while mUpdating is set.
        /// </summary>
        private void mpCameraSerialNumberComboBox_TextUpdate(object sender, EventArgs e)
        {
            if (!mUpdating && mpCameraSerialNumberListView.SelectedIndices.Count >= 1)
            {
                int lIndex = mpCameraSerialNumberListView.SelectedIndices[0];
                mpCameraSerialNumberListView.Items[lIndex].SubItems[1].Text = mpCameraSerialNumberComboBox.Text;
                raise_ParametersChanged();
            }
        }
        /// <summary>
        /// Same as TextUpdate, for a choice made from the drop-down list.
        /// </summary>
        private void mpCameraSerialNumberComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mUpdating && mpCameraSerialNumberListView.SelectedIndices.Count >= 1)
            {
                int lIndex = mpCameraSerialNumberListView.SelectedIndices[0];
                mpCameraSerialNumberListView.Items[lIndex].SubItems[1].Text = mpCameraSerialNumberComboBox.Text;
                raise_ParametersChanged();
            }
        }

        /// <summary>
        /// Shows and brings forward the single form created in the constructor rather than making a
        /// new one.
        /// </summary>
        private void mpCameraPropertiesButton_Click(System.Object sender, System.EventArgs e)
        {
            // Show the form
			mpAcquisitionHandyScanCameraForm.Visible = true;
			mpAcquisitionHandyScanCameraForm.BringToFront();
        }
        private void mpLogGui_ParametersChanged()
        {
            raise_ParametersChanged();
        }

        #endregion

        #region Native method wrappers
        /// <summary>
        /// Thin wrappers that pass the pointer straight to the native methods; UpdateFrameState
        /// checks it for null before calling them.
        /// </summary>
        private AcquisitionHandyScan.FrameState.Type CHAR_FrameState(AcquisitionHandyScan* ppProcess)
        {
            return NativeMethods.AcquisitionHandyScan.CHAR_FrameState(ppProcess);
        }
        private char* CHAR_FrameStateName(AcquisitionHandyScan* ppProcess)
        {
            return NativeMethods.AcquisitionHandyScan.CHAR_FrameStateName(ppProcess);
        }
        #endregion

		/// <summary>
		/// Starts the interface timer each time the control becomes visible; the timer is stopped
		/// only in Dispose.
		/// </summary>
		private void AcquisitionHandyScanGuiControl_VisibleChanged(object sender, EventArgs e)
        {
            if(this.Visible)
			{
				mpUpdateInterfaceTimer.Start();
			}
        }
    }
}
