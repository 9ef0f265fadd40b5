/*
 * Passes the number of curves in the current scan section to the form's
 * UpdatePointsDetailsPrimaryCurvesLabel; this updater itself never writes the label's text.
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
    class PointsDetailsPrimaryCurvesLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Label mpLabel;
        private ValueType mpExpandoHeight;

        public PointsDetailsPrimaryCurvesLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The label starts shown, and with no SetVisible override in this class, nothing here
            // hides it again.
            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            // Stays 0 when the form has no scan or the scan has no section, so the form still
            // receives 0.
            UInt32 numberCurves = 0;

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                    numberCurves = sectionScan->GetNCurves();
            }

            ((VxScanForm)mpVxScanForm).UpdatePointsDetailsPrimaryCurvesLabel((int)numberCurves);
        }
    }
}
