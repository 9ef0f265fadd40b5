/*
 * Maintains the start/stop item for photogrammetry acquisition. SetState swaps its icon and text
 * between stop and start, depending on whether acquisition is running. SetEnabled allows the item
 * in the Stopped or Photogrammetry GUI states when photogrammetry is supported. SetAvailable shows
 * it only while a photogrammetry session is started. That is the same flag
 * ProjectPhotogrammetryMenuUpdate reads to choose its own start or stop text.
 */
using System.Drawing;
using System.Windows.Forms;

using ConfigurationGui;
using UtilitiesGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// Photogrammetry acquisition menu item
	//--------------------------------------------------------------------------
	internal class ProjectPhotogrammetryAcquisitionMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ProjectPhotogrammetryAcquisitionMenuUpdate(VxScanForm		ppVxScanForm,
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
			// Image and Text are assigned on every call here, with no change test as there is for
			// the check marks.
			if(GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
			{
				// The name is looked up through the form's image manager, and the cast expects an
				// Image back.
				mpMenu.Image		= (Image)Utilities.GetBitmapFromStringTable("mpStopPhoto16", GetImageManager());
				mpMenu.Text			= GetResourceManager().GetString("VxScanMenuProjectStopPhotogrammetryAcquisitionToolStripMenuItem");
			}
			else
			{
				// Acquisition is not running, so the item offers the start icon and text.
				mpMenu.Image		= (Image)Utilities.GetBitmapFromStringTable("mpPlayPhoto16", GetImageManager());
				mpMenu.Text			= GetResourceManager().GetString("VxScanMenuProjectStartPhotogrammetryAcquisitionToolStripMenuItem");
			}
		}
			
		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);

			// Net rule: Stopped or Photogrammetry, and supported. Any other state, such as
			// Running, disables the item.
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
			// Visibility follows the photogrammetry session, not the acquisition, so the item
			// stays hidden until a session has started.
			bool						vAvailable	= GetPhotogrammetryManagerGui().IsPhotogrammetryStarted();
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
