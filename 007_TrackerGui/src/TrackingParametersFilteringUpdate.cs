/*
 * Drives the filtering track bar of the tracking parameters control. The constructor tags the bar
 * with this updater, shows it and sets its end labels and its range from the TrackingParameters
 * filter size limits. SetEnabled allows the bar only when the tracker GUI supports filtering for
 * the current trigger type. SetState copies the filter size into the bar and writes a title whose
 * unit depends on that trigger type.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Vx;
using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //-----------------------------------------------------------------------
    internal class TrackingParametersFilteringUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersFilteringUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui, VxTrackBarControl ppTrackBar, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpExpandoHeight = ppExpandoHeight;
            mpTrackBar = ppTrackBar;

            mpTrackBar.Tag = this;
            mpTrackBar.Visible = true;
            mpTrackBar.Enabled = true;

            // The minimum end is labelled with the "off" text, so the lowest filter size reads as
            // no filtering.
            mpTrackBar.VxTrackBarMinimumText = mpResourceManager.GetString("TrackingParametersOff");
            mpTrackBar.VxTrackBarMaximumText = mpResourceManager.GetString("TrackingParametersMaximum");
            mpTrackBar.VxTrackBarControlMinimum = TrackingParameters.mFilterSizeMinimum;
            mpTrackBar.VxTrackBarControlMaximum = TrackingParameters.mFilterSizeMaximum;
        }

        public override void SetEnabled()
        {
            // Trigger types other than free run and slave leave the bar disabled.
            bool lNewEnabled = false;


            TriggerType.Type lTriggerType = mpControl.mpParameters.GetTriggerType();

            if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__FREE_RUN)
            {
                lNewEnabled = mpTrackerManagerGui.IsFilterOnMasterSupported();
            }
            else if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__SLAVE)
            {
                lNewEnabled = mpTrackerManagerGui.IsFilterOnSlaveSupported();
            }


            VxTrackBarControl lTrackBar = mpTrackBar;

            if (lTrackBar.Enabled != lNewEnabled)
            {
                lTrackBar.Enabled = lNewEnabled;
            }
        }


        public override void SetState()
        {
            // When an edit is flagged, the bar keeps the value the user just set and the flag is
            // cleared. The next call copies the stored filter size into the bar again.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                mpTrackBar.VxTrackBarControlValue = mpControl.mpParameters.GetFilterSize();
            }

            // The title is rebuilt even during an edit, from the stored parameters and not from
            // the bar.
            TriggerType.Type lTriggerType = mpControl.mpParameters.GetTriggerType();

            if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__FREE_RUN)
            {
                // In free run the filter spans filter size acquisitions, so the period is size
                // divided by rate. For example, size 10 at rate 100 gives "0.100". A rate of 0
                // divides in double and yields infinity or NaN instead of throwing.
                double lPeriodInSeconds = (double)mpControl.mpParameters.GetFilterSize() / (double)mpControl.mpParameters.GetAcquisitionRate();
                float lPeriodInSecondsFloat = (float)lPeriodInSeconds;
                mpTrackBar.VxTrackBarControlTitle = mpResourceManager.GetString("TrackingParametersFiltering") + ": " + lPeriodInSecondsFloat.ToString("0.000") + " " + mpResourceManager.GetString("TrackingParametersSecond");
            }
            else if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__SLAVE)
            {
                // In slave mode the title shows the raw filter size followed by the acquisition
                // text, not a time.
                int lFilterSize = mpControl.mpParameters.GetFilterSize();
                mpTrackBar.VxTrackBarControlTitle = mpResourceManager.GetString("TrackingParametersFiltering") + ": " + lFilterSize.ToString() + " " + mpResourceManager.GetString("TrackingParametersAcquisition");
            }
        }

        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        private VxTrackBarControl mpTrackBar;
        //-----------------------------------------------------------------------
    }
    //-----------------------------------------------------------------------
}
