/*
 * Ticks the dynamic referencing menu item when the referencing mode is Dynamic. The item is
 * enabled and available from construction, and SetState changes only its Checked flag, and only
 * when the value differs.
 */
using UtilitiesGui;

namespace IxviMex
{
	class ReferencingModeDynamicMenuUpdate : ControlUpdateBase
	{
		System.Windows.Forms.ToolStripMenuItem mpMenu;

		public ReferencingModeDynamicMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) :
			base(ppVxScanForm)
		{
			this.mpMenu = ppMenu;
			this.mpMenu.Enabled = true;
			this.mpMenu.Available = true;
		}

		public override void SetState()
		{
			bool lbChecked = this.GetReferencingMode() == ReferencingMode.Mode.Dynamic;
			if (this.mpMenu.Checked != lbChecked)
				this.mpMenu.Checked = lbChecked;
		}
	}
}
