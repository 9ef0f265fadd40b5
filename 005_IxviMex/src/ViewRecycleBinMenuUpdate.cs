using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View recycle bin menu item
	//--------------------------------------------------------------------------
	internal class ViewRecycleBinMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewRecycleBinMenuUpdate(VxScanForm		ppVxScanForm,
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
			bool			vChecked	= (GetDisplayType() == DisplayType.RecycleBin);
			// Both the plain and detailed recycle bin views check this item.
			vChecked |= (GetDisplayType() == DisplayType.DeletedFacets);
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
			bool						vAvailable	= GetShowRecycleBinInTree();

			// Depends on scan support, not on a recycle bin capability.
			vAvailable &= GetConfigurationGuiForm().IsScanSupported();
					
			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
