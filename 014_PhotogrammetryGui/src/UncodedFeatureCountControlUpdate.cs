/*
 * Shows the number of uncoded features in the session's database on one label, as the localized
 * caption, a colon and the count. It mirrors the coded-feature updater and differs only in its
 * string key and in the flag passed to the count call.
 */
using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    internal class UncodedFeatureCountControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
       // controls:
        private Label mpLabel;

        ValueType mpExpandoHeight = false;

        public UncodedFeatureCountControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
        }

        /// <summary>
        /// Like the pose count, the label shows 0 without a valid session.
        /// </summary>
        public override void SetState()
        {
            int lCount = 0;
            if (mpPhotogrammetryManagerGui.IsSessionValid())
            {
                unsafe
                {
                    // Passing false selects uncoded features; for example, a session holding 5 of
                    // them makes the label end in ": 5".
                    lCount = cpe.database_get_feature_count(mpPhotogrammetryManagerGui.GetDatabase(), false);
                }
            }

            mpLabel.Text = GetStringManager().GetString("DetailsControlUncodedFeatureCount") + ": " + lCount;
        }
     }
}
