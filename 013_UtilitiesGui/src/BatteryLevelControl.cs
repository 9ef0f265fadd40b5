/*
 * A Windows Forms user control that shows a battery state as one 22 x 22 icon, cut from a single
 * image strip, with an optional read-only text label beside it. The constructor builds the child
 * controls, opens the string and image resource tables of the executing assembly and loads the
 * strip. Setting BatteryLevel or ShowText calls UpdateControl, which moves to the UI thread if
 * needed and then picks the frame offset and label text for the current level. Order matters: the
 * child controls and the strip must exist before ShowText is first set, because that setter
 * redraws at once.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace UtilitiesGui
{
    public class BatteryLevelControl : UserControl
    {
        #region Member Variables

        private bool mShowText;
        /// <summary>
        /// Chooses both the frame and the label text; the constructor starts it at NotPresent.
        /// </summary>
        private BatteryLevel mBatteryLevel;
        /// <summary>
        /// The full strip, loaded once; each shown icon is a new bitmap cloned from one region of
        /// it.
        /// </summary>
        private Bitmap mpMainImage;
        /// <summary>
        /// Both the frame size and the step between frames, since a frame's X offset is Width times
        /// its index.
        /// </summary>
        private System.Drawing.Size mBatterySize;
        /// <summary>
        /// Only X is ever assigned, so Y keeps its default of 0 and every frame is read from the
        /// top row of the strip.
        /// </summary>
        private System.Drawing.Point mBatteryLocation;
        private System.Resources.ResourceManager mpStringManager;
        private System.Resources.ResourceManager mpImageManager;
        private PictureBox mpBatteryPictureBox;
        private TextBox mpLevelTextBox;
        private System.ComponentModel.Container components = null;


        #endregion

        public BatteryLevelControl()
        {
            // Must run first, since ShowText below touches the picture box and text box.
            InitializeComponent();
            mpStringManager = new ResourceManager("UtilitiesGui.StringTable", Assembly.GetExecutingAssembly());
            mpImageManager = new ResourceManager("UtilitiesGui.ImageTable", Assembly.GetExecutingAssembly());
            // One strip of 22 x 22 frames, picked in UpdateControl.
            mpMainImage = Utilities.GetBitmapFromStringTable("BatteryLevel", mpImageManager);
            // Set before ShowText, whose UpdateControl call builds the clip rectangle from this
            // size.
            mBatterySize = new System.Drawing.Size(22, 22);
            mBatteryLevel = BatteryLevel.NotPresent;
            // Goes through the setter rather than the field, so the first frame is drawn here.
            ShowText = true;
        }

        #region Public Properties
        [System.ComponentModel.Category("Battery Level Control")]
        [System.ComponentModel.DefaultValue(BatteryLevel.NotPresent)]
        [System.ComponentModel.Description("Battery Level")]
        public BatteryLevel BatteryLevel
        {
            // Redraws on every set, even when the value is unchanged.
            set
            {
                mBatteryLevel = value;
                UpdateControl();
            }
            get
            {
                return mBatteryLevel;
            }
        }

        [System.ComponentModel.Category("Battery Level Control")]
        [System.ComponentModel.Description("Show Text")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowText
        {
            // With text the icon docks left and leaves room for the label; without it the icon
            // fills the control and, with StretchImage, scales to the control's size.
            set
            {
                mShowText = value;

                if (value == true)
                {
                    mpLevelTextBox.Visible = true;
                    mpBatteryPictureBox.Dock = DockStyle.Left;
                }

                else
                {
                    mpLevelTextBox.Visible = false;
                    mpBatteryPictureBox.Dock = DockStyle.Fill;
                }

                UpdateControl();
            }
            get
            {
                return mShowText;
            }
        }

        [System.ComponentModel.Category("Battery Level Control")]
        [System.ComponentModel.Description("Show Text Location")]
        [System.ComponentModel.DefaultValue(true)]
        public System.Drawing.Point ShowTextLocation
        {
            // Moves only the label and leaves the icon's docking alone.
            set
            {
                mpLevelTextBox.Location = value;
            }
            get
            {
                return mpLevelTextBox.Location;
            }
        }

        [System.ComponentModel.Description("Show Text Width")]
        [System.ComponentModel.Category("Battery Level Control")]
        [System.ComponentModel.DefaultValue(true)]
        public int ShowTextWidth
        {
            // Changes only the label width, not the width of the control itself.
            set
            {
                mpLevelTextBox.Width = value;
            }
            get
            {
                return mpLevelTextBox.Width;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Public, so a caller can also force a redraw after a level change made elsewhere.
        /// </summary>
        public void UpdateControl()
        {
            if (this.InvokeRequired)
            {
                // Calls from a worker thread re-enter this method on the control's thread; Invoke
                // blocks until that call returns.
                Invoke(new MethodInvoker(UpdateControl));
            }

            else
            {
                // Frame indices per level: Empty 0, Low 3, Ok 7, Good 10, Full 12, NotPresent 14,
                // Connected 15. For example, Good gives X = 22 * 10 = 220 and a clip of (220, 0,
                // 22, 22). The strip must be at least 16 * 22 = 352 pixels wide for Connected, or
                // Clone throws. A level that matches no case leaves the text and image as they
                // were.
                switch (mBatteryLevel)
                {

                    case BatteryLevel.Connected:
                    {
                        // The label text comes from the string table, so its wording depends on
                        // the resources and the current culture.
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryConnected");
                        mBatteryLocation.X = mBatterySize.Width * 15;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        // Format32bppArgb keeps the strip's alpha, so transparent parts of the
                        // icon stay transparent.
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                        break;
                    }
                    case BatteryLevel.Full:
                    {
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryFull");
                        mBatteryLocation.X = mBatterySize.Width * 12;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                    case BatteryLevel.Good:
                    {
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryGood");
                        mBatteryLocation.X = mBatterySize.Width * 10;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                    case BatteryLevel.Ok:
                    {
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryOk");
                        mBatteryLocation.X = mBatterySize.Width * 7;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                    case BatteryLevel.Low:
                    {
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryLow");
                        mBatteryLocation.X = mBatterySize.Width * 3;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                    case BatteryLevel.Empty:
                    {
                        mpLevelTextBox.Text = mpStringManager.GetString("BatteryLevelControlBatteryEmpty");
                        // The first frame in the strip.
                        mBatteryLocation.X = 0;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                    case BatteryLevel.NotPresent:
                    {
                        // Not present shows no text and does no resource lookup, but still shows
                        // frame 14.
                        mpLevelTextBox.Text = "";
                        mBatteryLocation.X = mBatterySize.Width * 14;
                        Rectangle lRectangle = new Rectangle(mBatteryLocation.X, mBatteryLocation.Y, mBatterySize.Width, mBatterySize.Height);
                        mpBatteryPictureBox.Image = mpMainImage.Clone(lRectangle, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                        break;
                    }

                }
            }
        }

        #endregion

        #region Private Method

        Bitmap GetGrayBitmap(Bitmap ppBitmap)
        {
            Bitmap lBitmap = new Bitmap(ppBitmap.Width, ppBitmap.Height);

            for (int j = 0; j < ppBitmap.Width; ++j)
            {
                for (int i = 0; i < ppBitmap.Height; ++i)
                {
                    Color lColor = ppBitmap.GetPixel(j, i);
                    int lAlpha = Convert.ToInt32(lColor.A);
                    int lR = Convert.ToInt32(ppBitmap.GetPixel(j, i).R);
                    int lG = Convert.ToInt32(ppBitmap.GetPixel(j, i).G);
                    int lB = Convert.ToInt32(ppBitmap.GetPixel(j, i).B);
                    int lGrey = Convert.ToInt32((lG * .59) + (lR * .30) + (lB * .11));

                    if (lGrey < 215)
                    {
                        lGrey += 35;
                    }
                    Color lColor2 = Color.FromArgb(lAlpha, lGrey, lGrey, lGrey);
                    lBitmap.SetPixel(j, i, lColor2);
                }
            }
            return lBitmap;
        }

        #endregion

        #region IDisposable Members

        void Dispose()
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Places the 22 x 22 icon at the left and the centred label at (26, 1), 4 pixels to the
        /// right of the icon, inside a 99 x 22 control. The label is ReadOnly, so the user cannot
        /// change the level text.
        /// </summary>
        void InitializeComponent()
        {
            this.mpBatteryPictureBox = new System.Windows.Forms.PictureBox();
            this.mpLevelTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.mpBatteryPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mpBatteryPictureBox
            // 
            this.mpBatteryPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.mpBatteryPictureBox.Location = new System.Drawing.Point(0, 0);
            this.mpBatteryPictureBox.MinimumSize = new System.Drawing.Size(22, 22);
            this.mpBatteryPictureBox.Name = "mpBatteryPictureBox";
            this.mpBatteryPictureBox.Size = new System.Drawing.Size(22, 22);
            this.mpBatteryPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.mpBatteryPictureBox.TabIndex = 0;
            this.mpBatteryPictureBox.TabStop = false;
            // 
            // mpLevelTextBox
            // 
            this.mpLevelTextBox.Location = new System.Drawing.Point(26, 1);
            this.mpLevelTextBox.Name = "mpLevelTextBox";
            this.mpLevelTextBox.ReadOnly = true;
            this.mpLevelTextBox.Size = new System.Drawing.Size(71, 20);
            this.mpLevelTextBox.TabIndex = 1;
            this.mpLevelTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // BatteryLevelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpLevelTextBox);
            this.Controls.Add(this.mpBatteryPictureBox);
            this.MinimumSize = new System.Drawing.Size(22, 22);
            this.Name = "BatteryLevelControl";
            this.Size = new System.Drawing.Size(99, 22);
            ((System.ComponentModel.ISupportInitialize)(this.mpBatteryPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// On an explicit dispose, the designer container is released first, and the finally block
        /// makes sure the base control is still disposed if that step throws. Finalizer calls skip
        /// the container and only pass false to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            else
                base.Dispose(false);
        }
    }
}
