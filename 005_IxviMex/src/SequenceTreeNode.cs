/*
 * Tree node for one tracking sequence, with Data holding the sequence's index in the scan.
 * Selecting the node writes that index into the native Scan structure as the current sequence and
 * resets the process-to-monitor and main display-sequence fields to -1. Renaming passes the new
 * name to TrackingUtilities, then reloads Text from the name the scan stored, so the label shows
 * what was actually kept.
 */
using System.Runtime.InteropServices;

namespace IxviMex
{
	public class SequenceTreeNode : VxScanTreeNode
	{
		public SequenceTreeNode(string pText, [MarshalAs(UnmanagedType.U1)]bool pSelection):
		base(pText, 24, 24, pSelection)
		{
		}

		public SequenceTreeNode([MarshalAs(UnmanagedType.U1)]bool pSelection):
		base("", 24, 24, pSelection)
		{
		}

		public SequenceTreeNode(string pText):
		base(pText, 24, 24)
		{
		}

		public SequenceTreeNode():
		base("", 24, 24)
		{
		}

		public unsafe override void SelectNode()
		{
			// All three checks are needed before the pointer is dereferenced; a negative Data
			// means the node is not bound to a sequence.
			if (Data >= 0 && mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetScan() != null)
			{
				Scan* lpScan = (Scan*)mpConfigurationGuiForm.GetScan();
				((Scan*)lpScan)->miCurrentSequenceIndex = Data;
				((Scan*)lpScan)->miMappingProcessToMonitor = -1;
				((Scan*)lpScan)->gp->main_sequence_to_display = -1;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool CanChangeName()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe override bool Rename(string ppNewName)
		{
			// Without a form or a scan there is nothing to rename, yet true is still returned and
			// Text is left as it was.
			if (mpConfigurationGuiForm == null)
			{
				return true;
			}
			if (mpConfigurationGuiForm.GetScan() == null)
			{
				return true;
			}
			TrackingGui.TrackingUtilities.RenameTrackingSequence((uint)Data, ppNewName, mpConfigurationGuiForm.GetScan());
			Text = TrackingGui.TrackingUtilities.GetTrackingSequenceName((uint)Data, mpConfigurationGuiForm.GetScan());
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override bool HaveContextMenu()
		{
			return true;
		}
	}
}
