namespace IxviMex
{
    using System;
    using System.Windows.Forms;
    using XPExplorerBar;
    using ConfigurationGui;

    /// <summary>
    /// Updater for the type row of the feature details panel: the caption and the kind of the last
    /// selected feature (coded or not), shown while a feature is selected.
    /// </summary>
    internal class FeatureDetailsTypeUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpLabel = default(Label);
        Label mpStatusLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public FeatureDetailsTypeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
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
            UserSelectionFeatures lpSelection = mpVxScanForm.GetFeaturesSelection();
            string lText = "-";
            if (lpSelection.GetSelectedScanFeaturesCount() > 0)
                lText = GetResourceManager().GetString(lpSelection.GetLastSelectedScanFeaturesIsCoded() ? "VxScanExpandoCodedFeatures" : "VxScanExpandoPositioningFeatures");
            if (mpStatusLabel.Text != lText)
                mpStatusLabel.Text = lText;
        }
    }
}
