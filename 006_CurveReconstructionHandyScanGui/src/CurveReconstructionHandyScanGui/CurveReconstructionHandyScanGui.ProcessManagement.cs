namespace CurveReconstructionHandyScanGui
{
	public partial class CurveReconstructionHandyScanGui
	{
		#region Process Management

		/// <summary>
		/// Attach the process (null detaches): its callbacks go to this object's notifications.
		/// </summary>
		public override unsafe void AttachProcess(void* ppProcess)
		{
			// detach from the previous process

			if ( mpProcess != null )
			{
				NativeModule.AttachCallbacks(mpProcess, null, null, null, null, null);
			}

			mpProcess = (CurveReconstructionHandyScan*)ppProcess;

			if ( mpProcess != null )
			{
				NativeModule.AttachCallbacks(mpProcess,
					(UnmanagedCallback*)mpProcessResetCallback.GetUnmanagedCallback(),
					(UnmanagedCallback*)mpProcessLoopStartedCallback.GetUnmanagedCallback(),
					(UnmanagedCallback*)mpProcessLoopAbortCallback.GetUnmanagedCallback(),
					(UnmanagedCallback*)mpProcessLoopEndedCallback.GetUnmanagedCallback(),
					(UnmanagedCallback*)mpProcessDoneCallback.GetUnmanagedCallback());
			}

			mpControl.AttachProcess(mpProcess);
		}

		#endregion

		/// <summary>
		/// Destroy GUI class objects: the process keeps no callback of ours, the control goes.
		/// </summary>
		private unsafe void Cleanup()
		{
			if ( mpProcess != null )
			{
				NativeModule.AttachCallbacks(mpProcess, null, null, null, null, null);
				mpProcess = null;
			}

			if ( mpControl != null )
			{
				mpControl.Dispose();
				mpControl = null;
			}
		}
	}
}
