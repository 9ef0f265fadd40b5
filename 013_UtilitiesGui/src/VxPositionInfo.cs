/*
 * Sequential layout of nine ints that PositionControl allocates natively for the position and
 * rotation records and passes to VxHeap calls.
 */
using System.Runtime.InteropServices;

namespace UtilitiesGui
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct VxPositionInfo
	{
		internal int mLogicalPosition;
		internal int mStackIndex;
		internal int mSpacePosition;
		internal int mTimeStamp;
		internal int mPositionId;
		internal int mSequenceSize;
		internal int mMaxRecordedWindow;
		internal int mActive;
		internal int mMaxStackIndex;
	}
}
