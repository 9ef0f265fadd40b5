/*
 * Exchanges the main acquisition settings between the attached process and this control's widgets,
 * and shows frame results and status. UpdateInterface copies the process parameters into the
 * controls and builds one list row per camera. UpdateParameters reads the controls back in the
 * same layout, relying on combo indices equal to enum values, list rows indexed like the camera
 * array, and track bars scaled so that Maximum means full power. Both end by passing the call on
 * to the camera properties form, even with no process attached. ResetResults and the timer handler
 * share the running temperature average held in mTemparatureCount and mTemparatureAccumulator.
 */
using System;
using System.Windows.Forms;

namespace AcquisitionHandyScanGui
{
    unsafe public partial class AcquisitionHandyScanGuiControl
    {
        #region Process exchange
        /// <summary>
        /// Copies the attached process parameters into the controls (and the camera properties
        /// form). With no process attached the controls keep what they show.
        /// </summary>
        public void UpdateInterface()
        {
            // Without a process every field keeps its text, but the frame state and camera form
            // are still refreshed below.
            if (mpProcess != null)
            {
                AcquisitionHandyScan.Parameters lpParameters = mpProcess->parameters;

                mpLightingCheckBox.Checked = lpParameters.lighting;
                mpAutomaticLightingPowerCheckBox.Checked = lpParameters.automaticLightingPower;
                // Power is a fraction scaled to the track bar: 0.75 with a Maximum of 100 gives
                // 75, and the "0 %" format multiplies by 100 to show "75 %". A fraction above 1
                // would exceed Maximum, which TrackBar rejects with an exception.
                mpLightingPowerTrackBar.Value = (int)Math.Round(lpParameters.lightingPower * mpLightingPowerTrackBar.Maximum);
                mpLightingPowerTextBox.Text = lpParameters.lightingPower.ToString(@"0 %");
                mpLaserPowerTrackBar.Value = (int)Math.Round(lpParameters.laserPower * mpLaserPowerTrackBar.Maximum);
                mpLaserPowerTextBox.Text = lpParameters.laserPower.ToString(@"0 %");
                mpLaserStrobingCheckBox.Checked = lpParameters.laserStrobing;

                // The enum values are the combo indices.
                mpTriggerModeComboBox.SelectedIndex = (int)lpParameters.triggerMode;
                mpCameraTriggerCheckBox.Checked = lpParameters.cameraTrigger;
                // NumericUpDown.Value throws when given a value outside its Minimum and Maximum,
                // so the process values must fit the ranges set on these controls.
                mpInternalTriggerActiveLengthNumericUpDown.Value = lpParameters.internalTriggerActiveLength;
                mpInternalTriggerInactiveLengthNumericUpDown.Value = lpParameters.internalTriggerInactiveLength;
                mpInternalTriggerModeComboBox.SelectedIndex = (int)lpParameters.internalTriggerPolarity;

                // One row a camera: its number, its serial number in column 1, checked when used.
                AcquisitionHandyScan.Camera[] lpCameras = mpProcess->cameras;
                // The list is rebuilt on every call, so it holds one row per camera in the current
                // array.
                mpCameraSerialNumberListView.Items.Clear();
                for (int i = 0; i < lpCameras.Length; i++)
                {
                    ListViewItem lpItem = new ListViewItem(i.ToString());
                    lpItem.SubItems.Add(lpCameras[i].serialNumber.ToString());
                    lpItem.Checked = lpCameras[i].enabled;
                    mpCameraSerialNumberListView.Items.Add(lpItem);
                }
                mpSynchroModeComboBox.SelectedIndex = (int)lpParameters.synchroMode;
                // NumericUpDown holds decimal values, hence the conversion of the frame rate.
                mpFrameRateNumericUpDown.Value = (decimal)lpParameters.frameRate;

                mpImageSaveCheckBox.Checked = lpParameters.saveSequence;
                mpImageFileFormatComboBox.SelectedIndex = (int)lpParameters.imageFileFormat;
                mpFirstImageUpDown.Value = lpParameters.firstImage;
                mpLastImageUpDown.Value = lpParameters.lastImage;
                mpPathTextBox.Text = lpParameters.sequencePath;

                mpPhotoPathTextBox.Text = lpParameters.photoPath;
            }

            // These two calls run even with no process attached.
            UpdateFrameState();
            mpAcquisitionHandyScanCameraForm.UpdateInterface();
        }

