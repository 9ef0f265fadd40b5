/*
 * Keeps the tracker configuration menu item enabled in the Stopped or Tracking GUI states and
 * visible when tracking or probing is supported. It starts disabled and visible.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureTrackerConfigurationMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureTrackerConfigurationMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureTrackerConfigurationMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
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
			// Unlike the calibration and view-images items, this list leaves out
			// TrackerCalibration and has no tracker capability check, so the item is disabled
			// during tracker calibration.
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Tracking);

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{   
			bool lAvailable = GetConfigurationGuiForm().IsTrackingSupported();
			lAvailable |= GetConfigurationGuiForm().IsProbingSupported();

			// Available is written only when it differs from the computed value.
			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
