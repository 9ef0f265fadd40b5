/*
 * Shows the probe calibration's current status as localized text in the control's status box, and
 * places that box just below a given panel height. SetState maps each known status to a
 * string-table key and marks the updater as updating while it writes.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using TrackerManagerCS;

namespace TrackerGui
{
  internal class ProbeCalibrationStatusUpdate : ProbeCalibrationControlUpdateBase
  {
    public ProbeCalibrationStatusUpdate(TrackerManagerGui ppTrackerGui, ProbeCalibrationControl ppControl, ValueType ppPanelBoxHeight)
      : base(ppTrackerGui, ppControl)
    {
      mpStatusTextBox = ppControl.mpCalibrationStatusTextBox;
      mpPanelBoxHeight = ppPanelBoxHeight;
    }

    unsafe public override void SetState()
    {
      // Raised before the text write and lowered after it, so the inherited flag reads true only
      // while SetState is running.
      mCurrentlyUpdating = true;

      if (mpCalibrationControl.mpProbeCalibration != null)
      {
        // Each case fetches the string table again and uses a key made of ProbeCalibrationStatus
        // plus the status name. A status without a case falls to default, and the box keeps its
        // previous text. ResourceManager.GetString returns null for a missing key, which leaves
        // the box empty.
        switch (mpCalibrationControl.mpProbeCalibration->GetCurrentStatus())
        {
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_NOT_STARTED:
            ResourceManager lNotStartedStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lNotStartedStringTable.GetString("ProbeCalibrationStatusNotStarted");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_RUNNING:
            ResourceManager lRunningStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lRunningStringTable.GetString("ProbeCalibrationStatusRunning");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUSPENDED:
            ResourceManager lSuspendedStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lSuspendedStringTable.GetString("ProbeCalibrationStatusSuspended");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_DIRECTION_STARTING:
            ResourceManager lDirectionStartingStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lDirectionStartingStringTable.GetString("ProbeCalibrationStatusDirectionStarting");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_DIRECTION_RUNNING:
            ResourceManager lDirectionRunningStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lDirectionRunningStringTable.GetString("ProbeCalibrationStatusDirectionRunning");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_COMPUTING:
            ResourceManager lComputingStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lComputingStringTable.GetString("ProbeCalibrationStatusComputing");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_SUCCESS:
            ResourceManager lSuccessStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lSuccessStringTable.GetString("ProbeCalibrationStatusSuccess");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_FAILED:
            ResourceManager lFailedStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lFailedStringTable.GetString("ProbeCalibrationStatusFailed");
            break;
          case InternalProbeCalibration.CalibrationStatus.Status.STATUS_ERROR:
            ResourceManager lErrorStringTable = 
              mpTrackerManagerGui.GetStringManager();
            mpStatusTextBox.Text = 
              lErrorStringTable.GetString("ProbeCalibrationStatusError");
            break;
          default:
            break;
        }
      }
      else
      {
        // With no calibration attached, the box is cleared rather than left showing a stale
        // status.
        mpStatusTextBox.Text = "";
      }

      mCurrentlyUpdating = false;
    }

    unsafe public override void SetLocation()
    {
      // The (int) cast unboxes the stored ValueType, so it must hold a boxed int or an
      // InvalidCastException is thrown. A height of 40 puts the top of the box at 42.
      mpStatusTextBox.Top = (int)mpPanelBoxHeight + 2;
    }

    TextBox mpStatusTextBox;

    /// <summary>
    /// Boxed panel height, read on each SetLocation call.
    /// </summary>
    ValueType mpPanelBoxHeight;
  }
}
