using System;
using System.Windows.Forms;

namespace TrackerGui
{
    // The members the main program (IxviMex) calls on the tracker manager: the tracking views it
    // docks in its central panel, the calibration volume and scale bar choices of its tracker
    // panel, and the probing status text.
    public partial class TrackerManagerGui
    {
        // TRACKING VIEWS (made on first use; the main program docks them)
        public TrackingGui.TrackingGuiControl GetTrackingGraphControl()
        {
            if (mpTrackingGraphControl == null)
                mpTrackingGraphControl = new TrackingGui.TrackingGuiControl();
            return mpTrackingGraphControl;
        }

        public TrackingGui.TrackingTableControl GetTrackingTableControl()
        {
            if (mpTrackingTableControl == null)
                mpTrackingTableControl = new TrackingGui.TrackingTableControl();
            return mpTrackingTableControl;
        }

        public TrackingGui.TrackingProjectionControl GetTrackingProjection()
        {
            if (mpTrackingProjectionControl == null)
                mpTrackingProjectionControl = new TrackingGui.TrackingProjectionControl();
            return mpTrackingProjectionControl;
        }

        // CALIBRATION VOLUME
        public unsafe bool GetAllowCalibrationVolumeChanges()
        {
            return (mpTrackerManager != null) && NativeTrackerMethods.IsVolumeChangeAllowed(NativeTrackerMethods.GetConfiguration(mpTrackerManager));
        }

        public unsafe ValueType[] GetVolumeList()
        {
            if (mpTrackerManager == null)
                return new ValueType[0];
            return Array.ConvertAll(CTrackManager_Bridge.CTrackManager_GetCalibrationVolumes(mpTrackerManager->pCTrackManager), lVolume => (ValueType)lVolume);
        }

        public unsafe void SetCurrentVolume(double pVolume)
        {
            if (mpTrackerManager != null)
                CTrackManager_Bridge.CTrackManager_SetCalibrationVolume(mpTrackerManager->pCTrackManager, pVolume);
        }

        // SCALE BARS
        public unsafe int GetScaleBarCount()
        {
            return (mpTrackerManager == null) ? 0 : CTrackManager_Bridge.CTrackManager_GetScaleBarCount(mpTrackerManager->pCTrackManager);
        }

        public unsafe string GetScaleBarName(uint pIndex)
        {
            return CTrackManager_Bridge.CTrackManager_GetScaleBarName(mpTrackerManager->pCTrackManager, pIndex);
        }

        /// <summary>The name of the scale bar in use, or null when none is.</summary>
        public unsafe string GetCurrentScaleBar()
        {
            int lIndex = (mpTrackerManager == null) ? -1 : CTrackManager_Bridge.CTrackManager_GetCurrentScaleBar(mpTrackerManager->pCTrackManager);
            return (lIndex < 0) ? null : GetScaleBarName((uint)lIndex);
        }

        public unsafe void SetCurrentScaleBar(uint pIndex)
        {
            if ((mpTrackerManager != null) && (pIndex < GetScaleBarCount()))
                CTrackManager_Bridge.CTrackManager_SetCurrentScaleBar(mpTrackerManager->pCTrackManager, pIndex);
        }

        /// <summary>Imports a scale bar file; without a file name the user picks one.</summary>
        public unsafe void ImportScalebar(string ppFileName)
        {
            if (mpTrackerManager == null)
                return;
            if (ppFileName == null)
            {
                using (OpenFileDialog lpDialog = new OpenFileDialog())
                {
                    if (lpDialog.ShowDialog() != DialogResult.OK)
                        return;
                    ppFileName = lpDialog.FileName;
                }
            }
            CTrackManager_Bridge.CTrackManager_ImportScaleBar(mpTrackerManager->pCTrackManager, ppFileName);
            Update();
        }

        // PROBING STATUS
        public string GetProbingStatusString()
        {
            return GetProbingStatus().ToString();
        }
    }
}
