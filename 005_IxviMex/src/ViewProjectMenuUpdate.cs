/*
 * Keeps the view menu's project item ticked whenever the project display is shown. The item starts
 * enabled and visible, and because only SetState is overridden, those are the only Enabled and
 * Available values this class sets.
 */
using System.Windows.Forms;
using System.Drawing;

using ConfigurationGui;
using UtilitiesGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View project menu item
	//--------------------------------------------------------------------------
	internal class ViewProjectMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewProjectMenuUpdate(VxScanForm		ppVxScanForm,
									 ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{      
			mpMenu		= ppMenu;

			// Default
			mpMenu.Enabled		= true;
			mpMenu.Available	= true;
		}

		//----------------------------------------------------------------------
		// Change the Appearance like Item Text, Check, Image of the Menu
		//----------------------------------------------------------------------
		public override void SetState()
		{
			// Check
			bool			vChecked	= (GetDisplayType() == DisplayType.Project);
			if (mpMenu.Checked != vChecked) mpMenu.Checked = vChecked;
			// The icon is set on every SetState call, whereas Checked is written only when it
			// changes.
			mpMenu.Image = (Image)Utilities.GetBitmapFromStringTable("mpNewProject16", GetImageManager());
		}
	}
}
