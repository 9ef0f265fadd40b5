using System;

namespace PositioningHandyScanGui
{
  public partial class PositioningHandyScanGui
  {
    /// <summary>
    /// Hands the process to the control and attaches the base's notifications (reset, loop
    /// started, abort, ended, done) to it; the previous process, if any, gets them detached. Null
    /// detaches.
    /// </summary>
    public override unsafe void AttachProcess(void* ppProcess)
    {//AttachProcess()
      if (mpProcess != null)
        Module1.PositioningHandyScan_AttachCallbacks(mpProcess, null, null, null, null, null);

      mpProcess = (PositioningHandyScan*)ppProcess;

      if (mpProcess != null)
        Module1.PositioningHandyScan_AttachCallbacks(mpProcess,
          mpProcessResetCallback.GetUnmanagedCallback(),
          mpProcessLoopStartedCallback.GetUnmanagedCallback(),
          mpProcessLoopAbortCallback.GetUnmanagedCallback(),
          mpProcessLoopEndedCallback.GetUnmanagedCallback(),
          mpProcessDoneCallback.GetUnmanagedCallback());

      mpControl.AttachProcess(mpProcess);
    }//AttachProcess()

    /// <summary>
    /// Detaches the process and releases the control; called from Dispose(true) before the base
    /// releases its callbacks.
    /// </summary>
    private unsafe void ReleaseResources()
    {//ReleaseResources()
      if (mpControl != null)
      {
        AttachProcess(null);
        mpControl.Dispose();
        mpControl = null;
      }
    }//ReleaseResources()
  }//public class PositioningHandyScanGui
}//namespace PositioningHandyScanGui
