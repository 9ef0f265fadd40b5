/*
 * Keeps the decrease-resolution menu item checked while the facets edition mode is
 * DecreaseResolution, and shows it only when the form supports multi-resolution surfaces and
 * protect-facets mode is off.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class EditDecreaseResolutionMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public EditDecreaseResolutionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            // The item starts enabled but hidden; only SetAvailable can make it visible.
            mpMenu.Enabled = true;
            mpMenu.Available = false;  
        }

        public override void SetState()
        {
            bool lbEnabled;

            // check if the facets edition mode is decrease resolution
            lbEnabled = GetFacetsEditionMode() == EditionMode.DecreaseResolution;

            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }		
        }

        public override void SetAvailable()
        {
            // Example: multi-resolution supported with protect-facets mode on gives true && false,
            // so the item is hidden.
            bool lbAvailable = GetConfigurationGuiForm().IsMultiResolutionSurfaceSupported() && !IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
