/*
 * Keeps two file menu items in step with the application's state. Each class wraps one
 * ToolStripMenuItem, starts it disabled and hidden, and updates it through two overrides of
 * ControlUpdateBase. SetEnabled works out the enabled state from the GUI state and several editing
 * and view modes. SetAvailable shows the item only in full display mode. The two classes apply the
 * same rules.
 */
using UtilitiesGui;
using ConfigurationGui;

using System.Windows.Forms;  // for toolstripitem

namespace IxviMex
{
	#region FileMenues
	
	internal class FileNewSessionMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		public FileNewSessionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu):base(ppVxScanForm)
		{
			mpMenu          = ppMenu;
			// The item stays disabled and hidden until SetEnabled and SetAvailable first run.
			mpMenu.Enabled   = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// Enabled only when the GUI state is Stopped or AllEnabled and none of the five
			// blocking modes is active. For example, Stopped with diagnostic mode on gives false.
			// The non-short-circuit | and & mean every query runs each time.
			bool myState = (GetGuiState()==ConfigurationGuiForm.GuiState.Stopped);
			myState = myState | (GetGuiState()==ConfigurationGuiForm.GuiState.AllEnabled);
			myState = myState & (!GetSurfaceParameters().IsMovingVolume());
			myState = myState & (!IsMovingTextureProjectionPrimitive());
			myState = myState & (!IsFacetsEditionModeEnabled());
			myState = myState & (!IsViewTextureVisible());
			myState = myState & (!IsDiagnosticModeEnable());

			// Writing only on a change avoids setting the property again when nothing differs.
			if(mpMenu.Enabled != myState)
				mpMenu.Enabled = myState;
		}

		public override void SetAvailable()
		{
			// Any display mode other than Full hides the item.
			bool myState = (GetDisplayMode() == DisplayMode.Full);
			if(mpMenu.Available != myState)
				mpMenu.Available = myState;
		}
	}
	
	internal class FileOpenSessionMenuUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem mpMenu;

		public FileOpenSessionMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu):base(ppVxScanForm)
		{
			mpMenu           = ppMenu;
			mpMenu.Enabled   = false;
			mpMenu.Available = false;
		}

		public override void SetEnabled()
		{
			// Uses the same enabling rule as the new-session item.
			bool myState = (GetGuiState()==ConfigurationGuiForm.GuiState.Stopped);
			myState = myState | (GetGuiState()==ConfigurationGuiForm.GuiState.AllEnabled);
			myState = myState & (!GetSurfaceParameters().IsMovingVolume());
			myState = myState & (!IsMovingTextureProjectionPrimitive());
			myState = myState & (!IsFacetsEditionModeEnabled());
			myState = myState & (!IsViewTextureVisible());
			myState = myState & (!IsDiagnosticModeEnable());

			if(mpMenu.Enabled != myState)
				mpMenu.Enabled = myState;
		}

		public override void SetAvailable()
		{
			bool myState = (GetDisplayMode() == DisplayMode.Full);
			if(mpMenu.Available != myState)
				mpMenu.Available = myState;
		}
	}
	
	#endregion
	
}
