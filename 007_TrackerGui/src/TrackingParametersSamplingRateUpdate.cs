/*
 * Drives the sampling track bar of the tracking parameters control. The constructor tags and shows
 * the bar, labels its ends as subsampling and oversampling, and sets its range from the
 * TrackingParameters sampling factor limits. SetEnabled allows the bar only when the tracker GUI
 * supports sampling for the current trigger type. SetState copies the sampling factor into the bar
 * and titles it with the resulting rate or ratio.
 */
using System;

using System.Text;

using System.Windows.Forms;

using TrackingGui;
using UtilitiesGui;

using Vx;

namespace TrackerGui
{
    //--------------------------------------------------------------
    internal class TrackingParametersSamplingRateUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersSamplingRateUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui, VxTrackBarControl ppTrackBar, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpExpandoHeight = ppExpandoHeight;
            mpTrackBar = ppTrackBar;

            mpTrackBar.Tag = this;
            mpTrackBar.Visible = true;
            mpTrackBar.Enabled = true;

            mpTrackBar.VxTrackBarMinimumText = mpResourceManager.GetString("TrackingParametersSubsampling");
            mpTrackBar.VxTrackBarMaximumText = mpResourceManager.GetString("TrackingParametersOversampling");
            // The factor range spans negative values (subsampling) and positive values
            // (oversampling), with 0 meaning the acquisition rate itself.
            mpTrackBar.VxTrackBarControlMinimum = TrackingParameters.mSubSamplingFactorMinimum;
            mpTrackBar.VxTrackBarControlMaximum = TrackingParameters.mSubSamplingFactorMaximum;
        }

        public override void SetEnabled()
        {
            // Trigger types other than free run and slave leave the bar disabled.
            bool lNewEnabled = false;


            TriggerType.Type lTriggerType = mpControl.mpParameters.GetTriggerType();

            if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__FREE_RUN)
            {
                lNewEnabled = mpTrackerManagerGui.IsSamplingOnMasterSupported();
            }
            else if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__SLAVE)
            {
                lNewEnabled = mpTrackerManagerGui.IsSamplingOnSlaveSupported();
            }


            VxTrackBarControl lTrackBar = mpTrackBar;

            if (lTrackBar.Enabled != lNewEnabled)
            {
                lTrackBar.Enabled = lNewEnabled;
            }
        }


        public override void SetState()
        {
            // When an edit is flagged, the bar keeps the user's value for one refresh and the flag
            // is cleared. The next call copies the stored factor into the bar again.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                mpTrackBar.VxTrackBarControlValue = mpControl.mpParameters.GetSamplingFactor();
            }

            // The factor is read again from the parameters, so the title follows the stored value
            // even while the bar keeps an edited one.
            int lSamplingFactor = mpControl.mpParameters.GetSamplingFactor();

            TriggerType.Type lTriggerType = mpControl.mpParameters.GetTriggerType();

            if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__FREE_RUN)
            {
                float lNewSamplingFPS;
                // A non-negative factor multiplies the acquisition rate by factor + 1, and a
                // negative one divides it by 1 - factor. The divisor is therefore at least 2 and
                // never zero. With rate 100, factor 2 gives "300.00" and factor -2 gives "33.33".
                if (lSamplingFactor >= 0)
                {
                    lNewSamplingFPS = (float)((double)mpControl.mpParameters.GetAcquisitionRate() * (double)(lSamplingFactor + 1));
                }
                else
                {
                    lNewSamplingFPS = (float)((double)mpControl.mpParameters.GetAcquisitionRate() / (double)(1 - lSamplingFactor));
                }
                mpTrackBar.VxTrackBarControlTitle = mpResourceManager.GetString("TrackingParametersSamplingRate") + ": " + lNewSamplingFPS.ToString("0.00") + " " + mpResourceManager.GetString("TrackingParametersHz");
            }
            else if (lTriggerType == TriggerType.Type.TRIGGER_TYPE__SLAVE)
            {
                // Slave mode shows the same ratio without a rate: factor 2 gives "3x", 0 gives
                // "1x" and -2 gives "1/3x".
                if (lSamplingFactor >= 0)
                {
                    int lMultiplier = lSamplingFactor + 1;
                    mpTrackBar.VxTrackBarControlTitle = mpResourceManager.GetString("TrackingParametersSamplingRate") + ": " + lMultiplier.ToString() + "x";
                }
                else
                {
                    int lDivisor = 1 - lSamplingFactor;
                    mpTrackBar.VxTrackBarControlTitle = mpResourceManager.GetString("TrackingParametersSamplingRate") + ": 1/" + lDivisor.ToString() + "x";
                }
            }
        }


        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        private VxTrackBarControl mpTrackBar;
        //-----------------------------------------------------------------------
    }
    //--------------------------------------------------------------
}
