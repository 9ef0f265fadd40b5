/*
 * Drives a reverse-selection menu item with the same rules as the clear-selection updater. The
 * item is enabled unless the GUI state is Running. It is shown for Points or Features displays,
 * for Surface with FitSelection fitting, for Facets in edition or triangle-only mode, or while
 * rigid body creation is under way. Each property is written only when it differs.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	ReverseSelectionMenuItemUpdate
	//! \date	07-26-2012
	//------------------------------------------------------------------------------
	internal class ReverseSelectionMenuItemUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public ReverseSelectionMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
		//!		\brief	ReverseSelectionMenuItemUpdate constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public ReverseSelectionMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetEnabled()
		{
			// Only the Running state disables the item; any other GUI state enables it.
			bool lEnabled = !( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Running );
			if ( mpMenuItem.Enabled != lEnabled )
			{
				mpMenuItem.Enabled = lEnabled;
			}
		}

		public override void SetAvailable()
		{
			bool lAvailable =	( GetDisplayType() == ConfigurationGui.DisplayType.Points ) ||
								( GetDisplayType() == ConfigurationGui.DisplayType.Features );

			// The && means surface parameters are fetched only for the Surface display type.
			// Surface with any other fit mode leaves the item hidden.
			lAvailable = lAvailable || ( GetDisplayType() == ConfigurationGui.DisplayType.Surface && GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection );

			if ( GetDisplayType() == ConfigurationGui.DisplayType.Facets )
			{
				if( IsFacetsEditionModeEnabled() || IsFacetsSelectTriangleOnlyModeEnabled() )
				{
					lAvailable = true;
				}
			}

			// The tracker query sits first in the || and is always evaluated. A started rigid body
			// creation shows the item in any display type.
			lAvailable = GetTrackerManagerGui().IsRigidBodyCreationStarted() || lAvailable;

			if ( mpMenuItem.Available != lAvailable )
			{
				mpMenuItem.Available = lAvailable;
			}
		}
	};
}
