namespace ProcessGui
{
	public partial class ManagedCallback
	{
		/// <summary>
		/// Constructs the native callback object in place: it keeps the delegate that the engine
		/// calls back with its 32-bit value.
		/// </summary>
		unsafe private UnmanagedCallback* unmanaged_callback_ctr(UnmanagedCallback* ppThis, ManagedCallbackDelegate ppDelegate)
		{
			return UnmanagedCallback.Construct(ppThis, ppDelegate);
		}

		/// <summary>
		/// Releases the native callback object; afterwards GetUnmanagedCallback returns null.
		/// </summary>
		unsafe protected virtual void Dispose(bool pDisposing)
		{
			if (mpCallbackBase != null)
			{
				UnmanagedCallback.Destruct(mpCallbackBase);
				VideoOpsProcessInterface.delete(mpCallbackBase);
				mpCallbackBase = null;
			}
		}
	}
}
