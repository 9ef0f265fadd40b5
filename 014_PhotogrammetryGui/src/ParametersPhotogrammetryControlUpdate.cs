using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Update for the parameters control itself, holding its expando height state.
    /// </summary>
    internal class ParametersPhotogrammetryControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
       // display "states":
        ValueType mpExpandoHeight = false;
     }
}
