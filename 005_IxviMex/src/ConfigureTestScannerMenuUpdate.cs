/*
 * Controls the scanner test menu item, a child of the scanner menu. It is enabled only in the
 * Stopped state and shown based on scan support, session validity and whether scanning needs a
 * tracker.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureTestScannerMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureTestScannerMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureTestScannerMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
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
			// The item is shown when scanning is supported or the session is invalid, and then
			// hidden whenever a tracker is required to scan. For example, an invalid session with
			// no tracker requirement shows it even without scan support.
			bool lAvailable = GetConfigurationGuiForm().IsScanSupported();
			lAvailable |= !GetConfigurationGuiForm().IsSessionValid();
			lAvailable &= !GetConfigurationGuiForm().IsTrackerRequiredToScan();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
