using System.Windows.Forms.VisualStyles;
using System.Resources;

namespace IxviMex
{
	/// <summary>
	/// Updates the copy-tracking-sequence menu item; same rules as adding one, plus a selected
	/// facet is needed.
	/// </summary>
	internal unsafe class EditCopyTrackingSequenceMenuItemUpdate : ControlUpdateBase
	{
		private System.Windows.Forms.ToolStripMenuItem mpMenu;

		public EditCopyTrackingSequenceMenuItemUpdate(VxScanForm ppVxScanForm, 
													  System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = false;
			mpMenu.Available = false;
		}

		/// <summary>
		/// Stays disabled when there is no scan, so the scan calls below are never made on null.
		/// </summary>
		public override void SetEnabled()
		{
			bool lbEnabled = false;

			if(GetConfigurationGuiForm().GetScan() != null)
			{
				// we can only do it if we are in idle state.
				lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

				// ok also during facets edition providing the user is really editing after
				// he has selected facets therefore ensuring that we have not already 
				// created the entity
				lbEnabled = (lbEnabled || GetGuiState() ==
							ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped) &&
							(!GetCreatingEntity());

				// and then only if we currently have a valid scan where the selected facet for which 
				// we want to insert a tracking sequence is valid also
				lbEnabled = GetConfigurationGuiForm().IsScanValid() && lbEnabled;

				// Checked last; the && skips the facet lookup once an earlier condition has
				// already failed.
				lbEnabled = lbEnabled && ((Scan*)GetConfigurationGuiForm().GetScan())->GetSelectedFacet() != null;
			}

			// Written only on change so an unchanged item is not touched.
			if (mpMenu.Enabled != lbEnabled)
			{
				mpMenu.Enabled = lbEnabled;
			}
		}

		/// <summary>
		/// Same availability rule as adding a tracking sequence: tracking display type, tracking
		/// support and full display mode.
		/// </summary>
		public override void SetAvailable()
		{
			// we can insert that entity when displaying the surface, the wireframe, both
			// or the mass center
			bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequences;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequence;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequenceModel;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.TrackingSequenceModelFeature;

			lbAvailable = (GetConfigurationGuiForm().IsTrackingSupported() && lbAvailable);

			// this menu is not available in mass center mode
			lbAvailable = lbAvailable && (GetDisplayMode() == DisplayMode.Full);

			if (mpMenu.Available != lbAvailable)
			{
				mpMenu.Available = lbAvailable;
			}
		}
	}
}
