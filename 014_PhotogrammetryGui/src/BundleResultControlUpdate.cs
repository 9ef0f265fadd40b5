using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Holds the label and grid for bundle adjustment results on the details screen.
    /// </summary>
    internal class BundleResultControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        // fields ====================
        // internals:
        private int mBasicRowCount;

        // control:
        private Label mpLabel;
        private DataGridView mpDataGridView;

        // display "states":
        ValueType mpExpandoHeight = false;
     }
}
