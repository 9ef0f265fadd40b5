/*
 * Keeps the medium-brush selection menu item enabled and available, and checks it exactly when the
 * facet selection mode is MedBrush.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeMediumBrushMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsSelectionModeMediumBrushMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        #region UpdateBase Members

        public override void SetState()
        {
            ToolStripMenuItem lpMenu = mpMenu;
            bool lbCheck = (GetFacetsSelectionMode() == SelectionMode.MedBrush);
            // Checked is assigned only when it differs from the computed value, so an unchanged
            // mode writes nothing.
            if (lpMenu.Checked != lbCheck)
            {
                lpMenu.Checked = lbCheck;
            }
        }

        #endregion
    }
}
