using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using UtilitiesGui;

using Viewer3d;
using ProcessGui;

namespace TrackerGui
{
	public partial class ProbeCalibrationControl :  System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created last in the constructor; UpdateControl does nothing while this is still null, so
		/// callbacks arriving during construction are ignored.
		/// </summary>
		ProbeCalibrationControlUpdate mpProbeCalibrationUpdate;     // handle gui updates

		/// <summary>
		/// pSaveTemplate is true only when the operator chose to save and the calibration reports
		/// itself valid; every other stop path passes false.
		/// </summary>
		public delegate void CalibrationStoppedDelegate(bool pSaveTemplate);
		public event CalibrationStoppedDelegate CalibrationStoppedEvent;

		#region Initialization / Destruction

		/// <summary>
		/// The callback objects exist before AttachProbeCalibration can hand their unmanaged
		/// callbacks to the engine, so this constructor must run first.
		/// </summary>
		unsafe public ProbeCalibrationControl( TrackerManagerGui ppTrackerGui )
		{
			mpTrackerManagerGui = ppTrackerGui;                     // record the master gui
			mpProbeCalibration = null;		                        // no probe calibration to start with
			mpStringManager = ppTrackerGui.GetStringManager();		// get the string manager to use by all controls
			mpModelManager = ppTrackerGui.GetModelManager();		// get the model manager to use by all controls
			mpSubRegistryPath = spSubRegistryPath;		            // record the registry location
			mInUpdate = false;				                        // do not start with update required
			mUpdateRequested = false;			                    // do not start with update required
			mpProbeCalibrationUpdate = null;                        // updater for gui
			mpCalibrationStatusCallback = null;		                // initialize unmanaged callback handler to null
			mpCalibrationProgressCallback = null;		            // initialize unmanaged callback handler to null
			mpCalibrationStoppedCallback = null;
			mpBendedCalibrationProgressUpdateForm = null;

			// Required if an exception is thrown from the constructor
			bool lInitializationComplete = false;
			// If anything below throws, the finally block disposes the base control because the
			// caller never receives a reference to dispose it.
			try
			{
				// request language refresh from registry for gui elements
				LocalizationManager.Instance().AttachRegistryLanguage();

				// Required for designer support
				InitializeComponent();
	
				// create and add the new 3d viewer
				mpViewer3dControl = new Viewer3dControl();

				mpViewer3dControl.Dock = DockStyle.Fill;            // fill parent
				mpViewer3dControl.BackColor = SystemColors.ControlDark;
				mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
				mpViewer3dControl.DrawAxisSystem = true;
				mpViewer3dControl.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
				mpViewer3dControl.Name = "mpViewer3dControl";
				this.mpViewerPanel.Controls.Add( mpViewer3dControl );
			
				// create the callback handler for probe calibration notifications
				mpCalibrationStatusCallback  = new ManagedCallback();
				mpCalibrationProgressCallback  = new ManagedCallback();
				mpCalibrationStoppedCallback = new ManagedCallback();

				// Attach to the managed notification event
				mpCalibrationStatusCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate( mpCalibrationStatusCallback_Notification );
				mpCalibrationProgressCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate( mpCalibrationProgressCallback_Notification );
				mpCalibrationStoppedCallback.ManagedNotification += new ManagedCallback.ManagedNotificationDelegate( mpCalibrationStoppedCallback_Notification );

				// Assigned after the viewer and callbacks are in place, so an update cannot touch
				// a half-built control.
				mpProbeCalibrationUpdate = new ProbeCalibrationControlUpdate( this );

				lInitializationComplete = true;
			}
			finally
			{
				// If exception thrown, must do this, because client won't have reference to this object and won't be 
				// able to call dispose
				if( !lInitializationComplete )
				{
					// Only the base part is disposed here; CleanUpManaged is not called because
					// the callbacks may still be null.
					base.Dispose( true );
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		unsafe private void CleanUpUnmanaged()
		{
            // detach the managed handlers from the probe calibration
			if ( mpProbeCalibration != null )
			{
                // The engine handlers are cleared before the pointer is dropped so the engine
                // stops calling into callback objects that are about to be disposed.
                Lib_Probe_Calibration.SetUnmanagedHandler( mpProbeCalibration, null );
                Lib_Probe_Calibration.SetProgressHandler( mpProbeCalibration, null );
                Lib_Probe_Calibration.SetStoppedHandler( mpProbeCalibration, null );
             	mpProbeCalibration = null;
			}
		}

		/// <summary>
		/// Must run after CleanUpUnmanaged: disposing the callbacks while the engine still holds
		/// their unmanaged entry points would leave it calling freed handlers.
		/// </summary>
		private void CleanUpManaged()
		{
            // remove the handler for managed callbacks
            mpCalibrationStatusCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate( mpCalibrationStatusCallback_Notification );
            mpCalibrationProgressCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate( mpCalibrationProgressCallback_Notification );
            mpCalibrationStoppedCallback.ManagedNotification -= new ManagedCallback.ManagedNotificationDelegate( mpCalibrationStoppedCallback_Notification );

			if( mpCalibrationStatusCallback != null ) mpCalibrationStatusCallback.Dispose();
			if( mpCalibrationProgressCallback != null ) mpCalibrationProgressCallback.Dispose();
			if( mpCalibrationStoppedCallback!= null ) mpCalibrationStoppedCallback.Dispose();

			if (components != null) 
			{	
				components.Dispose();
			}
		}

		/// <summary>
		/// Shuts down the control
		/// </summary>
		unsafe private void ShutDown()
		{
			// second stage of destructor - all managed and  unmanaged resources released by Control that calls this
			CleanUpUnmanaged();
			// Order matters; the engine is detached before the callback objects it points to are
			// released.
			CleanUpManaged();
		}

		#endregion Initialization / Destruction

		/// <summary>
		/// With this method the ProbeCalibration-object can be attached.
		/// </summary>
		unsafe public void AttachProbeCalibration( InternalProbeCalibration* ppProbeCalibration )
		{
			// record probe calibration control
			mpProbeCalibration = ppProbeCalibration;

            // attach the managed callback handlers
			if ( ppProbeCalibration != null )
			{
				// Status, progress and stopped notifications may arrive on an engine thread, so
				// each handler ends in UpdateControl or BeginInvoke rather than touching controls
				// directly.
				Lib_Probe_Calibration.SetUnmanagedHandler( mpProbeCalibration, mpCalibrationStatusCallback.GetUnmanagedCallback() );
				Lib_Probe_Calibration.SetProgressHandler( mpProbeCalibration, mpCalibrationProgressCallback.GetUnmanagedCallback() );
				Lib_Probe_Calibration.SetStoppedHandler( mpProbeCalibration, mpCalibrationStoppedCallback.GetUnmanagedCallback() );
				UpdateViewer3dCommands( false );		// setup model commands
			}
			else
			{
				// remember to clear the set commands in the viewer3d object, this object may out live the probe calibration object
				UpdateViewer3dCommands( true );		// make sure the viewer controls have been cleared
			}
			// Called on both branches so the panel reflects the new state, including the detached
			// one.
			UpdateControl();					// trigger a gui control update
		}

		/// <summary>
		/// Update of the probe calibration display gui.
		/// </summary>
		public void UpdateControl()
		{
			// Null until the constructor has finished, which suppresses updates triggered during
			// construction.
			if( mpProbeCalibrationUpdate != null )
			{
				// see if calibration is not own thread... viewer can not cross threads so doesn't make sense to permit updates
				if ( InvokeRequired )
				{
					// we are in unmanaged thread and can not access viewer 3d control so request a gui update if one is not currently outstanding
					if ( !mUpdateRequested )
					{
						// Coalesces requests from the engine thread: while one BeginInvoke is
						// pending, further calls are dropped instead of flooding the message
						// queue.
						mUpdateRequested = true;					// remember an update has been requested

						// begin invoke does multi threaded invoke
						BeginInvoke( new MethodInvoker( this.UpdateControl ) );
					}
				}
				else
				{
					// we are in user (.net) thread and can access viewer 3d control so update the probe calibration gui
					// Cleared before servicing, so a request arriving during the update queues another.
					mUpdateRequested = false;					    // remember that update has been serviced
					if( !mInUpdate )
					{
						// Guards against re-entry, because refreshing the viewer or updating the
						// controls can pump messages that call back here.
						mInUpdate = true;                               // Ignore further calls to this method

						mpViewer3dControl.RefreshDisplay();             // redraw models
						mpProbeCalibrationUpdate.Update();		        // update the gui controls

						// if there is a bended progress bar as the form has no parent it doesn't get updated by itself
						if( mpBendedCalibrationProgressUpdateForm != null )
							mpBendedCalibrationProgressUpdateForm.Update();

						mInUpdate = false;                              // prepare for next update
					}
				}
			}
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		unsafe protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					// The try/finally ensures base.Dispose runs even when shutdown throws.
					ShutDown();
				}
				finally
				{
					// this must be the last thing to execute because we call GC.SuppressFinalize in this method
					base.Dispose( disposing );			// delegate to the parent class
				}
			}
            else
            {
                // Must be called by the GC, so do not call GC.SuppressFinalize
                base.Dispose( disposing );			// delegate to the parent class
            }
		}

		/// <summary>
		/// Fires the calibration stopped event if anybody listens to it.
		/// </summary>
		protected void OnCalibrationStopped( bool pSaveTemplate )
		{
			// Copies the delegate first so a handler removed on another thread between the check
			// and the call cannot cause a null invocation.
			CalibrationStoppedDelegate lHandler = CalibrationStoppedEvent;
			if ( lHandler != null )
				lHandler( pSaveTemplate );
		}

        /// <summary>
        /// Only resumes a suspended calibration; a running or unattached calibration is left
        /// unchanged.
        /// </summary>
        unsafe public void StartCalibration()
        {
            if ( mpProbeCalibration != null )
            {
                // resume the probe calibration if it is suspended
                if( Lib_Probe_Calibration.GetIsSuspended( mpProbeCalibration ) )
                    Lib_Probe_Calibration.Resume( mpProbeCalibration );
            }
        }

		/// <summary>
		/// This method resets the view of all elements in the viewer element.
		/// </summary>
		unsafe private void UpdateViewer3dCommands( bool pClearViewer )
		{
			// clear the viewer
			UpdateViewer3dViewpoint( pClearViewer );

			// update the model
			mpViewer3dControl.BeginUpdateCommands();
			// The command list is rebuilt from scratch on each call, so repeated attaches never
			// stack duplicate models.
			mpViewer3dControl.ClearCommands();

			// add background
			mpViewer3dControl.AddCommand( new Viewer3d.DrawBackgroundCommand( spSubRegistryPath ) );

			// add models only if there is a calibration
			if( !pClearViewer )
			{
				// With pClearViewer false but no calibration attached, only the background is
				// drawn.
				if ( mpProbeCalibration != null )
				{
					// draw the handy probe model
					mpViewer3dControl.AddCommand( new DrawHandyProbeModelCommand( mpProbeCalibration, mpModelManager, true, 1000 ) );

					// Alpha 128 makes both shadow colours half transparent; green is used for the
					// outer and red for the inner shadow.
					Color lShadowOutColor = Color.FromArgb( 128, 0, 255, 000 );
					Color lShadowInColor = Color.FromArgb( 128, 255, 000, 000 );
					mpViewer3dControl.AddCommand( new DrawHandyProbeShadowModelCommand( mpProbeCalibration, mpModelManager, new Color3d( lShadowInColor ), new Color3d( lShadowOutColor ), false, 1000 ) );

					// draw the calibration meter
                    mpViewer3dControl.AddCommand( new DrawTipCalibrationDistanceMeterCommand( mpProbeCalibration, 2000 ) );

					// draw the progress bar
					mpViewer3dControl.AddCommand( new DrawCalibrationProgressCommand( mpProbeCalibration ) );
				}
			}

			// Must pair with BeginUpdateCommands, or the viewer remains in update mode.
			mpViewer3dControl.EndUpdateCommands();
		}

		/// <summary>
		/// Shows a messagebox asking whether the completed calibration should be saved.
		/// </summary>
		unsafe private void SaveCalibration()
		{
			string lCompletedMessageString;
			string lLengthString;

			// Format the length in current units.
			double lMilliLength = Lib_Probe_Calibration.GetCalibrationTipLength( mpProbeCalibration );
			// Tip length is read in millimetres and converted to the current unit, for example 150
			// mm becomes 5.906 in when inches are selected, then the unit symbol is appended.
			lLengthString = UnitsManager.MillimeterToLengthUnit( lMilliLength ).ToString( UnitsManager.LengthUnitTinyFormat() ) + " " + UnitsManager.LengthUnitSymbol();

			// Format the message.
			lCompletedMessageString = mpStringManager.GetString( "ProbeCalibrationCompleted" ) + " ( " + lLengthString + " )\n\n";
			lCompletedMessageString += mpStringManager.GetString( "ProbeCalibrationCompletedSaveQuestion" );

			// Show the message.
			if ( MessageBox.Show( this,
				lCompletedMessageString,
				GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString( "ProbeCalibrationCompletedTitle" ),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question ) == DialogResult.Yes )
			{
				// see if there was a valid calibration
				if ( Lib_Probe_Calibration.IsValidCalibration( mpProbeCalibration ) )
				{
					// A Yes answer saves only when the engine confirms validity; otherwise it is
					// reported the same way as a cancel.
					this.OnCalibrationStopped(true);					// the calibration was completed
				}
				else
				{
					this.OnCalibrationStopped(false);					// the calibration was canceled
				}
			}
			else
			{
				this.OnCalibrationStopped(false);					// the calibration was canceled
			}
		}

		/// <summary>
		/// Stops the calibration.
		/// </summary>
		private void StopCalibration()
		{
			// if progress bar deck is open close it
			if( mpBendedCalibrationProgressUpdateForm != null )
			{
				// close the progress update form
				mpBendedCalibrationProgressUpdateForm.CloseForm();
				// The form is disposed and the field nulled so that a later ShowProgressUpdateForm
				// creates a fresh form.
				mpBendedCalibrationProgressUpdateForm.Dispose();
				mpBendedCalibrationProgressUpdateForm = null;
			}

			// Always reports false; a stop from the engine never saves.
			this.OnCalibrationStopped( false );
		}

		/// <summary>
		/// Shows the progress update form for the bended calibration.
		/// </summary>
		unsafe private void ShowProgressUpdateForm()
		{
			// make sure the update form is not already running
			if( mpBendedCalibrationProgressUpdateForm == null )
			{
				// show the progress update form
				mpBendedCalibrationProgressUpdateForm = new ProcessGui.ProgressUpdateForm( true );
				// Owned by the parent form rather than placed in this control, which is why
				// UpdateControl refreshes it explicitly.
				mpBendedCalibrationProgressUpdateForm.ShowForm( GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("ProbeCalibrationControlCalibratingDirection"), this.ParentForm, true);

				// initialize the progress update form with the right progress indicator of the probe calibration
				Lib_Probe_Calibration.SetProgressIndicator( mpProbeCalibration, mpBendedCalibrationProgressUpdateForm.GetProgressIndicator() );
			}
		}

		/// <summary>
		/// Closes the progress update form for the bended calibration.
		/// </summary>
		unsafe private void CloseProgressUpdateForm()
		{
			// The engine's progress indicator is detached before the form that owns it is
			// disposed, and this happens even when no form is open.
			Lib_Probe_Calibration.SetProgressIndicator( mpProbeCalibration, null );

			// make sure the update form is running
			if( mpBendedCalibrationProgressUpdateForm != null )
			{
				// close the progress update form
				mpBendedCalibrationProgressUpdateForm.CloseForm();
				mpBendedCalibrationProgressUpdateForm.Dispose();
				mpBendedCalibrationProgressUpdateForm = null;
			}
		}

		#region Callback Handlers

		/// <summary>
		/// Runs on the engine thread; form changes and the save dialog are therefore marshalled to
		/// the GUI thread with BeginInvoke.
		/// </summary>
		unsafe private void mpCalibrationStatusCallback_Notification( UInt32 pData )
		{
			// did the probe calibration go into acquiring
			if( mpProbeCalibration != null )
			{
				// on bended device create a small popup window that has the progress bar
				if( Lib_Probe_Calibration.GetStatus( mpProbeCalibration ) == InternalProbeCalibration.CalibrationStatus.Status.ACQUIRING )
					this.BeginInvoke( new MethodInvoker( this.ShowProgressUpdateForm ) );

				// otherwise close the update form if it is still open
				else if( mpBendedCalibrationProgressUpdateForm != null )
				    this.BeginInvoke( new MethodInvoker( this.CloseProgressUpdateForm ) );

                // Status is read a second time, so it may differ from the value checked above if
                // the engine changes it in between.
                if ( Lib_Probe_Calibration.GetStatus( mpProbeCalibration ) == InternalProbeCalibration.CalibrationStatus.Status.COMPLETED )
                    this.BeginInvoke( new MethodInvoker( this.SaveCalibration ) );
			}
			// Called even without a calibration attached; UpdateControl itself handles the thread
			// switch.
			UpdateControl();
		}

		/// <summary>
		/// Progress only needs a redraw; the coalescing in UpdateControl limits the load from
		/// frequent notifications.
		/// </summary>
		unsafe private void mpCalibrationProgressCallback_Notification( UInt32 pData )
		{
			UpdateControl();
		}

		/// <summary>
		/// Stopping disposes a form, so the work is always posted to the GUI thread.
		/// </summary>
		unsafe private void mpCalibrationStoppedCallback_Notification( UInt32 pData )
		{
			this.BeginInvoke( new MethodInvoker( this.StopCalibration ) );
		}

        #endregion Callback Handlers

        #region Button Handlers

        /// <summary>
        /// Handles the click on the reset button of the control panel.
        /// </summary>
        unsafe private void mpResetButton_Click(object sender, System.EventArgs e)
        {
			// Reset is effective only while the calibration is on hold, the one status its button
			// is enabled in; any other status ignores the click.
			if ( mpProbeCalibration != null )
			{
				// Status is read once so the whole decision is based on a single snapshot.
				InternalProbeCalibration.CalibrationStatus.Status lStatus = Lib_Probe_Calibration.GetStatus( mpProbeCalibration );
				if ( lStatus == InternalProbeCalibration.CalibrationStatus.Status.ON_HOLD )
				{
					Lib_Probe_Calibration.Rewind( mpProbeCalibration );
				}
			}
        }

        /// <summary>
        /// Handles the click on the suspend button of the control panel.
        /// </summary>
        unsafe private void mpSuspendButton_Click(object sender, System.EventArgs e)
        {
			if ( mpProbeCalibration  != null )
			{
				InternalProbeCalibration.CalibrationStatus.Status lStatus = Lib_Probe_Calibration.GetStatus( mpProbeCalibration );
				// The same button suspends or resumes depending on status; any status not listed
				// here ignores the click.
				switch ( lStatus )
				{
					case InternalProbeCalibration.CalibrationStatus.Status.ON_HOLD:
						Lib_Probe_Calibration.Resume( mpProbeCalibration );
						break;
					case InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_START:
					case InternalProbeCalibration.CalibrationStatus.Status.ACQUIRING:
						Lib_Probe_Calibration.Suspend( mpProbeCalibration );
						break;
					case InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_BEND_START:
					case InternalProbeCalibration.CalibrationStatus.Status.ACQUIRING_BEND:
						Lib_Probe_Calibration.SuspendBend( mpProbeCalibration );
						break;
				}
			}
        }

		/// <summary>
		/// Handles the click on the cancel button of the control panel.
		/// </summary>
		unsafe private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
            // get rid of the managed handler first to avoid the possibility of a handler being called after the 
            // object has been destroyed.
            if ( mpProbeCalibration != null )
			{
                // The handlers are cleared before the pointer is dropped, so a notification can no
                // longer reach this control once the caller acts on the stop event.
                Lib_Probe_Calibration.SetUnmanagedHandler( mpProbeCalibration, null );
                Lib_Probe_Calibration.SetProgressHandler( mpProbeCalibration, null );
                Lib_Probe_Calibration.SetStoppedHandler( mpProbeCalibration, null );
                mpProbeCalibration = null;
			}

			// Fire an event that the control is stopped.
			this.OnCalibrationStopped(false);
		}

