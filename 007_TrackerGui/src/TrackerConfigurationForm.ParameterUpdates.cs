namespace TrackerGui
{
	public partial class TrackerConfigurationForm
	{
		/// <summary>
		/// The probing threshold of each trackbar position, the reverse of the mapping in
		/// UpdateGeneralInterface; the last position turns the check off.
		/// </summary>
		private static readonly double[] sProbingThresholds = { 0.25, 1.0, 2.5, 5.0, -1.0 };

		/// <summary>
		/// Writes the general tab into the tracker manager's configuration. A days count that is
		/// not a number leaves the stored one.
		/// </summary>
		private unsafe void UpdateGeneralParameters()
		{
			TrackerConfiguration* vpConfiguration = NativeTrackerMethods.GetConfiguration(mpTrackerManager);

			NativeTrackerMethods.SetLocalServerMonitoring(mpTrackerManager, mpLocalServerMonitoringCheckBox.Checked);
			NativeTrackerMethods.SetServerIpAddress(mpTrackerManager, mpIpAddressControl.Value);
			NativeTrackerMethods.SetVolumeChangeAllowed(vpConfiguration, mpAllowVolumeChangeCheckBox.Checked);
			NativeTrackerMethods.SetInaccurateAllowed(vpConfiguration, mpInacurrateCheckBox.Checked);

			uint vDaysCalibrationValid;
			if (uint.TryParse(mpDaysCalibrationValidTextBox.Text, out vDaysCalibrationValid))
				NativeTrackerMethods.SetDaysCalibrationValid(vpConfiguration, vDaysCalibrationValid);

			NativeTrackerMethods.SetProbingThreshold(NativeTrackerMethods.GetProbingConfiguration(mpTrackerManager), sProbingThresholds[mpProbingThresholdTrackBar.Value]);
		}

		/// <summary>
		/// Writes the developer tab, which only the developer level sees: the sensor id, and the
		/// probe emulator started or stopped as checked.
		/// </summary>
		private unsafe void UpdateDevelopperParameters()
		{
			if (mParametersLevel >= ParametersLevel.Developper)
			{
				NativeTrackerMethods.SetSensorId(NativeTrackerMethods.GetConfiguration(mpTrackerManager), mpSensorIdTextBox.Text);

				if (mpProbeEmulatorCheckBox.Checked != mpTrackerManagerGui.IsProbeEmulatorStarted())
				{
					if (mpProbeEmulatorCheckBox.Checked)
						mpTrackerManagerGui.StartProbeEmulator();
					else
						mpTrackerManagerGui.StopProbeEmulator();
				}
			}
		}
	}
}
