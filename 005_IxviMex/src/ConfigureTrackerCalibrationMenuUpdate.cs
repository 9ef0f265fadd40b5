/*
 * Governs the tracker calibration menu item under the tracker menu. It is enabled in the Stopped,
 * Tracking or TrackerCalibration states only when the tracker reports calibration as possible, and
 * it is shown when tracking or probing is supported.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureTrackerCalibrationMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureTrackerCalibrationMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureTrackerCalibrationMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Tracking);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);

			// When calibration is not possible, Enabled is forced false without the change check,
			// overriding the state result. For example, Tracking with calibration impossible
			// disables the item.
			if (GetTrackerManagerGui().IsTrackerCalibrationPossible())
			{
				if (mpMenu.Enabled != lEnabled)
				{
					mpMenu.Enabled = lEnabled;
				}
			}
			else
			{
				mpMenu.Enabled = false;
			}
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{       
			// Either tracking or probing support makes the item visible, so it hides only when
			// both are unsupported.
			bool lAvailable = GetConfigurationGuiForm().IsTrackingSupported();
			lAvailable |= GetConfigurationGuiForm().IsProbingSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
