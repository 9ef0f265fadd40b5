/*
 * Keeps a clear-selection menu item in step with the form's state. The item is enabled whenever
 * the GUI is not Running, and it is shown only in the display cases that SetAvailable checks. Both
 * overrides write a property only when it differs from the computed value, so the item is left
 * untouched when nothing changed.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	ClearSelectionMenuItemUpdate
	//! \date	07-26-2012
	//------------------------------------------------------------------------------
	internal class ClearSelectionMenuItemUpdate : ControlUpdateBase
	{
		/// <summary>
		/// The menu item this updater drives. It is set once by the constructor and read by both
		/// overrides.
		/// </summary>
		private ToolStripMenuItem	mpMenuItem;

		//------------------------------------------------------------------------------
		//!		\fn		public ClearSelectionMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
		//!		\brief	ClearSelectionMenuItemUpdate constructor
		//!		\param	void
		//!		\return	void
		//------------------------------------------------------------------------------
		public ClearSelectionMenuItemUpdate( VxScanForm ppVxScanForm, ToolStripMenuItem ppMenuItem )
			: base( ppVxScanForm )
		{
			mpMenuItem = ppMenuItem;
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
			bool lAvailable =	( GetDisplayType() == ConfigurationGui.DisplayType.Points ) ||
								( GetDisplayType() == ConfigurationGui.DisplayType.Features );

			// The && short-circuits, so surface parameters are fetched only when the display type
			// is Surface. A Surface display with any other fit mode leaves the item hidden here.
			lAvailable = lAvailable || ( GetDisplayType() == ConfigurationGui.DisplayType.Surface && GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection );

			if ( GetDisplayType() == ConfigurationGui.DisplayType.Facets )
			{
				if( IsFacetsEditionModeEnabled() || IsFacetsSelectTriangleOnlyModeEnabled() )
				{
					lAvailable = true;
				}
			}

			// The tracker call sits first in the || and so always runs. Once rigid body creation
			// has started, the item is shown whatever the display type; for example, a Facets
			// display with neither mode enabled still yields true.
			lAvailable = GetTrackerManagerGui().IsRigidBodyCreationStarted() || lAvailable;

			if ( mpMenuItem.Available != lAvailable )
			{
				mpMenuItem.Available = lAvailable;
			}
		}
	};
}
