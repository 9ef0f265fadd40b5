/*
 * Drives the expando panel that shows deleted-facet details. The panel is visible only while a
 * valid scan is loaded and the display type is DeletedFacets, and it is enabled only while the GUI
 * state is Stopped. Refreshing its contents is handed back to the owning VxScanExpando. The
 * constructor registers the triangles-label updater as a child through AddChild, passing it the
 * same form, expando and height.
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

    internal class DeletedFacetsDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        ValueType mpExpandoHeight = default(ValueType);

        public DeletedFacetsDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // The height is boxed once as a ValueType, and that same boxed value goes both to the
            // field and to the child updater.
            ValueType expandoHeight = 32;
            mpExpandoHeight = expandoHeight;
            AddChild(new DeletedFacetsTrianglesLabelUpdate(ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpDeletedFacetsTrianglesLabel, expandoHeight));
        }

        public override void SetEnabled()
        {
            // Any GUI state other than Stopped disables the expando, and in WinForms that also
            // disables every control inside it.
            bool isEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
            {
                Expando withBlock = mpExpando;
                // The property is written only when it differs, so a refresh that finds nothing
                // new leaves the control untouched.
                if (withBlock.Enabled != isEnabled)
                {
                    withBlock.Enabled = isEnabled;
                }
            }
        }

        public override void SetVisible()
        {
            // Both conditions are needed. For example, a valid scan shown with the Feature display
            // type hides this expando.
            bool isVisible = (GetConfigurationGuiForm().IsScanValid() == true) && (GetDisplayType() == DisplayType.DeletedFacets);
            {
                Expando withBlock = mpExpando;
                if (withBlock.Visible != isVisible)
                {
                    withBlock.Visible = isVisible;
                }
            }
        }

        public override void SetState()
        {
            // The owning expando refills these details itself through
            // UpdateDeletedFacetsDetailsExpando, so this class keeps no per-control state.
            mpVxScanExpando.UpdateDeletedFacetsDetailsExpando();
        }
    }
}
