using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using UtilitiesGui;
using ProcessGui;

namespace ConfigurationGui
{
	public partial class SensorConfigurationForm
	{
		/// <summary>
		/// Shows the window with the acquisition and image-processing controls and the
		/// configuration files of the installation.
		/// </summary>
		public void ShowForm()
		{
			if (this.Owner != null)
				this.TopMost = this.Owner.TopMost;
			FillFilesListBox();
			UpdateInterface();
			EnableAllButton(true);
			this.Visible = true;
			this.WindowState = FormWindowState.Normal;
			raise_FormOpened();
		}

		/// <summary>
		/// Closes the window: OK keeps the acquisition parameters in force, Cancel puts back the
		/// ones last applied.
		/// </summary>
		public unsafe void HideForm(bool pKeepConfiguration)
		{
			EnableAllButton(false);
			mAutoAjustProcessing = false;
			mpAutoAjustTimer.Stop();
			if (this.Visible && mpConfigurationGuiForm.IsScannerReady())
			{
				if (pKeepConfiguration)
					ScannerNative.ApplyParameters(ScannerNative.GetScanner(), 0);
				else
					ScannerNative.ResetParameters(ScannerNative.GetScanner(), false);
			}
			EnableAllButton(true);
			this.Visible = false;
			raise_FormClosed();
		}

		/// <summary>
		/// Writes the acquisition parameters in force to a configuration file (.csc) of the
		/// installation, under the name given or the one asked for.
		/// </summary>
		private unsafe void SaveConfigurationFile(string ppFileName)
		{
			string lFileName = ppFileName;
			if (lFileName == null)
			{
				SaveFileDialog lSaveFileDialog = new SaveFileDialog();
				lSaveFileDialog.InitialDirectory = mpVxScanConfigurationDirectoryPath;
				lSaveFileDialog.Filter = "*.csc|*.csc";
				if (ModalDialog.ShowModalDialog(lSaveFileDialog, this) != DialogResult.OK)
					return;
				lFileName = Path.GetFileNameWithoutExtension(lSaveFileDialog.FileName);
			}
			EnableAllButton(false);
			if (!Directory.Exists(mpVxScanConfigurationDirectoryPath))
				Directory.CreateDirectory(mpVxScanConfigurationDirectoryPath);
			using (StreamWriter lpWriter = new StreamWriter(Path.Combine(mpVxScanConfigurationDirectoryPath, lFileName + ".csc")))
			{
				foreach (System.Collections.Generic.KeyValuePair<string, object> lpPair in ProcessManager.Of(Module1.amd()).mpScannerParameters)
					lpWriter.WriteLine(lpPair.Key + "=" + lpPair.Value);
			}
			FillFilesListBox();
			mpLoadedFileTextBox.Text = lFileName;
			EnableAllButton(true);
		}

		/// <summary>
		/// One step of the automatic adjustment: laser power (or the shutter) moves toward the value
		/// that balances under-exposed and saturated laser points.
		/// </summary>
		private unsafe void AutoAdjust()
		{
			int lReliable, lUnderExposed, lSaturated, lUndetected;
			mpConfigurationGuiForm.GetImageProcessingGui().GetLaserStatistics(&lReliable, &lUnderExposed, &lSaturated, &lUndetected);
			double lTotal = Math.Max(1, lReliable + lUnderExposed + lSaturated + lUndetected);
			if (mUseShutter)
				AutoAdjustShutter(lUnderExposed * 100.0 / lTotal, lSaturated * 100.0 / lTotal);
			else
				AutoAdjustLaserPower(lUnderExposed * 100.0 / lTotal, lSaturated * 100.0 / lTotal);
		}

		/// <summary>Starts the automatic adjustment from the full laser-power (and shutter) range.</summary>
		private unsafe void mpAutoAdjustButton_Click(object sender, EventArgs e)
		{
			EnableAllButton(false);
			double lMinimum, lMaximum;
			mpConfigurationGuiForm.GetAcquisitionGui().GetShutterRange(&lMinimum, &lMaximum);
			mUseShutter = lMaximum > lMinimum;
			mLaserPower[0] = 0.0;
			mLaserPower[1] = mpConfigurationGuiForm.GetAcquisitionGui().GetLaserPower();
			mLaserPower[2] = 100.0;
			mShutter[0] = lMinimum;
			mShutter[1] = mpConfigurationGuiForm.GetAcquisitionGui().GetShutter();
			mShutter[2] = lMaximum;
			mSecondTickCount = 0;
			mProcessDoneCount = 0;
			mpConfigurationGuiForm.GetImageProcessingGui().EnableOptimizingParametersMessage();
			mAutoAjustProcessing = true;
			mpAutoAjustTimer.Start();
		}
	}
}
