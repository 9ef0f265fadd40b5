/*
 * Controls one menu item that starts hidden and disabled. SetAvailable shows it when
 * GetShowConfigureSystem returns true, SetEnabled enables it only in the Stopped GUI state, and
 * SetState sets its check mark from whether the probe emulator is started.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureProbeEmulatorMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureProbeEmulatorMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureProbeEmulatorMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = false;
			// The item stays hidden until SetAvailable runs, so it stays out of the menu if
			// GetShowConfigureSystem never reports true.
			mpMenu.Available = false;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}

		//------------------------------------------------------------------------------
		// SetState
		//------------------------------------------------------------------------------
		public override void SetState()
		{
			// Unlike the other setters, this one writes Checked on every call without first
			// comparing it to the current value.
			mpMenu.Checked = GetTrackerManagerGui().IsProbeEmulatorStarted();
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			bool lAvailable = GetShowConfigureSystem();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
