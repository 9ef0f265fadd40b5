/*
 * Keeps the increase-resolution menu item checked while the facets edition mode is
 * IncreaseResolution, and shows it only when multi-resolution surfaces are supported and
 * protect-facets mode is off.
 */
using System.Windows.Forms;

namespace IxviMex
{
	internal class EditIncreaseResolutionMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;

        public EditIncreaseResolutionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) :
			base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = true;
			mpMenu.Available = false;  
		}

		public override void SetState()
		{
			bool lbEnabled;

			// check if the facets edition mode is increase resolution
			lbEnabled = GetFacetsEditionMode() == EditionMode.IncreaseResolution;

			if (mpMenu.Checked != lbEnabled)
			{
				mpMenu.Checked = lbEnabled;
			}
		}

        public override void SetAvailable()
        {
            // Uses the same rule as the decrease-resolution item, so the two are shown or hidden
            // together.
            bool lbAvailable = GetConfigurationGuiForm().IsMultiResolutionSurfaceSupported() && !IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
