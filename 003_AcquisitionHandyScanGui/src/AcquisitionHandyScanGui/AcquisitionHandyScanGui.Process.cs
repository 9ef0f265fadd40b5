using System;
using ProcessGui;

#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
public partial class AcquisitionHandyScanGui
{
  /// <summary>
  /// Hands the process to both panels and attaches the base's notifications (reset, loop started,
  /// abort, ended, done) to it; the previous process, if any, gets them detached. Null detaches.
  /// </summary>
  unsafe public override void AttachProcess( void* ppProcess )
  {
    if( mpProcess != null )
    {
      AcquisitionHandyScanNative.AttachCallbacks( mpProcess, null, null, null, null, null );
    }

    mpProcess = (AcquisitionHandyScan*) ppProcess;

    if( mpProcess != null )
    {
      AcquisitionHandyScanNative.AttachCallbacks( mpProcess,
        mpProcessResetCallback.GetUnmanagedCallback(),
        mpProcessLoopStartedCallback.GetUnmanagedCallback(),
        mpProcessLoopAbortCallback.GetUnmanagedCallback(),
        mpProcessLoopEndedCallback.GetUnmanagedCallback(),
        mpProcessDoneCallback.GetUnmanagedCallback() );
    }

    mpControl.AttachProcess( mpProcess );
    mpSensorConfigurationControl.AttachProcess( mpProcess );
  } // AcquisitionHandyScanGui.AttachProcess


  /// <summary>
  /// Called from Dispose(bool) only when disposing is true: detaches the process and releases both
  /// panels before the base releases its callbacks.
  /// </summary>
  unsafe private void Dispose()
  {
    AttachProcess( null );

    if( mpControl != null ) mpControl.Dispose();
    mpControl = null;
    if( mpSensorConfigurationControl != null ) mpSensorConfigurationControl.Dispose();
    mpSensorConfigurationControl = null;
  } // AcquisitionHandyScanGui.Dispose
} // AcquisitionHandyScanGui
}

#pragma warning restore 1591
