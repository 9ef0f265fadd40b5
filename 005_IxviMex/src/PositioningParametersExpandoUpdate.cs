/*
 * Shows, hides and enables the positioning parameters panel. At construction it registers, through
 * AddChild, four child updaters for the controls inside the panel. Enabling follows the GUI state
 * alone. Visibility needs a Features display type, a valid scan and at least one supported
 * positioning feature type, unless the display mode is EditFeaturesWithParameters, which shows the
 * panel by itself.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using XPExplorerBar;
using TrackerGui;
using TrackingGui;
using PhotogrammetryGui;
using BuildEntityGui;
// using VxScanner; (no such library here, nothing of it is used)

namespace IxviMex
{
    class PositioningParametersExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private ValueType mpExpandoHeight;

        public PositioningParametersExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, XPExplorerBar.Expando ppExpando)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // The boxed 32 goes to the first child through the local and to the other three
            // through the field, which hold the same value.
            ValueType leExpandoHeight = 32;

            mpExpandoHeight = leExpandoHeight;

            AddChild(new PositioningFeaturesTypeUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpPostioningParametersFeaturesTypeLabel,
                ppVxScanExpando.mpPositioningParametersFeaturesTypeComboBox,  leExpandoHeight));
            AddChild(new PositioningParametersApplyCancelButtonsUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpPositioningParametersApplyButton, ppVxScanExpando.mpPositioningParametersCancelButton, mpExpandoHeight));
            AddChild(new PositioningOptimizePositioningButtonsUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpOptimizePositioningButton, mpExpandoHeight));
            AddChild(new PositioningAiconButtonsUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpPositioningAiconButton, mpExpandoHeight));
        }

        public override void SetEnabled()
        {
            // Enabled in the Running and Stopped GUI states; any other state disables the panel.
            Boolean leExpandoEnabled = (Boolean)(GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            leExpandoEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpExpando.Enabled != leExpandoEnabled)
                mpExpando.Enabled = leExpandoEnabled;
        }

        public override void SetVisible()
        {
            Boolean leExpandoVisible = (Boolean)(GetDisplayType() == ConfigurationGui.DisplayType.Features);

            leExpandoVisible = (Boolean)((GetConfigurationGuiForm().IsScanValid() && 
                (leExpandoVisible) && (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() != 0)));

            // EditFeaturesWithParameters is ORed after the scan tests, so in that mode the panel
            // shows even with an invalid scan or zero supported feature types. Outside that mode,
            // one supported type shows the panel while its Apply and Cancel buttons stay hidden.
            leExpandoVisible = (Boolean)((leExpandoVisible) ||
                GetDisplayMode() == DisplayMode.EditFeaturesWithParameters);

            if (mpExpando.Visible != leExpandoVisible)
                mpExpando.Visible = leExpandoVisible;
        }
    }
}