        #endregion Button Handlers

		/// <summary>
		/// Handles the Resize event.
		/// </summary>
		private void ProbeCalibrationControl_Resize(object sender, System.EventArgs e)
		{
			// Resizing changes the viewer size, so the models are redrawn.
			UpdateControl();
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbeCalibrationControl));
			this.mpViewerPanel = new System.Windows.Forms.Panel();
			this.mpControlPanel = new System.Windows.Forms.Panel();
			this.mpResetButton = new System.Windows.Forms.Button();
			this.mpCalibrationStatusTextBox = new System.Windows.Forms.TextBox();
			this.mpSuspendButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpControlPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpViewerPanel
			// 
			this.mpViewerPanel.AccessibleDescription = null;
			this.mpViewerPanel.AccessibleName = null;
			resources.ApplyResources(this.mpViewerPanel, "mpViewerPanel");
			this.mpViewerPanel.BackgroundImage = null;
			this.mpViewerPanel.Font = null;
			this.mpViewerPanel.Name = "mpViewerPanel";
			// 
			// mpControlPanel
			// 
			this.mpControlPanel.AccessibleDescription = null;
			this.mpControlPanel.AccessibleName = null;
			resources.ApplyResources(this.mpControlPanel, "mpControlPanel");
			this.mpControlPanel.BackgroundImage = null;
			this.mpControlPanel.Controls.Add(this.mpResetButton);
			this.mpControlPanel.Controls.Add(this.mpCalibrationStatusTextBox);
			this.mpControlPanel.Controls.Add(this.mpSuspendButton);
			this.mpControlPanel.Controls.Add(this.mpCancelButton);
			this.mpControlPanel.Font = null;
			this.mpControlPanel.Name = "mpControlPanel";
			// 
			// mpResetButton
			// 
			this.mpResetButton.AccessibleDescription = null;
			this.mpResetButton.AccessibleName = null;
			resources.ApplyResources(this.mpResetButton, "mpResetButton");
			this.mpResetButton.BackgroundImage = null;
			this.mpResetButton.Font = null;
			this.mpResetButton.Name = "mpResetButton";
			this.mpResetButton.UseVisualStyleBackColor = true;
			this.mpResetButton.Click += new System.EventHandler(this.mpResetButton_Click);
			// 
			// mpCalibrationStatusTextBox
			// 
			this.mpCalibrationStatusTextBox.AccessibleDescription = null;
			this.mpCalibrationStatusTextBox.AccessibleName = null;
			resources.ApplyResources(this.mpCalibrationStatusTextBox, "mpCalibrationStatusTextBox");
			this.mpCalibrationStatusTextBox.BackColor = System.Drawing.Color.White;
			this.mpCalibrationStatusTextBox.BackgroundImage = null;
			this.mpCalibrationStatusTextBox.CausesValidation = false;
			this.mpCalibrationStatusTextBox.Font = null;
			this.mpCalibrationStatusTextBox.ForeColor = System.Drawing.Color.Black;
			this.mpCalibrationStatusTextBox.Name = "mpCalibrationStatusTextBox";
			this.mpCalibrationStatusTextBox.ReadOnly = true;
			this.mpCalibrationStatusTextBox.TabStop = false;
			// 
			// mpSuspendButton
			// 
			this.mpSuspendButton.AccessibleDescription = null;
			this.mpSuspendButton.AccessibleName = null;
			resources.ApplyResources(this.mpSuspendButton, "mpSuspendButton");
			this.mpSuspendButton.BackgroundImage = null;
			this.mpSuspendButton.Font = null;
			this.mpSuspendButton.Name = "mpSuspendButton";
			this.mpSuspendButton.UseVisualStyleBackColor = true;
			this.mpSuspendButton.Click += new System.EventHandler(this.mpSuspendButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.AccessibleDescription = null;
			this.mpCancelButton.AccessibleName = null;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.BackgroundImage = null;
			this.mpCancelButton.Font = null;
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.UseVisualStyleBackColor = true;
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// ProbeCalibrationControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.mpViewerPanel);
			this.Controls.Add(this.mpControlPanel);
			this.Font = null;
			this.Name = "ProbeCalibrationControl";
			this.Resize += new System.EventHandler(this.ProbeCalibrationControl_Resize);
			this.mpControlPanel.ResumeLayout(false);
			this.mpControlPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// the sub registry path used to store finder settings
		/// </summary>
		static private string spSubRegistryPath = "VxScanViewer";

		// designer controls
		internal System.Windows.Forms.Panel mpViewerPanel;
		internal System.Windows.Forms.Panel mpControlPanel;
		internal System.Windows.Forms.TextBox mpCalibrationStatusTextBox;
		internal System.Windows.Forms.Button mpResetButton;
		internal System.Windows.Forms.Button mpSuspendButton;
		internal System.Windows.Forms.Button mpCancelButton;
		/// <summary>
		/// Disposed in CleanUpManaged.
		/// </summary>
		private System.ComponentModel.Container components;

		// the top level parent
		internal TrackerManagerGui mpTrackerManagerGui;

        // data to access the engine
        unsafe internal InternalProbeCalibration *mpProbeCalibration;	// manages probe calibration of tracker

		// resource string managers
		private System.Resources.ResourceManager mpStringManager;    // resource strings
		private System.Resources.ResourceManager mpModelManager;     // wire models

		// registry related things
	    private string mpSubRegistryPath;			// the sub registry path used to store finder settings

		// 3d viewer to display tracker models
		internal Viewer3d.Viewer3dControl mpViewer3dControl;
		/// <summary>
		/// Both flags are accessed from the GUI thread and the engine thread without a lock.
		/// </summary>
		private bool mInUpdate;				        // if currently in update flag
		private bool mUpdateRequested;			    // indicates an update has been requested but not serviced by gui thread

		// callback handling interface objects
		ProcessGui.ManagedCallback mpCalibrationStatusCallback;		// used as an unmanaged handler interface
        ProcessGui.ManagedCallback mpCalibrationProgressCallback;   // used as an unmanaged handler interface
        ProcessGui.ManagedCallback mpCalibrationStoppedCallback;    // used as an unmanaged handler interface

		// progress form shown during the bended calibration
		private ProcessGui.ProgressUpdateForm mpBendedCalibrationProgressUpdateForm;
	}
}
