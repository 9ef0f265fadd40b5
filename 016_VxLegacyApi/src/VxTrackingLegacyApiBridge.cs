/*
 * Connects a native tracking implementation, held as a raw pointer, to a set of WinForms windows.
 * The constructor pins the bridge with a GCHandle, and Create returns that handle to the caller as
 * an int. Instance turns the int back into the same object, so later calls from outside reach this
 * bridge. The configuration form is created up front and its tracker events are subscribed. The
 * scan window is created lazily on the first ShowGui call. Dispose unsubscribes the tracker
 * events, disposes the scan window and frees the handle, so the int handle must not be used after
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilitiesGui;

partial class VxTrackingLegacyApiBridge : IDisposable
{
	// Constants
	private static char[] sSplitChar = {','};

	// Member variables
	UtilitiesGui.GlobalDefinitionsBase  mpGlobalDefinitions;
	/// <summary>
	/// Keeps this object reachable while only the int handle is held outside managed code;
	/// allocated in the constructor and freed only in Dispose(true).
	/// </summary>
	private System.Runtime.InteropServices.GCHandle mHandle;
	private unsafe VxTrackingLegacyApiImplementation* mpVxTrackingLegacyApiImplementation = null;
	private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm = null;
	private IxviMex.VxScanForm mpVxScanForm = null;
	/// <summary>
	/// Set when ShowGui hides a visible scan window to change its display mode; the next
	/// VisibleChanged clears it.
	/// </summary>
	private Boolean mTemporaryCloseVxScanForm = false;
	private Boolean mGuiMaximized = false;
	/// <summary>
	/// ShowGui applies the stored location only when both coordinates are zero or more, so the
	/// defaults of 0 are applied.
	/// </summary>
	private int mScanGuiLocationX = 0;
	private int mScanGuiLocationY = 0;
	/// <summary>
	/// Default size used by the two-argument ShowGui overload.
	/// </summary>
	private int mScanGuiWidth = 700;
	private int mScanGuiHeight = 500;

	/// <summary>
	/// Subscribes the tracker events only after the popup mode has been set on the configuration
	/// form; Dispose removes the same four handlers.
	/// </summary>
	public unsafe VxTrackingLegacyApiBridge(VxTrackingLegacyApiImplementation* ppVxTrackingLegacyApiImplementation, Boolean pShowPopUps)
	{
		// Save pointers
		mHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
		mpVxTrackingLegacyApiImplementation = ppVxTrackingLegacyApiImplementation;

		// Required to support Application.Exit
		System.Windows.Forms.Application.EnableVisualStyles();

		// Required to allow direct cross-thread operation (means we don't need to Invoke() after
		// completing a time-consuming operation in the recon thread.  It provides a direct synchronous
		// call to the updateDisplay() method)
		System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

		// Creates instance based on DATSet setting
		mpConfigurationGuiForm = VxLegacyApi.ApiManager.GetConfigurationGuiFormInstance();

		// Assign units / units
		UtilitiesGui.UnitsManager.SetLengthUnit((UtilitiesGui.UnitsManager.LengthUnit)UtilitiesGui.RegistryManager.Instance.LengthUnit.GetInt());

		// Configure popups
		if ( pShowPopUps )
		{
			mpConfigurationGuiForm.EnablePopUps();
		}
		else
		{
			mpConfigurationGuiForm.DisablePopUps();
		}

		if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).UpdateRequestedEvent += new TrackerGui.TrackerManagerGui.UpdateRequestedDelegate(mpTrackerManagerGui_UpdateRequestedEvent);
		if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).RigidBodyAcceptedEvent += new TrackerGui.TrackerManagerGui.RigidBodyAcceptedDelegate(mpTrackerManagerGui_RigidBodyAcceptedEvent);
		if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).TrackerCalibrationStoppedEvent += new TrackerGui.TrackerManagerGui.TrackerCalibrationStoppedDelegate(mpTrackerManagerGui_TrackerCalibrationStoppedEvent);
		if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).TrackingDataReadyEvent += new TrackerGui.TrackerManagerGui.TrackingDataReadyDelegate(mpTrackerManagerGui_TrackingDataReadyEvent);
	}

	protected virtual void Dispose(Boolean disposing)
	{
		// Cleanup runs only on the explicit path; with disposing false nothing is released,
		// including the GCHandle.
		if (disposing)
		{
			// Get rid of managed resources

			// Remover event handlers
			if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).UpdateRequestedEvent -= new TrackerGui.TrackerManagerGui.UpdateRequestedDelegate(mpTrackerManagerGui_UpdateRequestedEvent);
			if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).RigidBodyAcceptedEvent -= new TrackerGui.TrackerManagerGui.RigidBodyAcceptedDelegate(mpTrackerManagerGui_RigidBodyAcceptedEvent);
			if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).TrackerCalibrationStoppedEvent -= new TrackerGui.TrackerManagerGui.TrackerCalibrationStoppedDelegate(mpTrackerManagerGui_TrackerCalibrationStoppedEvent);
			if ( mpConfigurationGuiForm != null ) mpConfigurationGuiForm.GetTrackerManagerGui( ).TrackingDataReadyEvent -= new TrackerGui.TrackerManagerGui.TrackingDataReadyDelegate(mpTrackerManagerGui_TrackingDataReadyEvent);

			// Close all forms as need/a cannot handle isFormDisposed exceptions
			if ( mpVxScanForm != null )
			{
				mpVxScanForm.VisibleChanged -= new System.EventHandler(mpVxScanForm_VisibleChanged);
				mpVxScanForm.HidingEvent -= new IxviMex.VxScanForm.HidingDelegate(mpVxScanForm_HidingEvent);
				if ( mpVxScanForm != null ) mpVxScanForm.Dispose( );
				mpVxScanForm = null;
			}

			// Free pointers
			mHandle.Free();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Returns 0 when popups are enabled and the licence form reports failure; the bridge is
	/// disposed first. Without popups, no licence check runs.
	/// </summary>
	public static unsafe int Create(VxTrackingLegacyApiImplementation* ppVxTrackingLegacyApiImplementation, Boolean pShowPopUps)
	{
		VxTrackingLegacyApiBridge lVxTrackingLegacyApiBridge = new VxTrackingLegacyApiBridge(ppVxTrackingLegacyApiImplementation, pShowPopUps);

		// Stop if licensing failed
		if ( pShowPopUps == true && !IxviMex.VxScanLicenseForm.ShowForm() )
		{
			if ( lVxTrackingLegacyApiBridge != null ) lVxTrackingLegacyApiBridge.Dispose( );
			return 0;
		}

		// Return handle
		try
		{
			// The explicit IntPtr-to-int cast throws OverflowException when the handle value does
			// not fit in 32 bits; the bridge is disposed before rethrowing, so its handle is not
			// left allocated.
			return (int)System.Runtime.InteropServices.GCHandle.ToIntPtr(lVxTrackingLegacyApiBridge.mHandle);
		}
		catch ( System.OverflowException )
		{
			lVxTrackingLegacyApiBridge.Dispose( );
			throw;
		}
	}

	/// <summary>
	/// Inverse of Create: the int is widened back to an IntPtr and its target is cast to the bridge
	/// type.
	/// </summary>
	public static VxTrackingLegacyApiBridge Instance(int pHandle)
	{
		return (VxTrackingLegacyApiBridge)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(pHandle)).Target;
	}

	/// <summary>
	/// Processes pending window messages on the calling thread, so the forms can repaint and handle
	/// input.
	/// </summary>
	public void DoEvents()
	{
		System.Windows.Forms.Application.DoEvents();
	}

	public Boolean IsScanGuiVisible()
	{
		// Returns false until ShowGui has created the scan window at least once.
		if ( mpVxScanForm != null )
		{
			return mpVxScanForm.Visible;
		}
		return false;
	}

	internal ConfigurationGui.ConfigurationGuiForm GetConfigurationGuiForm()
	{
		return mpConfigurationGuiForm;
	}

	internal TrackerGui.TrackerManagerGui GetTrackerManagerGui()
	{
		if ( mpConfigurationGuiForm != null )
		{
			return mpConfigurationGuiForm.GetTrackerManagerGui();
		}
		return null;
	}

	internal void SetGuiMaximized(Boolean pMaximized)
	{
		mGuiMaximized = pMaximized;
	}

	internal void ShowGui(IxviMex.DisplayMode pDisplayMode, int pWidth, int pHeight, Boolean pFitToScreen)
	{
		// Create form
		CreateScanGui();

		// Hide if opening another app window, to ensure changes made to display mode
		// cause a reconstruction
		if ( mpVxScanForm.Visible == true && ( mpVxScanForm.GetDisplayMode() != pDisplayMode ) )
		{
			mTemporaryCloseVxScanForm = true;
			mpVxScanForm.Hide();
		}

		// Set 3D app mode
		mpVxScanForm.SetDisplayMode(pDisplayMode);

		// Restore topmost state
		mpVxScanForm.SetWindowsTopMost(true);

		// Set window location
		if ( mScanGuiLocationX >= 0 && mScanGuiLocationY >= 0 )
		{
			mpVxScanForm.SetWindowLocation(mScanGuiLocationX, mScanGuiLocationY);
		}

		// Set window size
		if ( pWidth > 0 && pHeight > 0 )
		{
			mpVxScanForm.SetWindowSize(pWidth, pHeight);
		}

		// Show
		mpVxScanForm.Show();

		// Set maximized state
		if ( mGuiMaximized )
		{
			mpVxScanForm.WindowState = FormWindowState.Maximized;
		}
		else
		{
			mpVxScanForm.WindowState = FormWindowState.Normal;
		}

		// Fit to screen
		if ( pFitToScreen == true ) mpVxScanForm.GetViewer3dControl().FitViewpointToScreen();
	}

	internal void ShowGui(IxviMex.DisplayMode pDisplayMode, Boolean pFitToScreen)
	{
		// Show
		ShowGui(pDisplayMode, mScanGuiWidth, mScanGuiHeight, pFitToScreen);
	}

	// Create gui
	private void CreateScanGui()
	{
		// Creates the form only once; later ShowGui calls reuse it until Dispose sets it back to
		// null.
		if ( mpVxScanForm == null )
		{
			mpVxScanForm = new IxviMex.VxScanForm(mpConfigurationGuiForm);
			mpVxScanForm.VisibleChanged += new System.EventHandler(mpVxScanForm_VisibleChanged);
			mpVxScanForm.HidingEvent += new IxviMex.VxScanForm.HidingDelegate(mpVxScanForm_HidingEvent);
			// Leaves the scan window as a top-level window with no parent control.
			mpVxScanForm.Parent = null;
		}
	}

	private void mpVxScanForm_VisibleChanged(object sender, System.EventArgs e)
	{
		// Wait for close to complete
		if ( mTemporaryCloseVxScanForm )
		{
			mTemporaryCloseVxScanForm = false;
		}
	}

	private void mpVxScanForm_HidingEvent()
	{
		// Hide if visible
		if ( mpVxScanForm != null && mpVxScanForm.Visible == true )
		{
			HideGui();
		}
	}
} // End of class VxTrackingLegacyApiBridge