        /// <summary>
        /// Writes the controls (and the camera properties form) into the attached process.
        /// </summary>
        public void UpdateParameters()
        {
            if (mpProcess != null)
            {
                AcquisitionHandyScan.Parameters lpParameters = mpProcess->parameters;

                lpParameters.lighting = mpLightingCheckBox.Checked;
                lpParameters.automaticLightingPower = mpAutomaticLightingPowerCheckBox.Checked;
                // This reverses the display scaling: a track bar at 75 out of 100 stores 0.75.
                lpParameters.lightingPower = (double)mpLightingPowerTrackBar.Value / (double)mpLightingPowerTrackBar.Maximum;
                lpParameters.laserPower = (double)mpLaserPowerTrackBar.Value / (double)mpLaserPowerTrackBar.Maximum;
                lpParameters.laserStrobing = mpLaserStrobingCheckBox.Checked;

                // Casting the index back to the enum relies on the same index-to-value match used
                // when showing it.
                lpParameters.triggerMode = (AcquisitionHandyScan.TriggerMode)mpTriggerModeComboBox.SelectedIndex;
                lpParameters.cameraTrigger = mpCameraTriggerCheckBox.Checked;
                lpParameters.internalTriggerActiveLength = (int)mpInternalTriggerActiveLengthNumericUpDown.Value;
                lpParameters.internalTriggerInactiveLength = (int)mpInternalTriggerInactiveLengthNumericUpDown.Value;
                lpParameters.internalTriggerPolarity = (AcquisitionHandyScan.TriggerPolarity)mpInternalTriggerModeComboBox.SelectedIndex;

                // A serial number that is not a number keeps the camera's previous one.
                AcquisitionHandyScan.Camera[] lpCameras = mpProcess->cameras;
                // Rows were built one per camera in array order, so a row's Index selects its
                // camera.
                foreach (ListViewItem lpItem in mpCameraSerialNumberListView.Items)
                {
                    AcquisitionHandyScan.Camera lpCamera = lpCameras[lpItem.Index];
                    lpCamera.enabled = lpItem.Checked;
                    uint lSerialNumber;
                    if (UInt32.TryParse(lpItem.SubItems[1].Text, out lSerialNumber))
                        lpCamera.serialNumber = lSerialNumber;
                }
                lpParameters.synchroMode = (AcquisitionHandyScan.SynchroMode)mpSynchroModeComboBox.SelectedIndex;
                // The decimal goes back to double; the casts below truncate the first and last
                // image numbers to int.
                lpParameters.frameRate = (double)mpFrameRateNumericUpDown.Value;

                lpParameters.saveSequence = mpImageSaveCheckBox.Checked;
                lpParameters.imageFileFormat = (AcquisitionHandyScan.ImageFileFormat)mpImageFileFormatComboBox.SelectedIndex;
                lpParameters.firstImage = (int)mpFirstImageUpDown.Value;
                lpParameters.lastImage = (int)mpLastImageUpDown.Value;
                lpParameters.sequencePath = mpPathTextBox.Text;

                lpParameters.photoPath = mpPhotoPathTextBox.Text;
            }

            // This call is made even without a process attached.
            mpAcquisitionHandyScanCameraForm.UpdateParameters();
        }

        /// <summary>
        /// Clears the results shown (the images stay until the next frames) and restarts the
        /// temperature average.
        /// </summary>
        public void ResetResults()
        {
            mpCurrentImageTextBox.Text = @"";
            mpTriggerStateTextBox.Text = @"";
            mpDataTagTextBox.Text = @"";
            mpTimestamptextBox.Text = @"";
            mpPhotoIndexTextBox.Text = @"";
            // Zeroing both counters makes the next timer tick start a fresh average from its
            // single sample.
            mTemparatureCount = 0;
            mTemparatureAccumulator = 0;
            UpdateFrameState();
        }

