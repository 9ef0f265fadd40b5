/*
 * Fills the folder nodes of a scan with child nodes for positioning and coded features, entities,
 * boundaries and recycled facet groups, each tagged with a DisplayType and an integer Data.
 * Picking a node passes through BeforeSelect and AfterSelect, updates the matching selection on
 * the scan form, marks the node and raises TreeViewSelectionChange. Label edits rename a scan, an
 * entity or the node itself, then raise SessionChanged. UpdateSelectedType moves the tree's
 * selection to the folder of the displayed kind, guarded by mInUpdate, which the click handler
 * also checks.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;
using UtilitiesGui;

namespace IxviMex
{
	/// <summary>
	/// The tree's members that its pieces call and that none holds: the folders' children, the
	/// click on a node, the rename of a label, the context menu of a folder.
	/// </summary>
	public partial class VxScanTreeView : System.Windows.Forms.UserControl
	{
		// Images appended after the designer's (InitializeImageList): one per entity kind.
		private const int SphereImage = 11, CylinderImage = 12, PlaneImage = 13, CircleImage = 14, LineImage = 15, PointImage = 16, DistanceImage = 17, ReferenceImage = 19;

		/// <summary>
		/// Returns null when the configuration form has no scan, so callers must test the result
		/// before dereferencing it.
		/// </summary>
		private unsafe ScanSection* GetCurrentSection()
		{
			Scan* lpScan = (Scan*)mpConfigurationGuiForm.GetScan();
			return lpScan == null ? null : lpScan->GetScanSection();
		}

		/// <summary>The positioning features of the scan: the normal ones, then the coded ones.</summary>
		internal unsafe void RefreshFeaturesChildNodes(VxScanTreeNode ppNode)
		{
			// Cleared before the null test, so a missing scan leaves the folder empty rather than
			// showing stale features.
			ppNode.Nodes.Clear();
			ScanSection* lpSection = GetCurrentSection();
			if (lpSection == null)
				return;
			// Both loops number from 0, so a normal and a coded feature can share the same Data.
			// The third constructor argument (IsCoded) tells them apart when clicked.
			for (int lIndex = 0; lIndex < lpSection->GetNPositioningFeatures(); lIndex++)
			{
				FeatureTreeNode lpNode = new FeatureTreeNode(mpConfigurationGuiForm.GetStringManager().GetFeatureDefaultName(lIndex), true, false);
				lpNode.Type = DisplayType.Feature;
				lpNode.Data = lIndex;
				ppNode.Nodes.Add(lpNode);
			}
			for (int lIndex = 0; lIndex < lpSection->GetNCodedFeatures(); lIndex++)
			{
				// Coded feature labels are 1-based: index 0 is shown as the coded name followed by
				// " 1".
				FeatureTreeNode lpNode = new FeatureTreeNode(mpConfigurationGuiForm.GetStringManager().GetCodedFeatureNodeName() + " " + Convert.ToString(lIndex + 1), true, true);
				lpNode.Type = DisplayType.Feature;
				lpNode.Data = lIndex;
				ppNode.Nodes.Add(lpNode);
			}
		}

		/// <summary>The scan's entities, each with the image of its kind.</summary>
		internal unsafe void RefreshEntitiesChildNodes(VxScanTreeNode ppNode)
		{
			ppNode.Nodes.Clear();
			UserSelectionEntities lpEntities = mpVxScanForm.GetEntitiesSelection();
			for (int lIndex = 0; lIndex < lpEntities.GetEntitiesCount(); lIndex++)
			{
				// An entity kind with no image of its own falls back to the generic entities
				// folder image.
				int lImage = EntityImage(NativeEntities.GetEntityType(lpEntities.GetEntity(lIndex)));
				VxScanTreeNode lpNode = new VxScanTreeNode(lpEntities.GetEntityName(lIndex), lImage, lImage, true);
				lpNode.Type = DisplayType.Entity;
				lpNode.Data = lIndex;
				ppNode.Nodes.Add(lpNode);
			}
		}

		private static int EntityImage(EntityType.Type pType)
		{
			switch (pType)
			{
				case EntityType.Type.Sphere: return SphereImage;
				case EntityType.Type.Cylinder: return CylinderImage;
				case EntityType.Type.Plane: return PlaneImage;
				case EntityType.Type.Circle: return CircleImage;
				case EntityType.Type.Line: return LineImage;
				case EntityType.Type.Point: return PointImage;
				case EntityType.Type.Distance: return DistanceImage;
				case EntityType.Type.Reference: return ReferenceImage;
				default: return (int)ImageIndex.EntitiesIndex;
			}
		}

		/// <summary>The boundaries (holes' borders) of the surface.</summary>
		internal void RefreshBoundariesChildNodes(VxScanTreeNode ppNode)
		{
			ppNode.Nodes.Clear();
			for (int lIndex = 0; lIndex < mpVxScanForm.GetBoundariesSelection().GetBoundariesCount(); lIndex++)
			{
				BoundaryTreeNode lpNode = new BoundaryTreeNode(mpConfigurationGuiForm.GetStringManager().GetBoundaryNodeName() + " " + Convert.ToString(lIndex + 1), true);
				lpNode.Type = DisplayType.Boundary;
				lpNode.Data = lIndex;
				ppNode.Nodes.Add(lpNode);
			}
		}

		/// <summary>The recycled facets, by key.</summary>
		internal void RefreshRecycleBinChildNodes(VxScanTreeNode ppNode)
		{
			ppNode.Nodes.Clear();
			// Keys run from 1 to the count inclusive, so Data here is 1-based, unlike the 0-based
			// indices of the other folders. For example, three recycled groups give keys 1, 2 and
			// 3.
			for (int lKey = 1; lKey <= mpVxScanForm.GetFacetsSelection().GetRecycledFacetCount(); lKey++)
			{
				VxScanTreeNode lpNode = new VxScanTreeNode(mpConfigurationGuiForm.GetStringManager().GetDeletedFacetsDefaultName(lKey), (int)ImageIndex.FacetsIndex, (int)ImageIndex.FacetsIndex, true);
				lpNode.Type = DisplayType.DeletedFacets;
				lpNode.Data = lKey;
				ppNode.Nodes.Add(lpNode);
			}
		}

		/// <summary>
		/// A node is picked (mouse or keyboard): the scan and the selections follow, then the
		/// selection change is raised. Ctrl adds an item to the selection instead of replacing it.
		/// </summary>
		internal void NodeMouseClick(VxScanTreeNode ppNode)
		{
			bool lCancel = false;
			// BeforeSelect can veto the pick, and in that case no selection or stored project name
			// changes.
			BeforeSelect(ppNode, ref lCancel);
			if (lCancel)
				return;
			// Stored before AfterSelect runs and passed as the first argument of
			// TreeViewSelectionChange at the end.
			mpSelectedProjectNodeText = ppNode.GetProjectName();
			AfterSelect(ppNode);
			// Ctrl is read from the keyboard state at handling time, so it also applies when the
			// pick comes from the keyboard.
			bool lAdd = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			switch (ppNode.Type)
			{
				case DisplayType.Feature:
					if (!lAdd)
						mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
					if (((FeatureTreeNode)ppNode).IsCoded)
						mpVxScanForm.GetFeaturesSelection().SelectScanCodedFeature(ppNode.Data);
					else
						mpVxScanForm.GetFeaturesSelection().SelectScanFeature(ppNode.Data);
					break;
				case DisplayType.Entity:
					// Entities toggle under Ctrl, so Ctrl on an already selected entity deselects
					// it. Features, boundaries and facets are only ever added under Ctrl.
					if (lAdd)
						mpVxScanForm.GetEntitiesSelection().ToggleEntitySelection(ppNode.Data);
					else
						mpVxScanForm.GetEntitiesSelection().SelectEntity(new int[] { ppNode.Data });
					break;
				case DisplayType.Boundary:
					if (!lAdd)
						mpVxScanForm.GetBoundariesSelection().ClearBoundariesSelection();
					mpVxScanForm.GetBoundariesSelection().SelectBoundary(ppNode.Data);
					break;
				case DisplayType.DeletedFacets:
					if (!lAdd)
						mpVxScanForm.GetFacetsSelection().ClearSelectedRecycledFacets();
					mpVxScanForm.GetFacetsSelection().SelectRecycledFacets(ppNode.Data);
					break;
			}
			// The node is marked only after the selection objects are updated, so listeners of the
			// event see both in step.
			ppNode.CurrentlySelected = true;
			ppNode.SelectNode();
			if (TreeViewSelectionChange != null)
				TreeViewSelectionChange(mpSelectedProjectNodeText, ppNode.Type, ppNode.Data);
		}

		internal void mpSessionTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Only left clicks are handled, and clicks are ignored while UpdateSelectedType is
			// setting the selection itself.
			if (mInUpdate == false && e.Button == MouseButtons.Left)
			{
				NodeMouseClick(e.Node as VxScanTreeNode);
			}
		}

		/// <summary>An edited label renames the scan, the entity or the node it belongs to.</summary>
		internal unsafe void mpSessionTreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Reset before any early return, so every end of an edit, cancelled or not, restores
			// the shortcut state.
			mpVxScanForm.mpShortcutManager.CancelInterception = false;
			VxScanTreeNode lpNode = e.Node as VxScanTreeNode;
			// A null or empty label cancels the edit; null arrives when the user leaves the text
			// unchanged.
			if (lpNode == null || string.IsNullOrEmpty(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			switch (lpNode.Type)
			{
				case DisplayType.Project:
					mpConfigurationGuiForm.RenameScan(lpNode.Text, e.Label);
					// Keeps the stored project name in step when the selected project is renamed,
					// since later selection events pass that name.
					if (mpSelectedProjectNodeText.Equals(lpNode.Text))
						mpSelectedProjectNodeText = e.Label;
					break;
				case DisplayType.Entity:
					// The node's Data is passed as the entity's number within the current scan
					// section.
					EntityUtilities.RenameEntity((uint)lpNode.Data, e.Label, GetCurrentSection());
					break;
				default:
					// Other kinds let the node decide; a false from Rename cancels the edit and
					// the old label comes back.
					e.CancelEdit = !lpNode.Rename(e.Label);
					break;
			}
			// Raised only when the new label was kept.
			if (!e.CancelEdit && SessionChanged != null)
				SessionChanged();
		}

		/// <summary>
		/// Shows the tree's own menu items for the node's kind; false when the kind has none (the
		/// node then fills the menu).
		/// </summary>
		internal bool ConfigureContextMenu(VxScanTreeNode ppNode)
		{
			bool lFeature = ppNode.Type == DisplayType.Feature;
			bool lEntities = ppNode.Type == DisplayType.Entities || ppNode.Type == DisplayType.Entity;
			bool lRecycled = ppNode.Type == DisplayType.RecycleBin || ppNode.Type == DisplayType.DeletedFacets;
			// Every item is hidden first, so items shown for a previously clicked node do not stay
			// visible.
			foreach (ToolStripItem lpItem in mpTreeViewContextMenuStrip.Items)
				lpItem.Available = false;
			mpActivateFeaturesToolStripMenuItem.Available = lFeature;
			mpDeactivateFeaturesToolStripMenuItem.Available = lFeature;
			mpDeleteFeaturesToolStripMenuItem.Available = lFeature;
			mpMakeOriginToolStripMenuItem.Available = ppNode.Type == DisplayType.Entity;
			mpDeleteEntitiesToolStripMenuItem.Available = ppNode.Type == DisplayType.Entity;
			mpExportEntityToolStripMenuItem.Available = lEntities;
			mpShowAllEntitiesToolStripMenuItem.Available = lEntities;
			mpHideAllEntitiesToolStripMenuItem.Available = lEntities;
			mpRestoreAllFacetsToolStripMenuItem.Available = lRecycled;
			mpRestoreFacetsToolStripMenuItem.Available = ppNode.Type == DisplayType.DeletedFacets;
			mpPermanantlyDeleteFacetsToolStripMenuItem.Available = ppNode.Type == DisplayType.DeletedFacets;
			mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem.Available = lRecycled;
			// For example, a Boundary or Project node returns false, leaving the menu to the node.
			return lFeature || lEntities || lRecycled;
		}

		/// <summary>The current project's folder of the displayed kind is shown as the selected node.</summary>
		internal void UpdateSelectedType()
		{
			VxScanTreeNode lpProject = GetCurrentProjectNode();
			if (lpProject == null || mInUpdate)
				return;
			foreach (TreeNode lpChild in lpProject.Nodes)
			{
				VxScanTreeNode lpNode = lpChild as VxScanTreeNode;
				// Only direct children of the current project are searched, and the first folder
				// whose type matches the displayed type wins.
				if (lpNode != null && lpNode.Type == mpVxScanForm.GetSelectionManager().GetDisplayType() && mpSessionTreeView.SelectedNode != lpNode)
				{
					// The flag is raised around the assignment so that handlers checking mInUpdate
					// ignore this programmatic selection.
					mInUpdate = true;
					mpSessionTreeView.SelectedNode = lpNode;
					mInUpdate = false;
					return;
				}
			}
		}
	}
}
