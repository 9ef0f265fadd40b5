/*
 * Enables and shows the Apply and Cancel buttons of the positioning parameters panel. Both buttons
 * are enabled together whenever GetPositioningParametersChange reports a change. Both are shown
 * only when more than one positioning feature type is supported.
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
// using VxScanner; (no such library here, nothing of it is used)

namespace IxviMex
{
    class PositioningParametersApplyCancelButtonsUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Button mpApplyButton;
        private Button mpCancelButton;
        private ValueType mpExpandoHeight;

        public PositioningParametersApplyCancelButtonsUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Button ppApplyButton, Button ppCancelButton,ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpApplyButton = ppApplyButton;
            mpCancelButton = ppCancelButton;
            mpExpandoHeight = ppExpandoHeight;
        }

        public override void SetEnabled()
        {
            //
            //  mpApplyButton
            //

            Boolean leButtonEnabled = GetPositioningParametersChange();

            // Each button is compared with the flag and written only when its Enabled value
            // differs.
            if (mpApplyButton.Enabled != leButtonEnabled)
                mpApplyButton.Enabled = leButtonEnabled;
            
            //
            //  mpCancelButton
            //

            leButtonEnabled = GetPositioningParametersChange();

            // The flag is read a second time for Cancel, so at each call both buttons follow the
            // same state.
            if (mpCancelButton.Enabled != leButtonEnabled)
                mpCancelButton.Enabled = leButtonEnabled;
        }

        public override void SetVisible()
        {
            // With 0 or 1 supported feature type both buttons are hidden; with 2 or more both are
            // shown through the panel's ShowControl.
            if (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 1)
            {
                mpExpando.ShowControl(mpApplyButton);
                mpExpando.ShowControl(mpCancelButton);
            }
            else
            {
                mpExpando.HideControl(mpApplyButton);
                mpExpando.HideControl(mpCancelButton);
            }
        }
    }
}
