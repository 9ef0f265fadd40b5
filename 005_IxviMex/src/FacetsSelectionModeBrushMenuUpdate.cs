/*
 * Wraps the brush menu item and makes it enabled and available at construction. This class
 * overrides no update hooks, so nothing here changes the item afterwards.
 */
using System.Windows.Forms;

namespace IxviMex
{
    class FacetsSelectionModeBrushMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public FacetsSelectionModeBrushMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }
}
