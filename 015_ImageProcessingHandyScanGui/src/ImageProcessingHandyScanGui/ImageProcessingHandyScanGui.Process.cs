using ProcessGui;

namespace ImageProcessingHandyScanGui
{
	public partial class ImageProcessingHandyScanGui
	{
		/// <summary>
		/// Hands the process to both panels and attaches the base's notifications (reset, loop
		/// started, abort, ended, done) to it; the previous process, if any, gets them detached.
		/// Null detaches.
		/// </summary>
		public override unsafe void AttachProcess(void* ppProcess)
		{
			if (mpProcess != null)
			{
				ImageProcessingHandyScan.AttachCallbacks(mpProcess, null, null, null, null, null);
			}

			mpProcess = (ImageProcessingHandyScan*)ppProcess;

			if (mpProcess != null)
			{
				ImageProcessingHandyScan.AttachCallbacks(mpProcess,
					mpProcessResetCallback.GetUnmanagedCallback(),
					mpProcessLoopStartedCallback.GetUnmanagedCallback(),
					mpProcessLoopAbortCallback.GetUnmanagedCallback(),
					mpProcessLoopEndedCallback.GetUnmanagedCallback(),
					mpProcessDoneCallback.GetUnmanagedCallback());
			}

			mpControl.AttachProcess(mpProcess);
			mpSensorConfigurationControl.AttachProcess(mpProcess);
		}

		// Detach the process and release both panels (Dispose, before the base releases its callbacks)
		private unsafe void Cleanup()
		{
			AttachProcess(null);

			if (mpControl != null) mpControl.Dispose();
			mpControl = null;
			if (mpSensorConfigurationControl != null) mpSensorConfigurationControl.Dispose();
			mpSensorConfigurationControl = null;
		}
	}
}
