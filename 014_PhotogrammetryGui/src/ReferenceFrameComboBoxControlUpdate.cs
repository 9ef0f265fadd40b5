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

        public ReferenceFrameComboBoxControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, ComboBox ppComboBox, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpComboBox = ppComboBox;
            mpExpandoHeight = ppExpandoHeight;
            mpComboBox.Tag = this;
        }

        /// <summary>
        /// One item per frame of the parameters' id list (entry 0 is the project's own frame), then
        /// the item that makes a new frame; the selected frame is selected.
        /// </summary>
        public override void SetState()
        {
            System.Collections.ArrayList lIds = mpControl.mpParameters.GetReferenceFrameId();
            mpComboBox.Items.Clear();
            foreach (int lId in lIds)
            {
                if (lId == 0)
                    mpComboBox.Items.Add(GetStringManager().GetString("ParametersPhotogrammetryDefaultReferenceFrame"));
                else
                    mpComboBox.Items.Add(String.Format(GetStringManager().GetString("ParametersPhotogrammetryReferenceFrame"), lId));
            }
            mpComboBox.Items.Add(GetStringManager().GetString("ParametersPhotogrammetryNewReferenceFrame"));

            int lIndex = mpControl.mpParameters.GetSelectedReferenceFrameIndex();
            mpComboBox.SelectedIndex = (lIndex < lIds.Count) ? lIndex : -1;
        }
     }
}
