/*
 * Tree node for a model target that remembers whether the target is coded. Each constructor starts
 * the node with image index 2 for both the normal and selected images. For a coded target it then
 * overwrites both with index 26. The constructor overloads differ only in whether text and an
 * initial selection are passed, and IsCoded exposes the flag read-only.
 */
using System.Runtime.InteropServices;

namespace IxviMex
{
	public class ModelTargetTreeNode : VxScanTreeNode
	{
		public ModelTargetTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pSelection, [MarshalAs(UnmanagedType.U1)]bool pIsCoded):
		base(pText, 2, 2, pSelection)
		{
			mIsCoded = pIsCoded;
			if (mIsCoded)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTargetTreeNode([MarshalAs(UnmanagedType.U1)]bool pSelection, [MarshalAs(UnmanagedType.U1)]bool pIsCoded):
		base("", 2, 2, pSelection)
		{
			mIsCoded = pIsCoded;
			if (mIsCoded)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTargetTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pIsCoded):
		base(pText, 2, 2)
		{
			mIsCoded = pIsCoded;
			if (mIsCoded)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public ModelTargetTreeNode([MarshalAs(UnmanagedType.U1)]bool pIsCoded):
		base("", 2, 2)
		{
			mIsCoded = pIsCoded;
			if (mIsCoded)
			{
				ImageIndex = 26;
				SelectedImageIndex = 26;
			}
		}

		public bool IsCoded
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mIsCoded;
			}
		}

		/// <summary>
		/// Set only by the constructors and never changed afterwards, so the icon chosen at
		/// construction always agrees with IsCoded.
		/// </summary>
		private bool mIsCoded;
	}
}
