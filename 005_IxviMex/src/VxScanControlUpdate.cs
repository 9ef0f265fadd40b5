/*
 * Builds a tree of ControlUpdateBase objects that keep the scan tree view, its toolbar buttons and
 * the viewpoint menu items in step with the form's GUI state, display mode and display type.
 * VxScanTreeViewUpdate is the root. Its constructor adds a toolbar-panel updater, which adds the
 * toolbar-control updater, which in turn adds the add-project and remove-project button updaters;
 * the root also adds the session tree updater. Each class overrides the hooks it needs among
 * SetEnabled, SetVisible, SetAvailable, SetLocation and SetState, reading state through base-class
 * getters. Most of them assign a control property only when the new value differs from the current
 * one.
 */
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
using TrackingGui;
using UtilitiesGui;
// using ViewerGui; (no such library here, nothing of it is used)
#pragma warning disable 108

namespace IxviMex
{
	// Buttons
	// -------
	// Add project button
	class AddProjectButtonUpdate: ControlUpdateBase
	{
		public AddProjectButtonUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView, UtilitiesGui.VxToolBarButton ppButton):
		base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			mpButton = ppButton;
			// The button starts disabled and visible until SetEnabled and SetVisible compute its
			// real state.
			mpButton.Enabled = false;
			mpButton.Visible = true;
		}

		public override void SetEnabled()
		{
			// The OR steps must precede the AND steps: Stopped or AllEnabled makes the button
			// eligible, and any moving volume, clipping plane or texture projection primitive,
			// facet edition, visible texture view, invalid session or diagnostic mode then turns
			// it off. For example, Stopped gives true, and a moving volume then makes it false.
			bool lEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled;
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !GetSurfaceParameters().IsMovingClippingPlanes();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsFacetsEditionModeEnabled();
			lEnabled &= IsViewTextureVisible() == false;
			lEnabled &= GetConfigurationGuiForm().IsSessionValid();
			lEnabled &= !IsDiagnosticModeEnable();
			// Comparing first avoids reassigning Enabled on every pass when nothing changed.
			if (mpButton.Enabled != lEnabled)
			{
				mpButton.Enabled = lEnabled;
			}
		}

		public override void SetVisible()
		{
			// Shown only in the Full display mode; every other mode hides the button.
			bool lVisible = GetDisplayMode() == DisplayMode.Full;
			if (mpButton.Visible != lVisible)
			{
				mpButton.Visible = lVisible;
			}
		}

		VxScanTreeView mpTreevView;
		VxToolBarButton mpButton;
	}

	// Remove project button
	class RemoveProjectButtonUpdate : ControlUpdateBase
	{
		public RemoveProjectButtonUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView, VxToolBarButton ppButton):
		base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			mpButton = ppButton;
			mpButton.Enabled = false;
			mpButton.Visible = true;
		}

		public override void SetEnabled()
		{
			// Same rule as the add-project button, except that a valid scan is required instead of
			// a valid session.
			bool lEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled;
			lEnabled &= !GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !GetSurfaceParameters().IsMovingClippingPlanes();
			lEnabled &= !IsMovingTextureProjectionPrimitive();
			lEnabled &= !IsFacetsEditionModeEnabled();
			lEnabled &= IsViewTextureVisible() == false;

			lEnabled &= GetConfigurationGuiForm().IsScanValid();
			lEnabled &= !IsDiagnosticModeEnable();
			if (mpButton.Enabled != lEnabled)
			{
				mpButton.Enabled = lEnabled;
			}
		}

		public override void SetVisible()
		{
			bool lVisible = GetDisplayMode() == DisplayMode.Full;
			if (mpButton.Visible != lVisible)
			{
				mpButton.Visible = lVisible;
			}
		}

		VxScanTreeView mpTreevView;
		VxToolBarButton mpButton;

	}

	// Panels
	// ------

	// Toolbar panel
	class VxToolBarControlUpdate : ControlUpdateBase
	{
		public VxToolBarControlUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView, VxToolBarControl ppToolBarControl, System.ValueType ppPanelHeight):
		base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			mpToolBarControl = ppToolBarControl;
			// Keeps the boxed height object handed over by ToolBarPanelUpdate.
			mpPanelHeight = ppPanelHeight;

			mpToolBarControl.Tag = this;
			mpToolBarControl.VxToolBarControlShowText = false;

			// The two project-button updaters become children of the toolbar updater and take
			// their buttons from the tree view.
			AddChild(new AddProjectButtonUpdate(ppVxScanForm, ppTreevView, ppTreevView.mpAddProjectButton));
			AddChild(new RemoveProjectButtonUpdate(ppVxScanForm, ppTreevView, ppTreevView.mpRemoveProjectButton));
		}

		public override void SetState()
		{
			// Delegates the toolbar's state refresh to the control itself after the child buttons
			// have their own hooks.
			mpToolBarControl.UpdateToolBarControl();
		}

		VxScanTreeView mpTreevView;
		VxToolBarControl mpToolBarControl;
		System.ValueType mpPanelHeight;
	}

	class ToolBarPanelUpdate : ControlUpdateBase
	{
		public ToolBarPanelUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView, System.Windows.Forms.Panel ppToolBarPanel) : base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			mpToolBarPanel = ppToolBarPanel;

			// The height is boxed once as System.ValueType, and the same boxed object is both
			// stored here and passed to the child updater.
			System.ValueType vt = 0;
			mpPanelHeight = vt;
			AddChild(new VxToolBarControlUpdate(ppVxScanForm, ppTreevView, ppTreevView.mpVxToolBarControl, vt));
		}

		VxScanTreeView mpTreevView;
		System.Windows.Forms.Panel mpToolBarPanel;
		System.ValueType mpPanelHeight;

	}

	class TreeViewMSUpdate : ControlUpdateBase
	{
		public TreeViewMSUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView, TreeViewMS ppTreevViewMS) : base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			mpTreevViewMS = ppTreevViewMS;

			mpTreevViewMS.Tag = this;
		}

		public override void SetVisible()
		{
			// The session tree is shown only in Full display mode.
			bool lVisible = GetDisplayMode() == DisplayMode.Full;
			if (mpTreevViewMS.Visible != lVisible)
			{
				mpTreevViewMS.Visible = lVisible;
			}
		}

		public override void SetState()
		{
			// Project nodes and the selected type are refreshed only when the GUI is not
			// AllDisabled, but UpdateTreeViewNodes runs on the session tree's nodes in every
			// state.
			if (GetGuiState() != ConfigurationGuiForm.GuiState.AllDisabled)
			{
				mpTreevView.UpdateTreeViewProjectNodes();
				mpTreevView.UpdateSelectedType();
			}
			mpTreevView.UpdateTreeViewNodes(mpTreevViewMS.Nodes);
		}

		VxScanTreeView mpTreevView;
		TreeViewMS mpTreevViewMS;
	}

	class VxScanTreeViewUpdate : ControlUpdateBase
	{
		public VxScanTreeViewUpdate(VxScanForm ppVxScanForm, VxScanTreeView ppTreevView)
                        : base(ppVxScanForm)
		{
			mpTreevView = ppTreevView;
			// The root updater builds the whole chain beneath it: the toolbar panel with its
			// buttons, and the session tree.
			mpTreevView.Tag = this;

			AddChild(new ToolBarPanelUpdate(ppVxScanForm, ppTreevView, ppTreevView.mpToolBarPanel));
			AddChild(new TreeViewMSUpdate(ppVxScanForm, ppTreevView, ppTreevView.mpSessionTreeView));
		}

		public override void SetVisible()
		{
			// The tree view is visible in Full mode, in each of the listed parameter-editing modes
			// and in Photogrammetry, and hidden in any other mode.
			bool lVisible = false;
			
			if (GetDisplayMode() == DisplayMode.Full)
			{
				lVisible = true;
			}
			else if ((GetDisplayMode() == DisplayMode.EditVolumeWithParameters) ||
					 (GetDisplayMode() == DisplayMode.MoveVolumeWithParameters) || 
					 (GetDisplayMode() == DisplayMode.EditFacetsWithParameters) ||
					 (GetDisplayMode() == DisplayMode.EditFeaturesWithParameters) ||
					 (GetDisplayMode() == DisplayMode.EditReferenceWithParameters) ||
					 (GetDisplayMode() == DisplayMode.ProtectFacetsWithParameters) ||
					 (GetDisplayMode() == DisplayMode.AdjustClippingPlaneWithParameters) ||
					 (GetDisplayMode() == DisplayMode.TextureWithParameters) ||
					 (GetDisplayMode() == DisplayMode.MoveTextureProjectionWithParameters) ||
					 (GetDisplayMode() == DisplayMode.ScanWithParameters) ||
					 (GetDisplayMode() == DisplayMode.Photogrammetry))
			{
				lVisible = true;
			}

			if (mpTreevView.Visible != lVisible)
			{
				mpTreevView.Visible = lVisible;
			}
		}

		public override void SetLocation()
		{
			// Outside Full mode, the tree view's height is set to the toolbar panel's height; in
			// Full mode this hook leaves the height unchanged.
			if (GetDisplayMode() != DisplayMode.Full)
			{
				mpTreevView.Height = mpTreevView.mpToolBarPanel.Height;
			}
		}

		public override void SetEnabled()
		{
			// Unlike the project buttons, the tree is also enabled in the Tracking and
			// Photogrammetry states. A moving volume, moving clipping plane, moving texture
			// projection primitive or protect-facets mode disables it.
			bool lEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Tracking);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry);
			lEnabled &= !mpVxScanForm.GetSurfaceParameters().IsMovingVolume();
			lEnabled &= !mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes();
			lEnabled &= !mpVxScanForm.GetTextureParameters().IsMovingTextureProjectionPrimitive();
			lEnabled &= !mpVxScanForm.IsProtectFacetsModeEnabled();
			if (mpTreevView.Enabled != lEnabled)
			{
				mpTreevView.Enabled = lEnabled;
				// Nodes are refreshed only when the enabled flag actually flips, so they are
				// rebuilt against the new value and not on every pass.
				mpTreevView.UpdateTreeViewNodes(mpTreevView.mpSessionTreeView.Nodes);
			}
		}

		VxScanTreeView mpTreevView;
	}

	// Menu items
	// ----------
	
	// Viewpoint control
	class ResetViewpointMenuItemUpdate : ControlUpdateBase
	{
		/// <summary>
		/// This updater only holds its menu item and overrides no hook, so only base-class
		/// behaviour applies to it.
		/// </summary>
		public ResetViewpointMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;

	}

	class CenterViewpointMenuItemUpdate : ControlUpdateBase
	{
		public CenterViewpointMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetEnabled()
		{
			// The Enabled value mirrors the 3D viewer's CenterViewpointEnabled flag.
			bool lEnabled = GetViewer3dControl().CenterViewpointEnabled;
			if (mpMenuItem.Enabled != lEnabled)
			{
				mpMenuItem.Enabled = lEnabled;
			}
		}

		public override void SetAvailable()
		{
			// The item is always available, and Available is assigned only if it was previously
			// hidden.
			bool lAvailable = true;
			if (mpMenuItem.Available != lAvailable)
			{
				mpMenuItem.Available = lAvailable;
			}
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;
	}

	class FitToScreenMenuItemUpdate : ControlUpdateBase
	{
		public FitToScreenMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetAvailable()
		{
			// Any one condition makes the item available: Facets display, Boundary or Splat while
			// probing has started, rigid-body creation under way, or probing mode NoProbing. For
			// example, Boundary without probing is still available when the mode is NoProbing.
			bool lAvailable = GetDisplayType() == DisplayType.Facets;
			lAvailable |= (GetDisplayType() == DisplayType.Facets);
			lAvailable |= ((GetDisplayType() == DisplayType.Boundary) && mpVxScanForm.GetTrackerManagerGui().IsProbingStarted());
			lAvailable |= ((GetDisplayType() == DisplayType.Splat) && mpVxScanForm.GetTrackerManagerGui().IsProbingStarted());
			lAvailable |= GetTrackerManagerGui().IsRigidBodyCreationStarted();
			lAvailable |= mpVxScanForm.GetTrackerManagerGui().GetProbingMode() == ProbingMode.NoProbing;
			if (mpMenuItem.Available != lAvailable)
			{
				mpMenuItem.Available = lAvailable;
			}
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;

	}

	class LockViewpointMenuItemUpdate : ControlUpdateBase
	{
		public LockViewpointMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			// The lock bitmap is looked up by name through the image manager at construction and
			// set as the item's image.
			mpLockBitmap = Utilities.GetBitmapFromStringTable("mpLock32", this.GetImageManager());
			mpMenuItem.Image = mpLockBitmap;
		}

		public override void SetAvailable()
		{
			// Hidden only in the DetectFeaturesOnly and DetectModelOnly modes, and available in
			// any other mode.
			bool lAvailable = (GetDisplayMode() != DisplayMode.DetectFeaturesOnly);
			lAvailable &= (GetDisplayMode() != DisplayMode.DetectModelOnly);
			if (mpMenuItem.Available != lAvailable)
			{
				mpMenuItem.Available = lAvailable;
			}
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		System.Drawing.Bitmap mpLockBitmap;
		System.Drawing.Bitmap mpUnlockBitmap;
	}

	class LockZoomMenuItemUpdate : ControlUpdateBase
	{
		public LockZoomMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
			mpLockBitmap = Utilities.GetBitmapFromStringTable("mpLock32", this.GetImageManager());
			mpMenuItem.Image = mpLockBitmap;
		}

		public override void SetAvailable()
		{
			// Same availability rule as the lock-viewpoint item.
			bool lAvailable = (GetDisplayMode() != DisplayMode.DetectFeaturesOnly);
			lAvailable &= (GetDisplayMode() != DisplayMode.DetectModelOnly);
			if (mpMenuItem.Available != lAvailable)
			{
				mpMenuItem.Available = lAvailable;
			}
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;
		System.Drawing.Bitmap mpLockBitmap;
		System.Drawing.Bitmap mpUnlockBitmap;
	}

	class ShowVolumeBoundingBoxMenuItemUpdate : ControlUpdateBase
	{
		public ShowVolumeBoundingBoxMenuItemUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenuItem)
			: base(ppVxScanForm)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			// The check mark mirrors the viewer's mShowVolumeBoundingBox flag.
			bool lChecked = GetVxScanViewer().mShowVolumeBoundingBox;
			if (mpMenuItem.Checked != lChecked)
			{
				mpMenuItem.Checked = lChecked;
			}
		}

		public override void SetAvailable()
		{
			// The listed display types make the item eligible, and it then also needs a created
			// scanner and automatic octree turned off. For example, Facets display with automatic
			// octree on stays hidden.
			bool lAvailable = GetDisplayType() == DisplayType.Project;
			lAvailable |= (GetDisplayType() == DisplayType.Boundary);
			lAvailable |= (GetDisplayType() == DisplayType.Splat);
			lAvailable |= (GetDisplayType() == DisplayType.RecycleBin);
			lAvailable |= (GetDisplayType() == DisplayType.DeletedFacets);
			lAvailable |= (GetDisplayType() == DisplayType.Facets);
			lAvailable |= (GetDisplayType() == DisplayType.Splat);
			lAvailable |= (GetDisplayType() == DisplayType.Texture);
			lAvailable |= (GetDisplayType() == DisplayType.Texture);
			lAvailable &= GetConfigurationGuiForm().IsScannerCreated();
			lAvailable &= !GetSurfaceParameters().GetUseAutomaticOctree();
			if (mpMenuItem.Available != lAvailable)
			{
				mpMenuItem.Available = lAvailable;
			}
		}

		System.Windows.Forms.ToolStripMenuItem mpMenuItem;

	}
}
