/*
 * Extends TreeNode with a current-selection flag, a multi-selection flag and an integer tag. Each
 * is exposed as a plain property with no side effects, and the constructors mirror the TreeNode
 * overloads, with or without a multi-selection argument.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace UtilitiesGui
{
	public class TreeNodeMS : TreeNode
	{
		protected bool mCurrentlySelected; //Whether this is currently selected
		protected bool mMultiSelection; //Whether this node can support multiselection
		/// <summary>
		/// The initializer gives -1 for every constructor, including the pSelection ones that do
		/// not assign it again.
		/// </summary>
		protected int mData = -1;

		/// <summary>
		/// Constructors that take pSelection set the multi-selection flag from it, and the others
		/// set it to false. No constructor sets mCurrentlySelected, so it always starts false.
		/// </summary>
		public TreeNodeMS(String pText, int pImageIndex, int pSelectedImageIndex, TreeNode[] pNodes, [MarshalAs(UnmanagedType.U1)] bool pSelection)
			: base(pText, pImageIndex, pSelectedImageIndex, pNodes)
		{
			mMultiSelection = pSelection;
			return;
		}

		public TreeNodeMS(String pText, int pImageIndex, int pSelectedImageIndex, [MarshalAs(UnmanagedType.U1)] bool pSelection)
			: base(pText, pImageIndex, pSelectedImageIndex)
		{
			mMultiSelection = pSelection;
			return;
		}

		public TreeNodeMS(String pText, TreeNode[] pNodes, [MarshalAs(UnmanagedType.U1)] bool pSelection)
			: base(pText, pNodes)
		{
			mMultiSelection = pSelection;
			return;
		}

		public TreeNodeMS(String pText, [MarshalAs(UnmanagedType.U1)] bool pSelection)
			: base(pText)
		{
			mMultiSelection = pSelection;
			return;
		}

		public TreeNodeMS([MarshalAs(UnmanagedType.U1)] bool pSelection)
		{
			mMultiSelection = pSelection;
			return;
		}
		public TreeNodeMS(String pText, int pImageIndex, int pSelectedImageIndex, TreeNode[] pNodes)
			: base(pText, pImageIndex, pSelectedImageIndex, pNodes)
		{
			mMultiSelection = false;
			mData = -1;
			return;
		}

		public TreeNodeMS(String pText, int pImageIndex, int pSelectedImageIndex)
			: base(pText, pImageIndex, pSelectedImageIndex)
		{
			mMultiSelection = false;
			mData = -1;
			return;
		}
		public TreeNodeMS(String pText, TreeNode[] pNodes)
			: base(pText, pNodes)
		{
			mMultiSelection = false;
			mData = -1;
			return;
		}

		public TreeNodeMS(String pText)
			: base(pText)
		{
			mMultiSelection = false;
			mData = -1;
			return;
		}

		public TreeNodeMS()
		{
			mMultiSelection = false;
			mData = -1;
			return;
		}

		public bool CurrentlySelected
		{
			get
			{
				return mCurrentlySelected;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mCurrentlySelected = value;
				return;
			}
		}

		public bool MultiSelection
		{
			get
			{
				return mMultiSelection;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mMultiSelection = value;
				return;
			}
		}

		public int Data
		{
			get
			{
				return mData;
			}
			set
			{
				mData = value;
				return;
			}
		}
	}
}
