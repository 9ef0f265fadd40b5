/*
 * Moves camera settings between the attached acquisition process and the camera properties form.
 * UpdateCamera copies one camera's parameters out through ShowParameter. ShowParameter always
 * writes the current reading; when all values are asked for, it also writes the requested value,
 * range, default, hex register and automatic flag. UpdateParameters goes the other way, for the
 * selected camera or, with broadcasting on, for every camera. It uses ReadParameter and
 * ReadInteger, so text that fails to parse leaves the previous value in place. Both methods do
 * nothing while mpProcess is null.
 */
using System;
using System.Windows.Forms;

namespace AcquisitionHandyScanGui
{
	public unsafe partial class AcquisitionHandyScanCameraForm
	{
		/// <summary>
		/// Shows a camera of the attached process. With pAllValues the requested values, ranges,
		/// defaults, registers and automatic flags are shown too; otherwise only what the camera
		/// currently reports. Nothing is shown while no process is attached.
		/// </summary>
		private void UpdateCamera(uint pCameraNumber, bool pAllValues)
		{
			if (mpProcess == null)
			{
				return;
			}

			AcquisitionHandyScan.Camera camera = mpProcess->cameras[pCameraNumber];
			// Passing null for the register or automatic box skips that field: brightness, red
			// gain and blue gain have no automatic box, sharpness has no register, and gamma has
			// neither.
			ShowParameter(camera.brightness, pAllValues, mpBrightnessTextBox, mpBrightnessCurrentTextBox, mpBrightnessMinimumTextBox, mpBrightnessMaximumTextBox, mpBrightnessDefaultTextBox, mpBrightnessRegisterTextBox, null);
			ShowParameter(camera.exposure, pAllValues, mpExposureTextBox, mpExposureCurrentTextBox, mpExposureMinimumTextBox, mpExposureMaximumTextBox, mpExposureDefaultTextBox, mpExposureRegisterTextBox, mpExposureCheckBox);
			ShowParameter(camera.shutter, pAllValues, mpShutterTextBox, mpShutterCurrentTextBox, mpShutterMinimumTextBox, mpShutterMaximumTextBox, mpShutterDefaultTextBox, mpShutterRegisterTextBox, mpShutterCheckBox);
			ShowParameter(camera.gain, pAllValues, mpGainTextBox, mpGainCurrentTextBox, mpGainMinimumTextBox, mpGainMaximumTextBox, mpGainDefaultTextBox, mpGainRegisterTextBox, mpGainCheckBox);
			ShowParameter(camera.sharpness, pAllValues, mpSharpnessTextBox, mpSharpnessCurrentTextBox, mpSharpnessMinimumTextBox, mpSharpnessMaximumTextBox, mpSharpnessDefaultTextBox, null, mpSharpnessCheckBox);
			ShowParameter(camera.redGain, pAllValues, mpRedGainTextBox, mpRedGainCurrentTextBox, mpRedGainMinimumTextBox, mpRedGainMaximumTextBox, mpRedGainDefaultTextBox, mpRedGainRegisterTextBox, null);
			ShowParameter(camera.blueGain, pAllValues, mpBlueGainTextBox, mpBlueGainCurrentTextBox, mpBlueGainMinimumTextBox, mpBlueGainMaximumTextBox, mpBlueGainDefaultTextBox, mpBlueGainRegisterTextBox, null);
			ShowParameter(camera.gamma, pAllValues, mpGammaTextBox, mpGammaCurrentTextBox, mpGammaMinimumTextBox, mpGammaMaximumTextBox, mpGammaDefaultTextBox, null, null);

			// The current region of interest is shown on every call, the requested one only with
			// pAllValues.
			mpRoiWidthCurrentTextBox.Text = camera.currentRoi.width.ToString();
			mpRoiHeightCurrentTextBox.Text = camera.currentRoi.height.ToString();
			mpRoiLeftCurrentTextBox.Text = camera.currentRoi.left.ToString();
			mpRoiTopCurrentTextBox.Text = camera.currentRoi.top.ToString();
			mpRoiPacketSizeCurrentTextBox.Text = camera.currentRoi.packetSize.ToString();

			if (pAllValues)
			{
				mpShutterScaleTextBox.Text = camera.shutterScale.ToString();
				mpAutoWhiteBalanceCheckBox.Checked = camera.autoWhiteBalance;
				mpRoiWidthTextBox.Text = camera.roi.width.ToString();
				mpRoiHeightTextBox.Text = camera.roi.height.ToString();
				mpRoiLeftTextBox.Text = camera.roi.left.ToString();
				mpRoiTopTextBox.Text = camera.roi.top.ToString();
				mpRoiPacketSizeTextBox.Text = camera.roi.packetSize.ToString();
			}
		}

