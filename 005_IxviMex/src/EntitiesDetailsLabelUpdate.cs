/*
 * Writes the entity count into its label as a number followed by a localized word taken from the
 * resource manager.
 */
using System;
using System.Text;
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
    class EntitiesDetailsLabelUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private Label mpLabel;
        private ValueType mpExpandoHeight;

        public EntitiesDetailsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando,
            XPExplorerBar.Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            // Layout is suspended while Text may be set twice, and ResumeLayout(true) performs the
            // pending layout once at the end.
            mpLabel.SuspendLayout();
            // Default when there is no scan or no scan section: a count of 0 with the singular
            // resource string.
            mpLabel.Text = "0 " + GetResourceManager().GetString("VxScanExpandoEntities");

            if (GetConfigurationGuiForm().GetScan() != null)
            {
                ScanSection* sectionScan = ((Scan*)GetConfigurationGuiForm().GetScan())->GetScanSection();

                if (sectionScan != null)
                {
                    // Counts above 1 take the plural resource string, so 3 gives "3 " plus the
                    // plural text, while 0 and 1 keep the singular one.
                    if (sectionScan->getNEntities() > 1)
                        mpLabel.Text = sectionScan->getNEntities().ToString("0") + " " + GetResourceManager().GetString("VxScanExpandoEntitiesPlurial");
                    else
                        mpLabel.Text = sectionScan->getNEntities().ToString("0") + " " + GetResourceManager().GetString("VxScanExpandoEntities");
                }
            }

            mpLabel.ResumeLayout(true);
        }
    }
}
