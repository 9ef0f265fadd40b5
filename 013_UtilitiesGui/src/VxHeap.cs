using System;
using System.Runtime.InteropServices;

namespace UtilitiesGui
{
	/// <summary>
	/// Result codes handed to the native helpers.
	/// </summary>
	internal enum VxResult : int
	{
		NORMAL = 0
	}

	/// <summary>
	/// Unmanaged memory for the infos handed to the native helpers.
	/// </summary>
	internal static unsafe class VxMemory
	{
		internal static void* malloc(uint pSize)
		{
			return (void*)Marshal.AllocHGlobal((int)pSize);
		}

		internal static void delete(void* ppMemory)
		{
			Marshal.FreeHGlobal((IntPtr)ppMemory);
		}
	}

	/// <summary>
	/// Keeps the recorded history of a VxPositionInfo.
	/// </summary>
	internal static unsafe class VxHeap
	{
		/// <summary>
		/// Empties the history: nothing recorded and the info inactive until the next position.
		/// </summary>
		internal static void Clear(VxPositionInfo* ppInfo, VxResult pResult)
		{
			ppInfo->mLogicalPosition = 0;
			ppInfo->mSpacePosition = 0;
			ppInfo->mTimeStamp = 0;
			ppInfo->mActive = 0;
			ppInfo->mStackIndex = 0;
			ppInfo->mMaxStackIndex = -1;
		}

		internal static void Destroy(VxPositionInfo* ppInfo)
		{
			Clear(ppInfo, VxResult.NORMAL);
		}
	}
}
