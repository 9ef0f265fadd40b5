/*
 * Keeps the select-visible menu item enabled and available, and checks it while the facet
 * selection depth is Visible.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeSelectVisibleMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsSelectionModeSelectVisibleMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        #region UpdateBase Members

        public override void SetState()
        {
            // Checked is assigned on every call, without the compare-first step the shape items
            // use.
            mpMenu.Checked = (GetFacetsSelectionDepth() == SelectionDepth.Visible);
        }

        #endregion
    }
}
