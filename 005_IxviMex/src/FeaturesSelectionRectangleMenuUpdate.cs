/*
 * Checks the features rectangle selection menu item when the features selection mode is Rectangle.
 * The item starts enabled and visible, and this class never changes either property.
 */
using System.Windows.Forms;
using System.Resources;

namespace IxviMex
{
	internal class FeaturesSelectionRectangleMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;

		public FeaturesSelectionRectangleMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
													base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		public override void SetState()
		{
			bool lbStatus;

			// check if the selection mode is rectangle selection.
			lbStatus = (GetFeaturesSelectionMode() == SelectionMode.Rectangle);

			// Checked is written only when it differs.
			if(mpMenu.Checked != lbStatus)
			{
				mpMenu.Checked = lbStatus;
			}
		}
	}
}
