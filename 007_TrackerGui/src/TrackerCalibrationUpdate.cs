namespace TrackerGui
{
    /// <summary>
    /// Root updater of the tracker calibration panel: the viewer panels, the status box and the
    /// buttons.
    /// </summary>
    internal class TrackerCalibrationUpdate : TrackerCalibrationUpdateBase
    {
        public TrackerCalibrationUpdate(TrackerCalibrationControl ppControl) : base(ppControl.mpTrackerManagerGui, ppControl)
        {
            this.AddChild(new TrackerCalibrationPanelUpdate(this.mpTrackerManagerGui, ppControl, ppControl.mpViewerPanel, ppControl.mpTopViewerPanel, ppControl.mpFrontViewerPanel));
            this.AddChild(new TrackerCalibrationStatusUpdate(this.mpTrackerManagerGui, ppControl, ppControl.mpCalibrationStatusTextBox));
            this.AddChild(new TrackerCalibrationButtonsUpdate(this.mpTrackerManagerGui, ppControl, ppControl.mpResetButton, ppControl.mpSuspendButton, ppControl.mpCancelButton));
        }
    }
}
