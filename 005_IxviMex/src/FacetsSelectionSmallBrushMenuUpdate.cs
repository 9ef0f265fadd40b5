/*
 * Checks the facets small-brush selection menu item exactly when the facets selection mode is
 * SmallBrush. The constructor makes the item enabled and visible, and this class never changes
 * those two properties afterwards.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class FacetsSelectionSmallBrushMenuUpdate : ControlUpdateBase
    {
        ToolStripMenuItem mpMenu;

        public FacetsSelectionSmallBrushMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            bool lbStatus;

            // check if the selection mode is small brush selection.
            lbStatus = (GetFacetsSelectionMode() == SelectionMode.SmallBrush);

            // Checked is written only when it differs from the computed state.
            if (mpMenu.Checked != lbStatus)
            {
                mpMenu.Checked = lbStatus;
            }
        }
    }
}
