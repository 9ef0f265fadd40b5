using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace IxviMex
{
	/// <summary>
	/// Updates the add-tracking-sequence menu item from the scan state, the GUI state and the
	/// current display.
	/// </summary>
	internal class EditAddTrackingSequenceMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public EditAddTrackingSequenceMenuItemUpdate(VxScanForm ppVxScanForm, 
													 System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			// Starts hidden and disabled until the first SetEnabled and SetAvailable calls work
			// out the real state.
			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// unless already inserting an entity, we can only do it if we
			// are in idle state.
			bool lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

			// ok also during facets edition providing the user is really editing after
			// he has selected facets therefore ensuring that we have not already 
			// created the entity
			lbEnabled = (lbEnabled || GetGuiState() ==
						ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped) &&
						(!GetCreatingEntity());

			// and then only if we currently have a valid scan
			lbEnabled = GetConfigurationGuiForm().IsScanValid() && lbEnabled;

			// Compared first so the property is written only when the value actually changes.
			if (mpMenu.Enabled != lbEnabled)
			{
				mpMenu.Enabled = lbEnabled;
			}
		}

		/// <summary>
		/// Shown only for the four tracking display types, with tracking supported and the full
		/// display mode.
		/// </summary>
		public override void SetAvailable()
		{
			// we can insert that entity when displaying the surface, the wireframe, both
			// or the mass center
			bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequences;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequence;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequenceModel;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequenceModelFeature;

			// Needs tracking support even when one of the tracking display types is active.
			lbAvailable = GetConfigurationGuiForm().IsTrackingSupported() && lbAvailable;

			// this menu is not available in mass center mode
			lbAvailable = lbAvailable && (GetDisplayMode() == DisplayMode.Full);

			// Written only on change, as in SetEnabled.
			if (mpMenu.Available != lbAvailable)
			{
				mpMenu.Available = lbAvailable;
			}
		}
	}
}
