/*
 * Native code creates this managed bridge through Create, which pins it with a GCHandle and hands
 * the handle back as an int; later calls turn that int back into the object with Instance. The
 * bridge owns the scan form, reaches the configuration form, follows tracker status changes
 * through UpdateStatus, and keeps sensor and probe flags plus four unmanaged three-float buffers
 * that the getters read. Dispose runs Cleanup, which unhooks events, frees the buffers, disposes
 * the scan form and finally frees the handle, after which the int from Create no longer resolves.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using UtilitiesGui;
using TrackerGui;
using ProcessGui;
using ConfigurationGui;
using PhotogrammetryGui;
using IxviMex;
using VxLegacyApi;

partial class HPSLegacyBridge : IDisposable
{
    /// <summary>
    /// Picks a component: X, Y and Z read indices 0 to 2 of a position buffer, and I, J and K read
    /// indices 0 to 2 of the matching direction buffer.
    /// </summary>
    public enum Value
    {
        X,
        Y,
        Z,
        I,
        J,
        K
    }

    static char[] sSplitChar = { ',' };

    GlobalDefinitionsBase mpGlobalDefinitions = null;

    /// <summary>
    /// A normal handle roots this object while native code holds only the int from Create; Cleanup
    /// frees it.
    /// </summary>
    GCHandle mHandle;

    /// <summary>
    /// Passed back to HPSLegacyApi calls; the bridge never frees it.
    /// </summary>
    unsafe HPSLegacyImplementation* mpHPSLegacyImplementation = null;

    ConfigurationGuiForm mpConfigurationGuiForm = null;
    VxScanForm mpVxScanForm = null;

    // Member variables
    bool mTemporaryCloseVxScanForm = false;
    /// <summary>
    /// True only when the constructor found a tracker manager and subscribed to it.
    /// </summary>
    bool mEventConnected = false;
    bool mGuiMaximized = false;
    bool mSensorReady = false;
    bool mSensorOptimal = false;
    bool mDetectBad = false;
    bool mDetectPoor = false;
    bool mProbeReady = false;
    bool mProbeVisible = false;
    int mTipCount = 0;
    /// <summary>
    /// Each of these four buffers holds three floats from AllocHGlobal, which does not zero memory,
    /// so a value read before anything writes it is whatever the block held.
    /// </summary>
    unsafe float* mpProbePosition = null;
    unsafe float* mpProbeDirection = null;
    unsafe float* mpLastMeasuredPosition = null;
    unsafe float* mpLastMeasuredDirection = null;
    bool mSingleShot = false;
    /// <summary>
    /// With these defaults of 0 and 0, ShowGui places the window at the screen origin; a negative
    /// coordinate skips placement.
    /// </summary>
    int mScanGuiLocationX = 0;
    int mScanGuiLocationY = 0;
    /// <summary>
    /// The two-argument ShowGui uses this 700 by 500 size.
    /// </summary>
    int mScanGuiWidth = 700;
    int mScanGuiHeight = 500;

    public unsafe HPSLegacyBridge(HPSLegacyImplementation* ppHPSLegacyImplementation, bool pShowPopUps)
    {
        // The handle is taken first so Create can export it and Cleanup can free it.
        mHandle = GCHandle.Alloc(this);
        mpHPSLegacyImplementation = ppHPSLegacyImplementation;

        Application.EnableVisualStyles();
        // This turns off the WinForms check that controls are used only from the thread that
        // created them, so calls arriving from the host's thread do not throw.
        Control.CheckForIllegalCrossThreadCalls = false;

        mpConfigurationGuiForm = ApiManager.GetConfigurationGuiFormInstance();
        // The stored registry integer is cast directly to a LengthUnit value.
        UnitsManager.SetLengthUnit((UnitsManager.LengthUnit)RegistryManager.Instance.LengthUnit.GetInt());

        if (pShowPopUps)
        {
            mpConfigurationGuiForm.EnablePopUps();
        }
        else
        {
            mpConfigurationGuiForm.DisablePopUps();
        }

        // Each allocation is 3 * 4 = 12 bytes.
        mpProbePosition = (float*)Marshal.AllocHGlobal(3 * sizeof(float)).ToPointer();
        mpProbeDirection = (float*)Marshal.AllocHGlobal(3 * sizeof(float)).ToPointer();
        mpLastMeasuredPosition = (float*)Marshal.AllocHGlobal(3 * sizeof(float)).ToPointer();
        mpLastMeasuredDirection = (float*)Marshal.AllocHGlobal(3 * sizeof(float)).ToPointer();

        // The tracker manager's status is followed until DisconnectEvents.
        if (GetTrackerManagerGui() != null)
        {
            GetTrackerManagerGui().StatusChangedEvent += new TrackerManagerGui.StatusChangedDelegate(mpTrackerManagerGui_StatusChangedEvent);
            mEventConnected = true;
        }
    }

    void Cleanup()
    {
        // Events are detached before anything is freed.
        DisconnectEvents();

        // Free memory
        unsafe
        {
            if (mpProbePosition != null)
            {
                Marshal.FreeHGlobal(new IntPtr(mpProbePosition));
                mpProbePosition = null;
            }

            if (mpProbeDirection != null)
            {
                Marshal.FreeHGlobal(new IntPtr(mpProbeDirection));
                mpProbeDirection = null;
            }

            if (mpLastMeasuredPosition != null)
            {
                Marshal.FreeHGlobal(new IntPtr(mpLastMeasuredPosition));
                mpLastMeasuredPosition = null;
            }

            if (mpLastMeasuredDirection != null)
            {
                Marshal.FreeHGlobal(new IntPtr(mpLastMeasuredDirection));
                mpLastMeasuredDirection = null;
            }
        }

        // Scan Gui
        if (mpVxScanForm != null)
        {
            // The handlers are removed before Dispose, so the form no longer calls back into this
            // bridge.
            mpVxScanForm.VisibleChanged -= this.mpVxScanForm_VisibleChanged;
            mpVxScanForm.HidingEvent -= this.mpVxScanForm_HidingEvent;

            mpVxScanForm.Dispose();

            mpVxScanForm = null;
        }

        // After this, Instance with the int from Create cannot recover the object.
        mHandle.Free();
    }

    /// <summary>
    /// Returns 0 when pop-ups are on and the license form returns false; the bridge is then
    /// disposed.
    /// </summary>
    public static unsafe int Create(HPSLegacyImplementation* ppHPSLegacyImplementation, bool pShowPopUps)
    {
        HPSLegacyBridge lBridge = new HPSLegacyBridge(ppHPSLegacyImplementation, pShowPopUps);

        if (pShowPopUps && !VxScanLicenseForm.ShowForm())
        {
            lBridge.Dispose();
            return 0;
        }

        IntPtr lPtr = GCHandle.ToIntPtr(lBridge.mHandle);

        try
        {
            // On a 64-bit process the handle may not fit in 32 bits; ToInt32 then throws
            // OverflowException, and the bridge is disposed before the exception is rethrown.
            return lPtr.ToInt32();
        }
        catch (OverflowException)
        {
            lBridge.Dispose();
            throw;
        }
    }

    /// <summary>
    /// pHandle must be a nonzero value from Create whose bridge has not been disposed.
    /// </summary>
    public static HPSLegacyBridge Instance(int pHandle)
    {
        IntPtr lptr = new IntPtr(pHandle);
        GCHandle lhandle = GCHandle.FromIntPtr(lptr);

        return (HPSLegacyBridge)lhandle.Target;
    }

    public void DoEvents()
    {
        // Pumps pending window messages so the forms can repaint and react when the host drives
        // the loop.
        Application.DoEvents();
    }

    public bool IsScanGuiVisible()
    {
        // False if the scan form was never created.
        return mpVxScanForm != null ? mpVxScanForm.Visible : false;
    }

    public bool IsSensorReady()
    {
        return mSensorReady;
    }

    public bool IsSensorOptimal()
    {
        return mSensorOptimal;
    }

    public bool IsDetectBad()
    {
        return mDetectBad;
    }

    public bool IsDetectPoor()
    {
        return mDetectPoor;
    }

    public bool IsCurrentProbeReady()
    {
        return mProbeReady;
    }

    public bool IsCurrentProbeVisible()
    {
        return mProbeVisible;
    }

    public int GetTipCount()
    {
        return mTipCount;
    }

    public unsafe double GetProbePosition(Value pValue)
    {
        // Reads one float and widens it to double; for example, Value.J returns
        // mpProbeDirection[1]. A value outside the enum returns 0.0.
        double lValue = 0.0;
        switch (pValue)
        {
            case Value.X:
                lValue = mpProbePosition[0];
                break;
            case Value.Y:
                lValue = mpProbePosition[1];
                break;
            case Value.Z:
                lValue = mpProbePosition[2];
                break;
            case Value.I:
                lValue = mpProbeDirection[0];
                break;
            case Value.J:
                lValue = mpProbeDirection[1];
                break;
            case Value.K:
                lValue = mpProbeDirection[2];
                break;
        }

        return lValue;
    }

    public unsafe double GetLastMeasuredPosition(Value pValue)
    {
        // Same mapping as GetProbePosition, read from the last-measured buffers.
        double lValue = 0.0;
        switch (pValue)
        {
            case Value.X:
                lValue = mpLastMeasuredPosition[0];
                break;
            case Value.Y:
                lValue = mpLastMeasuredPosition[1];
                break;
            case Value.Z:
                lValue = mpLastMeasuredPosition[2];
                break;
            case Value.I:
                lValue = mpLastMeasuredDirection[0];
                break;
            case Value.J:
                lValue = mpLastMeasuredDirection[1];
                break;
            case Value.K:
                lValue = mpLastMeasuredDirection[2];
                break;
        }

        return lValue;
    }

    public bool IsSingleShot()
    {
        return mSingleShot;
    }

    // Object returns
    internal ConfigurationGuiForm GetConfigurationGuiForm()
    {
        return mpConfigurationGuiForm;
    }

    internal TrackerManagerGui GetTrackerManagerGui()
    {
        // Null when there is no configuration form.
        return mpConfigurationGuiForm != null ? mpConfigurationGuiForm.GetTrackerManagerGui() : null;
    }

    internal PhotogrammetryManagerGui GetPhotogrammetryManagerGui()
    {
        return mpConfigurationGuiForm != null ? mpConfigurationGuiForm.GetPhotogrammetryManagerGui() : null;
    }

    internal bool IsEventConnected()
    {
        return mEventConnected;
    }

    internal void SetGuiMaximized(bool pMaximized)
    {
        // ShowGui reads this after Show to choose Maximized or Normal.
        mGuiMaximized = pMaximized;
    }

    // Scan Gui
    internal void ShowGui(DisplayMode pDisplayMode, int pWidth, int pHeight, bool pFitToScreen)
    {
        // The form is created on first use; a visible form in a different display mode is hidden
        // first, with mTemporaryCloseVxScanForm set true before the Hide, and is shown again below
        // in the new mode.
        CreateScanGui();

        if (mpVxScanForm.Visible && mpVxScanForm.GetDisplayMode() != pDisplayMode)
        {
            mTemporaryCloseVxScanForm = true;
            mpVxScanForm.Hide();
        }

        mpVxScanForm.SetDisplayMode(pDisplayMode);
        mpVxScanForm.SetWindowsTopMost(true);

        if (mScanGuiLocationX >= 0 && mScanGuiLocationY >= 0)
        {
            mpVxScanForm.SetWindowLocation(mScanGuiLocationX, mScanGuiLocationY);
        }

        // A zero or negative width or height keeps the current size.
        if (pWidth > 0 && pHeight > 0)
        {
            mpVxScanForm.SetWindowSize(pWidth, pHeight);
        }

        mpVxScanForm.Show();
        // The window state is set after Show, so it applies to the form that is now visible.
        if (mGuiMaximized)
        {
            mpVxScanForm.WindowState = FormWindowState.Maximized;
        }
        else
        {
            mpVxScanForm.WindowState = FormWindowState.Normal;
        }

        if (pFitToScreen)
        {
            mpVxScanForm.GetViewer3dControl().FitViewpointToScreen();
        }
    }

    internal void ShowGui(DisplayMode pDisplayMode, bool pFitToScreen)
    {
        // Passes the stored size, 700 by 500 unless changed.
        ShowGui(pDisplayMode, mScanGuiWidth, mScanGuiHeight, pFitToScreen);
    }

    void CreateScanGui()
    {
        // Runs only once per form; Parent null keeps it a top-level window.
        if (mpVxScanForm == null)
        {
            mpVxScanForm = new VxScanForm(mpConfigurationGuiForm);
            mpVxScanForm.VisibleChanged += this.mpVxScanForm_VisibleChanged;
            mpVxScanForm.HidingEvent += this.mpVxScanForm_HidingEvent;
            mpVxScanForm.Parent = null;
        }
    }

    void mpTrackerManagerGui_StatusChangedEvent()
    {
        // Tracker status changes are forwarded to UpdateStatus.
        UpdateStatus();
    }

    void mpVxScanForm_HidingEvent()
    {
        unsafe
        {
            // The native implementation is asked to hide its inspector window before the scan form
            // itself is handled.
            HPSLegacyApi.HideInspectorInterfaceWindow(mpHPSLegacyImplementation);
        }
        // HideGui runs only if the form still exists and is visible.
        if (mpVxScanForm != null && mpVxScanForm.Visible == true)
        {
            HideGui();
        }
    }

    protected virtual void Dispose(bool pDisposing)
    {
        // Cleanup runs only on the explicit path where pDisposing is true.
        if (pDisposing)
        {
            Cleanup();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // Cleanup has already run, so the finalizer call is suppressed.
        GC.SuppressFinalize(this);
    }
}
