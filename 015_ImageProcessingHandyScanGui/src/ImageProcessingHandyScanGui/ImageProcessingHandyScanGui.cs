namespace ImageProcessingHandyScanGui
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Resources;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;
    using System.ComponentModel;

    using System.Drawing.Imaging;
    using System.Data;
    using System.Text;

    using ProcessGui;

    using ImageDisplay;

    using XPExplorerBar;


    // this enum contains different laser point types
    // (a point is under exposed, reliable or saturated)
    enum ViewPoints
    {
        UnderExposed,
        Reliable,
        Saturated,
        All
    }

    // user control which allows the user to check
    // the handy scan sensor configuration
    public partial class ImageProcessingHandyScanGuiSensorConfigurationControl : UserControl
    {
        public event ParametersChangedDelegate ParametersChanged
        { [MethodImpl(MethodImplOptions.Synchronized)]
            add
            { this.mpParametersChanged = (ParametersChangedDelegate)(Delegate)Delegate.Combine((Delegate)this.mpParametersChanged, (Delegate)value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            { this.mpParametersChanged = (ParametersChangedDelegate)(Delegate)Delegate.Remove((Delegate)this.mpParametersChanged, (Delegate)value); }
        }

        [SpecialName]
        protected void raise_ParametersChanged()
        {
            ParametersChangedDelegate handler = this.mpParametersChanged;
            if (handler != null)
            {
                handler();
            }
        }

        private ParametersChangedDelegate mpParametersChanged;
        private ResourceManager mpResourceManager;
        private bool mShowUnderExposedLaserPoints;
        private bool mShowSaturatedLaserPoints;
        private bool mShowReliableLaserPoints;
        private bool mOptimizingParameters;
        private bool mPressSensorTrigger;
        private int mProcessDoneCount;
        private float mHorizontalMinimum;
        private float mHorizontalOptimum;
        private float mHorizontalMaximum;
        private float mVerticalMinimum;
        private float mVerticalOptimum;
        private int mUnderExposedStatistic;
        private int mSaturatedStatistic;
        private int mReliableStatistic;
        private int mUndetectedStatistic;
        private float mUnderExposedStatistic1;
        private float mSaturatedStatistic1;
        private float mReliableStatistic1;
        private float mUndetectedStatistc1;
        private float mUnderExposedStatistic2;
        private float mSaturatedStatistic2;
        private float mReliableStatistic2;
        private float mUndetectedStatistc2;
        private float mReliableValue;
        private float mLastReliableValue;

        private unsafe ImageProcessingHandyScan* mpProcess;
        private unsafe PixelList* mpPixelListCamera0;
        private unsafe PixelList* mpPixelListCamera1;
        private unsafe PixelList* mpPixelList;
        private SolidBrush mpBrush;
        private Point[] mBraquet;
        private Point[] mTriangle;
        private Font mpFontTitlePictureBox;
        private Font mpFontPictureBox;
        private Font mpFontMeter;
        private PictureBox mpDetectedMeterPictureBox;
        private GroupBox mpLaserLinesGroupBox;
        private PictureBox mpLaserLinesPictureBox;
        private Label mpPressSensorTriggerLabel;
        private Timer mpProcessDoneTimer;
        private ContextMenu mpViewPointContextMenu;
        private MenuItem mpViewUnderExposedPointsMenuItem;
        private MenuItem mpViewReliablePointsMenuItem;
        private MenuItem mpViewSaturatedPointsMenuItem;
        private PictureBox mpReliableMeterPictureBox;
        private IContainer components;


        public unsafe ImageProcessingHandyScanGuiSensorConfigurationControl()
        {
            this.mpResourceManager = null;

            // TEMP default values
            this.mShowUnderExposedLaserPoints = true;
            this.mShowSaturatedLaserPoints = true;
            this.mShowReliableLaserPoints = true;
            this.mOptimizingParameters = false;
            this.mPressSensorTrigger = false;
            this.mHorizontalMinimum = (float)0.35;
            this.mHorizontalOptimum = (float)0.5;
            this.mHorizontalMaximum = (float)0.65;
            this.mVerticalMinimum = (float)0.55;
            this.mVerticalOptimum = (float)0.95;
            this.mUnderExposedStatistic = 0;
            this.mSaturatedStatistic = 0;
            this.mReliableStatistic = 0;
            this.mUndetectedStatistic = 0;
            this.mUnderExposedStatistic1 = (float)0.0;
            this.mSaturatedStatistic1 = (float)0.0;
            this.mReliableStatistic1 = (float)0.0;
            this.mUnderExposedStatistic2 = (float)0.0;
            this.mSaturatedStatistic2 = (float)0.0;
            this.mReliableStatistic2 = (float)0.0;
            this.mReliableValue = (float)0.0;
            this.mLastReliableValue = (float)0.0;

            bool succeed = false;

            // try
            try
            {
                this.SetHorizontalMeterIdentifierPosition((float)0.35, (float)0.5, (float)0.65);
                this.SetVerticalMeterIdentifierPosition((float)0.55, (float)0.95);


                // construct the braquets and triangles used to draw the meters
                this.mBraquet = new Point[8];
                this.mTriangle = new Point[3];

                // create the user interface
                this.InitializeComponent();

                // load the text message switcher
                this.mpResourceManager = new System.Resources.ResourceManager("ImageProcessingHandyScanGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());

                // create the point lists (to contain the points generated by each camera)
                this.mpPixelListCamera0 = (PixelList*)null;
                this.mpPixelListCamera1 = (PixelList*)null;

                // TEMP
                PixelList* pixelListCamera0 = (PixelList*)Module1.@new((uint)sizeof(PixelList));
                bool constructedCamera0 = false;
                try
                {
                    if (pixelListCamera0 != null)
                    {
                        (*pixelListCamera0).mLineCoordinates[0].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[1].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[2].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[3].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[4].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[5].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[6].mIsDetected = false;
                        (*pixelListCamera0).mLineCoordinates[7].mIsDetected = false;
                        (*pixelListCamera0).Generate(3, (uint)0, (uint)0);
                    }
                    constructedCamera0 = true;
                }
                finally
                {
                    if (!constructedCamera0)
                    {
                        Module1.delete(pixelListCamera0);
                    }
                }
                this.mpPixelListCamera0 = pixelListCamera0;

                // TEMP
                PixelList* pixelListCamera1 = (PixelList*)Module1.@new((uint)sizeof(PixelList));
                bool constructedCamera1 = false;
                try
                {
                    if (pixelListCamera1 != null)
                    {
                        (*pixelListCamera1).mLineCoordinates[0].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[1].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[2].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[3].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[4].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[5].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[6].mIsDetected = false;
                        (*pixelListCamera1).mLineCoordinates[7].mIsDetected = false;
                        (*pixelListCamera1).Generate(3, (uint)0, (uint)0);
                    }
                    constructedCamera1 = true;
                }
                finally
                {
                    if (!constructedCamera1)
                    {
                        Module1.delete(pixelListCamera1);
                    }
                }
                this.mpPixelListCamera1 = pixelListCamera1;

                // create the paintbrush
                Color color;
                color = Color.FromArgb(255, 0, 0);
                this.mpBrush = new SolidBrush(color);

                // create the fonts
                this.mpFontTitlePictureBox = new Font("Microsoft Sans Serif", (float)15.25, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                this.mpFontPictureBox = new Font("Microsoft Sans Serif", (float)10.25, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                this.mpFontMeter = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

                // generate the pixel list for camera #0
                // TEMP 
                (*this.mpPixelListCamera0).Generate(3);

                // generate the pixel list for camera #1
                // TEMP 
                (*this.mpPixelListCamera1).Generate(3);

                // start the tny
                this.mpProcessDoneTimer.Start();

                // if we get there, we've "tried" all the previous statements
                // and they all succeed (if exceptions have been thrown, we never get there)
                succeed = true;
            }
            finally // no catch here.
            {
                if (!succeed)
                {
                    base.Dispose(true);
                }
            }
        }

        // destructor
        private unsafe void Free()
        {
            // free memory
            if (this.mpBrush != null)
            {
                this.mpBrush.Dispose();
            }
            if (this.mpPixelListCamera0 != null)
            {
                // TEMP 
                (*this.mpPixelListCamera0).Reset();
		        // pointer deallocation :
		        Module1.delete(this.mpPixelListCamera0);
                this.mpPixelListCamera0 = (PixelList*)null;
            }
            if (this.mpPixelListCamera1 != null)
            {
                // TEMP 
                (*this.mpPixelListCamera1).Reset();
		        // pointer deallocation :
		        Module1.delete(this.mpPixelListCamera1);
                this.mpPixelListCamera1 = (PixelList*)null;
            }
            this.mpProcessDoneTimer.Stop();
            this.mpProcess = (ImageProcessingHandyScan*)null;
            this.mBraquet = null;
            this.mTriangle = null;
            
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        // destructor
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // free memory
                    this.Free();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // attach a process
        public unsafe void AttachProcess(ImageProcessingHandyScan* ppProcess)
        {
            this.mpProcess = ppProcess;
        }

        // update the status
        public void UpdateStatus(string ppStatus)
        {
        }

        // update the interface
        public void UpdateInterface()
        {
        }

        // update the parameters
        public void UpdateParameters()
        {
        }

        // reset the results
        public void ResetResults()
        {
        }

        // get laser points statistics
        public unsafe void GetLaserStatistics(int* prReliable, int* prUnderExposed, int* prSaturated, int* prUndetected)
        {
            *prUnderExposed = this.mUnderExposedStatistic;
            *prReliable = this.mReliableStatistic;
            *prSaturated = this.mSaturatedStatistic;
            *prUndetected = this.mUndetectedStatistic;
        }

        // set horizontal meter's identifiers
        // must be values between 0.0f and 1.0f
        // must respect the inequality pMinimum < pOptimum < pMaximum
        public void SetHorizontalMeterIdentifierPosition(float pMinimum, float pOptimum, float pMaximum)
        {
            if ((pMinimum < pOptimum) && (pOptimum < pMaximum) &&
                    (0.0 <= pMinimum) && (pMinimum <= 1.0f) &&
                    (0.0 <= pOptimum) && (pOptimum <= 1.0f) &&
                    (0.0 <= pMaximum) && (pMaximum <= 1.0f))
            {
                // verify the value
                if (((double)pOptimum - (double)pMinimum) < 0.1)
                {
                    // private variable
                    this.mHorizontalMinimum = (float)(pOptimum - 0.1);
                }
                else
                {
                    // private variable
                    this.mHorizontalMinimum = pMinimum;
                }
                // private variable
                this.mHorizontalOptimum = pOptimum;
                if (((double)pMaximum - (double)pOptimum) < 0.1)
                {
                    // private variable
                    this.mHorizontalMaximum = (float)(pOptimum + 0.1);
                }
                else
                {
                    // private variable
                    this.mHorizontalMaximum = pMaximum;
                }
            }
        }

        // set vertical meter's identifiers
        // must be values between 0.0f and 1.0f
        // must respect the inequality pMinimum < pOptimum
        public void SetVerticalMeterIdentifierPosition(float pMinimum, float pOptimum)
        {
            if ((pMinimum < pOptimum) &&
                    (0.0 <= pMinimum) && (pMinimum <= 1.0f) &&
                    (0.0 <= pOptimum) && (pOptimum <= 1.0f))
            {
                // verify the value
                if (((double)pOptimum - (double)pMinimum) < 0.1)
                {
                    // private variable
                    this.mVerticalMinimum = (float)(pOptimum - 0.1);
                }
                else
                {
                    // private variable
                    this.mVerticalMinimum = pMinimum;
                }
                // private variable
                this.mVerticalOptimum = pOptimum;
            }
        }


        // enable the 'optimizing process parameters' message
        public void EnableOptimizingParametersMessage()
        {
            // enable the paintbrush
            this.mOptimizingParameters = true;

            // draw the window
            this.mpLaserLinesPictureBox.Invalidate();
        }

        // disable the 'optimizing process parameters' message
        public void DisableOptimizingParametersMessage()
        {
            // disable the paintbrush
            this.mOptimizingParameters = false;

            // draw the window
            this.mpLaserLinesPictureBox.Invalidate();
        }


        // update statistics
        private void UpdateStatistics(int pReliable, int pUnderExposed, int pSaturated, int pUndetected)
        {
            this.mReliableStatistic = pReliable;
            this.mUnderExposedStatistic = pUnderExposed;
            this.mSaturatedStatistic = pSaturated;
            this.mUndetectedStatistic = pUndetected;
        }

        // view laser points (this can be chosen through the context menu)
        private void ViewPoints(ViewPoints pViewPoints)
        {
            bool state = true;

            // enable / disable the desired view
            switch (pViewPoints)
            {
                case global::ImageProcessingHandyScanGui.ViewPoints.Reliable:
                    if (this.mpViewReliablePointsMenuItem.Checked == state)
                    {
                        this.mpViewReliablePointsMenuItem.Checked = false;
                        this.mShowReliableLaserPoints = false;
                    }
                    else
                    {
                        this.mpViewReliablePointsMenuItem.Checked = true;
                        this.mShowReliableLaserPoints = true;
                    }
                    break;
                case global::ImageProcessingHandyScanGui.ViewPoints.Saturated:
                    if (this.mpViewSaturatedPointsMenuItem.Checked == state)
                    {
                        this.mpViewSaturatedPointsMenuItem.Checked = false;
                        this.mShowSaturatedLaserPoints = false;
                    }
                    else
                    {
                        this.mpViewSaturatedPointsMenuItem.Checked = true;
                        this.mShowSaturatedLaserPoints = true;
                    }
                    break;
                case global::ImageProcessingHandyScanGui.ViewPoints.UnderExposed:
                    if (this.mpViewUnderExposedPointsMenuItem.Checked == state)
                    {
                        this.mpViewUnderExposedPointsMenuItem.Checked = false;
                        this.mShowUnderExposedLaserPoints = false;
                    }
                    else
                    {
                        this.mpViewUnderExposedPointsMenuItem.Checked = true;
                        this.mShowUnderExposedLaserPoints = true;
                    }
                    break;
                default:
                    this.mpViewReliablePointsMenuItem.Checked = true;
                    this.mShowReliableLaserPoints = true;
                    this.mpViewUnderExposedPointsMenuItem.Checked = true;
                    this.mShowUnderExposedLaserPoints = true;
                    this.mpViewSaturatedPointsMenuItem.Checked = true;
                    this.mShowSaturatedLaserPoints = true;
                    break;
            }
        }

        // compute the value to display in the reliable meter window
        // more intelligent that the other meters because this meter tends to stick while
        // the others are correct, this is due to rounding errors and to the fact that debug
        // and release versions are slightly different
        private void EvaluateReliableValue()
        {
            float saturated;
            float underExposed;

            // compute statistics
            this.mReliableValue = (float)(((double)this.mReliableStatistic2 + this.mReliableStatistic1) * 0.5);
            underExposed = (float)(((double)this.mUnderExposedStatistic2 + this.mUnderExposedStatistic1) * 0.5);
            saturated = (float)(((double)this.mSaturatedStatistic2 + this.mSaturatedStatistic1) * 0.5);

            // compute the value to display in the reliable meter window
            if ((this.mReliableValue > 0.0) && (underExposed > 0.0) && (saturated > 0.0))
            {
                if (underExposed > saturated)
                {
                    this.mReliableValue = (float)(0.5 - (underExposed / (double)this.mReliableValue) * 0.5);
                }
                else
                {
                    this.mReliableValue = (float)((saturated / (double)this.mReliableValue) * 0.5 + 0.5);
                }
            }
            else
            {
                this.mReliableValue = 0.0f;
            }
        }

        private void mpViewSaturatedPointsMenuItem_Click(object sender, EventArgs e)
        {
            this.ViewPoints(global::ImageProcessingHandyScanGui.ViewPoints.Saturated);
        }
        
        private void mpViewUnderExposedPointsMenuItem_Click(object sender, EventArgs e)
        {
            this.ViewPoints(global::ImageProcessingHandyScanGui.ViewPoints.UnderExposed);
        }
        
        private void mpViewReliablePointsMenuItem_Click(object sender, EventArgs e)
        {
            this.ViewPoints(global::ImageProcessingHandyScanGui.ViewPoints.Reliable);
        }

        private void mpReliableMeterPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // color blend
            ColorBlend myblend;

            // graphics
            Graphics mygraphics;
            mygraphics = e.Graphics;

            // linear gradient brush
            LinearGradientBrush mylinearbrush;

            bool isNull;
            isNull = true;

            // create a linear gradient brush
            // (use the two colors gray and gray, but later a symmetrical color blend
            // will be created with as many colors as desired)
            mylinearbrush = new LinearGradientBrush(this.mpReliableMeterPictureBox.ClientRectangle, Color.Gray, Color.Gray, (float)0.0, false);

            // define a color blend
            myblend = new ColorBlend(7);

            // locations of the colors along the gradient
            myblend.Positions[0] = (float)0.0;
            myblend.Positions[1] = (float)(this.mHorizontalMinimum - 0.1);
            myblend.Positions[2] = (float)(this.mHorizontalMinimum + 0.1);
            myblend.Positions[3] = this.mHorizontalOptimum;
            myblend.Positions[4] = (float)(this.mHorizontalMaximum - 0.1);
            myblend.Positions[5] = (float)(this.mHorizontalMaximum + 0.1);
            myblend.Positions[6] = (float)1.0;

            // colors along the gradient
            myblend.Colors[0] = Color.Gray;
            myblend.Colors[1] = Color.Gray;
            myblend.Colors[2] = Color.Yellow;
            myblend.Colors[3] = Color.Yellow;
            myblend.Colors[4] = Color.Yellow;
            myblend.Colors[5] = Color.Red;
            myblend.Colors[6] = Color.Red;

            // apply color blend to the linear gradient brush
            mylinearbrush.InterpolationColors = myblend;

            // draw rectangle filled with the linear gradient brush
            mygraphics.FillRectangle(mylinearbrush, this.mpReliableMeterPictureBox.ClientRectangle);

            // compute the reliable value so that the reliable meter works smoothly
            this.EvaluateReliableValue();

            // paintbrush color
            this.mpBrush.Color = System.Drawing.SystemColors.Control;

            // white or aqua, depending of whether the sensor head detects/does not detect the object
            if (this.mReliableValue > 0.0)
            {
                if (this.mReliableValue > 0.001)
                {
                    // detected => draw rectangle filled with the dialog control color
                    mygraphics.FillRectangle(mpBrush, (float)(this.mpReliableMeterPictureBox.Width * this.mReliableValue), 8, (float)(this.mpReliableMeterPictureBox.Width * (1.0 - this.mReliableValue)), (float)(this.mpReliableMeterPictureBox.Height - 16.0));

                    // memorize the last reliable value because in the 0-0.001 range the meter sticks
                    // (in the real one it tends to move toward the left -meaning camera's saturation-)
                    this.mLastReliableValue = this.mReliableValue;
                }
                else
                {
                    // detected => draw rectangle filled with the dialog control color
                    mygraphics.FillRectangle(mpBrush, (float)(this.mpReliableMeterPictureBox.Width * this.mLastReliableValue), 8, (float)(this.mpReliableMeterPictureBox.Width * (1.0 - this.mLastReliableValue)), (float)(this.mpReliableMeterPictureBox.Height - 16.0));
                }
            }
            else
            {
                // not detected => draw rectangle filled with the dialog control color
                mygraphics.FillRectangle(mpBrush, (float)0, (float)8, (float)this.mpReliableMeterPictureBox.Width, (float)(this.mpReliableMeterPictureBox.Height - 16.0));
                isNull = false;
            }

            // draw a top gray rad filled rectangle
            mygraphics.FillRectangle(this.mpBrush, 0, 0, this.mpReliableMeterPictureBox.Width, 8);
            mygraphics.FillRectangle(this.mpBrush, 0, this.mpReliableMeterPictureBox.Height - 9, this.mpReliableMeterPictureBox.Width, 9);

            // gray pen
            this.mpBrush.Color = Color.DarkGray;
            Pen mypen = new Pen(this.mpBrush);

            // draw a gray border rectangle
            mygraphics.DrawRectangle(mypen, 0, 8, this.mpReliableMeterPictureBox.Width - 1, this.mpReliableMeterPictureBox.Height - 17);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define triangle 1
            this.mTriangle[0] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum - 4), 0);
            this.mTriangle[1] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum + 4), 0);
            this.mTriangle[2] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum), 8);

            // draw triangle 1
            mygraphics.FillPolygon(mpBrush, this.mTriangle);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define triangle 2
            this.mTriangle[0] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum - 4), this.mpReliableMeterPictureBox.Height);
            this.mTriangle[1] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum + 4), this.mpReliableMeterPictureBox.Height);
            this.mTriangle[2] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum), this.mpReliableMeterPictureBox.Height - 9);

            // draw triangle 2
            mygraphics.FillPolygon(mpBrush, this.mTriangle);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define braquet 1
            this.mBraquet[0] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum), 0);
            this.mBraquet[1] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 8), 0);
            this.mBraquet[2] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 8), 4);
            this.mBraquet[3] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 3), 4);
            this.mBraquet[4] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 3), this.mpReliableMeterPictureBox.Height - 4);
            this.mBraquet[5] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 8), this.mpReliableMeterPictureBox.Height - 4);
            this.mBraquet[6] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum + 8), this.mpReliableMeterPictureBox.Height);
            this.mBraquet[7] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMinimum), this.mpReliableMeterPictureBox.Height);

            // draw braquet 1
            mygraphics.FillPolygon(mpBrush, this.mBraquet);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define braquet 2
            this.mBraquet[0] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum), 0);
            this.mBraquet[1] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum + 8), 0);
            this.mBraquet[2] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum + 8), this.mpReliableMeterPictureBox.Height);
            this.mBraquet[3] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum), this.mpReliableMeterPictureBox.Height);
            this.mBraquet[4] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum), this.mpReliableMeterPictureBox.Height - 4);
            this.mBraquet[5] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum + 5), this.mpReliableMeterPictureBox.Height - 4);
            this.mBraquet[6] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum + 5), 4);
            this.mBraquet[7] = new Point((int)(this.mpReliableMeterPictureBox.Width * this.mHorizontalMaximum), 4);

            // draw braquet 2
            mygraphics.FillPolygon(mpBrush, this.mBraquet);

            // brush color
            this.mpBrush.Color = Color.Black;

            // draw messages
            mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlReliable"), this.mpFontMeter, mpBrush, (float)(this.mpReliableMeterPictureBox.Width * this.mHorizontalOptimum - 22), (float)(this.mpReliableMeterPictureBox.Height / 2 - 7));
            mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlSaturated"), this.mpFontMeter, mpBrush, (float)(this.mpReliableMeterPictureBox.Width - 56), (float)(this.mpReliableMeterPictureBox.Height / 2 - 7));
            if (isNull == true)
            {
                this.mpBrush.Color = Color.White;
            }
            mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlUnderExposed"), this.mpFontMeter, mpBrush, (float)4, (float)(this.mpReliableMeterPictureBox.Height / 2 - 7));
        }

        private void mpDetectedMeterPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // color blend
            ColorBlend myblend;

            // graphics
            Graphics mygraphics;
            mygraphics = e.Graphics;

            // linear gradient brush
            LinearGradientBrush mylinearbrush;

            // create a linear gradient brush
            // (use the two colors gray and gray, but later a symmetrical color blend
            // will be created with as many colors as desired)
            mylinearbrush = new LinearGradientBrush(this.mpDetectedMeterPictureBox.ClientRectangle, Color.Gray, Color.Gray, (float)270.0, false);

            // define a color blend
            myblend = new ColorBlend(4);

            // locations of the colors along the gradient
            myblend.Positions[0] = (float)0.0;
            myblend.Positions[1] = (float)(this.mVerticalMinimum - 0.1);
            myblend.Positions[2] = (float)(this.mVerticalMinimum + 0.1);
            myblend.Positions[3] = (float)1.0;

            // colors along the gradient
            myblend.Colors[0] = Color.Gray;
            myblend.Colors[1] = Color.Gray;
            myblend.Colors[2] = Color.Yellow;
            myblend.Colors[3] = Color.Yellow;

            // apply color blend to the linear gradient brush
            mylinearbrush.InterpolationColors = myblend;

            // draw rectangle filled with the linear gradient brush
            mygraphics.FillRectangle(mylinearbrush, this.mpDetectedMeterPictureBox.ClientRectangle);

            float detected;
            detected = (float)(((double)this.mUndetectedStatistc2 + this.mUndetectedStatistc1) * 0.5);

            // paintbrush color
            this.mpBrush.Color = System.Drawing.SystemColors.Control;

            // white or aqua, depending of whether the sensor head detects/does not detect the object
            if ((detected <= 0.98) && (detected > 0.001))
            {
                // detected => draw rectangle filled with the dialog control color
                mygraphics.FillRectangle(mpBrush, 8, 0, (float)(this.mpDetectedMeterPictureBox.Width - 16), (float)(this.mpDetectedMeterPictureBox.Height * detected));
            }
            else
            {
                // not detected => draw rectangle filled with the dialog control color
                mygraphics.FillRectangle(mpBrush, 8, 0, (float)(this.mpDetectedMeterPictureBox.Width - 16), (float)(this.mpDetectedMeterPictureBox.Height));
            }

            // draw a top gray rad filled rectangle
            mygraphics.FillRectangle(this.mpBrush, 0, 0, 8, this.mpDetectedMeterPictureBox.Height);
            mygraphics.FillRectangle(this.mpBrush, this.mpDetectedMeterPictureBox.Width - 9, 0, 9, this.mpDetectedMeterPictureBox.Height);

            // border color
            this.mpBrush.Color = Color.DarkGray;
            Pen mypen = new Pen(this.mpBrush);

            // draw a gray border rectangle
            mygraphics.DrawRectangle(mypen, 8, 0, this.mpDetectedMeterPictureBox.Width - 17, this.mpDetectedMeterPictureBox.Height - 1);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define triangle 1
            this.mTriangle[0] = new Point((int)(0), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum)));
            this.mTriangle[1] = new Point((int)(0), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum) + 8));
            this.mTriangle[2] = new Point((int)(8), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum) + 4));

            // draw triangle 1
            mygraphics.FillPolygon(mpBrush, this.mTriangle);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define triangle 2
            this.mTriangle[0] = new Point((int)(this.mpDetectedMeterPictureBox.Width), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum)));
            this.mTriangle[1] = new Point((int)(this.mpDetectedMeterPictureBox.Width), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum) + 8));
            this.mTriangle[2] = new Point((int)(this.mpDetectedMeterPictureBox.Width - 9), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalOptimum) + 4));

            // draw triangle 2
            mygraphics.FillPolygon(mpBrush, this.mTriangle);

            // brush color
            this.mpBrush.Color = Color.Black;

            // define braquet 1
            this.mBraquet[0] = new Point((int)(0), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum)));
            this.mBraquet[1] = new Point((int)(4), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum)));
            this.mBraquet[2] = new Point((int)(4), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum) + 5));
            this.mBraquet[3] = new Point((int)(this.mpDetectedMeterPictureBox.Width - 4), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum) + 5));
            this.mBraquet[4] = new Point((int)(this.mpDetectedMeterPictureBox.Width - 4), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum)));
            this.mBraquet[5] = new Point((int)(this.mpDetectedMeterPictureBox.Width), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum)));
            this.mBraquet[6] = new Point((int)(this.mpDetectedMeterPictureBox.Width), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum) + 8));
            this.mBraquet[7] = new Point((int)(0), (int)(this.mpDetectedMeterPictureBox.Height * (1.0 - this.mVerticalMinimum) + 8));

            // draw braquet 1
            mygraphics.FillPolygon(mpBrush, this.mBraquet);

            // brush color
            this.mpBrush.Color = Color.White;

            // draw message
            mygraphics.TranslateTransform(0, this.mpDetectedMeterPictureBox.Height);
            mygraphics.RotateTransform(270);
            mygraphics.DrawString(this.mpResourceManager.GetString("SensorConfigurationControlDetected") + " : " + (1.0 - detected).ToString("0.0%"), this.mpFontMeter, this.mpBrush, 4, (float)(this.mpDetectedMeterPictureBox.Width / 2 - 7));
        }

        private void mpProcessDoneTimer_Tick(object sender, EventArgs e)
        {
#if DEBUG
            Trace.WriteLine("mpProcessDoneTimer_Tick begin");
#endif

            // TEMP
            int counter = this.mProcessDoneCount;
			if (counter == 3)
			{
				this.mPressSensorTrigger = true;
                
                // draw laser lines
                this.mpLaserLinesPictureBox.Invalidate();
            }
			else
			{
				this.mPressSensorTrigger = false;
                this.mProcessDoneCount = counter + 1;
            }

#if DEBUG
            Trace.WriteLine("mpProcessDoneTimer_Tick end");
#endif
        }

        // create the user interface
        private void InitializeComponent()
        {
            // UI design
            this.components = new System.ComponentModel.Container();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageProcessingHandyScanGuiSensorConfigurationControl));

            this.mpLaserLinesGroupBox = new GroupBox();
            this.mpReliableMeterPictureBox = new PictureBox();
            this.mpDetectedMeterPictureBox = new PictureBox();
            this.mpLaserLinesPictureBox = new PictureBox();
            this.mpViewPointContextMenu = new ContextMenu();
            this.mpViewUnderExposedPointsMenuItem = new MenuItem();
            this.mpViewReliablePointsMenuItem = new MenuItem();
            this.mpViewSaturatedPointsMenuItem = new MenuItem();
            this.mpProcessDoneTimer = new Timer(this.components);
            this.mpPressSensorTriggerLabel = new Label();

            this.mpLaserLinesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpReliableMeterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpDetectedMeterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLaserLinesPictureBox)).BeginInit();
            this.SuspendLayout();

            // 
            // mpLaserLinesGroupBox
            // 

            this.mpLaserLinesGroupBox.AccessibleDescription = null;
            this.mpLaserLinesGroupBox.AccessibleName = null;
            resources.ApplyResources(this.mpLaserLinesGroupBox, "mpLaserLinesGroupBox");
            this.mpLaserLinesGroupBox.BackgroundImage = null;
            this.mpLaserLinesGroupBox.Controls.Add(this.mpReliableMeterPictureBox);
            this.mpLaserLinesGroupBox.Controls.Add(this.mpDetectedMeterPictureBox);
            this.mpLaserLinesGroupBox.Controls.Add(this.mpLaserLinesPictureBox);
            this.mpLaserLinesGroupBox.Font = null;
            this.mpLaserLinesGroupBox.Name = "mpLaserLinesGroupBox";
            this.mpLaserLinesGroupBox.TabStop = false;

            // 
            // mpReliableMeterPictureBox
            // 

            this.mpReliableMeterPictureBox.AccessibleDescription = null;
            this.mpReliableMeterPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpReliableMeterPictureBox, "mpReliableMeterPictureBox");
	        MenuItem[] tmpMenuItemArray=new MenuItem[3];
			tmpMenuItemArray[0]=this.mpViewUnderExposedPointsMenuItem;
			tmpMenuItemArray[1]=this.mpViewReliablePointsMenuItem;
			tmpMenuItemArray[2]=this.mpViewSaturatedPointsMenuItem; 

	        Color tmpAquaColor=Color.Aqua;
            this.mpReliableMeterPictureBox.BackColor = tmpAquaColor;
            this.mpReliableMeterPictureBox.BackgroundImage = null;
            this.mpReliableMeterPictureBox.Font = null;
            this.mpReliableMeterPictureBox.ImageLocation = null;
            this.mpReliableMeterPictureBox.Name = "mpReliableMeterPictureBox";
            this.mpReliableMeterPictureBox.TabStop = false;
            this.mpReliableMeterPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpReliableMeterPictureBox_Paint);
            
            // 
            // mpDetectedMeterPictureBox
            // 

            this.mpDetectedMeterPictureBox.AccessibleDescription = null;
            this.mpDetectedMeterPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpDetectedMeterPictureBox, "mpDetectedMeterPictureBox");

	        Color tmpAquaColor2=Color.Aqua;
            this.mpDetectedMeterPictureBox.BackColor = tmpAquaColor2;
            this.mpDetectedMeterPictureBox.BackgroundImage = null;
            this.mpDetectedMeterPictureBox.Font = null;
            this.mpDetectedMeterPictureBox.ImageLocation = null;
            this.mpDetectedMeterPictureBox.Name = "mpDetectedMeterPictureBox";
            this.mpDetectedMeterPictureBox.TabStop = false;
            this.mpDetectedMeterPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpDetectedMeterPictureBox_Paint);
            
            // 
            // mpLaserLinesPictureBox
            // 
            
            this.mpLaserLinesPictureBox.AccessibleDescription = null;
            this.mpLaserLinesPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpLaserLinesPictureBox, "mpLaserLinesPictureBox");
            
	        Color tmpBlackColor=Color.Black;
	        this.mpLaserLinesPictureBox.BackColor = tmpBlackColor;
            this.mpLaserLinesPictureBox.BackgroundImage = null;
            this.mpLaserLinesPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpLaserLinesPictureBox.ContextMenu = this.mpViewPointContextMenu;
            this.mpLaserLinesPictureBox.Font = null;
            this.mpLaserLinesPictureBox.ImageLocation = null;
            this.mpLaserLinesPictureBox.Name = "mpLaserLinesPictureBox";
            this.mpLaserLinesPictureBox.TabStop = false;
            this.mpLaserLinesPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpLaserLinesPictureBox_Paint);
            

            this.mpViewPointContextMenu.MenuItems.AddRange(tmpMenuItemArray);
            
            // 
            // mpViewPointContextMenu
            // 
            resources.ApplyResources(this.mpViewPointContextMenu, "mpViewPointContextMenu");
            
            // 
            // mpViewUnderExposedPointsMenuItem
            // 
            this.mpViewUnderExposedPointsMenuItem.Checked = true;
            resources.ApplyResources(this.mpViewUnderExposedPointsMenuItem, "mpViewUnderExposedPointsMenuItem");
            this.mpViewUnderExposedPointsMenuItem.Index = 0;
            this.mpViewUnderExposedPointsMenuItem.Click += new System.EventHandler(this.mpViewUnderExposedPointsMenuItem_Click);
            
            // 
            // mpViewReliablePointsMenuItem
            // 
            this.mpViewReliablePointsMenuItem.Checked = true;
            resources.ApplyResources(this.mpViewReliablePointsMenuItem, "mpViewReliablePointsMenuItem");
            this.mpViewReliablePointsMenuItem.Index = 1;
            this.mpViewReliablePointsMenuItem.Click += new System.EventHandler(this.mpViewReliablePointsMenuItem_Click);

            // 
            // mpViewSaturatedPointsMenuItem
            // 
            this.mpViewSaturatedPointsMenuItem.Checked = true;
            resources.ApplyResources(this.mpViewSaturatedPointsMenuItem, "mpViewSaturatedPointsMenuItem");
            this.mpViewSaturatedPointsMenuItem.Index = 2;
            this.mpViewSaturatedPointsMenuItem.Click += new System.EventHandler(this.mpViewSaturatedPointsMenuItem_Click);

            // 
            // mpProcessDoneTimer
            // 
            this.mpProcessDoneTimer.Interval = 750;
            this.mpProcessDoneTimer.Tick += new System.EventHandler(this.mpProcessDoneTimer_Tick);

            // 
            // mpPressSensorTriggerLabel
            // 
            this.mpPressSensorTriggerLabel.AccessibleDescription = null;
            this.mpPressSensorTriggerLabel.AccessibleName = null;
            resources.ApplyResources(this.mpPressSensorTriggerLabel, "mpPressSensorTriggerLabel");
            this.mpPressSensorTriggerLabel.Name = "mpPressSensorTriggerLabel";

            // 
            // ImageProcessingHandyScanGuiSensorConfigurationControl
            //            
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.mpPressSensorTriggerLabel);
            this.Controls.Add(this.mpLaserLinesGroupBox);
            this.Font = null;
            this.Name = "ImageProcessingHandyScanGuiSensorConfigurationControl";
            this.mpLaserLinesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mpReliableMeterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpDetectedMeterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLaserLinesPictureBox)).EndInit();
            this.ResumeLayout(false);

        }    
    }
}
