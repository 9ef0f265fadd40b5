using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View entities menu item
	//--------------------------------------------------------------------------
	internal class ViewEntitiesMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewEntitiesMenuUpdate(VxScanForm		ppVxScanForm,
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
			bool			vChecked	= (GetDisplayType() == DisplayType.Entities);
			// The references coordinate system view is treated as part of the entities view for
			// the check mark.
			vChecked |= (GetDisplayType() == DisplayType.Entity);
			ToolStripMenuItem	vMenu = mpMenu;
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Enabled only with no session running or in project state.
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
			bool			vAvailable	= GetShowReferencesInTree();

			// Needs both the tree setting and entity support; either one false hides the item.
			vAvailable &= GetConfigurationGuiForm().IsEntitySupported();
					
			// Available the menu
			ToolStripMenuItem vMenu = mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
