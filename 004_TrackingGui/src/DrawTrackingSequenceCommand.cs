/*
 * Keeps a raw scan pointer, a selection colour and a target-selection flag for a viewer command
 * whose base is constructed with true.
 */
using Viewer3d;

namespace TrackingGui
{
	public class DrawTrackingSequenceCommand : Viewer3dCommandBase
	{
		private unsafe Scan* mpScan;
		private Color3d mpSelectedColor;
		private bool mTargetSelection;
	
		/// <summary>
		/// The scan pointer itself is stored, not a copy of the scan, and the bool is marshalled as
		/// one byte.
		/// </summary>
		public unsafe DrawTrackingSequenceCommand(Scan* ppScan, Color3d ppSelectedColor, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool pTargetSelection) : base(true)
		{
			mpScan = ppScan;
			mpSelectedColor = ppSelectedColor;
			mTargetSelection = pTargetSelection;
		}
	}
}
