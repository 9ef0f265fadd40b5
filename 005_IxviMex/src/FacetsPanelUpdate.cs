/*
 * Controls the visibility of the facets toolbar panel and owns the update objects for its five
 * buttons: save, edit, edit mode, selection and move object. The panel starts hidden at a fixed
 * position. Each SetVisible call shows or hides it based on the display mode, the display type and
 * scan validity.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
    class FacetsPanelUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private Panel mpPanel;
        private ValueType mpToolBarWidth;
        private ValueType mpToolBarHeight;
        private ValueType mpPanelWidth;
        private ValueType mpPanelHeight;

        public FacetsPanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, Panel ppPanel,
            ValueType ppToolBarWidth, ValueType ppToolBarHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpPanel = ppPanel;
            mpToolBarWidth = ppToolBarWidth;
            mpToolBarHeight = ppToolBarHeight;

            mpPanel.Visible = false;
            mpPanel.Enabled = true;

            // Fixed location at x 0, y 4 within the parent. Nothing in this class moves it
            // afterwards.
            mpPanel.Location = new System.Drawing.Point(0, 4);
            mpPanelWidth = 0;
            mpPanelHeight = 0;

            AddChild(new SaveFacetsButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSaveFacetsButton,
                mpPanelWidth, mpPanelHeight));
            AddChild(new EditFacetsButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpEditFacetsButton,
                mpPanelWidth, mpPanelHeight));
            AddChild(new FacetsEditModeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFacetsEditModeButton,
                mpPanelWidth, mpPanelHeight));
            AddChild(new FacetsSelectionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFacetsSelectionButton,
                mpPanelWidth, mpPanelHeight));
            AddChild(new FacetsMoveObjectButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFacetsMoveObjectButton,
                mpPanelWidth, mpPanelHeight));
        }

        #region UpdateBase Members
        public override void SetVisible()
        {
            bool lbCheck = (GetDisplayMode() == DisplayMode.Simple);
            lbCheck |= (GetDisplayType() == DisplayType.Facets);
            lbCheck |= (GetDisplayType() == DisplayType.Facets);
            lbCheck |= (GetDisplayType() == DisplayType.Boundary);
            // Shown when the scan is valid, the display mode is not ScanWithParameters, and either
            // the mode is Simple or the type is facets or boundary. Example: Simple mode with a
            // valid scan shows the panel whatever the type, while ScanWithParameters hides it even
            // on a facets display.
            lbCheck = (GetDisplayMode() != DisplayMode.ScanWithParameters) && lbCheck;
            lbCheck = GetConfigurationGuiForm().IsScanValid() && lbCheck;

            Panel lpPanel = mpPanel;
            if (lpPanel.Visible != lbCheck)
            {
                lpPanel.Visible = lbCheck;
            }
        }
        #endregion
    }
}
