/*
 * Drives the recycle-bin details expando. It registers one child updater for the deleted-details
 * label, passing the same form, expando and boxed height. The expando is enabled only in the
 * Stopped GUI state and visible only when a valid scan is shown with the RecycleBin display type.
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

    internal class RecycleBinDetailExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        ValueType mpExpandoHeight = default(ValueType);

        public RecycleBinDetailExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // One boxed height is kept in the field and handed to the child, so both hold the same
            // value.
            ValueType expandoHeight = 32;
            mpExpandoHeight = expandoHeight;
            AddChild(new RecycleBinDeletedDetailsLabelUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpRecycleBinDeletedDetailsLabel, expandoHeight));
        }

        public override void SetEnabled()
        {
            // Any state other than Stopped disables the expando and, with it, the label inside.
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
            // A valid scan alone is not enough. For example, a valid scan in DeletedFacets display
            // hides this expando, which needs RecycleBin.
            bool isVisible = (GetConfigurationGuiForm().IsScanValid() == true) && (GetDisplayType() == DisplayType.RecycleBin);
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
