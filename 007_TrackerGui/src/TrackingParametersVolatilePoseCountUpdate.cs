/*
 * Shows the maximum sequence length in a text box with its label. Both are visible only while
 * sequence length limiting is on. SetState writes the number unless an edit is flagged, and
 * SetVisible ties the visibility of the pair to GetLimitSequenceLength.
 */
using System;
using System.Windows.Forms;

using Vx;
using TrackingGui;
using UtilitiesGui;

namespace TrackerGui
{
    //-----------------------------------------------------------------------
    internal class TrackingParametersVolatilePoseCountUpdate : TrackingParametersControlUpdateBase
    {
        public TrackingParametersVolatilePoseCountUpdate(UserParametersTrackingControl ppControl, TrackerManagerGui ppTrackerGui, Label ppLabel, TextBox ppTextBox, System.ValueType ppExpandoHeight)
            : base(ppControl, ppTrackerGui)
        {
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            mpTextBox = ppTextBox;

            mpTextBox.Tag = this;
        }

        public override void SetState()
        {
            // A flagged edit leaves the text as typed for one refresh and clears the flag. The
            // next call overwrites the text with the stored length.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                int lMaximumLength = mpControl.mpParameters.GetMaximumSequenceLength();

                // The "0" format writes the integer without group separators, so 1500 shows as
                // "1500".
                mpTextBox.Text = lMaximumLength.ToString("0");
            }
        }

        public override void SetVisible()
        {
            bool lNewVisible = mpControl.mpParameters.GetLimitSequenceLength();

            Label lLabel = mpLabel;
            // Visibility is written only when it changes. The label and the text box always end up
            // with the same value.
            if (lLabel.Visible != lNewVisible)
            {
                lLabel.Visible = lNewVisible;
            }

            TextBox lTextBox = mpTextBox;
            if (lTextBox.Visible != lNewVisible)
            {
                lTextBox.Visible = lNewVisible;
            }
        }

        //-----------------------------------------------------------------------
        private System.ValueType mpExpandoHeight;
        private Label mpLabel;
        private TextBox mpTextBox;
        //-----------------------------------------------------------------------
    }
    //-----------------------------------------------------------------------
}
