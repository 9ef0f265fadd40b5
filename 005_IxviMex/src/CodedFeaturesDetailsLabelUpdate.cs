/*
 * Shows and fills the label for the count of coded features. SetState reads that count from the
 * current scan's section through raw pointers and passes it to the form's
 * UpdateCodedFeaturesDetailsLabel. SetVisible shows the label when probing, tracking or
 * photogrammetry is supported, or when the section holds any coded feature.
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
    class CodedFeaturesDetailsLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Label mpLabel;
        private ValueType mpExpandoHeight;

        public CodedFeaturesDetailsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The label starts shown, and SetVisible later decides whether it stays shown.
            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            // Stays 0 when there is no scan or no scan section, so the form is still given a count
            // of 0 in those cases.
            UInt32 numberCodedPositioningFeatures = 0;

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                    numberCodedPositioningFeatures = sectionScan->GetNCodedFeatures();
            }

            ((VxScanForm)mpVxScanForm).UpdateCodedFeaturesDetailsLabel((int)numberCodedPositioningFeatures);
        }

        public override unsafe void SetVisible()
        {
            Boolean leLabelVisible = GetTrackerManagerGui().IsProbingSupported();
            // Visibility is an OR of four tests. With none of the three supports and 0 coded
            // features the label hides; with 5 coded features it shows whatever the supports are.
            leLabelVisible = (Boolean)((leLabelVisible) || (GetTrackerManagerGui().IsTrackingSupported()));
            leLabelVisible = (Boolean)((leLabelVisible) || (GetConfigurationGuiForm().IsPhotogrammetrySupported()));

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                    leLabelVisible = (Boolean)((leLabelVisible) || (sectionScan->GetNCodedFeatures() != 0));
            }

            // Writes Visible only when it differs from the computed value, so an unchanged state
            // writes nothing.
            if (mpLabel.Visible != leLabelVisible)
                mpLabel.Visible = leLabelVisible;
        }
    }
}
