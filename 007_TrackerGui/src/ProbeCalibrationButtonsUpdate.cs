/*
 * Keeps the reset, suspend and cancel buttons of a probe calibration control in step with the
 * calibration's current status. SetEnabled enables each button from that status, SetVisible shows
 * all three buttons, and SetState labels the suspend button as either suspend or start. When the
 * control has no calibration attached, SetEnabled and SetState change nothing. Each property is
 * written only when it differs from its current value.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace TrackerGui
{
  internal class ProbeCalibrationButtonsUpdate : ProbeCalibrationControlUpdateBase
  {
    public ProbeCalibrationButtonsUpdate(TrackerManagerGui ppTrackerGui, ProbeCalibrationControl ppControl, ValueType ppPanelBoxHeight)
      : base(ppTrackerGui, ppControl)
    {
      mpResetButton = ppControl.mpResetButton;
      mpSuspendButton = ppControl.mpSuspendButton;
      mpCancelButton = ppControl.mpCancelButton;
      mpPanelBoxHeight = ppPanelBoxHeight;
    }

    unsafe public override void SetEnabled()
    {
      if (mpCalibrationControl.mpProbeCalibration != null)
      {
        // Combines SUSPENDED with not DIRECTION_RUNNING; because the status is a single value,
        // this reduces to status == SUSPENDED.
        bool lEnabled = ((mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUSPENDED  ? 1 : 0) & 
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_DIRECTION_RUNNING  ? 0 : 1)
          ) != 0 ;
        if (mpResetButton.Enabled != lEnabled)
        {
          mpResetButton.Enabled = lEnabled;
        }

        // Suspend is enabled when the probe is calibrated and not started, or suspended, or
        // running. For example, an uncalibrated probe in NOT_STARTED gets false.
        lEnabled = ((((mpCalibrationControl.mpProbeCalibration->IsCalibrated()  ? 1 : 0) & 
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_NOT_STARTED  ? 1 : 0)) |
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUSPENDED  ? 1 : 0)) |
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == InternalProbeCalibration.CalibrationStatus.Status.STATUS_RUNNING  ? 1 : 0)) != 0;
        if (mpSuspendButton.Enabled != lEnabled)
        {
          mpSuspendButton.Enabled = lEnabled;
        }

        // Cancel is enabled when the status is SUSPENDED, ERROR or FAILED, so RUNNING and SUCCESS
        // give false.
        lEnabled = ((((mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUSPENDED  ? 1 : 0) &
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_DIRECTION_RUNNING  ? 0 : 1)) |
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_ERROR ? 1 : 0)) |
          (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == InternalProbeCalibration.CalibrationStatus.Status.STATUS_FAILED  ? 1 : 0)) != 0 ;
        if (mpCancelButton.Enabled != lEnabled)
        {
          mpCancelButton.Enabled = lEnabled;
        }
      }
    }

    /// <summary>
    /// Runs unconditionally, whether or not a calibration is attached.
    /// </summary>
    public override void SetVisible()
    {
      if (mpResetButton.Visible != true)
      {
        mpResetButton.Visible = true;
      }

      if (mpSuspendButton.Visible != true)
      {
        mpSuspendButton.Visible  = true;
      }

      if (mpCancelButton.Visible != true)
      {
        mpCancelButton.Visible = true;
      }
    }

    unsafe public override void SetState()
    {
      if (mpCalibrationControl.mpProbeCalibration != null)
      {
        // Only RUNNING shows the suspend text; every other status, including SUSPENDED, shows the
        // start text.
        if (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus() == 
          InternalProbeCalibration.CalibrationStatus.Status.STATUS_RUNNING)
        {
          ResourceManager lRunningStringTable = mpTrackerManagerGui.GetStringManager();
          mpSuspendButton.Text = 
            lRunningStringTable.GetString("ProbeCalibrationSuspendButtonSuspend");
        }
        else
        {
          ResourceManager lStartStringTable = mpTrackerManagerGui.GetStringManager();
          mpSuspendButton.Text = 
            lStartStringTable.GetString("ProbeCalibrationSuspendButtonStart");
        }
      }
    }

    Button mpResetButton;
    Button mpSuspendButton;
    Button mpCancelButton;

    ValueType mpPanelBoxHeight;
  }
}
