using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Holds the label that shows the count of coded features.
    /// </summary>
    internal class CodedFeatureCountControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        // controls:
        private Label mpLabel;

        // display "states":
        ValueType mpExpandoHeight = false;
     }
}
