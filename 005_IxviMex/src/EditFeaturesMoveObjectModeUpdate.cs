using TrackerGui;

namespace IxviMex
{
    /// <summary>
    /// Updates the move-features-with-object menu item, which is the opposite of the selection mode
    /// item.
    /// </summary>
    internal class EditFeaturesMoveObjectModeUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public EditFeaturesMoveObjectModeUpdate(VxScanForm ppVxScanForm, 
            System.Windows.Forms.ToolStripMenuItem ppMenu) : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false;  
        }

        /// <summary>
        /// Checked exactly when move-object mode is on.
        /// </summary>
        public override void SetState()
        {
            bool lbEnabled = IsFeaturesMoveObjectModeEnabled();

            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }
        }

        /// <summary>
        /// These rules must stay matched with the features selection mode item.
        /// </summary>
        public override void SetEnabled()
        {
			// we can only do it if we are in idle state.
			bool lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

			// ok also during facets edition
			lbEnabled = lbEnabled || GetGuiState() ==
						ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

			// ok also during photogrammetry, providing there is something to work on
			lbEnabled = (lbEnabled || GetGuiState() ==
						ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry) &&
						((GetConfigurationGuiForm().IsCurrentScanEmpty() == false) ||
						 (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted()));

			// Entity creation and rigid body creation bypass the scan and photogrammetry test
			// above.
			lbEnabled = lbEnabled || (GetCreatingEntity() == true);

			// also during rigid body creation
			lbEnabled = lbEnabled || GetTrackerManagerGui().IsRigidBodyCreationStarted();

			if (mpMenu.Enabled != lbEnabled)
			{
				mpMenu.Enabled = lbEnabled;
			}
		}

        /// <summary>
        /// Shown for surface, wireframe or digital photo, and only when features selection is
        /// supported.
        /// </summary>
        public override void SetAvailable()
        {
            // we can update a copy only when displaying surface or wireframe
            bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.Features;

            lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.Feature;

            lbAvailable = mpVxScanForm.GetFeaturesSelection().IsFeaturesSelectionSupported() &&
                (lbAvailable || GetDisplayType() ==
                    ConfigurationGui.DisplayType.Photogrammetry);

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
