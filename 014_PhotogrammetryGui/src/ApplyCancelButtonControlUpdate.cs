/*
 * Keeps the parameters panel's apply and cancel buttons enabled together, exactly while the
 * parameters hold unapplied changes. The root parameters updater builds it with the two buttons,
 * and SetEnabled re-reads the change flag on each call, so the buttons follow the parameters'
 * state only as often as the updater is asked.
 */
using System;
using System.Windows.Forms;
using Jalnelia.Managed.PhotogrammetricProcess.Control;

namespace PhotogrammetryGui
{
    // update for the apply and cancel buttons of the parameters
    internal class ApplyCancelButtonControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
        // control:
        private Button mpApplyButton;
        private Button mpCancelButton;

        // display "states":
        ValueType mpExpandoHeight = false;

        public ApplyCancelButtonControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Button ppApplyButton, Button ppCancelButton, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpApplyButton = ppApplyButton;
            mpCancelButton = ppCancelButton;
            mpExpandoHeight = ppExpandoHeight;
            // Both buttons carry this updater in their Tag, so either one leads back to the same
            // object.
            mpApplyButton.Tag = this;
            mpCancelButton.Tag = this;
        }

        public override void SetEnabled()
        {
            bool buttonEnabled = mpControl.mpParameters.IsParametersChanged();

            if( mpApplyButton.Enabled != buttonEnabled )
            {
                mpApplyButton.Enabled = buttonEnabled;
            }

            if( mpCancelButton.Enabled != buttonEnabled )
            {
                mpCancelButton.Enabled = buttonEnabled;
            }
        }
    }
}