        /// <summary>
        /// Shows the last frame: each camera's image in its tab, the frame counters and states.
        /// </summary>
        public void UpdateResults()
        {
            if (mpProcess == null)
            {
                return;
            }

            AcquisitionHandyScan.Camera[] lpCameras = mpProcess->cameras;
            for (int i = 0; i < lpCameras.Length; i++)
            {
                // A camera without an image is skipped, and its tab keeps the last picture it
                // showed.
                if (lpCameras[i].image != null)
                {
                    // fixed pins the managed pixel array, so the display can read it through a
                    // pointer without the garbage collector moving it.
                    fixed (byte* lpPixels = lpCameras[i].image)
                    {
                        // Display i belongs to camera i; the pixels go with that camera's own
                        // width and height.
                        mpCameraImageDisplay[i].RefreshDisplay(lpPixels, lpCameras[i].imageWidth, lpCameras[i].imageHeight);
                    }
                }
            }

            AcquisitionHandyScan.Results lpResults = mpProcess->results;
            mpCurrentImageTextBox.Text = lpResults.currentImage.ToString();
            // The trigger state comes from a native query, not from the results structure.
            mpTriggerStateTextBox.Text = AcquisitionHandyScanNative.GetLastTriggerState(mpProcess) ? @"On" : @"Off";
            mpDataTagTextBox.Text = lpResults.dataTag.ToString();
            // Timestamps show three decimals, so 12.3456 appears as 12.346.
            mpTimestamptextBox.Text = lpResults.timestamp.ToString(@"0.000");
            mpPhotoIndexTextBox.Text = lpResults.photoIndex.ToString();
            UpdateFrameState();
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Restarts the numbering of the saved image sequence.
        /// </summary>
        private void mpResetButton_Click(object sender, EventArgs e)
        {
            if (mpProcess != null)
            {
                AcquisitionHandyScanNative.ResetImageSequence(mpProcess);
                // Shows the image counter as the process reports it right after the reset.
                mpCurrentImageTextBox.Text = mpProcess->results.currentImage.ToString();
            }
        }

        private void mpCameraTriggerCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            raise_ParametersChanged();
        }

        private void mpPreviewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            raise_PreviewModeChanged(mpPreviewCheckBox.Checked);
        }

        /// <summary>
        /// Offers the serial numbers of the cameras found on the bus.
        /// </summary>
        private void mpCameraSerialNumberComboBox_DropDown(object sender, EventArgs e)
        {
            // The list is cleared on every drop-down, so it offers only the serial numbers from
            // the latest detection; with no process it stays empty.
            mpCameraSerialNumberComboBox.Items.Clear();
            if (mpProcess != null)
            {
                foreach (uint lSerialNumber in mpProcess->results.detectedSerialNumbers)
                {
                    mpCameraSerialNumberComboBox.Items.Add(lSerialNumber.ToString());
                }
            }
        }

        /// <summary>
        /// Every tick adds a temperature sample to the average shown, refreshes the firmware and
        /// the current camera values; the timer stops once the control is hidden.
        /// </summary>
        private void mpUpdateInterfaceTimer_Tick(object sender, EventArgs e)
        {
            // Once the control is hidden, the timer stops itself and takes no further samples.
            if (!this.Visible)
            {
                mpUpdateInterfaceTimer.Stop();
                return;
            }

            if (mpProcess != null)
            {
                AcquisitionHandyScan.Results lpResults = mpProcess->results;
                // A running mean over all ticks since the last reset: samples of 30 and 32 show
                // 31.0.
                mTemparatureCount++;
                mTemparatureAccumulator += lpResults.temperature;
                mpTemperatureTextBox.Text = (mTemparatureAccumulator / mTemparatureCount).ToString(@"0.0");
                mpFirmwareTextBox.Text = lpResults.firmware;
            }

            // The camera form refreshes its current values on every visible tick, even with no
            // process attached.
            mpAcquisitionHandyScanCameraForm.UpdateCurrentCamera();
        }
        #endregion
    }
}
