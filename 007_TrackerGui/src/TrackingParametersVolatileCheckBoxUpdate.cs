/*
 * Keeps the limit-sequence-length check box of the tracking parameters control in step with the
 * parameters. The constructor tags the box with this updater. SetState copies
 * GetLimitSequenceLength into the box unless an edit is flagged. The same flag drives the
 * visibility of the pose count and stop-after-limit updaters.
 */
using System;
using System.Windows.Forms;

using Vx;
using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //-----------------------------------------------------------------------
    internal class TrackingParametersVolatileCheckBoxUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersVolatileCheckBoxUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui, CheckBox ppCheckBox, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpExpandoHeight = ppExpandoHeight;
            mpCheckBox = ppCheckBox;

            mpCheckBox.Tag = this;
        }

        public override void SetState()
        {
            // A flagged edit skips exactly one copy and clears the flag, so the box keeps the
            // user's click. The next call copies the stored value again.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                mpCheckBox.Checked = mpControl.mpParameters.GetLimitSequenceLength();
            }
        }

        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        private CheckBox mpCheckBox;
        //-----------------------------------------------------------------------
    }
    //-----------------------------------------------------------------------
}
