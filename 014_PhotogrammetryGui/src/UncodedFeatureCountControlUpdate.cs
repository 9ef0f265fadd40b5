using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Holds the label that shows the count of uncoded features.
    /// </summary>
    internal class UncodedFeatureCountControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
       // controls:
        private Label mpLabel;

        ValueType mpExpandoHeight = false;
     }
}
