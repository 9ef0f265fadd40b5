/*
 * Links the scalebar label of the parameters control to this updater through its Tag. It keeps
 * only the label and the shared expando flag, and no update method of its base is overridden.
 */
using System;
using System.Windows.Forms;
using Jalnelia.Managed.PhotogrammetricProcess.Control;

namespace PhotogrammetryGui
{
    internal class ScalebarLabelControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
        // controls:
        private Label mpLabel;

        // display "states":
        ValueType mpExpandoHeight = false;

        public ScalebarLabelControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
        }
     }
}
