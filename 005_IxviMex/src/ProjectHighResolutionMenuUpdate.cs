/*
 * Drives the high-resolution item in the project menu. SetState mirrors the software
 * high-resolution mode as a check mark. SetEnabled allows the item only in the Stopped or
 * AllEnabled GUI states with a valid scan. SetAvailable requires a created scanner with software
 * multi-resolution support, and on top of that either the project display or the AllEnabled state.
 */
using System.Drawing;
using System.Windows.Forms;

using ConfigurationGui;
using UtilitiesGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// High resolution menu item
	//--------------------------------------------------------------------------
	internal class ProjectHighResolutionMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ProjectHighResolutionMenuUpdate(VxScanForm		ppVxScanForm,
											   ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{             	
			mpMenu		= ppMenu;

			// Default
		    mpMenu.Enabled	= false;
			mpMenu.Available	= true;
		}

		//----------------------------------------------------------------------
		// Change the Appearance like Item Text, Check, Image of the Menu
		//----------------------------------------------------------------------
		public override void SetState()
		{
			// Check the state
			ToolStripMenuItem		vMenu		= mpMenu;
			// The check mark only reflects the mode held by the configuration form; nothing in
			// this class changes that mode.
			bool						vChecked	= GetConfigurationGuiForm().GetSoftwareHighResolutionMode();
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}
			
		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
			// Net rule: Stopped or AllEnabled, and a valid scan. For example, Running gives false
			// whatever the scan, and Stopped with an invalid scan also gives false.
			vEnabled &= GetConfigurationGuiForm().IsScanValid();
		    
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
			bool						vAvailable	= (GetDisplayType() == DisplayType.Project);
			vAvailable |= (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
			// Both conditions gate the OR above, and && skips the multi-resolution query when no
			// scanner exists. For example, the project display with no scanner created gives false
			// and hides the item.
			vAvailable &= GetConfigurationGuiForm().IsScannerCreated() &&
										  GetConfigurationGuiForm().IsSoftwareMultiResolutionSupported();
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
