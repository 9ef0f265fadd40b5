/*
 * Controls the top-level scan menu and builds the updaters for its project items. The constructor
 * registers one child updater per item through AddChild, each bound to the matching menu field of
 * the form. SetEnabled turns the menu on in the accepted GUI states only when several blocking
 * conditions are all false, the session is valid, and the global menu filter allows it.
 * SetAvailable shows the menu in full display mode, or when the simple-mode setting asks for it.
 */
using System.Windows.Forms;

using ConfigurationGui;
namespace IxviMex 
{
	//--------------------------------------------------------------------------
	// Scan menu
	//--------------------------------------------------------------------------
	internal class ScanMenuUpdate : ControlUpdateBase
	{
		/// <summary>
		/// Top-level menu item this updater drives; it is assigned once in the constructor.
		/// </summary>
		private ToolStripMenuItem	mpMenu = null;

		//----------------------------------------------------------------------
		// Constructiun
		//----------------------------------------------------------------------
		public ScanMenuUpdate(VxScanForm			ppVxScanForm,
							  ToolStripMenuItem	ppMenu) 
			:base(ppVxScanForm)
		{             	
			mpMenu = ppMenu;

			// Default
			mpMenu.Enabled		= false;
			// Unlike the item updaters in this document, the top menu starts hidden as well as
			// disabled, and SetAvailable decides when it appears.
			mpMenu.Available	= false;

			// Add the children
			AddChild(new ProjectAddMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectAddProjectToolStripMenuItem));
			// Each child dereferences the field it receives, for example by setting Enabled in its
			// constructor, so these form fields must already exist when this constructor runs.
			AddChild(new ProjectRemoveMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectRemoveProjectToolStripMenuItem));
			AddChild(new ProjectResetMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectResetProjectToolStripMenuItem));

			AddChild(new ProjectSeparator1MenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectToolStripSeparator1));

			AddChild(new ProjectModeMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectChangeScanModeToolStripMenuItem));
			AddChild(new ProjectScanningMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectScanningToolStripMenuItem));
			AddChild(new ProjectProbingMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectProbingToolStripMenuItem));
			AddChild(new ProjectTrackingMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectTrackingToolStripMenuItem));
			AddChild(new ProjectAiconMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectAiconToolStripMenuItem));
			AddChild(new ProjectPhotogrammetryMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectPhotogrammetryToolStripMenuItem));
			AddChild(new ProjectPhotogrammetryAcquisitionMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectPhotogrammetryAcquisitionToolStripMenuItem));
			AddChild(new ProjectHighResolutionMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectHighResolutionToolStripMenuItem));
		}

		//----------------------------------------------------------------------
		// Change the Enabled State of the Menu
		//----------------------------------------------------------------------
		public override void SetEnabled()
		{
			// Memorize the state
			bool						vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Running);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Suspended);
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);
			// Accepted states are Stopped, Running, Suspended and Photogrammetry. Any other state,
			// for instance AllEnabled, leaves vEnabled false.
			vEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);

			// Each test below can only clear the flag. A single true blocker, such as a moving
			// volume, disables the menu in any state.
			vEnabled &= (GetSurfaceParameters().IsMovingVolume() == false);
			vEnabled &= (IsMovingTextureProjectionPrimitive() == false);
			vEnabled &= (IsFacetsEditionModeEnabled() == false);
			vEnabled &= (IsViewTextureVisible() == false); 
			// Without a valid session the whole menu is disabled, so none of its items can be
			// reached.
			vEnabled &= (GetConfigurationGuiForm().IsSessionValid() == true);
			// The final say goes to the global per-item menu filter.
			vEnabled &= GlobalFunctions.IsMenuItemAllowed(mpMenu);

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
			bool						vAvailable	= GetShowMenuInSimpleMode();
			// Example: in a display mode other than Full, with the simple-mode setting off, the
			// result is false and the menu is hidden.
			vAvailable |= (GetDisplayMode() == DisplayMode.Full);

			// Available the menu
			ToolStripMenuItem		vMenu		= mpMenu;
			if (vMenu.Available != vAvailable) vMenu.Available = vAvailable;
		}
	}
}
