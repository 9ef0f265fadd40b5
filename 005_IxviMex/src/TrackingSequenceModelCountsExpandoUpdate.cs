/*
 * Writes the number of models in the tracking sequence, followed by a localized word, into a
 * label. The plural resource is used only for counts above one. Nothing is written when the
 * configuration form has no scan or the scan has no tracking sequence.
 */
#region Using directives

using System;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
using System.Text;
using TrackerGui;
using TrackingGui;
using PhotoDisplay;
using XPExplorerBar;

#endregion

namespace IxviMex
{
    class TrackingSequenceModelCountsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private Expando mpExpando;
        private Label mpLabel;
        private System.ValueType mpExpandoHeight;

        public TrackingSequenceModelCountsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;

            mpLabel.Visible = true;
        }

        public override unsafe void SetState()
        {
            if (GetConfigurationGuiForm().GetScan() != null)
            {
                // The scan is accessed through a raw Scan pointer, so this override is unsafe. The
                // pointer is used only after the null check above.
                Scan* pScan = (Scan*)GetConfigurationGuiForm().GetScan();

                if (pScan->TrackingSequence != null)
                {

                    int lModelCount = pScan->TrackingSequence->GetNumberOfModels();
                    // Counts of 0 and 1 both use the singular resource. Example: 3 gives "3 "
                    // followed by the plural text, and 0 gives "0 " followed by the singular text.
                    if (lModelCount > 1)
                        mpLabel.Text = lModelCount.ToString("0") + " " + GetResourceManager().GetString("VxScanExpandoTrackingModelsPlurial");
                    else
                        mpLabel.Text = lModelCount.ToString("0") + " " + GetResourceManager().GetString("VxScanExpandoTrackingModels");
                }
            }
        }
    }
}
