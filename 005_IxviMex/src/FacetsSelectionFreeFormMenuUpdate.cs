/*
 * Checks the facets free-form selection menu item exactly when the facets selection mode is
 * FreeForm. The constructor makes the item enabled and visible, and this class never changes those
 * two properties afterwards.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class FacetsSelectionFreeFormMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public FacetsSelectionFreeFormMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            bool lbStatus;

            // check if the selection mode is free form selection.
            lbStatus = (GetFacetsSelectionMode() == SelectionMode.FreeForm);

            // Checked is written only when it differs from the computed state.
            if (mpMenu.Checked != lbStatus)
            {
                mpMenu.Checked = lbStatus;
            }
        }
    }
}
