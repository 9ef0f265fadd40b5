/*
 * Drives one menu item whose check mark mirrors the diagnostic mode flag and whose enabled flag
 * depends on the GUI state and device readiness. Its availability follows session validity. The
 * constructor leaves it visible but disabled until SetEnabled runs.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureDiagnosticModeMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureDiagnosticModeMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureDiagnosticModeMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetState
		//------------------------------------------------------------------------------
		public override void SetState()
		{
			bool lChecked = GetConfigurationGuiForm().IsDiagnosticModeEnable();

			// Checked is assigned only when it differs from the diagnostic mode flag.
			if (mpMenu.Checked != lChecked)
			{
				mpMenu.Checked = lChecked;
			}
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// The AND keeps the item disabled in the Stopped state unless a scanner is ready or a
			// tracker has been created. For example, Stopped with neither ready gives false, and
			// any state other than Stopped gives false before this line.
			lEnabled &= (GetConfigurationGuiForm().IsScannerReady() || GetConfigurationGuiForm().IsTrackerCreated());

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{       
			// An invalid session hides the item even though the constructor made it visible.
			bool lAvailable = GetConfigurationGuiForm().IsSessionValid();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
