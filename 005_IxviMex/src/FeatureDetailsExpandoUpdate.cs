/*
 * Drives the feature details expando and creates its child updaters for status, code, center,
 * normal and type. Each child receives the same form, expando and boxed height, plus the pair of
 * labels it manages. The expando is enabled only while the GUI is Stopped. It is visible only when
 * a valid scan is shown with the Feature display type and positioning is shown in the tree.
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

    internal class FeatureDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        ValueType mpExpandoHeight = default(ValueType);

        public FeatureDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // The height is boxed once; the field and every child share that same boxed value.
            ValueType expandoHeight = 32;
            mpExpandoHeight = expandoHeight;
            // The first child gets the local height and the rest get the field, but both refer to
            // the same box.
            AddChild(new FeatureDetailsStatusUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFeatureDetailsStatusLabel, ppVxScanExpando.mpFeatureStatusLabel, expandoHeight));
            AddChild(new FeatureDetailsCodeUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFeatureDetailsCodeLabel, ppVxScanExpando.mpFeatureCodeLabel, mpExpandoHeight));
            AddChild(new FeatureDetailsCenterUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFeatureDetailsCenterLabel, ppVxScanExpando.mpFeaturePositionLabel, mpExpandoHeight));
            AddChild(new FeatureDetailsNormalUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFeatureDetailsNormalLabel, ppVxScanExpando.mpFeatureNormalLabel, mpExpandoHeight));
            AddChild(new FeatureDetailsTypeUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFeatureDetailsTypeLabel, ppVxScanExpando.mpFeatureTypeLabel, mpExpandoHeight));
        }

        public override void SetEnabled()
        {
            // Outside the Stopped state the whole expando is disabled, which in WinForms also
            // disables every label inside it.
            bool isEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            {
                Expando withBlock = mpExpando;
                if (withBlock.Enabled != isEnabled)
                {
                    withBlock.Enabled = isEnabled;
                }
            }
        }

        public override void SetVisible()
        {
            bool isVisible = (GetConfigurationGuiForm().IsScanValid() == true) && (GetDisplayType() == DisplayType.Feature);
            // All three conditions must hold. For example, a valid scan in Feature display with
            // GetShowPositioningInTree returning false still hides the expando.
            isVisible = GetShowPositioningInTree() && isVisible;
            {
                Expando withBlock = mpExpando;
                if (withBlock.Visible != isVisible)
                {
                    withBlock.Visible = isVisible;
                }
            }
        }
    }
}
