namespace IxviMex
{
    using System;
    using System.Windows.Forms;
    using XPExplorerBar;
    using ConfigurationGui;

    /// <summary>
    /// Updater for the positioning feature type combo box: it shows the type in use among the
    /// types the positioning process supports, is usable only while the GUI is idle, and is shown
    /// only when there is a choice to make.
    /// </summary>
    internal class PositioningFeaturesTypeUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpLabel = default(Label);
        ComboBox mpComboBox = default(ComboBox);
        ValueType mpExpandoHeight = default(ValueType);

        public PositioningFeaturesTypeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ComboBox ppComboBox, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpComboBox = ppComboBox;
            mpExpandoHeight = ppExpandoHeight;
            // Tag links the combo box back to this updater for its SelectedIndexChanged handler.
            mpComboBox.Tag = this;
            mpLabel.Visible = true;
            mpComboBox.Visible = true;
        }

        public override void SetState()
        {
            // Right after a user choice one refresh is skipped so the combo keeps it.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
                return;
            }
            UserParametersFeatures lpParameters = GetFeaturesParameters();
            int lIndex = -1;
            for (uint i = 0; i < lpParameters.GetSupportedPositioningFeatureTypeCount() && i < mpComboBox.Items.Count; i++)
            {
                if (lpParameters.GetSupportedPositioningFeatureType(i) == lpParameters.GetPositioningFeatureType())
                    lIndex = (int)i;
            }
            if (mpComboBox.SelectedIndex != lIndex)
            {
                SetCurrentlyUpdating(true);
                mpComboBox.SelectedIndex = lIndex;
                SetCurrentlyUpdating(false);
            }
        }

        public override void SetEnabled()
        {
            bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
            if (mpComboBox.Enabled != lEnabled)
                mpComboBox.Enabled = lEnabled;
        }

        public override void SetVisible()
        {
            if (GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 1)
            {
                mpExpando.ShowControl(mpLabel);
                mpExpando.ShowControl(mpComboBox);
            }
            else
            {
                mpExpando.HideControl(mpLabel);
                mpExpando.HideControl(mpComboBox);
            }
        }
    }
}
