/*
 * Writes a localized description of the sensor calibration state into a status text box. SetState
 * gets the state through Module1.jo from the calibration held by the shared
 * TrackerCalibrationControl. It maps that state to a resource key in the manager's string table,
 * and it empties the box when no calibration is attached. The inherited mCurrentlyUpdating flag
 * stays raised for the whole update.
 */
namespace TrackerGui
{
    using System.Resources;
    using System.Windows.Forms;

    internal class TrackerCalibrationStatusUpdate : TrackerCalibrationUpdateBase
    {
        public TrackerCalibrationStatusUpdate(TrackerManagerGui ppTrackerGui, TrackerCalibrationControl ppControl, TextBox ppStatusTextBox)
            : base(ppTrackerGui, ppControl)
        {
            this.mpStatusTextBox = ppStatusTextBox;
        }

        private TextBox mpStatusTextBox;

        public override unsafe void SetState()
        {
            // The flag goes up before the text is written and back down at the end, so anything
            // run by the text assignment can tell that an update is under way.
            this.mCurrentlyUpdating = true;
            if (this.mpControl.mpSensorCalibration != null)
            {
                // Each case fetches the string manager again. ComputedResult shows the computing
                // text, and Unknown reuses the failed text, so Fail and Unknown read the same. A
                // state outside these cases keeps the previous text.
                switch (Module1.jo(this.mpControl.mpSensorCalibration))
                {
                    case cts.PublicSensorCalib.State.NotStarted:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusNotStarted");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Running:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusRunning");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Suspended:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusSuspended");
                    }
                    break;

                    case cts.PublicSensorCalib.State.ComputedResult:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusComputing");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Success:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusSuccess");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Fail:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusFailed");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Saved:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusSaved");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Unknown:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpStatusTextBox.Text = manager.GetString("TrackerCalibrationStatusFailed");
                    }
                    break;
                }
            }
            else
            {
                // With no calibration the box is emptied rather than left showing an old state.
                this.mpStatusTextBox.Text = "";
            }
            this.mCurrentlyUpdating = false;
        }
    }
}
