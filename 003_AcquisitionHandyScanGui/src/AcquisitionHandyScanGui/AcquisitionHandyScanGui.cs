/*
 * Wraps the HandyScan acquisition as an AcquisitionGuiBase. It builds a main control and a sensor
 * configuration control, and forwards each call from the host (status notifications, interface,
 * parameter and result updates) to both. Events raised by either control go into the same two
 * handlers, which re-raise them as this object's ParametersChanged and PreviewModeChanged events.
 * The native process pointer is the shared state: queries that need it return 0 or false while it
 * is null, while the camera count goes straight to the native layer. The constructor must finish
 * before any forwarding call, since each of those dereferences both controls.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ProcessGui;

#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
public partial class AcquisitionHandyScanGui : ProcessGui.AcquisitionGuiBase
{
  /// <summary>
  /// Fields start explicitly null, and mpProcess stays null in this constructor, so process queries
  /// return their defaults until it is set.
  /// </summary>
  unsafe public AcquisitionHandyScanGui()
  {
    mpResourceManager = null;
    mpControl = null;
    mpSensorConfigurationControl = null;
    mpProcess = null;

    // 'this' call may throw an exception so initialize resource manager early
    bool vSucceeded = false;

    // If any step throws, vSucceeded stays false and the finally block disposes the partly built
    // object before the exception reaches the caller.
    try
    {
      ResourceManager vResourceManager = new ResourceManager( "AcquisitionHandyScanGui.StringTable", Assembly.GetExecutingAssembly() );
      mpResourceManager = vResourceManager;

      // Both panels' events are wired to the same two handlers, so a change in either panel
      // surfaces as one event on this object.
      mpControl = new AcquisitionHandyScanGuiControl();
      mpControl.ParametersChanged += new ParametersChangedDelegate( mpControl_ParametersChanged );
      mpControl.PreviewModeChanged += new PreviewModeChangedDelegate( mpControl_PreviewModeChanged );

      mpSensorConfigurationControl = new AcquisitionHandyScanGuiSensorConfigurationControl();
      mpSensorConfigurationControl.ParametersChanged += new ParametersChangedDelegate( mpControl_ParametersChanged );
      mpSensorConfigurationControl.PreviewModeChanged += new PreviewModeChangedDelegate( mpControl_PreviewModeChanged );

      vSucceeded = true;
    }
    finally
    {
      if( !vSucceeded ) base.Dispose( true );
    }
  } // AcquisitionHandyScanGui.ctor


  unsafe public override System.Windows.Forms.Control GetControl()
  {
    return mpControl;
  } // AcquisitionHandyScanGui.GetControl


  unsafe public override void* GetProcess()
  {
    return mpProcess;
  } // AcquisitionHandyScanGui.GetProcess


  unsafe public override System.Windows.Forms.Control GetSensorConfigurationControl()
  {
    return mpSensorConfigurationControl;
  } // AcquisitionHandyScanGui.GetSensorConfigurationControl


  public override void ProcessLoopStartedNotification()
  {
    mpControl.UpdateStatus( "Running" );
    mpSensorConfigurationControl.UpdateStatus( "Running" );
  } // AcquisitionHandyScanGui.ProcessLoopStartedNotification


  public override void ProcessLoopAbortNotification()
  {
    mpControl.UpdateStatus( "Aborting" );
    mpSensorConfigurationControl.UpdateStatus( "Aborting" );

    // ProcessAbort is raised only after both panels have been given the new status.
    raise_ProcessAbort ();
  } // AcquisitionHandyScanGui.ProcessLoopAbortNotification


  public override void ProcessLoopEndedNotification()
  {
    mpControl.UpdateStatus( "Stopped" );
    // Only the main control refreshes its frame state when the loop ends.
    mpControl.UpdateFrameState();
    mpSensorConfigurationControl.UpdateStatus( "Stopped" );
  } // AcquisitionHandyScanGui.ProcessLoopEndedNotification


  public override void UpdateInterface()
  {
    mpControl.UpdateInterface();
    mpSensorConfigurationControl.UpdateInterface();
  } // AcquisitionHandyScanGui.UpdateInterface


  public override void UpdateParameters()
  {
    mpControl.UpdateParameters();
    mpSensorConfigurationControl.UpdateParameters();
  } // AcquisitionHandyScanGui.UpdateParameters


  public override void ResetResults()
  {
    mpControl.ResetResults();
    mpSensorConfigurationControl.ResetResults();
  } // AcquisitionHandyScanGui.ResetResults


  unsafe public override void UpdateResults()
  {
    // The main results are redrawn only when both flags are set, and the sensor panel only when it
    // is visible and a process exists. ProcessDone is raised in every case: with all flags false,
    // nothing is redrawn, but listeners are still told.
    if( mUpdateResultsActive && mResultsValid )
    {
      mpControl.UpdateResults();
    }

    if( mSensorConfigurationVisible && mpProcess != null )
    {
      mpSensorConfigurationControl.UpdateResults();
    }

    raise_ProcessDone ();
  } // AcquisitionHandyScanGui.UpdateResults


  public override int GetNumberOfCameras()
  {
    // Needs no process; the count comes straight from the native layer.
    return AcquisitionHandyScanNative.GetNumberOfCameras();
  } // AcquisitionHandyScanGui.GetNumberOfCameras


  unsafe public override UInt32 GetCameraSerialNumber( int pCamera )
  {
    if( mpProcess != null )
    {
      // The int index is cast to UInt32 in the default unchecked context, so -1 becomes
      // 4294967295. With no process the serial is 0.
      return AcquisitionHandyScanNative.GetCameraSerialNumber( mpProcess, (UInt32) pCamera );
    }

    return 0;
  } // AcquisitionHandyScanGui.GetCameraSerialNumber


  /// <summary>The attached process's laser power (fraction of full power) and shutter (ms, the first camera's, as its settings panel shows it); 0 with none.</summary>
  unsafe public override Double GetLaserPower()
  {
    return mpProcess != null ? mpProcess->parameters.laserPower : 0;
  } // AcquisitionHandyScanGui.GetLaserPower


  unsafe public override Double GetShutter()
  {
    // Reads the shutter of camera index 0 only; with no process it returns 0.
    return mpProcess != null ? mpProcess->cameras[0].shutter.value : 0;
  } // AcquisitionHandyScanGui.GetShutter


  unsafe public override Boolean GetLastTriggerState()
  {
    // Without a process there is no trigger state to read, so false is returned.
    if( mpProcess != null )
    {
      return AcquisitionHandyScanNative.GetLastTriggerState( mpProcess );
    }

    return false;
  } // AcquisitionHandyScanGui.GetLastTriggerState


  /// <summary>
  /// Re-raises a panel's change through the base class, so the host sees a single event source.
  /// </summary>
  unsafe private void mpControl_ParametersChanged()
  {
    raise_ParametersChanged ();
  } // AcquisitionHandyScanGui.mpControl_ParametersChanged


  /// <summary>
  /// The flag is marshalled as a single byte (U1) and passed on unchanged.
  /// </summary>
  unsafe private void mpControl_PreviewModeChanged( [MarshalAs( UnmanagedType.U1 )] bool pPreviewActive )
  {
    raise_PreviewModeChanged( pPreviewActive );
  } // AcquisitionHandyScanGui.mpControl_PreviewModeChanged


  private ResourceManager mpResourceManager;

  private AcquisitionHandyScanGuiControl mpControl;

  private AcquisitionHandyScanGuiSensorConfigurationControl mpSensorConfigurationControl;

  /// <summary>
  /// Raw pointer to the native acquisition object; this class only reads through it and never frees
  /// it.
  /// </summary>
  unsafe private AcquisitionHandyScan* mpProcess;
} // AcquisitionHandyScanGui
}

#pragma warning restore 1591
