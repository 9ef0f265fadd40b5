/*
 * Controls the top-level view menu and registers a child updater, through AddChild, for each view
 * item bound to its form field. SetEnabled allows the menu only in the Stopped state with a valid
 * scan, with no moving volume or texture-projection primitive, with protect-facets mode off, and
 * with the global menu filter's approval. SetAvailable shows the menu only in full display mode.
 */
using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// View menu
	//--------------------------------------------------------------------------
	internal class ViewMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Top-level menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ViewMenuUpdate(VxScanForm			ppVxScanForm,
							  ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{             	
			mpMenu = ppMenu;

			// Default
			mpMenu.Enabled		= false;
			// The menu starts hidden and disabled until SetAvailable and SetEnabled evaluate it.
			mpMenu.Available	= false;

			// Add the children
			AddChild(new ViewProjectMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewProjectToolStripMenuItem));
			// ViewProjectMenuUpdate, ViewFeaturesMenuUpdate and ViewSurfaceMenuUpdate start their
			// items enabled and define no SetEnabled. For those items, this menu's Enabled state
			// is the only gate on whether they can be reached.
			AddChild(new ViewFeaturesMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewPositioningFeaturesToolStripMenuItem));
			AddChild(new ViewEntitiesMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewEntitiesToolStripMenuItem));
			AddChild(new ViewTrackingModelsMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewTrackingModelsToolStripMenuItem));
			AddChild(new ViewTrackingSequencesMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewTrackingSequencesToolStripMenuItem));
			AddChild(new ViewPointsMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewPointsToolStripMenuItem));
			AddChild(new ViewSurfaceMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewSurfaceToolStripMenuItem));
			AddChild(new ViewFacetsMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewFacetsToolStripMenuItem));
			AddChild(new ViewTextureMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewTextureToolStripMenuItem));
			AddChild(new ViewRecycleBinMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewRecycleBinToolStripMenuItem));
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// Net rule so far: Stopped and a valid scan. For example, Running disables the whole
			// view menu even when the scan is valid.
			vEnabled &= GetConfigurationGuiForm().IsScanValid();

			// The checks below can only clear the flag. A moving volume or primitive, a filter
			// refusal or protect-facets mode each disable the menu.
			vEnabled &= (GetSurfaceParameters().IsMovingVolume() == false);
			vEnabled &= (IsMovingTextureProjectionPrimitive() == false);
			vEnabled &= GlobalFunctions.IsMenuItemAllowed(mpMenu);
			// Unlike the scan menu, this menu tests protect-facets mode rather than facet editing
			// or texture visibility.
			vEnabled &= (IsProtectFacetsModeEnabled() == false);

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
			bool						vAvailable	= (GetDisplayMode() == DisplayMode.Full);

			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			// Available is written only on change, so repeated refreshes in the same display mode
			// leave the item alone.
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
