/*
 * Enables and shows the add, remove and calibrate tip buttons of the probes and tips form. None of
 * them is enabled without a probing manager, and in simple mode all three are hidden.
 */
using System;
using System.Windows.Forms;

namespace TrackerGui
{
    class TipButtonsUpdate : ProbesAndTipsUpdateBase
    {
        public TipButtonsUpdate(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm, Button ppAddButton, Button ppRemoveButton, Button ppCalibrateButton, ValueType ppPanelHeight)
            : base(ppTrackerGui, ppForm)
        {
            mpAddButton = ppAddButton;
            mpRemoveButton = ppRemoveButton;
            mpCalibrateButton = ppCalibrateButton;
            mpPanelHeight = ppPanelHeight;
        }

        internal ValueType mpPanelHeight;

        internal Button mpAddButton;
        internal Button mpRemoveButton;
        internal Button mpCalibrateButton;

        public override unsafe void SetEnabled()
        {
            ProbesAndTipsForm lForm = mpForm;

            // Add also needs the tip name box's updater to report editing in progress and the tip
            // not to exist yet.
            bool lAddEnabled = ControlUpdateBase.GetUpdater(lForm.mpTipNameTextBox).IsCurrentlyEditing() == true;

            lAddEnabled &= !lForm.IsProbeTipAlreadyExist();

            lAddEnabled &= lForm.mpProbingManager != null;

            mpAddButton.Enabled = lAddEnabled;

            bool lRemoveButton = lForm.mpProbingManager != null;

            mpRemoveButton.Enabled = lRemoveButton;

            bool lCalibrationEnabled = lForm.mpProbingManager != null;
            // The && skips the pointer call when the manager is null; calibration needs at least
            // two probing methods, so a count of 1 disables it.
            lCalibrationEnabled = lCalibrationEnabled && lForm.mpProbingManager->GetNumberOfProbingMethodAvailables() > 1;

            mpCalibrateButton.Enabled = lCalibrationEnabled;
        }

        public override void SetVisible()
        {
            mpAddButton.Visible = !mpForm.mSimpleMode;
            mpRemoveButton.Visible = !mpForm.mSimpleMode;
            mpCalibrateButton.Visible = !mpForm.mSimpleMode;
        }
    }
}
