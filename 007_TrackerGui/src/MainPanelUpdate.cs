using System;
using System.Windows.Forms;

namespace TrackerGui
{
    /// <summary>
    /// SetState does nothing here; the panel is left to the other updaters.
    /// </summary>
    class MainPanelUpdate : ProbesAndTipsUpdateBase
    {
        internal ValueType mpPanelHeight;
        internal Panel mpMainPanel;

        public override void SetState()
        {
        }
    }
}
