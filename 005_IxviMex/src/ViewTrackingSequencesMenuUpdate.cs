using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View tracking sequences menu item
	//--------------------------------------------------------------------------
	internal class ViewTrackingSequencesMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewTrackingSequencesMenuUpdate(VxScanForm		ppVxScanForm,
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
			bool			vChecked	= (GetDisplayType() == DisplayType.TrackingSequences);
			// Checked only when the tracking sequences view is displayed.
			ToolStripMenuItem	vMenu	= mpMenu;
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Enabled only in the free or project state.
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

			// Shares the tracking models rule: both the tree setting and tracking support are
			// required.
			vAvailable &= GetConfigurationGuiForm().IsTrackingSupported();
					
			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
