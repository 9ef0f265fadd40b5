using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View surface menu item
	//--------------------------------------------------------------------------
	internal class ViewSurfaceMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewSurfaceMenuUpdate(VxScanForm		ppVxScanForm,
									 ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{      
			mpMenu		= ppMenu;

			// Default
			mpMenu.Enabled		= true;
			mpMenu.Available	= false;
		}

		//----------------------------------------------------------------------
		// Change the Appearance like Item Text, Check, Image of the Menu
		//----------------------------------------------------------------------
		public override void SetState()
		{
			// Check
			bool			vChecked			= (GetDisplayType() == DisplayType.Surface);
			ToolStripMenuItem	vMenu	= mpMenu;
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}
		
		//----------------------------------------------------------------------
		// Change the Available State of the Menu
		//----------------------------------------------------------------------
		public override void SetAvailable()
		{
			// Memorize the available
			bool			vAvailable	= GetShowSurfaceInTree();

			// Visible only when the tree shows the surface and scanning is supported.
			vAvailable &= GetConfigurationGuiForm().IsScanSupported();
					
			// Available the menu
			ToolStripMenuItem vMenu = mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
