/*
 * Drives the optimize positioning button. It is enabled only when the scan form reports
 * optimizable features and the current scan is not empty, and it is shown in its panel on every
 * call.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using XPExplorerBar;
using TrackerGui;
using TrackingGui;
using PhotogrammetryGui;
using BuildEntityGui;
// using DiversUtilities; (no such library here, nothing of it is used)

namespace IxviMex
{
    class PositioningOptimizePositioningButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Button mpOptimizeButton;
        private ValueType mpExpandoHeight;

        public PositioningOptimizePositioningButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Button ppOptimizeButton, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpOptimizeButton = ppOptimizeButton;
            mpExpandoHeight = ppExpandoHeight;
        }

        public override void SetEnabled()
        {
            // Both tests must hold; for example, optimizable features with an empty current scan
            // still leave the button disabled.
            Boolean leButtonEnabled = GetConfigurationGuiForm().IsFeaturesOptimizable() &&
                (!GetConfigurationGuiForm().IsCurrentScanEmpty());

            if (mpOptimizeButton.Enabled != leButtonEnabled)
                mpOptimizeButton.Enabled = leButtonEnabled;
        }

        public override void SetVisible()
        {
            // Shows the button on every call, regardless of display type or GUI state.
            mpExpando.ShowControl(mpOptimizeButton);
        }
    }
}
