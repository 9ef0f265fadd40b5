/*
 * Enables and shows one button in the positioning parameters panel. The button is enabled in the
 * Running or Stopped GUI states, but only while the session is valid. It is shown or hidden
 * through the panel's ShowControl and HideControl rather than through its Visible property.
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
    class PositioningAiconButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Button mpButton;
        private ValueType mpExpandoHeight;

        public PositioningAiconButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Button ppOptimizeButton, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpButton = ppOptimizeButton;
            mpExpandoHeight = ppExpandoHeight;
        }

        public override void SetEnabled()
        {
            Boolean leButtonEnabled = (Boolean)(GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            leButtonEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            // Session validity is ANDed last, so a Running state with an invalid session still
            // disables the button.
            leButtonEnabled = (Boolean)(GetConfigurationGuiForm().IsSessionValid() &&
                (leButtonEnabled));

            if (mpButton.Enabled != leButtonEnabled)
                mpButton.Enabled = leButtonEnabled;
        }

        public override void SetVisible()
        {
            // Shown only when the scan form reports this support, no entity is being created, and
            // the display mode is neither EditFeatures nor EditFeaturesWithParameters; any single
            // failing test hides it.
            Boolean leButtonVisible = GetConfigurationGuiForm().IsAiconSupported();
            leButtonVisible = (Boolean)(leButtonVisible && (!GetCreatingEntity()));

            leButtonVisible = (Boolean)((leButtonVisible) && (GetDisplayMode() != DisplayMode.EditFeatures));
            leButtonVisible = (Boolean)((leButtonVisible) && (GetDisplayMode() != DisplayMode.EditFeaturesWithParameters));

            // Calls ShowControl or HideControl on every pass, without first checking the current
            // state.
            if (leButtonVisible)
                mpExpando.ShowControl(mpButton);
            else
                mpExpando.HideControl(mpButton);
        }
    }
}
