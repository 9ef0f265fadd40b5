/*
 * Keeps the positioning-features fill check box in step with the facet parameters. SetState copies
 * the stored flag into Checked unless an edit is pending. SetEnabled allows changes only while the
 * GUI is Stopped and protect-facets mode is off. SetVisible shows the check box through the
 * expando only when at least one supported positioning feature type exists and the display mode is
 * not ProtectFacetsWithParameters.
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

    internal class FacetsFillPositioningFeaturesCheckBoxUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        CheckBox mpCheckBox = default(CheckBox);
        ValueType mpExpandoHeight = default(ValueType);

        public FacetsFillPositioningFeaturesCheckBoxUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppCheckBox, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpCheckBox = ppCheckBox;
            mpExpandoHeight = ppExpandoHeight;
            // The Tag links the check box back to this updater, and the box starts visible until
            // SetVisible decides otherwise.
            mpCheckBox.Tag = this;
            mpCheckBox.Visible = true;
        }

        public override void SetState()
        {
            // A pending edit skips one reload so the check state just set is not replaced by the
            // stored flag. The flag is then cleared for the next refresh.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                UserParametersFacets @ref = GetFacetsParameters();
                mpCheckBox.Checked = @ref.GetPositioningFeaturesFilling();
            }
        }

        public override void SetEnabled()
        {
            bool isEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            // Protect-facets mode disables the check box even in the Stopped state.
            isEnabled = isEnabled && (IsProtectFacetsModeEnabled() == false);
            {
                CheckBox withBlock = mpCheckBox;
                if (withBlock.Enabled != isEnabled)
                {
                    withBlock.Enabled = isEnabled;
                }
            }
        }

        public override void SetVisible()
        {
            // A supported-type count of zero hides the check box in every display mode. For
            // example, Full mode with no supported positioning feature types still hides it.
            bool areTherePositioningSupportedFeatures = GetFeaturesParameters().GetSupportedPositioningFeatureTypeCount() > 0;
            bool isVisible = (GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters);
            if (areTherePositioningSupportedFeatures && isVisible)
            {
                mpExpando.ShowControl(mpCheckBox);
            }
            else
            {
                mpExpando.HideControl(mpCheckBox);
            }
        }
    }
}
