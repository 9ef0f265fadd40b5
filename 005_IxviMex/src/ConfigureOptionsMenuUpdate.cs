/*
 * Holds one menu item that starts visible and disabled. SetEnabled enables it only in the Stopped
 * GUI state, and this class overrides SetEnabled alone.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureOptionsMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureOptionsMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureOptionsMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Any state other than Stopped, for example Tracking, gives false and disables the
			// item.
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}
	}
}
