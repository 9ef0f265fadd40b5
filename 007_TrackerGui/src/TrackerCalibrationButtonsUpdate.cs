/*
 * Keeps the reset, suspend and cancel buttons in step with the sensor calibration state of the
 * owning TrackerCalibrationControl. SetEnabled decides which buttons can be clicked, and SetState
 * relabels the suspend button with a localized start, suspend or resume text. Both read the
 * calibration pointer shared through mpControl. While that pointer is null they do nothing, so the
 * buttons keep whatever state they last had.
 */
namespace TrackerGui
{
    using System.Resources;
    using System.Windows.Forms;

    internal class TrackerCalibrationButtonsUpdate : TrackerCalibrationUpdateBase
    {
        public TrackerCalibrationButtonsUpdate(TrackerManagerGui ppTrackerGui, TrackerCalibrationControl ppControl, Button ppResetButton, Button ppSuspendButton, Button ppCancelButton)
            : base(ppTrackerGui, ppControl)
        {
            this.mpResetButton = ppResetButton;
            this.mpSuspendButton = ppSuspendButton;
            this.mpCancelButton = ppCancelButton;
        }

        private Button mpResetButton;
        private Button mpSuspendButton;
        private Button mpCancelButton;

        public override unsafe void SetEnabled()
        {
            if (this.mpControl.mpSensorCalibration != null)
            {
                // The state is read once and reused for all three decisions; for example Suspended
                // enables reset, suspend and cancel together.
                cts.PublicSensorCalib.State state = Module1.jo(this.mpControl.mpSensorCalibration);
                bool flag = state == cts.PublicSensorCalib.State.Suspended;
                // Enabled is written only when it differs from the wanted value.
                if (this.mpResetButton.Enabled != flag)
                {
                    this.mpResetButton.Enabled = flag;
                }
                // Suspend is enabled when Module1.jn returns true or the state is Suspended or
                // Running, so for NotStarted the outcome rests on Module1.jn alone.
                flag = Module1.jn(this.mpControl.mpSensorCalibration)
                    || (state == cts.PublicSensorCalib.State.Suspended)
                    || (state == cts.PublicSensorCalib.State.Running);
                if (this.mpSuspendButton.Enabled != flag)
                {
                    this.mpSuspendButton.Enabled = flag;
                }
                // Running disables cancel, and so do ComputedResult, Success, Saved and any state
                // not listed here.
                flag = (state == cts.PublicSensorCalib.State.Suspended)
                    || (state == cts.PublicSensorCalib.State.NotStarted)
                    || (state == cts.PublicSensorCalib.State.Unknown)
                    || (state == cts.PublicSensorCalib.State.Fail);
                if (this.mpCancelButton.Enabled != flag)
                {
                    this.mpCancelButton.Enabled = flag;
                }
            }
        }

        public override unsafe void SetState()
        {
            if (this.mpControl.mpSensorCalibration != null)
            {
                // Only NotStarted, Running and Suspended change the suspend button text; every
                // other state leaves the previous label in place.
                switch (Module1.jo(this.mpControl.mpSensorCalibration))
                {
                    case cts.PublicSensorCalib.State.NotStarted:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpSuspendButton.Text = manager.GetString("TrackerCalibrationSuspendButtonStart");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Running:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpSuspendButton.Text = manager.GetString("TrackerCalibrationSuspendButtonSuspend");
                    }
                    break;

                    case cts.PublicSensorCalib.State.Suspended:
                    {
                        ResourceManager manager = this.mpTrackerManagerGui.GetStringManager();
                        this.mpSuspendButton.Text = manager.GetString("TrackerCalibrationSuspendButtonResume");
                    }
                    break;
                }
            }
        }
    }
}
