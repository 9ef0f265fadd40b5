/*
 * Manages the calibration-target scan-mode menu item. The item starts unavailable. SetAvailable
 * shows it only when GetShowScanCalibrationTarget is true, and SetState ticks it when the scan
 * mode is CalibrationTarget.
 */
using UtilitiesGui;
using ConfigurationGui;

namespace IxviMex
{
	class ScanModeCalibrationTargetMenuUpdate : ControlUpdateBase
	{
		System.Windows.Forms.ToolStripMenuItem mpMenu;

		public ScanModeCalibrationTargetMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu) :
			base(ppVxScanForm)
		{
			this.mpMenu = ppMenu;
			this.mpMenu.Enabled = true;
			// Available false removes the item from the menu layout, not just from view, until
			// SetAvailable makes it available.
			this.mpMenu.Available = false;
		}

		public override void SetAvailable()
		{
			bool lbAvailable = this.GetShowScanCalibrationTarget();
			if (this.mpMenu.Available != lbAvailable)
			{
				this.mpMenu.Available = lbAvailable;
			}
		}

		public override void SetState()
		{
			bool lbChecked = this.GetScanMode() == ConfigurationGuiForm.ProcessMode.CalibrationTarget;
			if (this.mpMenu.Checked != lbChecked)
				this.mpMenu.Checked = lbChecked;
		}
	}
}
