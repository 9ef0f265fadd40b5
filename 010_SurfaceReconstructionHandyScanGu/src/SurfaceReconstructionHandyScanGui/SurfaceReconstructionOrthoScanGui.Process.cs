using ProcessGui;

namespace SurfaceReconstructionHandyScanGui
{
	/// <summary>
	/// The plug-in's binding to its process: the members the other half of the class calls.
	/// </summary>
	public partial class SurfaceReconstructionHandyScanGui
	{
		/// <summary>
		/// The process raises the base's five notifications through their callbacks; a null process
		/// detaches the control.
		/// </summary>
		public override unsafe void AttachProcess(void* ppProcess)
		{
			if (mpProcess != null)
				SurfaceReconstructionHandyScan.SetCallbacks(mpProcess, null, null, null, null, null);
			mpProcess = (SurfaceReconstructionHandyScan*)ppProcess;
			if (mpProcess != null)
				SurfaceReconstructionHandyScan.SetCallbacks(mpProcess, mpProcessResetCallback.GetUnmanagedCallback(), mpProcessLoopStartedCallback.GetUnmanagedCallback(), mpProcessLoopAbortCallback.GetUnmanagedCallback(), mpProcessLoopEndedCallback.GetUnmanagedCallback(), mpProcessDoneCallback.GetUnmanagedCallback());
			mpControl.AttachProcess(mpProcess);
		}

		public override unsafe uint GetTag()
		{
			return mpProcess != null ? SurfaceReconstructionHandyScan.GetTag(mpProcess) : 0;
		}

		public override unsafe void SetResolutionLevel(int pResolutionLevel)
		{
			if (mpProcess != null)
				SurfaceReconstructionHandyScan.SetResolutionLevel(mpProcess, pResolutionLevel);
		}

		private unsafe void free()
		{
			if (mpControl != null)
			{
				AttachProcess(null);
				mpControl.Dispose();
				mpControl = null;
			}
		}
	}
}
