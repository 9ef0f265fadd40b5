/*
 * Builds the root of the probes and tips form's updater tree, adding one child per area of the
 * form in a fixed order; the root itself resets the form title and fits the window height to the
 * main panel.
 */
using System.Drawing;

namespace TrackerGui
{
    class ProbesAndTipsUpdate : ProbesAndTipsUpdateBase
    {
        /// <summary>
        /// Root updater of the probes and tips form; the panel height is boxed once and shared by the
        /// children.
        /// </summary>
        public ProbesAndTipsUpdate(ProbesAndTipsForm ppForm) : base(ppForm.mpTrackerGui, ppForm)
        {
            // One boxed zero is created here and the same object reference is handed to four of
            // the children.
            System.ValueType lPanelHeight = 0;

            AddChild(new MainPanelUpdate(mpTrackerManagerGui, ppForm, ppForm.mpMainPanel, lPanelHeight));
            AddChild(new TipInformationUpdate(mpTrackerManagerGui, ppForm, lPanelHeight));
            AddChild(new TipDataGridViewUpdate(mpTrackerManagerGui, ppForm, ppForm.mpTipsDataGridView, lPanelHeight));
            AddChild(new TipButtonsUpdate(mpTrackerManagerGui, ppForm, ppForm.mpAddTipButton, ppForm.mpRemoveTipButton, ppForm.mpCalibrateTipButton, lPanelHeight));
            AddChild(new ButtonPanelUpdate(mpTrackerManagerGui, ppForm, ppForm.mpButtonPanel, ppForm.mpOkButton, ppForm.mpCancelButton));
        }

        public override void SetState()
        {
            mpForm.Text = mpForm.mBaseFormTitle;
        }

        public override void SetLocation()
        {
            int lHeight;

            Size lSize = mpForm.ClientSize;
            // Non-client height is window height minus client height; e.g. Height 400 and client
            // 370 give 30, and a 250-pixel main panel then makes the new height 30 + 250 + 30 =
            // 310.
            lHeight = mpForm.Height - lSize.Height;
            lHeight += mpForm.mpMainPanel.Height + 30;
            mpForm.Height = lHeight;
        }
    }
}
