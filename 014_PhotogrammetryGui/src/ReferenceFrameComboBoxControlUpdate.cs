using System;
using System.Windows.Forms;
using Jalnelia.Managed.PhotogrammetricProcess.Control;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Holds the combo box for the reference frame choice on the parameters screen.
    /// </summary>
    internal class ReferenceFrameComboBoxControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
        // control:
        private ComboBox mpComboBox;

        // display "states":
        ValueType mpExpandoHeight = false;
     }
}
