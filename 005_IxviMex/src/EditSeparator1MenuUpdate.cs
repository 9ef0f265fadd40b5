/*
 * Shows the edit menu separator when either a feature-oriented group or a facets-editing group of
 * items is visible, and hides it whenever protect-facets mode is on.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class EditSeparator1MenuUpdate : ControlUpdateBase
    {
		ToolStripSeparator mpMenu;

        public EditSeparator1MenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false;  
        }

        public override void SetAvailable()
        {
            // The first group is the Features, Feature or Photogrammetry display with both feature
            // copy and feature selection supported.
            bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.Features;

            lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.Feature;

            lbAvailable = GetConfigurationGuiForm().IsFeaturesCopySupported() && 
                (lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.Photogrammetry);

            lbAvailable = mpVxScanForm.GetFeaturesSelection().IsFeaturesSelectionSupported() && lbAvailable;

            // The second group is facets edition mode while displaying Facets.
            lbAvailable = lbAvailable || (IsFacetsEditionModeEnabled() && 
                (GetDisplayType() == ConfigurationGui.DisplayType.Facets));

            // Example: Facets display, edition mode on, protect mode off gives false || true, then
            // true && true, so the separator is shown. Turning protect mode on hides it.
            lbAvailable = lbAvailable && !IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
         }
    }
}
