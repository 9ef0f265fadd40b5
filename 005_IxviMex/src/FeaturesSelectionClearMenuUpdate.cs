/*
 * Makes the clear-selection menu item enabled and visible at construction and overrides no update
 * method.
 */
using System.Windows.Forms;
using System.Resources;

namespace IxviMex
{
	internal class FeaturesSelectionClearMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;

		public FeaturesSelectionClearMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
													base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}
	}
}
