/*
 * Drives the system configuration menu item, which is hidden and disabled at construction.
 * SetAvailable shows it when GetShowConfigureSystem returns true, and SetEnabled enables it in the
 * Stopped or Photogrammetry GUI states.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSystemMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSystemMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureSystemMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			// The result is true for Stopped and Photogrammetry and false for every other state,
			// for example Tracking.
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);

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
			// The same GetShowConfigureSystem check drives the probe emulator item and the second
			// separator, so all three follow one flag.
			bool lAvailable = GetShowConfigureSystem();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
