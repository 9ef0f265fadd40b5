using System;
using System.Windows.Forms;

using TrackerGui;

// The bridge's members that its other files call and that it does not hold: the tracker status it
// keeps for the entry points, the handlers of the tracker manager and of the scan window, hiding
// the scan window.
partial class HPSLegacyBridge
{
    /// <summary>
    /// Reads the tracker manager's status into the values the entry points return: sensor and
    /// probe readiness, detection quality, tip count and the probe's position and direction. A new
    /// probe position is also kept as the last measured one.
    /// </summary>
    unsafe void UpdateStatus()
    {
        TrackerManagerGui lpTrackerManagerGui = GetTrackerManagerGui();
        if (lpTrackerManagerGui == null)
        {
            return;
        }

        mSensorReady = lpTrackerManagerGui.IsTrackerReady();
        mSensorOptimal = lpTrackerManagerGui.IsTrackerOptimal();
        mDetectBad = lpTrackerManagerGui.IsDetectBad();
        mDetectPoor = lpTrackerManagerGui.IsDetectPoor();
        mProbeReady = lpTrackerManagerGui.IsProbingReady();
        mProbeVisible = lpTrackerManagerGui.IsProbeVisible();
        mTipCount = lpTrackerManagerGui.GetTipCount();

        float* lpPosition = lpTrackerManagerGui.GetPosition();
        float* lpDirection = lpTrackerManagerGui.GetDirection();
        for (int lIndex = 0; lIndex < 3; lIndex++)
        {
            mpProbePosition[lIndex] = lpPosition != null ? lpPosition[lIndex] : 0.0f;
            mpProbeDirection[lIndex] = lpDirection != null ? lpDirection[lIndex] : 0.0f;
        }

        if (lpTrackerManagerGui.IsProbePositionChanged())
        {
            for (int lIndex = 0; lIndex < 3; lIndex++)
            {
                mpLastMeasuredPosition[lIndex] = mpProbePosition[lIndex];
                mpLastMeasuredDirection[lIndex] = mpProbeDirection[lIndex];
            }
            lpTrackerManagerGui.ResetProbePositionChanged();
        }

        HPSLegacyApi.StatusChanged(mpHPSLegacyImplementation);
    }

    /// <summary>Stops following the tracker manager's status (it is followed from the bridge's creation).</summary>
    internal void DisconnectEvents()
    {
        if (mEventConnected)
        {
            GetTrackerManagerGui().StatusChangedEvent -= new TrackerManagerGui.StatusChangedDelegate(mpTrackerManagerGui_StatusChangedEvent);
            mEventConnected = false;
        }
    }

    /// <summary>A hide made by ShowGui to change the display mode is the bridge's own: it only clears the flag.</summary>
    void mpVxScanForm_VisibleChanged(object sender, EventArgs e)
    {
        if (mTemporaryCloseVxScanForm)
        {
            mTemporaryCloseVxScanForm = false;
        }
    }

    internal void HideGui()
    {
        if (mpVxScanForm != null)
        {
            mpVxScanForm.Hide();
        }
    }
}
