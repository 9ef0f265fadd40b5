/*
 * Holds the center and position labels of the feature details expando. It is created as a child of
 * the feature details expando updater. It stores the expando, both labels and the shared boxed
 * height, and it makes both labels visible when constructed.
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

    internal class FeatureDetailsCenterUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        Label mpLabel = default(Label);
        Label mpStatusLabel = default(Label);
        ValueType mpExpandoHeight = default(ValueType);

        public FeatureDetailsCenterUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpLabel = ppLabel;
            mpStatusLabel = ppStatusLabel;
            mpExpandoHeight = ppExpandoHeight;
            // Both labels start visible. Whether they are actually seen then depends on the parent
            // expando, which needs the Feature display type.
            mpLabel.Visible = true;
            mpStatusLabel.Visible = true;
        }
    }
}
