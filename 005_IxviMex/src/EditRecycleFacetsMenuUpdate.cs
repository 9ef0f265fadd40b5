/*
 * Keeps the recycle-facets menu item checked while the facets edition mode is Recycle, and shows
 * it only when facet deletion is supported and protect-facets mode is off.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class EditRecycleFacetsMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public EditRecycleFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false;  
        }

        public override void SetState()
        {
            bool lbEnabled;

            // check if the facets edition mode is recycle
            lbEnabled = GetFacetsEditionMode() == EditionMode.Recycle;

            // Compares first so Checked is written only when the mode has changed.
            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }	
        }

        public override void SetAvailable()
        {
            // Uses the same support flag as the delete-facets item, so both appear or disappear
            // together.
            bool lbAvailable = GetConfigurationGuiForm().IsDeleteFacetsSupported() && !IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
