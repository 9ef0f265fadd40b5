/*
 * Keeps the form's main panel and the boxed panel height shared with its sibling updaters; its
 * state step does nothing.
 */
using System;
using System.Windows.Forms;

namespace TrackerGui
{
    class MainPanelUpdate : ProbesAndTipsUpdateBase
    {
        public MainPanelUpdate(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm, Panel ppMainPanel, ValueType ppPanelHeight)
            : base(ppTrackerGui, ppForm)
        {
            mpMainPanel = ppMainPanel;
            mpPanelHeight = ppPanelHeight;
        }

        internal ValueType mpPanelHeight;
        internal Panel mpMainPanel;

        public override void SetState()
        {
        }
    }
}
