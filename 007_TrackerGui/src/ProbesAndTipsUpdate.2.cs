using System.Drawing;

namespace TrackerGui
{
    class ProbesAndTipsUpdate : ProbesAndTipsUpdateBase
    {
        public override void SetState()
        {
            ProbesAndTipsForm lForm = mpForm;
            lForm.Text = lForm.mBaseFormTitle;
        }

        public override void SetLocation()
        {
            int lHeight;

            Size lSize = mpForm.ClientSize;
            // The window border and title bar height is the outer height minus the client height.
            lHeight = mpForm.Height - lSize.Height;
            // Fits the window to the main panel plus a 30 pixel margin.
            lHeight += mpForm.mpMainPanel.Height + 30;
            mpForm.Height = lHeight;
        }
    }
}
