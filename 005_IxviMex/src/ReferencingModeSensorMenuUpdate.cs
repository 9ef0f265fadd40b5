/*
 * Ticks the sensor referencing menu item when the referencing mode is Sensor or SensorDynamic.
 * This matches the referencing button, which shows a single sensor face for both modes. The item
 * stays enabled and available, and only Checked changes.
 */
using UtilitiesGui;

namespace IxviMex
{
	class ReferencingModeSensorMenuUpdate : ControlUpdateBase
	{
		System.Windows.Forms.ToolStripMenuItem mpMenu;

		public ReferencingModeSensorMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) :
			base(ppVxScanForm)
		{
			this.mpMenu = ppMenu;
			this.mpMenu.Enabled = true;
			this.mpMenu.Available = true;
		}

		public override void SetState()
		{
			bool lbChecked = this.GetReferencingMode() == ReferencingMode.Mode.Sensor ||
				this.GetReferencingMode() == ReferencingMode.Mode.SensorDynamic;
			if (this.mpMenu.Checked != lbChecked)
				this.mpMenu.Checked = lbChecked;
		}
	}
}
