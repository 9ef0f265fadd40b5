/*
 * Lets the user view and edit four error bounds (upper and lower critical, upper and lower
 * nominal) held in an ErrorBoundaries struct reached through a pointer. SetValue and SetNominal
 * write the struct, then ReadColorMapValue converts each stored millimetre value to the current
 * length unit and writes it into its text box, and the static ValueChanged event passes the
 * struct's pointer on. UpdateSize lays the controls out in a fixed-height grid of two rows and two
 * value columns. It reruns on every resize and whenever the colour swatches are shown or hidden.
 * Keypresses in the four boxes go through a numeric filter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;

namespace ProcessGui
{
    unsafe public partial class ColorMapControl : System.Windows.Forms.UserControl
    {
        #region Fields
        /// <summary>
        /// Points to the struct holding the four bounds in millimetres. ReadColorMapValue reads it,
        /// the SetValue overloads and SetNominal write it, Boundaries hands it out, and the cleanup
        /// releases it outside design mode.
        /// </summary>
        private unsafe ErrorBoundaries* mpErrorBoundaries;
        /// <summary>
        /// True only while ReadColorMapValue rewrites the text boxes, so those text changes are
        /// marked as coming from the stored bounds rather than from typing.
        /// </summary>
        private bool mInUpdate;
        private bool mShowColorPictureBox;
        #endregion

        #region Delegates and events
        unsafe public delegate void ValueChangedDelegate(void* ppBoundaries);
        /// <summary>
        /// Static, so a subscriber hears changes from every ColorMapControl instance. The argument
        /// is that instance's own boundaries pointer, not a copy of the values.
        /// </summary>
        public static event ValueChangedDelegate ValueChanged;

        protected static unsafe void raise_ValueChanged(void* value0)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            ValueChangedDelegate handler = ValueChanged;
            if (handler != null)
            {
                handler(value0);
            }
        }
        #endregion

        #region Enumerations
        /// <summary>
        /// Names the box that ReadColorMapValue leaves untouched; None refreshes all four.
        /// </summary>
        public enum ValueType
        {
            None = 0,
            LowerNominal = 4,
            UpperNominal = 3,
            LowerCritical = 2,
            UpperCritical = 1
        }
        #endregion

        #region Constructors and Destructors
        /// <summary>
        /// Disposes the designer components and, except in design mode, releases the boundaries
        /// struct. It is reached only through Dispose(true).
        /// </summary>
        unsafe void destructor() // ~ColorMapControl()
        {
            if (components != null)
            {
                components.Dispose();
            }
            if (!this.DesignMode)
            {
                if (mpErrorBoundaries != null) delete(mpErrorBoundaries);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose sits in finally so the base control is still released if the
                // cleanup throws. The finalizer path skips the cleanup entirely.
                try
                {
                    destructor();
                }
                finally { base.Dispose(true); }
            }
            else
                base.Dispose(false);
        }
#endregion

        #region Properties
        public bool ShowColorPictureBox
        {
            get
            {
                return mShowColorPictureBox;
            }
            set
            {
                this.SetShowColorPictureBox(value);
            }
        }

        /// <summary>
        /// Exposes the live struct, not a copy. Writes through this pointer change the bounds
        /// without refreshing the boxes or raising ValueChanged.
        /// </summary>
        public unsafe void* Boundaries
        {
            get { return mpErrorBoundaries; }
        }
        #endregion


        #region Methods
        /// <summary>
        /// Each bound is stored in millimetres and shown in the current length unit with the micro
        /// format. The box named by pTypeToAvoid keeps its current text, so a caller can refresh
        /// the other three boxes without overwriting that one.
        /// </summary>
        unsafe public void ReadColorMapValue(ValueType pTypeToAvoid)
        {
            mInUpdate = true;
            double result;
            if (pTypeToAvoid != ValueType.LowerCritical)
            {
                result = UnitsManager.MillimeterToLengthUnit(mpErrorBoundaries->mLowerCritical);
                mpLowerCriticalTextBox.Text = (result.ToString(UnitsManager.LengthUnitMicroFormat()));
            }

            if (pTypeToAvoid != ValueType.UpperCritical)
            {
                result = UnitsManager.MillimeterToLengthUnit(mpErrorBoundaries->mUpperCritical);
                mpUpperCriticalTextBox.Text = (result.ToString(UnitsManager.LengthUnitMicroFormat()));
            }
            if (pTypeToAvoid != ValueType.LowerNominal)
            {
                result = UnitsManager.MillimeterToLengthUnit(mpErrorBoundaries->mLowerNominal);
                mpLowerNominalTextBox.Text = (result.ToString(UnitsManager.LengthUnitMicroFormat()));
            }

            if (pTypeToAvoid != ValueType.UpperNominal)
            {
                result = UnitsManager.MillimeterToLengthUnit(mpErrorBoundaries->mUpperNominal);
                mpUpperNominalTextBox.Text = (result.ToString(UnitsManager.LengthUnitMicroFormat()));
            }
            mInUpdate = false;
        }

        /// <summary>
        /// Unpacks the argument field by field into the four-float overload. The control's own
        /// struct receives the values, and the argument's pointer is not kept.
        /// </summary>
        unsafe public void SetValue(void* ppErrorBoundaries)
        {
            SetValue(((ErrorBoundaries*)ppErrorBoundaries)->mUpperCritical, ((ErrorBoundaries*)ppErrorBoundaries)->mLowerCritical, ((ErrorBoundaries*)ppErrorBoundaries)->mUpperNominal, ((ErrorBoundaries*)ppErrorBoundaries)->mLowerNominal);
        }
        /// <summary>
        /// Parameters run upper before lower, critical before nominal. All four bounds are stored
        /// before any box is refreshed, and ValueChanged fires last, carrying the control's own
        /// pointer.
        /// </summary>
        unsafe public void SetValue(float pUpperCritical, float pLowerCritical, float pUpperNominal, float pLowerNominal)
        {
            mpErrorBoundaries->mLowerCritical = pLowerCritical;
            mpErrorBoundaries->mUpperCritical = pUpperCritical;
            mpErrorBoundaries->mLowerNominal = pLowerNominal;
            mpErrorBoundaries->mUpperNominal = pUpperNominal;

            ReadColorMapValue(ValueType.None);
            raise_ValueChanged(mpErrorBoundaries);
        }

        /// <summary>
        /// Works like SetValue but leaves both critical bounds as they were.
        /// </summary>
        unsafe public void SetNominal(float pUpperValue, float pLowerValue)
        {
            mpErrorBoundaries->mLowerNominal = pLowerValue;
            mpErrorBoundaries->mUpperNominal = pUpperValue;

            ReadColorMapValue(ValueType.None);
            raise_ValueChanged(mpErrorBoundaries);
        }

        public void SetShowColorPictureBox(bool pShow)
        {
            mShowColorPictureBox = pShow;
            this.UpdateSize();
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // In design mode the child controls are removed and the surface is painted dark grey,
            // so the designer shows a plain block instead of the runtime layout.
            if (this.DesignMode)
            {
                this.Controls.Clear();
                e.Graphics.Clear(SystemColors.ControlDark);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        private void UpdateSize()
        {
            // Swatch visibility follows the flag first, so the positions below only need to place
            // the swatches, not show or hide them.
            if (mShowColorPictureBox)
            {
                this.mpLowerCriticalPictureBox.Visible = true;
                this.mpLowerNominalPictureBox.Visible = true;
                this.mpUpperCriticalPictureBox.Visible = true;
                this.mpUpperNominalPictureBox.Visible = true;
            }
            else
            {
                this.mpLowerCriticalPictureBox.Visible = false;
                this.mpLowerNominalPictureBox.Visible = false;
                this.mpUpperCriticalPictureBox.Visible = false;
                this.mpUpperNominalPictureBox.Visible = false;
            }
            // Height is fixed at 68 whatever the caller sets. The critical row sits at y 17/18 and
            // the nominal row at y 43/44.
            Height = 68;

            // Removes the margins and the unit label from the width, then splits the rest into
            // three equal columns: row titles, Upper, then Lower. Integer division drops the
            // remainder. For example, Width 300 with a 30-pixel unit label gives textWidth 82,
            // textLeft2 91, textLeft1 179 and buttonLeft 267.
            int textWidth = (int)((Width - 8 - 16 - mpCriticalUnitLabel.Width) / 3);
            int textLeft2 = textWidth + 9;
            int textLeft1 = textWidth + textLeft2 + 6;
            int buttonLeft = textWidth + textLeft1 + 6;
        
            //Label size
            Size lSmallLabel, lTextBoxSize, lMediumLabel, lPictureBoxSize;
                      
            lPictureBoxSize = new Size(mpLowerCriticalPictureBox.Width,mpLowerCriticalPictureBox.Height);
            // With swatches, each value column holds a swatch, a 6-pixel gap and then the text
            // box, so the box narrows by the swatch width plus 6. With a 20-pixel swatch and
            // textWidth 82, the upper box is 56 wide at x 117 and ends at 173, just before the
            // lower column at 179.
            if (mShowColorPictureBox)
            {
                lMediumLabel = new Size(textWidth + mpLowerCriticalPictureBox.Width + 6, 15);
                lSmallLabel = new Size(textWidth, 19);
                lTextBoxSize = new Size(textWidth - mpLowerCriticalPictureBox.Width - 6, 20);
            }
            else
            {
                lMediumLabel = new Size(textWidth, 15);
                lSmallLabel = new Size(textWidth, 19);
                lTextBoxSize = new Size(textWidth, 20);
            }

            Point ltLabelLocation;
            //SetLabelPosition

            ltLabelLocation = new Point(textLeft1, 0);
            this.mpLowerLabel.Location = ltLabelLocation;
            this.mpLowerLabel.Size = lMediumLabel;

            ltLabelLocation = new Point(textLeft2, 0);
            this.mpUpperLabel.Location = ltLabelLocation;
            this.mpUpperLabel.Size = lMediumLabel;

            ltLabelLocation = new Point(3, 17);
            mpCriticalLabel.Location = ltLabelLocation;
            mpCriticalLabel.Size = lSmallLabel;

            //SetTextBoxPosition
            //Critical line
            if (mShowColorPictureBox)
            {
                ltLabelLocation = new Point(textLeft2, 18);
                this.mpUpperCriticalPictureBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft2 + mpUpperCriticalPictureBox.Width + 6, 18);
                this.mpUpperCriticalTextBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1, 18);
                this.mpLowerCriticalPictureBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1 + mpLowerCriticalPictureBox.Width + 6, 18);
                this.mpLowerCriticalTextBox.Location = ltLabelLocation;
            }
            else
            {
                ltLabelLocation = new Point(textLeft2, 18);
                this.mpUpperCriticalTextBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1, 18);
                this.mpLowerCriticalTextBox.Location = ltLabelLocation;
            }

            // Sizes are set after both branches, so only the locations depend on the swatches.
            this.mpUpperCriticalTextBox.Size = lTextBoxSize;
            this.mpLowerCriticalTextBox.Size = lTextBoxSize;
            ltLabelLocation = new Point(buttonLeft, 17);
            mpCriticalUnitLabel.Location = ltLabelLocation;


            //SetLabelPosition
            ltLabelLocation = new Point(3, 43);
            mpNominalLabel.Location = ltLabelLocation;
            mpNominalLabel.Size = lSmallLabel;

            //SetTextBoxPosition
            //Nominal line
            if (mShowColorPictureBox)
            {
                ltLabelLocation = new Point(textLeft2, 44);
                this.mpUpperNominalPictureBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft2 + mpUpperNominalPictureBox.Width + 6, 44);
                this.mpUpperNominalTextBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1, 44);
                this.mpLowerNominalPictureBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1 + mpLowerNominalPictureBox.Width + 6, 44);
                this.mpLowerNominalTextBox.Location = ltLabelLocation;
            }
            else
            {
                ltLabelLocation = new Point(textLeft2, 44);
                this.mpUpperNominalTextBox.Location = ltLabelLocation;

                ltLabelLocation = new Point(textLeft1, 44);
                this.mpLowerNominalTextBox.Location = ltLabelLocation;

            }

            this.mpUpperNominalTextBox.Size = lTextBoxSize;
            this.mpLowerNominalTextBox.Size = lTextBoxSize;
            ltLabelLocation = new Point(buttonLeft, 43);
            this.mpNominalUnitLabel.Location = ltLabelLocation;
        }
        #endregion


        #region Events

        private void NumericalTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Applied to all four value boxes, so they share one keystroke filter.
            Utilities.NumericOnly(e);
        }

        private void ColorMapControl_Resize(object sender, System.EventArgs e)
        {
            // Rerunning the layout on each resize keeps the three columns splitting the new width.
            UpdateSize();
        }

        #endregion Events
    }
}
