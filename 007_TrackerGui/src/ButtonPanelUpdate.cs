using System.Windows.Forms;

namespace TrackerGui
{
    class ButtonPanelUpdate : ProbesAndTipsUpdateBase
    {
        internal Panel mpPanel;
        internal Button mpOkButton;
        internal Button mpCancelButton;

        public override void SetEnabled()
        {
            ProbesAndTipsForm lForm = mpForm;

            bool lOkEnable = true;
            lOkEnable &= lForm.mpProbingManager != null;
            // In simple mode OK is refused when the tip already exists, since no Add button is
            // shown.
            if (lForm.mSimpleMode && lForm.IsProbeTipAlreadyExist())
            {
                lOkEnable = false;
            }

            mpOkButton.Enabled = lOkEnable;
            // Cancel stays enabled in every state.
            mpCancelButton.Enabled = true;
        }
    }
}
