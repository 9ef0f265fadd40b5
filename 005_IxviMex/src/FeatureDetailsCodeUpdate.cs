/*
 * Shows the code of the last selected coded scan feature in a status label. SetState reads the
 * feature selection from the form; when the last selected feature is coded, it asks the native
 * feature functions for that feature in the current scan and writes its integer code as text.
 * SetVisible shows the caption and code labels only when the last selection is coded. The class is
 * unsafe because the scan is cast to a Scan pointer for the native call.
 */
namespace IxviMex
{
    using System;
    using System.Windows.Forms;
    using UtilitiesGui;

    using XPExplorerBar;
    using ConfigurationGui;
    using BuildEntityGui;
    using Viewer3d;
    using PhotogrammetryGui;
    using PhotoDisplay;
    using ProcessGui;

    // using vxfile = UtilitiesGui.VxFile; (no such class here, the alias is not used)

    internal unsafe class FeatureDetailsCodeUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpLabel = default(Label);
        Label mpStatusLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public FeatureDetailsCodeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpStatusLabel = ppStatusLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Visible = true;
            mpStatusLabel.Visible = true;
        }

        public override void SetState()
        {
            if (mpVxScanForm.GetFeaturesSelection().GetSelectedScanFeaturesCount() >= 0)
            {
                UserSelectionFeatures @ref = mpVxScanForm.GetFeaturesSelection();
                IntPtr iptr = default(IntPtr);
                bool isCoded = @ref.GetLastSelectedScanFeaturesIsCoded();
                if (isCoded)
                {
                    // Only coded features are looked up. The configuration form's scan is cast to
                    // Scan* and paired with the last selected feature index.
                    iptr = NativeFeatureFunctions.GetScanCodedFeature((Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan(), @ref.GetLastSelectedScanFeatureIndex());
                }
                // A zero pointer, because the feature is not coded or no feature came back, leaves
                // the status label with its previous text.
                if (iptr != IntPtr.Zero)
                {
                    int code = NativeFeatureFunctions.GetFeatureCode(iptr);
                    // The integer code becomes the label text directly; for example, a code of 42
                    // shows as 42.
                    mpStatusLabel.Text = code.ToString();
                }
            }
        }

        public override void SetVisible()
        {
            // Both labels follow the coded flag alone, so an uncoded last selection hides them
            // even though SetState leaves their text as it was.
            bool isCoded = mpVxScanForm.GetFeaturesSelection().GetLastSelectedScanFeaturesIsCoded();
            {
                Label withBlock = mpLabel;
                if (withBlock.Visible != isCoded)
                {
                    withBlock.Visible = isCoded;
                }
            }

            {
                Label withBlock1 = mpStatusLabel;
                if (withBlock1.Visible != isCoded)
                {
                    withBlock1.Visible = isCoded;
                }
            }
        }
    }
}
