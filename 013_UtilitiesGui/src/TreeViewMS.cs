/*
 * Keeps a selection of its own, separate from the native TreeView selection, and stores a
 * "previous" node only when the current node has MultiSelection set. A keyboard move or a left
 * click outside the state image records the current node. OnAfterSelect then makes the native
 * SelectedNode match that node, or clears it. ClearNodesSelection walks the tree recursively,
 * resetting flags and colours and dropping the current node when it reaches it. Each foreach casts
 * child nodes to TreeNodeMS, so a node of another type throws InvalidCastException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilitiesGui
{
	public class TreeViewMS : TreeView
	{
		/// <summary>
		/// Indices into a state image list that starts with a blank image.
		/// </summary>
		public enum ImageState
		{
			Checked = 1,
			Unchecked = 2,
			CheckedDisabled = 3
		}

		private TreeNodeMS mpCurrentSelectedNode;

		/// <summary>
		/// Holds the same node as the current one when that node allows multi-selection, and null
		/// otherwise.
		/// </summary>
		private TreeNodeMS mpPreviousSelectedNode;
		
		/// <summary>
		/// Searches only the given level, not child nodes, and returns the first exact,
		/// case-sensitive text match; returns null for null arguments or no match.
		/// </summary>
		public static TreeNodeMS GetTreeNodeFromText(TreeNodeCollection ppNodes, string ppText)
		{
			if ((ppText != null) && (ppNodes != null))
			{
				foreach (TreeNodeMS current in ppNodes)
				{
					if (ppText.Equals(current.Text))
					{
						return current;
					}
				}
			}
			return null;
		}

		public TreeViewMS()
		{
			this.mpPreviousSelectedNode = null;
		}

		/// <summary>
		/// Recursive step: when it reaches the current node, that node moves to "previous" if it
		/// allows multi-selection and the current node becomes null.
		/// </summary>
		private void ClearNodesSelection(TreeNodeCollection ppNodeCollection)
		{
			bool enabled = true;
			foreach (TreeNodeMS treeNodeMS in ppNodeCollection)
			{
				treeNodeMS.CurrentlySelected = false;
				treeNodeMS.BackColor = SystemColors.Window;
				if (this.mpCurrentSelectedNode == treeNodeMS)
				{
					if (treeNodeMS.MultiSelection)
					{
						this.mpPreviousSelectedNode = treeNodeMS;
					}
					else
					{
						this.mpPreviousSelectedNode = null;
					}
					this.mpCurrentSelectedNode = null;
				}
				// Text is drawn grey while the control is disabled.
				if (base.Enabled == enabled)
				{
					treeNodeMS.ForeColor = SystemColors.WindowText;
				}
				else
				{
					treeNodeMS.ForeColor = SystemColors.GrayText;
				}
				if (treeNodeMS.Nodes != null && treeNodeMS.Nodes.Count > 0)
				{
					this.ClearNodesSelection(treeNodeMS.Nodes);
				}
			}
		}

		/// <summary>
		/// Resets the root itself, then its descendants; the current/previous fields change only if
		/// the current node is among the descendants.
		/// </summary>
		public void ClearNodesSelection(TreeNodeMS ppRootNode)
		{
			bool enabled = true;
			ppRootNode.CurrentlySelected = false;
			ppRootNode.BackColor = SystemColors.Window;
			if (base.Enabled == enabled)
			{
				ppRootNode.ForeColor = SystemColors.WindowText;
			}
			else
			{
				ppRootNode.ForeColor = SystemColors.GrayText;
			}
			this.ClearNodesSelection(ppRootNode.Nodes);
		}

		public void ClearNodesSelection()
		{
			this.ClearNodesSelection(base.Nodes);
		}

		public TreeNodeMS GetCurrentSelectedNode()
		{
			return this.mpCurrentSelectedNode;
		}

		/// <summary>
		/// Passing the node that is already current does nothing, so "previous" is not recomputed;
		/// a null argument is accepted only when no node is current, otherwise reading
		/// MultiSelection throws.
		/// </summary>
		public void SetCurrentSelectedNode(TreeNodeMS ppNode)
		{
			if (this.mpCurrentSelectedNode != ppNode)
			{
				if (ppNode.MultiSelection)
				{
					this.mpPreviousSelectedNode = ppNode;
				}
				else
				{
					this.mpPreviousSelectedNode = null;
				}
				this.mpCurrentSelectedNode = ppNode;
			}
		}

		public TreeNodeMS GetPreviousSelectedNode()
		{
			return this.mpPreviousSelectedNode;
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			// Mouse selections are recorded in OnNodeMouseClick instead; a node that is not a
			// TreeNodeMS is recorded as null.
			if (e.Action == TreeViewAction.ByKeyboard)
			{
				this.mpCurrentSelectedNode = (e.Node as TreeNodeMS);
			}
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Any selection not recorded as current is undone, so the native highlight only
			// appears on nodes chosen through this class. Under Mono a click selects, after
			// NodeMouseClick's handlers, the node they set last: none when they cleared the
			// selection, and then the node they recorded as current is selected.
			if (base.SelectedNode == null)
			{
				base.SelectedNode = this.mpCurrentSelectedNode;
			}
			else if (!base.SelectedNode.Equals(this.mpCurrentSelectedNode))
			{
				base.SelectedNode = null;
			}
			base.OnAfterSelect(e);
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				TreeNodeMS treeNodeMS = e.Node as TreeNodeMS;
				TreeViewHitTestInfo treeViewHitTestInfo = base.HitTest(e.Location);
				// A click on a node's state image does not change the current node; a click whose
				// hit test finds no node still records e.Node.
				if (treeViewHitTestInfo.Node == null || treeViewHitTestInfo.Location != TreeViewHitTestLocations.StateImage)
				{
					this.mpCurrentSelectedNode = treeNodeMS;
				}
				// Base handlers run after the current node is recorded but before "previous" is
				// updated.
				base.OnNodeMouseClick(e);
				if (treeNodeMS.MultiSelection)
				{
					this.mpPreviousSelectedNode = treeNodeMS;
				}
				else
				{
					this.mpPreviousSelectedNode = null;
				}
			}
		}
	}
}
