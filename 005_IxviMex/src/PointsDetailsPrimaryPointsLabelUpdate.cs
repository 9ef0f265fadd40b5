/*
 * Reads the point count of the current scan section through raw pointers and passes it to the
 * form's UpdatePointsDetailsPrimaryPointsLabel, which sets the label's text.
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
    class PointsDetailsPrimaryPointsLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Label mpLabel;
        private ValueType mpExpandoHeight;

        public PointsDetailsPrimaryPointsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // Shown from the start; this class has no SetVisible override, so it never changes the
            // label's visibility again.
            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            // Held as an int, with the GetNPoints result cast on read; it stays 0 when there is no
            // scan or no section.
            int numberPoints = 0;

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                    numberPoints = (int)sectionScan->GetNPoints();
            }

            ((VxScanForm)mpVxScanForm).UpdatePointsDetailsPrimaryPointsLabel(numberPoints);
        }
    }
}
