/*
 * Checks the features free-form selection menu item when the features selection mode is FreeForm.
 * The item starts enabled and visible, and this class never changes either property.
 */
using System.Windows.Forms;
using System.Resources;

namespace IxviMex
{
	internal class FeaturesSelectionFreeFormMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;

		public FeaturesSelectionFreeFormMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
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
			lbStatus = (GetFeaturesSelectionMode() == SelectionMode.FreeForm);

			// Checked is written only when it differs.
			if(mpMenu.Checked != lbStatus)
			{
				mpMenu.Checked = lbStatus;
			}
		}
	}
}
