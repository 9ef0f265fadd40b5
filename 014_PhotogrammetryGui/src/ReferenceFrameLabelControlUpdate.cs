/*
 * Links the reference-frame label of the parameters control to this updater through its Tag. It
 * keeps only the label and the shared expando flag, and it overrides no update method of its base.
 */
using System;
using System.Windows.Forms;
using Jalnelia.Managed.PhotogrammetricProcess.Control;

namespace PhotogrammetryGui
{
    internal class ReferenceFrameLabelControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
        // control:
        private Label mpLabel;

        // display "states":
        ValueType mpExpandoHeight = false;

        public ReferenceFrameLabelControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
        }
     }
}
