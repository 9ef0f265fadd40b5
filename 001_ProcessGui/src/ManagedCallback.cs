/*
 * Connects a native callback object to managed subscribers. The constructor allocates native
 * memory through VideoOpsProcessInterface.@new and builds the callback there with a delegate bound
 * to OnUnmanagedNotification. GetUnmanagedCallback hands the resulting pointer to native code, and
 * each notification passes its 32-bit value on to the ManagedNotification event.
 */
using System;

namespace ProcessGui
{
	/// <summary>
	/// Base class to derive a callback
	/// </summary>
	public partial class ManagedCallback:IDisposable
	{
		public delegate void ManagedNotificationDelegate(UInt32 pData);		// the callback prototype
		public event ManagedNotificationDelegate ManagedNotification;

		unsafe private UnmanagedCallback* mpCallbackBase;
		private ManagedCallbackDelegate mpCallbackDelegate;

		unsafe public ManagedCallback()
		{
			mpCallbackBase = null;
			mpCallbackDelegate = null;
			mpCallbackDelegate = new ManagedCallbackDelegate(this.OnUnmanagedNotification);
			UnmanagedCallback* lpUnmanagedCallback;
			lpUnmanagedCallback = (UnmanagedCallback*) VideoOpsProcessInterface.@new((uint)sizeof(UnmanagedCallback));
			try
			{
				if (lpUnmanagedCallback != null)
				{
					//construct new unmanaged callback
					mpCallbackBase = unmanaged_callback_ctr(lpUnmanagedCallback, mpCallbackDelegate);
				}
				else
				{
					// When the allocation fails, mpCallbackBase stays null, and
					// GetUnmanagedCallback then returns null.
					mpCallbackBase = null;
				}
			}
			catch
			{
				VideoOpsProcessInterface.delete(lpUnmanagedCallback);	//  we don't need this pointer anymore
				throw;
			}
		}

		unsafe public void* GetUnmanagedCallback()
		{
			return mpCallbackBase;
		}

		private void OnUnmanagedNotification(uint pData)
		{
			if (ManagedNotification != null)
				ManagedNotification(pData);
		}

		//implement IDisposable interface
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}
}
