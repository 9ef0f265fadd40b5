using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UtilitiesGui
{
    /// <summary>
    /// Vertical gauge of 2 * sRectangleCount + 1 label bars; the middle bar is the target and the
    /// bars above and below light up in proportion to how far StandoffDistance is from it, with the
    /// sign choosing the side.
    /// </summary>
    public class DistanceMeterControl : UserControl
    {
        //Static Variable
        public static int sRectangleCount = 6;                     // Number of square of each side of the distance meter
        /// <summary>
        /// The red and yellow counts are taken from the outer end of each side, so their sum must
        /// not exceed sRectangleCount or the center colour disappears.
        /// </summary>
        public static int sRedRectangleCount = 1;                  // Number of red square of each side of the distance meter
        public static int sYellowRectangleCount = 2;               // Number of yellow square of each side of the distance meter
        public static int sMinimumRectangleHeight = 1;              // Minimum height of the square

        bool mInUpdatingRectangle;

        Color mIntermediateColor;
        Color mCenterColor;
        Color mEndsColor;
        Color mGrayColor;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public DistanceMeterControl()
        {
            //Initialize variables
            mInUpdatingRectangle = false;
            mIntermediateColor = Color.FromArgb(255, 224, 224, 0);
            mCenterColor = Color.FromArgb(255, 0, 224, 0);
            mEndsColor = Color.FromArgb(255, 224, 0, 0);
            // Gray is partly transparent, so unlit bars blend with the background.
            mGrayColor = Color.FromArgb(192, 92, 92, 92);

            try
            {
                //Initialise the graphical component
                InitializeComponent();

                //Update mater color array
                UpdateRectangleArray();
            }
            catch
            {
                //Dispose on exception
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    //Dispose the components
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    //Dispose base
                    base.Dispose(disposing);
                }
            }
            else
            {
                //Dispose base
                base.Dispose(disposing);
            }
        }
       
        /// <summary>
        /// Gets or sets the intermediate color of the distance meter
        /// </summary>
        [Bindable(true)]
        [DescriptionAttribute("Gets or sets the intermediate color of the distance meter")]
        [CategoryAttribute("Distance Meter")]
        public Color IntermediateColor
        {
            get
            {
                return mIntermediateColor;
            }
            set
            {
                mIntermediateColor = value;
            }

        }

        /// <summary>
        /// Gets or sets the center color of the distance meter
        /// </summary>
        [Bindable(true)]
        [DescriptionAttribute("Gets or sets the center color of the distance meter")]
        [CategoryAttribute("Distance Meter")]
        public Color CenterColor
        {
            get
            {
                return mCenterColor;
            }
            set
            {
                mCenterColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the ending color of the distance meter
        /// </summary>
        [Bindable(true)]
        [DescriptionAttribute("Gets or sets the ending color of the distance meter")]
        [CategoryAttribute("Distance Meter")]
        public Color EndColor
        {
            get
            {
                return mEndsColor;
            }
            set
            {
                mEndsColor = value;
            }
        }

        double mStandoffDistance;

        /// <summary>
        /// Gets or sets the standoff distance
        /// </summary>
        [Bindable(true)]
        [DescriptionAttribute("Gets or sets the standoff distance")]
        [DefaultValueAttribute(0)]
        [CategoryAttribute("Distance Meter")]
        public double StandoffDistance
        {
            get
            {
                return mStandoffDistance;
            }
            set
            {
                mStandoffDistance = value;

                Invalidate();
            }
        }

        bool mStandoffValid;

        /// <summary>
        /// Gets or sets the standoff distance validity
        /// </summary>
        [Bindable(true)]
        [DescriptionAttribute("Gets or sets the standoff distance validity")]
        [DefaultValueAttribute(false)]
        [CategoryAttribute("Distance Meter")]
        public bool StandoffValid
        {
            get
            {
                return mStandoffValid;
            }
            set
            {
                mStandoffValid = value;

                Invalidate();
            }
        }

        /// <summary>
        /// Updates the meter
        /// </summary>
        public void UpdateMeter()
        {
            Invalidate();
        }

        #region Help functions

        /// <summary>
        /// Updates the rectangle array
        /// </summary>
        protected void UpdateRectangleArray()
        {
            //Initialize variables
            mInUpdatingRectangle = true;

            //Clear previous controls
            while (Controls.Count > 0)
            {
                Controls[0].Dispose();
            }
            Controls.Clear();

            //Initialize variables
            int lHeight = 0;
            // Bar height divides what is left after gaps among 13 bars; e.g. with the designer
            // height 150: (150 - 24) / 13 = 9 pixels. Very small heights yield a zero or negative
            // height.
            int lRectangleHeight = (Height - (sRectangleCount * 4)) / ((sRectangleCount * 2) + 1);
            int lY = 0;
            // Bars span the full width only as it is now; a later width change triggers a rebuild
            // through OnSizeChanged.
            int lWith = this.Width;

            //Loop for each rectangle
            for (lY = 0; lY < (sRectangleCount * 2) + 1; ++lY)
            {
                //Create a rectangle
                Label lRectangle = new Label();
                lRectangle.Location = new Point(0, lHeight);
                // The old bars are disposed above, and each new bar
                // starts gray until OnPaint colours it.
                lRectangle.BackColor = mGrayColor;
                lRectangle.Size = new Size(lWith, lRectangleHeight);

                //Update rectangle height
                lHeight = lRectangleHeight + 2 + lHeight;

                //Add rectangle to control
                Controls.Add(lRectangle);
            }

            //Update current height
            Height = lHeight - 2;

            //Update flag
            mInUpdatingRectangle = false;

            //Repaint the control
            Invalidate();
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.OnSizeChanged event.
        /// </summary>
        /// <param name="e">Null</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            //Update rectangle array
            UpdateRectangleArray();

            //Call base SizeChange
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Raises the System.Windows.Forms.Control.OnPaint method.
        /// </summary>
        /// <param name="e">Information of the paint event</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //Proceed if not in updating rectangle
            if(!mInUpdatingRectangle)
            {
                //Initialize variables
                int lIndex;
                // Bar index for the upper half: lIndex 0 maps to Controls[5], the bar next to
                // center, and lIndex 5 to Controls[0] at the top.
                int lUp;
                // StandoffDistance is treated as a fraction where 1.0 lights a whole side; e.g.
                // 0.4 * 6 + 0.5 truncates to 2 lit bars. Values above 1 simply light every bar.
                int lColoredRectCount = (int)(Math.Abs(mStandoffDistance) * sRectangleCount + 0.5);

                //Loop for each state until mid-delta
                for (lIndex = 0; lIndex < sRectangleCount; ++lIndex)
                {
                    //Get up and down count
                    lUp = -1 - lIndex;

                    //Change color of control state
                    if (mStandoffValid && !(mStandoffDistance > 0.0))
                    {
                        if (lIndex >= lColoredRectCount)
                        {
                            this.Controls[sRectangleCount + lUp].BackColor = mGrayColor;
                        }
                        else if (lIndex >= sRectangleCount - sRedRectangleCount)
                        {
                            this.Controls[sRectangleCount + lUp].BackColor = mEndsColor;
                        }
                        else if (lIndex >= sRectangleCount - sRedRectangleCount - sYellowRectangleCount)
                        {
                            this.Controls[sRectangleCount + lUp].BackColor = mIntermediateColor;
                        }
                        else
                        {
                            this.Controls[sRectangleCount + lUp].BackColor = mCenterColor;
                        }
                    }
                    else
                    {
                        this.Controls[sRectangleCount + lUp].BackColor = mGrayColor;
                    }
                }

                //Change color of center control
                if (!mStandoffValid)
                {
                    // Controls[sRectangleCount] is the middle bar, lit whenever the reading is
                    // valid, including at zero distance.
                    this.Controls[sRectangleCount].BackColor = mGrayColor;
                }
                else
                {
                    this.Controls[sRectangleCount].BackColor = mCenterColor;
                }

                //Loop for each state under mid-delta
                for (lIndex = 0; lIndex < sRectangleCount; ++lIndex)
                {
                    //Change color of control state
                    if (mStandoffValid && !(mStandoffDistance < 0.0))
                    {
                        if (lIndex >= lColoredRectCount)
                        {
                            this.Controls[lIndex + sRectangleCount + 1].BackColor = mGrayColor;
                        }
                        else if (lIndex >= sRectangleCount - sRedRectangleCount)
                        {
                            this.Controls[lIndex + sRectangleCount + 1].BackColor = mEndsColor;
                        }
                        else if (lIndex >= sRectangleCount - sRedRectangleCount - sYellowRectangleCount)
                        {
                            this.Controls[lIndex + sRectangleCount + 1].BackColor = mIntermediateColor;
                        }
                        else
                        {
                            this.Controls[lIndex + sRectangleCount + 1].BackColor = mCenterColor;
                        }
                    }
                    else
                    {
                        this.Controls[lIndex + sRectangleCount + 1].BackColor = mGrayColor;
                    }
                }

                //Call base OnPaint
                base.OnPaint(e);
            }
        }

        #endregion

        #region Component generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DistanceMeterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DistanceMeterControl";
            this.Size = new System.Drawing.Size(85, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
