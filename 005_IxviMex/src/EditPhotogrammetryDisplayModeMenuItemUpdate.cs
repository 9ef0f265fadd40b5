/*
 * Enables the photogrammetry display-mode menu item when a scan exists and is valid, the GUI is
 * stopped or in photogrammetry, and no entity is being created. It makes the item visible only in
 * the Photogrammetry display, in full display mode, when photogrammetry is supported.
 */
using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace IxviMex
{
	internal unsafe class EditPhotogrammetryDisplayModeMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public EditPhotogrammetryDisplayModeMenuItemUpdate(VxScanForm ppVxScanForm, 
													 System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			bool lbEnabled = false;

			// A null scan skips every check and leaves the item disabled.
			if(GetConfigurationGuiForm().GetScan() != null)
			{
				// we can only do it if we are in idle state.
				lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

				// Example: in Stopped state while an entity is being created, this gives (true ||
				// false) && false = false, so the item is disabled.
				lbEnabled = (lbEnabled || GetGuiState() == 
						   ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry) && (!GetCreatingEntity());

				lbEnabled = GetConfigurationGuiForm().IsScanValid() && lbEnabled;
			}

			if (mpMenu.Enabled != lbEnabled)
			{
				mpMenu.Enabled = lbEnabled;
			}
		}

		public override void SetAvailable()
		{
			// Both conditions must hold: photogrammetry is supported and the current display type
			// is Photogrammetry.
			bool lbAvailable = GetConfigurationGuiForm().IsPhotogrammetrySupported() &&
				(GetDisplayType() ==
					ConfigurationGui.DisplayType.Photogrammetry);

			// this menu is not available in mass center mode
			lbAvailable = lbAvailable && (GetDisplayMode() == DisplayMode.Full);

			if (mpMenu.Available != lbAvailable)
			{
				mpMenu.Available = lbAvailable;
			}
		}
	}
}
