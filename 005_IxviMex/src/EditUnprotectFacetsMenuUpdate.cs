using System.Windows.Forms;

namespace IxviMex
{
    /// <summary>
    /// Radio-style item for unprotect facets; shown only in protect-facets mode.
    /// </summary>
    internal class EditUnprotectFacetsMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public EditUnprotectFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false; 
        }

        /// <summary>
        /// Checked only while the edition mode is UnprotectFacets.
        /// </summary>
        public override void SetState()
        {
            bool lbEnabled;

            // check if the facets edition mode is unprotect facets
            lbEnabled = GetFacetsEditionMode() == EditionMode.UnprotectFacets;

            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }
        }

        /// <summary>
        /// Shown and hidden together with the protect item.
        /// </summary>
        public override void SetAvailable()
        {
            // we can change that state when the mode is enabled only
            bool lbAvailable = IsProtectFacetsModeEnabled();

            if (mpMenu.Available != lbAvailable)
            {
                mpMenu.Available = lbAvailable;
            }
        }
    }
}
