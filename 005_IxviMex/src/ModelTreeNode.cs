/*
 * Tree node for a model whose icon depends on the model's kind. The base starts both images at
 * index 21. An equation switches them to 22; otherwise a single coded feature switches them to 26,
 * so the equation flag wins when both are set. The four constructors differ only in optional text
 * and initial selection. The node allows renaming and reports a context menu, which
 * ConfigureContextMenu fills from items owned by the tree view.
 */
using System.Runtime.InteropServices;

namespace IxviMex
{
	public class ModelTreeNode : VxScanTreeNode
	{
		public ModelTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pSelection, [MarshalAs(UnmanagedType.U1)]bool pIsEquation, [MarshalAs(UnmanagedType.U1)]bool pIsSingleCodedFeature):
		base(pText, 21, 21, pSelection)
		{
			if (pIsEquation)
			{
				ImageIndex = 22;
				SelectedImageIndex = 22;
			}
			else if (pIsSingleCodedFeature)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTreeNode([MarshalAs(UnmanagedType.U1)]bool pSelection, [MarshalAs(UnmanagedType.U1)]bool pIsEquation, [MarshalAs(UnmanagedType.U1)]bool pIsSingleCodedFeature):
		base("", 21, 21, pSelection)
		{
			if (pIsEquation)
			{
				ImageIndex = 22;
				SelectedImageIndex = 22;
			}
			else if (pIsSingleCodedFeature)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pIsEquation, [MarshalAs(UnmanagedType.U1)]bool pIsSingleCodedFeature):
		base(pText, 21, 21)
		{
			if (pIsEquation)
			{
				ImageIndex = 22;
				SelectedImageIndex = 22;
			}
			else if (pIsSingleCodedFeature)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTreeNode([MarshalAs(UnmanagedType.U1)]bool pIsEquation, [MarshalAs(UnmanagedType.U1)]bool pIsSingleCodedFeature):
		base("", 21, 21)
		{
			if (pIsEquation)
			{
				ImageIndex = 22;
				SelectedImageIndex = 22;
			}
			else if (pIsSingleCodedFeature)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanChangeName()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool HaveContextMenu()
		{
			return true;
		}

		public override void ConfigureContextMenu(System.Windows.Forms.ContextMenuStrip ppMenu, VxScanTreeView ppTreeView)
		{
			RemoveAllItemFromContextMenu(ppMenu);
			// After RemoveAllItemFromContextMenu runs, the only item turned on is the tree view's
			// remove-model item. That happens only when Data holds a non-negative index and the
			// node is attached to a configuration form; with Data of -1, for example, nothing is
			// made available.
			if (Data >= 0)
			{
				if (mpConfigurationGuiForm != null)
				{
					ppTreeView.mpRemoveModelToolStripMenuItem.Available = true;
				}
			}
		}
	}
}
