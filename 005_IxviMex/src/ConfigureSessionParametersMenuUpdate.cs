/*
 * Manages the session parameters menu and its three children, for saving current settings,
 * resetting to defaults and restoring factory settings, each created in the constructor from the
 * form's items. The parent is shown when scan parameters can be modified. It enables itself in the
 * Stopped or Photogrammetry states, except while a photogrammetry acquisition is running.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureSessionParametersMenuUpdate
		: ControlUpdateBase // configure menu
	{
		/// <summary>
		/// Top session parameters item. It is enabled and shown at construction until the first
		/// update runs.
		/// </summary>
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureSessionParameters constructor
		//------------------------------------------------------------------------------
		public ConfigureSessionParametersMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;

			// Session parameters
			AddChild(new ConfigureSessionParametersSaveCurrentSettingsMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem));
			AddChild(new ConfigureSessionParametersResetToDefaultMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem));
			AddChild(new ConfigureSessionParametersRestoreFactorySettingsMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem));
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsModifyScanParametersSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Example: the Photogrammetry state with an acquisition started gives true from the
			// state checks, and the AND with the negated acquisition flag then turns it false.
			// Stopped with no acquisition stays true.
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);
			lEnabled &= !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted();

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}
	}
}
