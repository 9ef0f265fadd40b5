/*
 * Wraps the restore-factory-settings menu item and only sets it enabled and visible at
 * construction. It overrides no update method, so nothing in this class changes those flags
 * afterwards.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSessionParametersRestoreFactorySettingsMenuUpdate
		: ControlUpdateBase // configure menu
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSessionParameters constructor
		//------------------------------------------------------------------------------
		public ConfigureSessionParametersRestoreFactorySettingsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}
	}
}
