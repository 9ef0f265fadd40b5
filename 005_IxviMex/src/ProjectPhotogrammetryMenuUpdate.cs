/*
 * Keeps the project menu's photogrammetry start/stop item current. SetState switches the item's
 * text between stop and start, depending on whether a photogrammetry session is started.
 * SetEnabled allows the item in the Stopped or Photogrammetry GUI states when photogrammetry is
 * supported. SetAvailable shows it whenever the configuration form reports that support.
 */
using System.Drawing;
using System.Windows.Forms;

using ConfigurationGui;
using UtilitiesGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// Photogrammetry menu item
	//--------------------------------------------------------------------------
	internal class ProjectPhotogrammetryMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ProjectPhotogrammetryMenuUpdate(VxScanForm		ppVxScanForm,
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
			// Only the text changes here, with no image. The same started flag decides whether the
			// acquisition item is shown.
			if(GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
			{
				mpMenu.Text			= GetResourceManager().GetString("VxScanMenuProjectStopPhotogrammetryToolStripMenuItem");
			}
			else
			{
				mpMenu.Text			= GetResourceManager().GetString("VxScanMenuProjectStartPhotogrammetryToolStripMenuItem");
			}
		}
			
		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);

			// Net rule: Stopped or Photogrammetry, and supported. For example, Stopped without
			// support gives false.
			vEnabled &= GetConfigurationGuiForm().IsPhotogrammetrySupported();
		    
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
			// This is the same support test as in SetEnabled, so without support the item is both
			// hidden and disabled.
			bool						vAvailable	= GetConfigurationGuiForm().IsPhotogrammetrySupported();
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
