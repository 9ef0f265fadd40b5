/*
 * Keeps a select-visible menu item's check mark, enabled state and visibility in step with the
 * form. The check mark follows the selection depth of whichever of the surface or facets displays
 * is current. The item is disabled while the GUI is Running, and it is shown in fewer cases than
 * the clear- and reverse-selection items.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	SelectVisibleMenuItemUpdate
	//! \date	07-25-2012
	//------------------------------------------------------------------------------
	internal class SelectVisibleMenuItemUpdate : ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public SelectVisibleMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
		//!		\brief	SelectVisibleMenuItemUpdate constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public SelectVisibleMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			// For any display type other than Surface or Facets, neither branch runs, so the check
			// mark keeps whatever value it last had.
			if ( GetDisplayType() == ConfigurationGui.DisplayType.Surface )
			{
				// Only a depth of Visible checks the item; Through or NotSet both clear the mark.
				bool lChecked = ( GetSurfaceSelectionDepth() == SelectionDepth.Visible );
				if ( mpMenuItem.Checked != lChecked )
				{
					mpMenuItem.Checked = lChecked;
				}
			}
			else if ( GetDisplayType() == ConfigurationGui.DisplayType.Facets )
			{
				bool lChecked = ( GetFacetsSelectionDepth() == SelectionDepth.Visible );
				if ( mpMenuItem.Checked != lChecked )
				{
					mpMenuItem.Checked = lChecked;
				}
			}
		}

		public override void SetEnabled()
		{
			bool lEnabled = !( GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Running );
			if ( mpMenuItem.Enabled != lEnabled )
			{
				mpMenuItem.Enabled = lEnabled;
			}
		}

		public override void SetAvailable()
		{
			// Unlike the clear-selection rule, Points and Features displays and rigid body
			// creation never make this item available.
			bool lAvailable = ( GetDisplayType() == ConfigurationGui.DisplayType.Surface && GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection );

			if ( GetDisplayType() == ConfigurationGui.DisplayType.Facets )
			{
				if( IsFacetsEditionModeEnabled() || IsFacetsSelectTriangleOnlyModeEnabled() )
				{
					lAvailable = true;
				}
			}

			if ( mpMenuItem.Available != lAvailable )
			{
				mpMenuItem.Available = lAvailable;
			}
		}
	};
}