		/// <summary>
		/// One row of the form: the text boxes a parameter does not have are null.
		/// </summary>
		private static void ShowParameter(AcquisitionHandyScan.CameraParameter pParameter, bool pAllValues, TextBox pValue, TextBox pCurrent, TextBox pMinimum, TextBox pMaximum, TextBox pDefault, TextBox pRegister, CheckBox pAutomatic)
		{
			// With pAllValues false only this box changes, leaving the editable boxes as the user
			// left them.
			pCurrent.Text = pParameter.current.ToString();
			if (pAllValues)
			{
				pValue.Text = pParameter.value.ToString();
				pMinimum.Text = pParameter.minimum.ToString();
				pMaximum.Text = pParameter.maximum.ToString();
				pDefault.Text = pParameter.defaultValue.ToString();
				// The register is shown in uppercase hexadecimal, so 255 reads FF.
				if (pRegister != null) pRegister.Text = pParameter.register.ToString("X");
				if (pAutomatic != null) pAutomatic.Checked = pParameter.automatic;
			}
		}

		/// <summary>
		/// Writes the edited values into the selected camera, or into every camera when
		/// broadcasting. A value that is not a number keeps the camera's previous one.
		/// </summary>
		public void UpdateParameters()
		{
			if (mpProcess == null)
			{
				return;
			}

			AcquisitionHandyScan.Camera[] cameras = mpProcess->cameras;
			for (int index = 0; index < cameras.Length; index++)
			{
				// Without broadcasting, only the camera at the combo box's selected index is
				// written; with index 1 selected out of three cameras, cameras 0 and 2 are
				// skipped. With broadcasting, the same form values go to all three.
				if (!mpBroadcastCheckBox.Checked && index != mpCameraComboBox.SelectedIndex)
				{
					continue;
				}

				AcquisitionHandyScan.Camera camera = cameras[index];
				ReadParameter(camera.brightness, mpBrightnessTextBox, null);
				ReadParameter(camera.exposure, mpExposureTextBox, mpExposureCheckBox);
				ReadParameter(camera.shutter, mpShutterTextBox, mpShutterCheckBox);
				ReadParameter(camera.gain, mpGainTextBox, mpGainCheckBox);
				ReadParameter(camera.sharpness, mpSharpnessTextBox, mpSharpnessCheckBox);
				ReadParameter(camera.redGain, mpRedGainTextBox, null);
				ReadParameter(camera.blueGain, mpBlueGainTextBox, null);
				ReadParameter(camera.gamma, mpGammaTextBox, null);
				double shutterScale;
				// Double.TryParse follows the current culture, so the decimal separator must match
				// it; text that fails to parse keeps the old scale.
				if (Double.TryParse(mpShutterScaleTextBox.Text, out shutterScale)) camera.shutterScale = shutterScale;
				// Unlike the numeric fields, the white balance flag is written unconditionally.
				camera.autoWhiteBalance = mpAutoWhiteBalanceCheckBox.Checked;
				camera.roi.width = ReadInteger(mpRoiWidthTextBox, camera.roi.width);
				camera.roi.height = ReadInteger(mpRoiHeightTextBox, camera.roi.height);
				camera.roi.left = ReadInteger(mpRoiLeftTextBox, camera.roi.left);
				camera.roi.top = ReadInteger(mpRoiTopTextBox, camera.roi.top);
				camera.roi.packetSize = ReadInteger(mpRoiPacketSizeTextBox, camera.roi.packetSize);
			}
		}

		private static void ReadParameter(AcquisitionHandyScan.CameraParameter pParameter, TextBox pValue, CheckBox pAutomatic)
		{
			double value;
			if (Double.TryParse(pValue.Text, out value)) pParameter.value = value;
			// The automatic flag is written only for parameters that have a check box.
			if (pAutomatic != null) pParameter.automatic = pAutomatic.Checked;
		}

		private static int ReadInteger(TextBox pValue, int pPrevious)
		{
			int value;
			// Text that is not an integer returns the previous value: "abc" with a previous width
			// of 640 keeps 640.
			return Int32.TryParse(pValue.Text, out value) ? value : pPrevious;
		}
	}
}
