using System;

using System.Windows.Forms;

using XPExplorerBar;
using Viewer3d;
using Vx;

using ProcessGui;
using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    /// <summary>
    /// This type is used to represent the three states of the ProbeCalibrationControl.
    /// </summary>
    public enum ProbeStatus
    {
        //////////////////////////////////////////////////////////////////////////
        // / Not connected to the server. It needs to discover it.                                                       
        NotConnected = 0,
        //////////////////////////////////////////////////////////////////////////
        // / Connected to the server but the probe handle is not yet known. It needs to rediscover it.
        ServerInSearch = 1,
        //////////////////////////////////////////////////////////////////////////
        // / Probe handle is known but the physical device is unknown. It needs to rediscover it.
        DeviceInSearch = 2,
        //////////////////////////////////////////////////////////////////////////
        // / Number of device is not 1
        WrongNbOfDevices = 3,
        //////////////////////////////////////////////////////////////////////////
        // / Associating to server. (Also used to prevent multiple entry of function.)
        Associating = 4,
        //////////////////////////////////////////////////////////////////////////
        // / The probe server is not detected.
        NoProbe = 5,
        //////////////////////////////////////////////////////////////////////////
        // / Probe Newer than anticipated is detected by the server.
        ProbeNewer = 6,
        //////////////////////////////////////////////////////////////////////////
        // / Probe Older than anticipated is detected by the server.
        ProbeOlder = 7,
        //////////////////////////////////////////////////////////////////////////
        // / Error detected while deserializing calibration file(s).
        InvalidDeserialization = 8,
        //////////////////////////////////////////////////////////////////////////
        // / Calibration Selection Currently in progress.
        ProbeActivationInProgress = 9,
        //////////////////////////////////////////////////////////////////////////
        // / Calibration Value Currently in progress.
        ProbeActivatedSelectTip = 10,
        //////////////////////////////////////////////////////////////////////////
        // / Calibration Value Currently in progress.
        ProbeActivatedCalibrateTip = 11,
        //////////////////////////////////////////////////////////////////////////
        // / Probe is connected, and selected.
        ProbeActivatedTipCalibrated = 12,
        //////////////////////////////////////////////////////////////////////////
        // / Probe is connected, and selected tip is not calibrated.
        ProbeActivatedTipNotCalibrated = 13,
        // States the legacy interface reports.
        NotAvailable, NotCalibrated, NotDetected, Healthy, Parked, PartiallyParked, MissingMarkers,
        TooCloseToToolshed, LowAccuracy, TooCloseToSensor, TooCloseToTracker, Controlled, DebugData
    }

    //-----------------------------------------------------------------------------
    // helper class
    internal class ProbeCalibrationControlUpdate : ProbeCalibrationControlUpdateBase
    {
        /// <summary>
        /// Root updater of the probe calibration panel; the status box goes below the buttons, whose
        /// bottom is boxed once for the children.
        /// </summary>
        public ProbeCalibrationControlUpdate(ProbeCalibrationControl ppControl) : base(ppControl.mpTrackerManagerGui, ppControl)
        {
            mpControlPanel = ppControl.mpControlPanel;
            mBottomPanelHeight = ppControl.mpSuspendButton.Bottom;

            AddChild(new ProbeCalibrationButtonsUpdate(mpTrackerManagerGui, ppControl, mBottomPanelHeight));
            AddChild(new ProbeCalibrationStatusUpdate(mpTrackerManagerGui, ppControl, mBottomPanelHeight));
            AddChild(new ProbeCalibrationViewer3dUpdate(mpTrackerManagerGui, ppControl));
        }

        /// <summary>
        /// Panel of the probe calibration control, and the height of its bottom panel held as a
        /// boxed value.
        /// </summary>
        private Panel mpControlPanel;
        private System.ValueType mBottomPanelHeight;
    }
    //-----------------------------------------------------------------------
}
