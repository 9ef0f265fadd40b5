/*
 * Keeps the delete-facets menu item checked while the facets edition mode is Delete, and shows it
 * only when the form supports facet deletion and protect-facets mode is off.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class EditDeleteFacetsMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public EditDeleteFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false; 
        }

        public override void SetState()
        {
            bool lbEnabled;

            // check if the facets edition mode is delete
            lbEnabled = GetFacetsEditionMode() == EditionMode.Delete;

            // Compares first so Checked is written only when it actually changes.
            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }		
        }

        public override void SetAvailable()
        {
            // Example: deletion supported and protect mode off gives true, so the item is shown.
            bool lbAvailable = GetConfigurationGuiForm().IsDeleteFacetsSupported() && !IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
