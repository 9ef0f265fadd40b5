using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View tracking models menu item
	//--------------------------------------------------------------------------
	internal class ViewTrackingModelsMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewTrackingModelsMenuUpdate(VxScanForm		ppVxScanForm,
									 ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{      
			mpMenu		= ppMenu;

			// Default
			mpMenu.Enabled		= false;
			mpMenu.Available	= false;
		}

		//----------------------------------------------------------------------
		// Change the Appearance like Item Text, Check, Image of the Menu
		//----------------------------------------------------------------------
		public override void SetState()
		{
			// Check
			ToolStripMenuItem		vMenu		= mpMenu;
			// Checked only when the tracking models view is the one displayed.
			bool					vChecked	= (GetDisplayType() == DisplayType.TrackingModels);
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Enabled only in the free or project state, so switching views is blocked during
			// sessions.
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);

			// Enabled the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Enabled != vEnabled) vMenu.Enabled = vEnabled;
		}

		//----------------------------------------------------------------------
		// Change the Available State of the Menu
		//----------------------------------------------------------------------
		public override void SetAvailable()
		{
			// Memorize the available
			bool						vAvailable	= GetShowTrackingInTree();

			// Hidden unless tracking is shown in the tree and the hardware supports tracking.
			vAvailable &= GetConfigurationGuiForm().IsTrackingSupported();
					
			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
