/*
 * Enables the Apply and Cancel buttons of the tracking parameters control together, whenever the
 * parameters' IsParametersChanged reports a change. The constructor makes both buttons visible
 * once. Each SetEnabled call then derives a single flag, so the two buttons can never differ.
 */
using System;


using System.Windows.Forms;
using XPExplorerBar;

using Vx;

using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //---------------------------------------------------------------------------------
    internal class TrackingParametersApplyCancelButtonsUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersApplyCancelButtonsUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui,
            Button ppApplyButton, Button ppCancelButton, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpApplyButton = ppApplyButton;
            mpCancelButton = ppCancelButton;
            mpExpandoHeight = ppExpandoHeight;

            mpApplyButton.Visible = true;
            mpCancelButton.Visible = true;
        }

        public override void SetEnabled()
        {
            // Update Apply Button/Cancel Button

            bool lEnable = mpControl.mpParameters.IsParametersChanged();

            Button lApplyButton = mpApplyButton;
            // Enabled is written only when it differs from the new value, so repeated refreshes
            // leave an unchanged button alone.
            if (lApplyButton.Enabled != lEnable)
            {
                lApplyButton.Enabled = lEnable;
            }

            Button lCancelButton = mpCancelButton;
            // Cancel follows the same flag as Apply: with no change, there is nothing to apply or
            // discard.
            if (lCancelButton.Enabled != lEnable)
            {
                lCancelButton.Enabled = lEnable;
            }
        }

        //---------------------------------------------------------------------------------
        private Button mpApplyButton;
        private Button mpCancelButton;
        private System.ValueType mpExpandoHeight;
        //---------------------------------------------------------------------------------
    }
    //---------------------------------------------------------------------------------
}
