/*
 * Shows a menu separator, hidden at construction, when at least one of scanning, probing or the
 * system configuration flag is true. Its enabled flag is fixed at true.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSeparator2MenuUpdate
		: ControlUpdateBase
	{
		private ToolStripSeparator mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSeparator2MenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureSeparator2MenuUpdate(VxScanForm ppVxScanForm, ToolStripSeparator ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = false;
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{       
			// Any single true source keeps the separator visible, and it is hidden only when all
			// three are false. For example, scanning unsupported and probing supported gives true.
			bool lAvailable = GetConfigurationGuiForm().IsScanSupported();
			lAvailable |= GetConfigurationGuiForm().IsProbingSupported();
            lAvailable |= GetShowConfigureSystem();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
