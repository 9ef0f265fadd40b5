/*
 * Builds the updater tree of the user parameters control from five children: the scalebar label,
 * the scalebar grid, the reference-frame label, the reference-frame combo box, and the apply and
 * cancel buttons. All of them share the control, the manager and this root's expando flag, which
 * starts false.
 */
using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    internal class ParametersPhotogrammetryControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
       // display "states":
        ValueType mpExpandoHeight = false;

        /// <summary>
        /// Root updater of the parameters control; each child stores itself in its control's Tag.
        /// </summary>
        public ParametersPhotogrammetryControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui)
            : base(ppControl, ppPhotogrammetryGui)
        {
            AddChild(new ScalebarLabelControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpScalebarLabel, mpExpandoHeight));
            // The grid child sets a fresh BindingContext and forces the grid's handle in its
            // constructor, so that work happens while this root is built.
            AddChild(new ScalebarDataGridViewControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpScalebarDataGridView, mpExpandoHeight));
            AddChild(new ReferenceFrameLabelControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpReferenceFrameLabel, mpExpandoHeight));
            AddChild(new ReferenceFrameComboBoxControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpReferenceFrameComboBox, mpExpandoHeight));
            AddChild(new ApplyCancelButtonControlUpdate(ppControl, ppPhotogrammetryGui, ppControl.mpApplyButton, ppControl.mpCancelButton, mpExpandoHeight));
        }
     }
}
