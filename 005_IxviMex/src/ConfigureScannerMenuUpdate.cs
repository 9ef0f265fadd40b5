/*
 * Keeps two scanner menu items, configuration and calibration, in step with the application's
 * state. Each class wraps one ToolStripMenuItem passed in by the form and starts it disabled but
 * shown. Its SetEnabled override then derives Enabled from the GUI state and scanner readiness,
 * and its SetAvailable override derives Available from whether scanning is supported. The two
 * classes apply the same rules line for line.
 */
using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// Scanner Configuration
	//--------------------------------------------------------------------------
	internal class ConfigureScannerConfigurationMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is set once in the constructor and read by both
		/// overrides.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ConfigureScannerConfigurationMenuUpdate(VxScanForm		ppVxScanForm,
													   ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{             	
			mpMenu		= ppMenu;

			// Default
			mpMenu.Enabled = false;
			// The item starts greyed but visible, and stays that way until SetEnabled finds a
			// stopped, ready scanner.
			mpMenu.Available = true;
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Net rule: enabled only when the GUI state is Stopped and the scanner reports ready.
			// For example, Stopped with a scanner that is not ready gives false, and Running gives
			// false whatever the scanner reports.
			vEnabled &= GetConfigurationGuiForm().IsScannerReady();
		    
			// Enabled the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			// Enabled is written only when it differs, so repeated refreshes leave an unchanged
			// item alone.
			if (vMenu.Enabled != vEnabled) vMenu.Enabled = vEnabled;
		}

		//----------------------------------------------------------------------
		// Change the Available State of the Menu
		//----------------------------------------------------------------------
		public override void SetAvailable()
		{
			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			// Visibility ignores the GUI state: the item is shown whenever scanning is supported,
			// even while it is disabled.
			bool					vAvailable	= GetConfigurationGuiForm().IsScanSupported();
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}

	//--------------------------------------------------------------------------
	// Scanner Calibration
	//--------------------------------------------------------------------------
	internal class ConfigureScannerCalibrationMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ConfigureScannerCalibrationMenuUpdate(VxScanForm		ppVxScanForm,
													 ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{             	
			mpMenu		= ppMenu;

			// Default
			mpMenu.Enabled = false;
			mpMenu.Available = true;
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// The calibration item uses the same test as the configuration item: Stopped and
			// scanner ready.
			vEnabled &= GetConfigurationGuiForm().IsScannerReady();
		    
			// Enabled the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Enabled != vEnabled) vMenu.Enabled = vEnabled;
		}

		//----------------------------------------------------------------------
		// Change the Available State of the Menu
		//----------------------------------------------------------------------
		public override void SetAvailable()
		{
			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			// As with configuration, support alone decides visibility.
			bool					vAvailable	= GetConfigurationGuiForm().IsScanSupported();
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
