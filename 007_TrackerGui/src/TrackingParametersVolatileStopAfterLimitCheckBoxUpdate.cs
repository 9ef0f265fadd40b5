/*
 * Keeps the stop-after-limit check box of the tracking parameters control in step with the
 * parameters. The constructor tags the box with this updater. SetState copies
 * GetStopAfterMaximumSequenceLengthReached into the box unless an edit is flagged. SetVisible
 * shows the box only while sequence length limiting is on.
 */
using System;
using System.Windows.Forms;

using Vx;
using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //-----------------------------------------------------------------------
    internal class TrackingParametersVolatileStopAfterLimitCheckBoxUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersVolatileStopAfterLimitCheckBoxUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui, CheckBox ppCheckBox, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpExpandoHeight = ppExpandoHeight;
            mpCheckBox = ppCheckBox;

            mpCheckBox.Tag = this;
        }

        public override void SetState()
        {
            // A flagged edit skips one copy and clears the flag, so the box keeps the user's
            // click. The following call syncs it again.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                CheckBox lCheckBox = mpCheckBox;

                bool lNewChecked = mpControl.mpParameters.GetStopAfterMaximumSequenceLengthReached();

                // Checked is assigned only when it differs, so an unchanged value is not written
                // again.
                if (lCheckBox.Checked != lNewChecked)
                {
                    lCheckBox.Checked = lNewChecked;
                }
            }
        }

        public override void SetVisible()
        {
            CheckBox lCheckBox = mpCheckBox;

            // The box is shown and hidden by the same flag as the pose count label and text box.
            bool lNewVisible = mpControl.mpParameters.GetLimitSequenceLength();

            if (lCheckBox.Visible != lNewVisible)
            {
                lCheckBox.Visible = lNewVisible;
            }
        }


        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        private CheckBox mpCheckBox;
        //-----------------------------------------------------------------------
    }
    //-----------------------------------------------------------------------
}
