/*
 * Manages a toolbar separator button that the constructor leaves enabled but hidden; only its
 * visibility is recomputed, shown in Full display mode and hidden in any other, with the property
 * written only when it differs.
 */
using System;

using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class StaticPanelSeparator1ButtonUpdate : ControlUpdateBase
    {
        VxScanToolBar mpToolBar;
        VxScanToolBarButton mpButton;
        ValueType mpPanelWidth;
        ValueType mpPanelHeight;

        public StaticPanelSeparator1ButtonUpdate(
            VxScanForm ppVxScanForm,
            VxScanToolBar ppToolBar,
            VxScanToolBarButton ppButton,
            ValueType ppPanelWidth,
            ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;
            // This class has no SetEnabled override, so the enabled flag set here is the only one
            // it applies.
            mpButton.Enabled = true;
            mpButton.Visible = false;
        }

        public override void SetVisible()
        {
            bool lVisible = GetDisplayMode() == DisplayMode.Full;

            if (mpButton.Visible != lVisible)
            {
                mpButton.Visible = lVisible;
            }
        }
    }
}
