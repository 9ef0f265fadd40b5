/*
 * Makes the features selection separator enabled and visible at construction and overrides no
 * update method.
 */
using System.Windows.Forms;

namespace IxviMex
{
    internal class FeaturesSelectionSeparatorMenuUpdate : ControlUpdateBase
    {
        ToolStripSeparator mpMenu;

        public FeaturesSelectionSeparatorMenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu) : 
            base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;  
        }
    }
}
