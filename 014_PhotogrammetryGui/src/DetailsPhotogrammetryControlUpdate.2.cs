using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Update for the details control itself, holding its expando height state.
    /// </summary>
    internal class DetailsPhotogrammetryControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        // display "states":
        ValueType mpExpandoHeight = false;
    }
}
