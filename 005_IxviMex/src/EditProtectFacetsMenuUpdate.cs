using System.Windows.Forms;

namespace IxviMex
{
    /// <summary>
    /// Radio-style item for protect facets; shown only in protect-facets mode.
    /// </summary>
    internal class EditProtectFacetsMenuUpdate: ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public EditProtectFacetsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = false;  
        }

        /// <summary>
        /// Checked only while the edition mode is ProtectFacets.
        /// </summary>
        public override void SetState()
        {
            bool lbEnabled;

            // check if the facets edition mode is protect facets
            lbEnabled = GetFacetsEditionMode() == EditionMode.ProtectFacets;

            if (mpMenu.Checked != lbEnabled)
            {
                mpMenu.Checked = lbEnabled;
            }
        }

        /// <summary>
        /// This is the opposite of the edit items, so the two groups are never shown together.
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
