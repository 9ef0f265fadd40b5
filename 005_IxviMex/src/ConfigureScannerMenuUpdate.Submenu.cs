/*
 * Groups the scanner menu with three child updaters for its configuration, calibration and test
 * items, each created in the constructor from the form's menu items. The parent itself overrides
 * only SetAvailable, showing the menu when scanning is supported.
 */
namespace IxviMex
{
	using System.Windows.Forms;

	internal class ConfigureScannerMenuUpdate
		: ControlUpdateBase // configure menu
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureScanner constructor
		//------------------------------------------------------------------------------
		public ConfigureScannerMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;

			// Scanner
			AddChild(new ConfigureScannerConfigurationMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureScannerConfigurationToolStripMenuItem));
			AddChild(new ConfigureScannerCalibrationMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureScannerCalibrationToolStripMenuItem));
			AddChild(new ConfigureTestScannerMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureTestScannerToolStripMenuItem));
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			// This sets only this item's own flag. Each child keeps its own SetAvailable rules,
			// such as the test item's session and tracker checks.
			bool lAvailable = GetConfigurationGuiForm().IsScanSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
