/*
 * Decides whether the OK and Cancel buttons of the probes and tips form can be clicked. OK needs a
 * probing manager on the form and, in simple mode, is turned off when the probe tip already
 * exists; Cancel stays enabled.
 */
using System.Windows.Forms;

namespace TrackerGui
{
    class ButtonPanelUpdate : ProbesAndTipsUpdateBase
    {
        public ButtonPanelUpdate(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm, Panel ppPanel, Button ppOkButton, Button ppCancelButton)
            : base(ppTrackerGui, ppForm)
        {
            mpPanel = ppPanel;
            mpOkButton = ppOkButton;
            mpCancelButton = ppCancelButton;
        }

        internal Panel mpPanel;
        internal Button mpOkButton;
        internal Button mpCancelButton;

        public override unsafe void SetEnabled()
        {
            ProbesAndTipsForm lForm = mpForm;

            bool lOkEnable = true;
            lOkEnable &= lForm.mpProbingManager != null;
            if (lForm.mSimpleMode && lForm.IsProbeTipAlreadyExist())
            {
                lOkEnable = false;
            }

            mpOkButton.Enabled = lOkEnable;
            mpCancelButton.Enabled = true;
        }
    }
}
