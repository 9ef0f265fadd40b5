/*
 * Ties one menu separator's visibility to whether scan parameters can be modified, the same check
 * the session parameters menu uses for its own availability.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSeparatorXMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripSeparator mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSeparatorXMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureSeparatorXMenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{       
			// The separator starts visible from the constructor and is hidden only once this
			// returns false.
			bool lAvailable = GetConfigurationGuiForm().IsModifyScanParametersSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
