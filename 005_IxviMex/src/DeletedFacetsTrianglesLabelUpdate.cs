/*
 * Holds the triangles label of the deleted-facets details expando. It is created as a child of the
 * deleted-facets expando updater and only stores the expando, the label and the shared boxed
 * height.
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

    internal class DeletedFacetsTrianglesLabelUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public DeletedFacetsTrianglesLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            // The label is forced visible at construction. Whether it is actually seen depends on
            // the parent expando being visible.
            mpLabel.Visible = true;
        }
    }
}
