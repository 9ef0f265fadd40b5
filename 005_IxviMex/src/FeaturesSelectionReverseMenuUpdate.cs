/*
 * Makes the reverse-selection menu item enabled and visible at construction and overrides no
 * update method.
 */
using System.Windows.Forms;
using System.Resources;

namespace IxviMex
{
	internal class FeaturesSelectionReverseMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;

		public FeaturesSelectionReverseMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
													base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}
	}
}
