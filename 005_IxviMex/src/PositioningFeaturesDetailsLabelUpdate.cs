/*
 * Reads the positioning feature count of the current scan section through raw pointers and passes
 * it to the form's UpdatePositioningFeaturesDetailsLabel.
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
    class PositioningFeaturesDetailsLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Label mpLabel;
        private ValueType mpExpandoHeight;

        public PositioningFeaturesDetailsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The label starts shown, and no SetVisible override in this class changes that.
            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            // Holds the count from GetNPositioningFeatures. It stays 0 when there is no scan or no
            // section, and the form is then given 0.
            UInt32 numberCodedPositioningFeatures = 0;

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                    numberCodedPositioningFeatures = sectionScan->GetNPositioningFeatures();
            }

            ((VxScanForm)mpVxScanForm).UpdatePositioningFeaturesDetailsLabel((int)numberCodedPositioningFeatures);
        }
    }
}
