/*
 * Shared base for calibration updaters, giving them the TrackerCalibrationControl whose sensor
 * calibration they read.
 */
namespace TrackerGui
{
    internal class TrackerCalibrationUpdateBase : ControlUpdateBase
    {
        internal TrackerCalibrationControl mpControl;

        public TrackerCalibrationUpdateBase(TrackerManagerGui ppTrackerGui, TrackerCalibrationControl ppControl) : base(ppTrackerGui)
        {
            this.mpControl = ppControl;
        }
    }
}
