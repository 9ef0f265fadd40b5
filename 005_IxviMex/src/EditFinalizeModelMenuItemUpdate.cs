/*
 * Enables the finalize-model menu item when a scan exists and is valid, the GUI is stopped or in
 * photogrammetry, and no entity is being created. It shows the item only in the Photogrammetry
 * display, in full display mode, when photogrammetry is supported.
 */
using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace IxviMex
{
	internal unsafe class EditFinalizeModelMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public EditFinalizeModelMenuItemUpdate(VxScanForm ppVxScanForm, 
													 System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			bool lbEnabled = false;

			// With no scan, lbEnabled stays false and none of the state checks run.
			if (GetConfigurationGuiForm().GetScan() != null)
			{
				// we can only do it if we are in idle state.
				lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

				// Example: in Photogrammetry state with no entity being created, this gives (false
				// || true) && true = true. A valid scan then keeps the result true.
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
			bool lbAvailable = GetConfigurationGuiForm().IsPhotogrammetrySupported() &&
				(GetDisplayType() ==
						ConfigurationGui.DisplayType.Photogrammetry);

			// this menu is not available in mass center mode
			lbAvailable = lbAvailable && (GetDisplayMode() == DisplayMode.Full);

			// Compares first so Available is written only when it differs.
			if (mpMenu.Available != lbAvailable)
			{
				mpMenu.Available = lbAvailable;
			}
		}
	}
}
