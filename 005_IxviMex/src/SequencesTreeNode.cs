/*
 * Parent tree node listing the tracking sequences of the current scan. NeedRefreshChildNode
 * compares the scan's tracked-sequence count with the number of children. RefreshChildNode
 * rebuilds the children as one SequenceTreeNode per index, tagged with that index in Data and the
 * TrackingSequence display type. Selecting this node clears the scan's current sequence and
 * process-to-monitor fields to -1.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TrackingGui;

namespace IxviMex
{
	public class SequencesTreeNode : VxScanTreeNode
	{
		public SequencesTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pSelection):
		base(pText, 23, 23, pSelection)
		{
		}

		public SequencesTreeNode([MarshalAs(UnmanagedType.U1)]bool pSelection):
		base("", 23, 23, pSelection)
		{
		}

		public SequencesTreeNode(string pText):
		base(pText, 23, 23)
		{
		}

		public SequencesTreeNode():
		base("", 23, 23)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe override bool NeedRefreshChildNode()
		{
			if (mpConfigurationGuiForm.GetScan() == null)
			{
				return false;
			}
			// Only counts are compared, so a rename with an unchanged count is not detected; for
			// example, 3 sequences and 3 children give false.
			return ((Scan*)mpConfigurationGuiForm.GetScan())->gs->pTrackedScanSequences->nItems != Nodes.Count;
		}

		public unsafe override void RefreshChildNode()
		{
			// Children are always rebuilt from scratch; if no scan exists, the node is left with
			// no children.
			Nodes.Clear();
			if (mpConfigurationGuiForm.GetScan() != null)
			{
				Scan* lpScan = (Scan*)mpConfigurationGuiForm.GetScan();
				uint uiNbrSequences = ((Scan*)lpScan)->gs->pTrackedScanSequences->nItems;
				for (uint uiSequenceIndex = 0; uiSequenceIndex < uiNbrSequences; ++uiSequenceIndex)
				{
					SequenceTreeNode lSequenceTreeNode = new SequenceTreeNode(TrackingUtilities.GetTrackingSequenceName(uiSequenceIndex, lpScan));
					lSequenceTreeNode.Data = (int)uiSequenceIndex;
					lSequenceTreeNode.Type = ConfigurationGui.DisplayType.TrackingSequence;
					Nodes.Add(lSequenceTreeNode);
				}
			}
		}

		public unsafe override void SelectNode()
		{
			if (mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetScan() != null)
			{
				((Scan*)mpConfigurationGuiForm.GetScan())->miCurrentSequenceIndex = -1;
				((Scan*)mpConfigurationGuiForm.GetScan())->miMappingProcessToMonitor = -1;
			}
		}
	}
}
