/*
 * Keeps a menu separator visible when scanning or probing is supported and hides it when both are
 * unsupported. Its enabled flag is fixed at true.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSeparator3MenuUpdate
		: ControlUpdateBase
	{
		private ToolStripSeparator mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSeparator3MenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureSeparator3MenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu)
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
			// Unlike the second separator, this check leaves out GetShowConfigureSystem, so a true
			// system configuration flag alone does not show this one.
			bool lAvailable = GetConfigurationGuiForm().IsScanSupported();
			lAvailable |= GetConfigurationGuiForm().IsProbingSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
