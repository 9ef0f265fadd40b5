using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// Menu checks the update classes share: whether an item may be offered at all, and whether the
	/// menus above an item are enabled.
	/// </summary>
	internal static class GlobalFunctions
	{
		/// <summary>
		/// The last gate of a menu's update: an item the program has hidden for good (its Tag set to
		/// false) stays disabled whatever the state; any other item is allowed.
		/// </summary>
		public static bool IsMenuItemAllowed(ToolStripItem ppItem)
		{
			return !(ppItem.Tag is bool) || (bool)ppItem.Tag;
		}

		/// <summary>True when every menu above the item is enabled.</summary>
		public static bool IsRootMenuEnabled(ToolStripItem ppItem)
		{
			for (ToolStripItem lpOwner = ppItem.OwnerItem; lpOwner != null; lpOwner = lpOwner.OwnerItem)
			{
				if (!lpOwner.Enabled)
					return false;
			}
			return true;
		}
	}

	/// <summary>The scan and menu queries the menu updates make on the engine's objects.</summary>
	internal static unsafe class NativeFunctions
	{
		/// <summary>The scan's tracking model (its first), or null.</summary>
		public static TrackingModel* GetTrackingModel(Scan* ppScan)
		{
			return ppScan == null ? null : ppScan->GetAcquiredModel();
		}

		/// <summary>The scan's selected tracking sequence, or null.</summary>
		public static TrackingSequence* GetTrackingSequence(Scan* ppScan)
		{
			return ppScan == null ? null : ProcessManagerGui.GetTrackingSequence(ppScan);
		}

		/// <summary>True when the menu offers at least one item other than a separator.</summary>
		public static bool HasAvailableChildren(ToolStripMenuItem ppMenu)
		{
			foreach (ToolStripItem lpItem in ppMenu.DropDownItems)
			{
				if (lpItem.Available && !(lpItem is ToolStripSeparator))
					return true;
			}
			return false;
		}
	}
}
