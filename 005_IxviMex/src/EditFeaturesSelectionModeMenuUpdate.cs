using System.Windows.Forms;
using System.Resources;
using UtilitiesGui;
using TrackerGui;

namespace IxviMex
{
	/// <summary>
	/// Parent updater for the features selection submenu; it sets the check and icon and owns the
	/// child item updaters.
	/// </summary>
	internal class EditFeaturesSelectionModeMenuUpdate : ControlUpdateBase
	{
		ToolStripMenuItem mpMenu;
		ResourceManager mpImageManager;

		public EditFeaturesSelectionModeMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu) : 
													base(ppVxScanForm)
		{
			mpMenu = ppMenu;

			// Kept so SetState can load the icon for each selection shape.
			mpImageManager = ppVxScanForm.mpImageManager;

			mpMenu.Enabled = true;
			mpMenu.Available = false;  

			// Children are added in menu order: the two shapes, a separator, clear, then reverse.
			AddChild(new FeaturesSelectionRectangleMenuUpdate(ppVxScanForm,
					 ppVxScanForm.mpFeaturesSelectionRectangleToolStripMenuItem));

            AddChild(new FeaturesSelectionFreeFormMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpFeaturesSelectionFreeFormToolStripMenuItem));

            AddChild(new FeaturesSelectionSeparatorMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpFeaturesSelectionToolStripSeparator));

            AddChild(new FeaturesSelectionClearMenuUpdate(ppVxScanForm,
                     ppVxScanForm.mpFeaturesSelectionClearToolStripMenuItem));

			AddChild(new FeaturesSelectionReverseMenuUpdate(ppVxScanForm,
					 ppVxScanForm.mpFeaturesReverseSelectionToolStripMenuItem));
		}

		/// <summary>
		/// Checked whenever move-object mode is off, so only one of selection and move shows as
		/// active.
		/// </summary>
		public override void SetState()
		{
			bool lbStatus;

			// check if the features selection mode is for features selection and not
			// feature move with an object
			lbStatus = !IsFeaturesMoveObjectModeEnabled();

			if(mpMenu.Checked != lbStatus)
			{
				mpMenu.Checked = lbStatus;
			}

			// next set the right icon for the current selection mode
			switch(GetFeaturesSelectionMode())
			{
				case SelectionMode.Rectangle:
				{
					mpMenu.Image = Utilities.GetBitmapFromStringTable("mpRectangleSelection16",
																	 mpImageManager);
					break;
				}
				case SelectionMode.FreeForm:
				{
					mpMenu.Image = Utilities.GetBitmapFromStringTable("mpFreeFormSelection16",
																	 mpImageManager);
					break;
				}
			}
		}

		/// <summary>
		/// Same enabling rules as move-object mode, so the two items are always enabled together.
		/// </summary>
		public override void SetEnabled()
		{
			// we can only do it if we are in idle state.
			bool lbEnabled = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

			// ok also during facets edition
			lbEnabled = lbEnabled || GetGuiState() ==
						ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;

			// ok also during photogrammetry, providing there is something to work on
			lbEnabled = (lbEnabled || GetGuiState() ==
						ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry) &&
						((GetConfigurationGuiForm().IsCurrentScanEmpty() == false) ||
						 (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted()));

			// Creating an entity or a rigid body enables the item even without a non-empty scan.
			lbEnabled = lbEnabled || (GetCreatingEntity() == true);

			// also during rigid body creation
			lbEnabled = lbEnabled || GetTrackerManagerGui().IsRigidBodyCreationStarted();

			if (mpMenu.Enabled != lbEnabled)
			{
				mpMenu.Enabled = lbEnabled;
			}
		}

		/// <summary>
		/// Shown for surface, wireframe or digital photo, and only when features selection is
		/// supported.
		/// </summary>
		public override void SetAvailable()
		{
			// we can update a copy only when displaying surface or wireframe
			bool lbAvailable = GetDisplayType() == ConfigurationGui.DisplayType.Features;

			lbAvailable = lbAvailable || GetDisplayType() == ConfigurationGui.DisplayType.Feature;

			lbAvailable = mpVxScanForm.GetFeaturesSelection().IsFeaturesSelectionSupported() &&
						 (lbAvailable || GetDisplayType() ==
							ConfigurationGui.DisplayType.Photogrammetry);

			if (mpMenu.Available != lbAvailable)
			{
				mpMenu.Available = lbAvailable;
			}
		}
	}
}
