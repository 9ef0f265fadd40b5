/*
 * Holds the deleted-details label of the recycle-bin details expando. It is created as a child of
 * the recycle-bin expando updater and only stores the expando, the shared boxed height and the
 * label.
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

    internal class RecycleBinDeletedDetailsLabelUpdate : VxScanExpandoControlUpdateBase
    {
        Expando mpExpando = default(Expando);
        ValueType mpExpandoHeight = default(ValueType);
        Label mpLabel = default(Label);

        public RecycleBinDeletedDetailsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel = ppLabel;
            // The label is made visible once here; after that, its parent expando decides whether
            // it is seen.
            mpLabel.Visible = true;
        }
    }
}
