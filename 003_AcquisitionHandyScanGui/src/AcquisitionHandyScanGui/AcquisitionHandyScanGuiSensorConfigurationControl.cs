/*
 * Panel holding the laser power and shutter trackbars for the HandyScan acquisition. It exposes
 * ParametersChanged and PreviewModeChanged events, which the owning GUI subscribes to and
 * re-raises. The constructor builds the designer layout, then overwrites the two group box
 * captions from the string table. A native process pointer is stored through AttachProcess and
 * cleared again on disposal. It must therefore be attached before anything reads it, and it cannot
 * be used after disposal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProcessGui;

#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
  /// <summary>
  /// Summary description for AcquisitionHandyScanGuiSensorConfigurationControl.
  /// </summary>
  public partial class AcquisitionHandyScanGuiSensorConfigurationControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Backing delegate for the event. The synchronized accessors below lock on this instance, so a
    /// concurrent subscribe and unsubscribe cannot lose a handler.
    /// </summary>
    private ParametersChangedDelegate _ParametersChangedDelegate = null;
    public event ParametersChangedDelegate ParametersChanged
    {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add 
      {
        _ParametersChangedDelegate = (ParametersChangedDelegate) Delegate.Combine( _ParametersChangedDelegate, value );
      }
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove 
      {
        _ParametersChangedDelegate = (ParametersChangedDelegate) Delegate.Remove( _ParametersChangedDelegate, value );
      }
    }
    /// <summary>
    /// The delegate is copied to a local first, so a handler removed on another thread between the
    /// null check and the call cannot cause a null dereference. With no subscribers, nothing
    /// happens.
    /// </summary>
    [SpecialName ()]
    protected void raise_ParametersChanged ()
    {
      ParametersChangedDelegate e = _ParametersChangedDelegate;
      if( e != null )
        e();
    }


    private PreviewModeChangedDelegate _PreviewModeChangedDelegate = null;
    public event PreviewModeChangedDelegate PreviewModeChanged
    {
      [MethodImpl( MethodImplOptions.Synchronized )]
      add 
      {
        _PreviewModeChangedDelegate = (PreviewModeChangedDelegate) Delegate.Combine( _PreviewModeChangedDelegate, value );
      }
      [MethodImpl( MethodImplOptions.Synchronized )]
      remove 
      {
        _PreviewModeChangedDelegate = (PreviewModeChangedDelegate) Delegate.Remove( _PreviewModeChangedDelegate, value );
      }
    } // event PreviewModeChanged
    /// <summary>
    /// Uses the same copy-then-invoke pattern, with the bool marshalled as one byte (U1).
    /// </summary>
    [SpecialName ()]
    protected void raise_PreviewModeChanged ([MarshalAs( UnmanagedType.U1 )] bool value0)
    {
      PreviewModeChangedDelegate e = _PreviewModeChangedDelegate;
      if( e != null )
        e( value0 );
    }



    unsafe public AcquisitionHandyScanGuiSensorConfigurationControl()
    {
      mpResourceManager = null;
      mpProcess = null;

      // 'this' call may throw an exception so initialize resource manager early
      bool vSucceeded = false;
      
      // If any step throws, the finally block disposes the partly built control before the
      // exception propagates.
      try
      {
        // Must run first, because it creates the group boxes referenced below.
        InitializeComponent();

        ResourceManager vResourceManager = new ResourceManager( "AcquisitionHandyScanGui.StringTable", Assembly.GetExecutingAssembly() );
        mpResourceManager = vResourceManager;

        // Captions from the string table replace the text the designer resources applied.
        mpLaserGroupBox.Text = vResourceManager.GetString( "SensorConfigurationControlLaserGroupBox" );
        mpShutterGroupBox.Text = mpResourceManager.GetString( "SensorConfigurationControlShutterGroupBox" );

        vSucceeded = true;
      }
      finally
      {
        if( !vSucceeded ) base.Dispose( true );
      }
    } // AcquisitionHandyScanGuiSensorConfigurationControl.ctor


    /// <summary>
    /// Called from the designer's Dispose(bool) before the base class disposes. Clearing the
    /// pointer first stops later use of a process this control does not own.
    /// </summary>
    unsafe private void Dispose()
    {
      // mpProcess is never valid after dispose has been called
      mpProcess = null;
      if( components != null )
      {
        components.Dispose();
      }
    } // AcquisitionHandyScanGuiSensorConfigurationControl.Dispose


    /// <summary>
    /// Stores the pointer without taking ownership; passing null detaches the process.
    /// </summary>
    unsafe public void AttachProcess( AcquisitionHandyScan* ppProcess )
    {
      mpProcess = ppProcess;
    } // AcquisitionHandyScanGuiSensorConfigurationControl.AttachProcess


    public void UpdateStatus( string ppStatus )
    {
    } // AcquisitionHandyScanGuiSensorConfigurationControl.UpdateStatus


    public void UpdateParameters()
    {
    } // AcquisitionHandyScanGuiSensorConfigurationControl.UpdateParameters


    public void ResetResults()
    {
    } // AcquisitionHandyScanGuiSensorConfigurationControl.ResetResults


    public void UpdateResults()
    {
    } // AcquisitionHandyScanGuiSensorConfigurationControl.UpdateResults


    private ResourceManager mpResourceManager;


    /// <summary>
    /// Set only through AttachProcess and cleared by Dispose; it is null until then.
    /// </summary>
    unsafe private AcquisitionHandyScan* mpProcess;
  } // AcquisitionHandyScanGuiSensorConfigurationControl
} // AcquisitionHandyScanGui

#pragma warning restore 1591
