/*
 * Keeps the positioning-features item in the view menu. The item starts enabled, and since this
 * class has no SetEnabled override, that constructor value is the only Enabled value it sets.
 * SetState ticks the item for both the Features and the Feature display. SetAvailable shows the
 * item if any one of three conditions holds.
 */
using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View positioning features menu item
	//--------------------------------------------------------------------------
	internal class ViewFeaturesMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu	= null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewFeaturesMenuUpdate(VxScanForm		ppVxScanForm,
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
			bool			vChecked	= (GetDisplayType() == DisplayType.Features);
			// The item is ticked for the list display and for the single-feature display, so it
			// stays checked while one feature is shown.
			vChecked |= (GetDisplayType() == DisplayType.Feature);
			ToolStripMenuItem	vMenu = mpMenu;
			if (vMenu.Checked != vChecked) vMenu.Checked = vChecked;
		}

		//----------------------------------------------------------------------
		// Change the Available State of the Menu
		//----------------------------------------------------------------------
		public override void SetAvailable()
		{
			// Memorize the available
			bool			vAvailable	= GetShowPositioningInTree();
			vAvailable |= (GetConfigurationGuiForm().IsTrackerCreated());
			// Any one condition is enough: the tree setting, a created tracker, or at least one
			// supported positioning feature type. For example, with no tracker and a count of 0,
			// the item is still shown when the tree setting is on.
			vAvailable |= (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0);
					
			// Available the menu
			ToolStripMenuItem vMenu = mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
