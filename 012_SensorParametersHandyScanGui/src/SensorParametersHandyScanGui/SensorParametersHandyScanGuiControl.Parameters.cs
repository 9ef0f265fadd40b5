/*
 * Builds the sensor's settings pages and moves values between the native parameter block and the
 * boxes. The constructor adds a tab per camera and a laser tab per camera; AttachParameters hands
 * them their models, and must come before the other calls for any values to show. UpdateInterface
 * reads the block into the boxes and then refreshes every child tab; UpdateParameters writes the
 * boxes back in the same order. Both laser tabs edit one laser, so an edit on one is copied to the
 * other through an extra ParametersChanged handler.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SensorParametersHandyScanGui
{
	unsafe public partial class SensorParametersHandyScanGuiControl
	{
		/// <summary>
		/// One camera tab and one laser tab per camera of the sensor, after the designer's tabs.
		/// </summary>
		public SensorParametersHandyScanGuiControl()
		{
			InitializeComponent();

			// Both arrays hold two tabs, and AttachParameters reads camera model i for each index,
			// so the two arrays must keep the same length.
			mpCameraGuiArray = new CameraModelGuiControl[2];
			mpLaserGuiArray = new LaserModelGuiControl[2];
			for (int i = 0; i < mpCameraGuiArray.Length; i++)
			{
				mpCameraGuiArray[i] = new CameraModelGuiControl();
				mpCameraGuiArray[i].ParametersChanged += new ProcessGui.ParametersChangedDelegate(CameraModelGuiControl_ParametersChanged);
				AddTabPage("Camera " + (i + 1).ToString(), mpCameraGuiArray[i]);
			}
			for (int i = 0; i < mpLaserGuiArray.Length; i++)
			{
				mpLaserGuiArray[i] = new LaserModelGuiControl();
				mpLaserGuiArray[i].ParametersChanged += new ProcessGui.ParametersChangedDelegate(LaserModelGuiControl_ParametersChanged);
				// Copied to a local so that each handler below captures its own tab; capturing the
				// loop variable i would give every handler its value after the loop ends.
				LaserModelGuiControl lpLaserGui = mpLaserGuiArray[i];
				// Added after the handler above, so LaserModelGuiControl_ParametersChanged runs
				// first, then this tab's laser settings are copied to every other laser tab.
				lpLaserGui.ParametersChanged += delegate
				{
					foreach (LaserModelGuiControl lpOtherLaserGui in mpLaserGuiArray)
						if (lpOtherLaserGui != lpLaserGui)
							lpOtherLaserGui.ShowLaserSettingsOf(lpLaserGui);
				};
				AddTabPage("Laser Camera " + (i + 1).ToString(), mpLaserGuiArray[i]);
			}
			// Gives the channel box a selection before any parameters are attached.
			// DisplayColorParameters returns while the index is -1, and with broadcast off
			// UpdateParameters would write no channel.
			mpChannelComboBox.SelectedIndex = 0;
		}

		private void AddTabPage(string ppText, Control ppControl)
		{
			TabPage lpTabPage = new TabPage(ppText);
			// Lets a child control larger than the tab be scrolled.
			lpTabPage.AutoScroll = true;
			lpTabPage.Controls.Add(ppControl);
			mpParametersTabControl.TabPages.Add(lpTabPage);
		}

		/// <summary>
		/// Hands the cameras and the laser of the parameters to their tabs; each laser tab shows the
		/// one laser as seen by its camera, and an edit of the laser's settings on one laser tab is
		/// shown on the others, so that each tab writes the same settings.
		/// </summary>
		public unsafe void AttachParameters(SensorParametersHandyScan* ppParameters)
		{
			mpParameters = ppParameters;
			for (int i = 0; i < mpCameraGuiArray.Length; i++)
			{
				// A null block detaches every tab by passing null models.
				CameraModel* lpCameraModel = ppParameters != null ? ppParameters->GetCameraModel(i) : null;
				mpCameraGuiArray[i].AttachCameraModel(lpCameraModel);
				// Every laser tab gets the same laser model; only the camera model differs.
				mpLaserGuiArray[i].AttachLaserModel(ppParameters != null ? ppParameters->GetLaserModel() : null);
				mpLaserGuiArray[i].AttachCameraModel(lpCameraModel);
			}
		}

		/// <summary>
		/// Dates are kept as yyyymmdd integers; 0 means none.
		/// </summary>
		private static string FormatTimeStamp(int pTimeStamp)
		{
			// ParseExact throws on any integer that is not a valid yyyyMMdd date, 0 included, so
			// callers must check for 0 first.
			return DateTime.ParseExact(pTimeStamp.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
		}

		public unsafe void UpdateInterface()
		{
			if (mpParameters != null)
			{
				mpSensorIdTextBox.Text = mpParameters->sensorId;
				mpRecalibrationTargetIdTextBox.Text = mpParameters->recalibrationTargetId;
				// The time-stamp accessors sit on the base parameters, hence the pointer cast. A
				// stamp of 0 leaves the picker at the value it already holds.
				int lCalibrationTimeStamp = ((Sensor.SensorParametersBase*)mpParameters)->GetSensorParametersTimeStampInt();
				if (lCalibrationTimeStamp != 0)
					mpCalibrationDateTimePicker.Value = DateTime.ParseExact(lCalibrationTimeStamp.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
				int lOptimizationTimeStamp = ((Sensor.SensorParametersBase*)mpParameters)->GetOptimizationTimeStampInt();
				mpLastOptimizationDateLabel.Text = lOptimizationTimeStamp != 0 ? FormatTimeStamp(lOptimizationTimeStamp) : "";
				mpEpipolarErrorThresholdTextBox.Text = mpParameters->epipolarErrorThreshold.ToString();
				mpThicknessTextBox.Text = mpParameters->targetsThickness.ToString();
			}
			DisplayColorParameters();
			DisplayCalibrationTarget();
			DisplaySensorTargets();
			DisplaySensorTransform();
			foreach (CameraModelGuiControl lpCameraGui in mpCameraGuiArray)
				lpCameraGui.UpdateInterface();
			foreach (LaserModelGuiControl lpLaserGui in mpLaserGuiArray)
				lpLaserGui.UpdateInterface();
		}

		/// <summary>
		/// The colour boxes go to the channel shown, or to every channel when broadcasting.
		/// </summary>
		public unsafe void UpdateParameters()
		{
			if (mpParameters == null)
				return;
			mpParameters->sensorId = mpSensorIdTextBox.Text;
			mpParameters->recalibrationTargetId = mpRecalibrationTargetIdTextBox.Text;
			((Sensor.SensorParametersBase*)mpParameters)->SetSensorParametersTimeStampInt(Convert.ToInt32(mpCalibrationDateTimePicker.Value.ToString("yyyyMMdd")));
			mpParameters->epipolarErrorThreshold = Convert.ToDouble(mpEpipolarErrorThresholdTextBox.Text);
			mpParameters->targetsThickness = Convert.ToDouble(mpThicknessTextBox.Text);
			// Channels 0 to 2. With broadcast checked, every channel gets the same box values;
			// otherwise only the channel selected.
			for (int lChannel = 0; lChannel < 3; lChannel++)
			{
				if (!mpBroadcastCheckBox.Checked && lChannel != mpChannelComboBox.SelectedIndex)
					continue;
				SensorParametersHandyScan.ColorParameters lpColor = mpParameters->GetColorParameters(lChannel);
				lpColor.reference = Convert.ToDouble(mpColorReferenceTextBox.Text);
				lpColor.optimization = Convert.ToDouble(mpColorOptimizationTextBox.Text);
				lpColor.whiteBalanceGain = Convert.ToDouble(mpWhiteBalanceGainTextBox.Text);
				lpColor.staticGain = Convert.ToDouble(mpStaticGainTextBox.Text);
				lpColor.gamma = Convert.ToDouble(mpGammaTextBox.Text);
				lpColor.contrast = Convert.ToDouble(mpColorContrastTextBox.Text);
				lpColor.contrastCenter = Convert.ToDouble(mpColorContrastCenterTextBox.Text);
				lpColor.contrastBalance = Convert.ToDouble(mpColorContrastBalanceTextBox.Text);
			}
			// The laser tabs run after the sensor fields. Both write to the one laser model, so
			// the last tab's values are the ones kept.
			foreach (CameraModelGuiControl lpCameraGui in mpCameraGuiArray)
				lpCameraGui.UpdateParameters();
			foreach (LaserModelGuiControl lpLaserGui in mpLaserGuiArray)
				lpLaserGui.UpdateParameters();
		}

		unsafe private void DisplayColorParameters()
		{
			if (mpParameters == null || mpChannelComboBox.SelectedIndex < 0)
				return;
			SensorParametersHandyScan.ColorParameters lpColor = mpParameters->GetColorParameters(mpChannelComboBox.SelectedIndex);
			mpColorReferenceTextBox.Text = lpColor.reference.ToString();
			mpColorOptimizationTextBox.Text = lpColor.optimization.ToString();
			mpWhiteBalanceGainTextBox.Text = lpColor.whiteBalanceGain.ToString();
			mpStaticGainTextBox.Text = lpColor.staticGain.ToString();
			mpGammaTextBox.Text = lpColor.gamma.ToString();
			mpColorContrastTextBox.Text = lpColor.contrast.ToString();
			mpColorContrastCenterTextBox.Text = lpColor.contrastCenter.ToString();
			mpColorContrastBalanceTextBox.Text = lpColor.contrastBalance.ToString();
		}

		/// <summary>
		/// One row per point: its index, then its values with three decimals; the count goes to
		/// the box beside the list.
		/// </summary>
		private static void DisplayPoints(ListView ppListView, TextBox ppCountTextBox, System.Collections.Generic.List<float[]> ppPoints)
		{
			ppListView.Items.Clear();
			// A null list leaves the count box empty, while an empty list shows 0.
			ppCountTextBox.Text = ppPoints != null ? ppPoints.Count.ToString() : "";
			if (ppPoints == null)
				return;
			for (int i = 0; i < ppPoints.Count; i++)
			{
				// The row text is the point's index, followed by one cell per value, so a row has
				// as many cells as the point has values.
				ListViewItem lpItem = ppListView.Items.Add(i.ToString());
				foreach (float lValue in ppPoints[i])
					lpItem.SubItems.Add(lValue.ToString("0.000"));
			}
		}

		unsafe private void DisplayCalibrationTarget()
		{
			DisplayPoints(mpPositioningModelListView, mpPositioningModelTextBox, mpParameters != null ? mpParameters->GetCalibrationTarget() : null);
		}

		unsafe private void DisplaySensorTargets()
		{
			DisplayPoints(mpSensorTargetsListView, mpSensorTargetsTextBox, mpParameters != null ? mpParameters->GetSensorTargets() : null);
		}

		/// <summary>
		/// Asks for the file to import; nothing changes when the dialog is cancelled.
		/// </summary>
		private string AskImportFileName()
		{
			using (OpenFileDialog lpDialog = new OpenFileDialog())
			{
				// Returns null on cancel; the using block disposes of the dialog in both cases.
				return lpDialog.ShowDialog(this) == DialogResult.OK ? lpDialog.FileName : null;
			}
		}

		unsafe void mpImportCalibrationTargetButton_Click(object sender, EventArgs e)
		{
			string lpFileName = AskImportFileName();
			// The dialog opens even when no parameters are attached; the chosen file is then
			// ignored.
			if (mpParameters == null || lpFileName == null)
				return;
			// The radio button's state is passed as the importer's second argument. On success the
			// list is refreshed and the change raised; on failure the message box is titled with
			// the button's text.
			if (mpParameters->ImportCalibrationTarget(lpFileName, mpImportCalibrationTargetFromAiconRadioButton.Checked))
			{
				DisplayCalibrationTarget();
				raise_ParametersChanged();
			}
			else
				MessageBox.Show(this, "Cannot import the calibration target from " + lpFileName, mpImportCalibrationTargetButton.Text);
		}

		unsafe void mpImportSensorTargetsButton_Click(object sender, EventArgs e)
		{
			string lpFileName = AskImportFileName();
			if (mpParameters == null || lpFileName == null)
				return;
			// Same pattern as the calibration target: refresh and raise only when the import
			// succeeds.
			if (mpParameters->ImportSensorTargets(lpFileName))
			{
				DisplaySensorTargets();
				raise_ParametersChanged();
			}
			else
				MessageBox.Show(this, "Cannot import the sensor targets from " + lpFileName, mpImportSensorTargetsButton.Text);
		}
	}
}
