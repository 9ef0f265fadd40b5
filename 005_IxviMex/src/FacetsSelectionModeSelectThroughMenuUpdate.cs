/*
 * Keeps the select-through menu item enabled and available, and checks it while the facet
 * selection depth is Through.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeSelectThroughMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsSelectionModeSelectThroughMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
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
            mpMenu.Checked = (GetFacetsSelectionDepth() == SelectionDepth.Through);
        }
        #endregion
    }
}
