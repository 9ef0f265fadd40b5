/*
 * Shows a bitmap in a picture box and lets the user zoom with the wheel, a dragged rectangle or
 * context menu entries, pan with a middle-button drag or the scroll bars, and read the pixel under
 * the mouse. The view is held in two values, a zoom factor and the screen offset of the image
 * origin. SetZoom, the mouse handlers and the scroll bars change these values,
 * RefreshZoomAndPosition keeps them in bounds and syncs the scroll bars, and mpPictureBox_Paint
 * applies them as a Graphics transform. CalculateMinMaxZoom runs on resize so that the fit zoom
 * and the upper limit follow the panel size. A reentrant Mutex, exposed as Lock and Unlock, guards
 * the bitmap and view fields, and a shared 256-entry gray palette is rewritten for contrast and
 * brightness and assigned back to the bitmaps.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;

#endregion

namespace PhotoDisplay
{
    public partial class PhotoDisplayControl : UserControl
    {
        /// <summary>
        /// Raised at the end of every paint, including the early exit when no bitmap is loaded,
        /// where the flag is false. With a bitmap, it is raised while the mutex is held and the
        /// zoom and offset transform is still active, so handlers can draw in image pixel
        /// coordinates. When the flag is true, the transform also carries the extra scale by the
        /// subsampling ratio.
        /// </summary>
        public delegate void DisplayPaintCompletedDelegate(object sender, PaintEventArgs e, bool pUsingSubSampling);
        public event DisplayPaintCompletedDelegate DisplayPaintCompleted;

        /// <summary>
        /// Raised after the horizontal scroll bar has moved the X offset and the picture box has
        /// been repainted.
        /// </summary>
        public delegate void HorizontalScrollDelegate();
        public event HorizontalScrollDelegate HorizontalScroll;

        /// <summary>
        /// Raised after the vertical scroll bar has moved the Y offset and the picture box has been
        /// repainted.
        /// </summary>
        public delegate void VerticalScrollDelegate();
        public event VerticalScrollDelegate VerticalScroll;

        /// <summary>
        /// Coordinates are image pixels, not screen pixels, and are raised only when they fall
        /// inside the bitmap.
        /// </summary>
        public delegate void PictureClickDelegate(int pX, int pY, MouseButtons pButtons);
        public event PictureClickDelegate PictureClick;

        /// <summary>
        /// Same contract as PictureClick, but the pixel position is computed by truncation instead
        /// of rounding.
        /// </summary>
        public delegate void PictureDoubleClickDelegate(int pX, int pY, MouseButtons pButtons);
        public event PictureDoubleClickDelegate PictureDoubleClick;

        /// <summary>
        /// The handler returns the tip text and may write a new auto-pop delay through the pointer;
        /// the raise method returns null when nobody subscribed.
        /// </summary>
        public unsafe delegate String ToolTipNeededDelegate(int* prAutoPopDelay);
        public event ToolTipNeededDelegate ToolTipNeeded;

        /// <summary>
        /// Set to the PhotoDisplay.StringTable resources in the constructor; CreateContextMenuItem
        /// reads every menu label from it.
        /// </summary>
        private ResourceManager mpResourceManager = null;
        /// <summary>
        /// Set to the PhotoDisplay.ImageTable resources in the constructor.
        /// </summary>
        private ResourceManager mpImageManager;


        #region Attributes

        /// <summary>
        /// One value serves three purposes: the size divisor of the quick copy, the zoom threshold
        /// below which only the quick copy is painted, and the divisor in the maximum zoom.
        /// </summary>
        private int mSubSamplingRatio;
        /// <summary>
        /// Rewritten on each mouse move as "R, G, B" for the pixel under the cursor, and reset to
        /// "0, 0, 0" when the cursor is outside the accepted pixel range.
        /// </summary>
        private string mpRGBUnderMouse;
        /// <summary>
        /// The integer mean of R, G and B under the cursor, reset to "0" outside the image.
        /// </summary>
        private string mpGrayUnderMouse;
        /// <summary>
        /// Starts as "0 x 0" and is set to "-- x --" when the image is removed.
        /// </summary>
        private string mpImageSize;
        private bool mUseScrollBar;
        private bool mZoomEnabled;
        private bool mRectangleZoomEnabled;
        private bool mShowZoomValue;
        private bool mShowContextMenu;
        /// <summary>
        /// When true, a middle-button drag paints the quick subsampled copy instead of the full
        /// bitmap.
        /// </summary>
        private bool mUseSubSampling;
        /// <summary>
        /// True only while the last mouse move landed on a pixel in the accepted range; it gates
        /// wheel zoom and decides whether SetZoomFactor anchors on the cursor.
        /// </summary>
        private bool mMouseOver;
        private bool mShowGrayLevel;
        private bool mShowRGBValue;
        private bool mShowPixelCoordinate;
        private bool mShowSubSamplingMenu;
        private bool mShowFitZoom;
        private bool mShowContrastMenu;
        private bool mShowBrightnessMenu;
        private bool mAutoZoomFit;
        /// <summary>
        /// Kept in [-1, 1] by the Contrast setter and read by ApplyContrastBrightness.
        /// </summary>
        private float mContrast;
        /// <summary>
        /// Kept in [-1, 1] by the Brightness setter and read by ApplyContrastBrightness.
        /// </summary>
        private float mBrightness;
        private bool mShowBackgroundImage;
        /// <summary>
        /// Boxed int percentages, one context menu item each, in insertion order; duplicates are
        /// kept.
        /// </summary>
        private ArrayList mpZoomFactors;
        /// <summary>
        /// Caller-supplied items appended at the end of the context menu on every rebuild.
        /// </summary>
        private ArrayList mpAdditionalMenu;

        // For mutli-threading
        private Mutex mpUserInterfaceMutex;

        // The photo size
        private ValueType mpPhotoDimension;

        // The currently loaded bitmap
        private Bitmap mpBitmap;

        // The subsampled bitmap
        private Bitmap mpSubSampleBitmap;

        // For em drawing purposes
        private SolidBrush mpBrush;
        /// <summary>
        /// 7.5 point font shared by the zoom percentage and the image name overlays.
        /// </summary>
        private Font mpFont;

        // For contrast and brightness
        private ColorPalette mpGrayScalePalette;

        // The current zoom of the bitmap
        private float mCurrentZoom;

        // Minimal zoom
        private float mMinimumZoom;

        // Maximal Zoom
        private float mMaximumZoom;

        // Display offset Y
        private double mDisplayOffsetY;

        // Display offset X
        private double mDisplayOffsetX;

        // Mouse down status
        private bool mMouseDown;

        // Last Mouse position
        private int mLastMouseX;

        // Last Mouse position
        private int mLastMouseY;

        // Last picture position
        private int mpUnderMouseX;

        // Last picture position
        private int mpUnderMouseY;

        // In rectangle zoom
        private bool mRectangleZoom;

        // Save of mouse when down for rectangle zoom
        private int mRectangleZoomMouseX;

        // Save of mouse when down for rectangle zoom
        private int mRectangleZoomMouseY;

        /// <summary>
        /// Shown at the top right when ShowImageName is set and the name is not empty;
        /// RemoveDisplayedImage clears it together with the bitmap.
        /// </summary>
        private String mpImageName;
        /// <summary>
        /// Read only by the paint handler, so a change shows on the next repaint.
        /// </summary>
        private bool mShowImageName;

        #endregion

        #region Components

        /// <summary>
        /// Holds the picture box in cell (0,0), the vertical bar in (1,0) and the horizontal bar in
        /// (0,1); its size, not the picture box size, is what the zoom limits and scroll bar
        /// visibility compare against.
        /// </summary>
        private TableLayoutPanel mpTableLayoutPanel;
        /// <summary>
        /// All drawing happens in its Paint handler, and all mouse coordinates used for zoom and
        /// picking are relative to it.
        /// </summary>
        private PictureBox mpPictureBox;
        private VScrollBar mpVScrollBar;
        private HScrollBar mpHScrollBar;
        /// <summary>
        /// The strip that CreateContextMenuItem clears and refills; SetContextMenu can replace it
        /// with a caller's strip, which is then refilled on the next rebuild.
        /// </summary>
        private ContextMenuStrip mpContextMenuStrip;
        /// <summary>
        /// Points at the item made by the latest menu rebuild so that its click handler toggles the
        /// visible item.
        /// </summary>
        private ToolStripMenuItem mpSubSampleWhileMovingToolStripMenuItem;
        /// <summary>
        /// Created in the constructor outside the designer container, so Dispose releases it
        /// explicitly.
        /// </summary>
        private ToolTip mpImageToolTip;
        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private IContainer components;



        #endregion

        #region Event raising

        /// <summary>
        /// Each raise method copies the event into a local before the null test, so a handler
        /// removed between the test and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void raise_DisplayPaintCompleted(object sender, PaintEventArgs e, bool pUsingSubSampling)
        {
            DisplayPaintCompletedDelegate lHandler = DisplayPaintCompleted;
            if (lHandler != null)
            {
                lHandler(sender, e, pUsingSubSampling);
            }
        }

        protected void raise_HorizontalScroll()
        {
            HorizontalScrollDelegate lHandler = HorizontalScroll;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        protected void raise_VerticalScroll()
        {
            VerticalScrollDelegate lHandler = VerticalScroll;
            if (lHandler != null)
            {
                lHandler();
            }
        }

        protected void raise_PictureClick(int pX, int pY, MouseButtons pButtons)
        {
            PictureClickDelegate lHandler = PictureClick;
            if (lHandler != null)
            {
                lHandler(pX, pY, pButtons);
            }
        }

        protected void raise_PictureDoubleClick(int pX, int pY, MouseButtons pButtons)
        {
            PictureDoubleClickDelegate lHandler = PictureDoubleClick;
            if (lHandler != null)
            {
                lHandler(pX, pY, pButtons);
            }
        }

        /// <summary>
        /// Returns the first subscriber chain's result, or null when no handler is attached.
        /// </summary>
        protected unsafe String raise_ToolTipNeeded(int* prAutoPopDelay)
        {
            ToolTipNeededDelegate lHandler = ToolTipNeeded;
            if (lHandler != null)
            {
                return lHandler(prAutoPopDelay);
            }
            return null;
        }

        #endregion

        #region Properties
        /// <summary>
        /// How many times should we subsample the photo when zoom to fit or zooming < 100%
        /// </summary>
        [Description("Photo subsampling factor while moving")]
        [Category("Photo Display")]
        [DefaultValue(4)]
        public int SubSamplingRatio
        {
            get
            {
                return mSubSamplingRatio;
            }
            // Only stores the value; the cached quick copy is not rebuilt and the zoom limits are
            // not recomputed here, so the new ratio affects the draw threshold on the next paint
            // and the maximum zoom on the next resize.
            set
            {
                mSubSamplingRatio = value;
            }
        }

        [Category("Photo Display")]
        [DefaultValue(true)]
        [Description("Use Photo subsampling while moving")]
        public bool SubSampling
        {
            get
            {
                return mUseSubSampling;
            }
            // The menu check mark reads this field only when the context menu is rebuilt.
            set
            {
                mUseSubSampling = value;
            }
        }

        [Description("Show Subsampling option in context menu?")]
        [DefaultValue(true)]
        [Category("Photo Display")]
        public bool ShowSubSamplingMenu
        {
            get
            {
                return mShowSubSamplingMenu;
            }
            // Takes effect on the next context menu rebuild, triggered for example by the zoom
            // factor methods or the contrast and brightness menu setters.
            set
            {
                mShowSubSamplingMenu = value;
            }
        }

        [Category("Photo Display")]
        [DefaultValue(true)]
        [Description("Use Scrollbar")]
        public bool UseScrollBar
        {
            get
            {
                return mUseScrollBar;
            }
            // Read by RefreshZoomAndPosition; when false, both bars stay hidden but the offsets
            // are still clamped and centred as usual.
            set
            {
                mUseScrollBar = value;
            }
        }

        [Description("Enable Zoom Property ?")]
        [DefaultValue(true)]
        [Category("Photo Display")]
        public bool ZoomPropertyEnabled
        {
            get
            {
                return mZoomEnabled;
            }
            // When false, SetZoom ignores the requested zoom and snaps to the fit zoom, and the
            // next menu rebuild omits the zoom entries.
            set
            {
                mZoomEnabled = value;
            }
        }

        [Description("Show Fit Image option in context menu?")]
        [DefaultValue(true)]
        [Category("Photo Display")]
        public bool ShowFitImageMenu
        {
            get
            {
                return mShowFitZoom;
            }
            // Takes effect on the next context menu rebuild, and only while zooming is enabled.
            set
            {
                mShowFitZoom = value;
            }
        }

        [DefaultValue(true)]
        [Description("Enable Rectangle Zoom Property ?")]
        [Category("Photo Display")]
        public bool RectangleZoom
        {
            get
            {
                return mRectangleZoomEnabled;
            }
            // When false, MouseMove never updates the rectangle end point, so on left button up
            // both corners still equal the press point and no rectangle zoom takes place.
            set
            {
                mRectangleZoomEnabled = value;
            }
        }

        [Description("Show Zoom Value in upper left corner ?")]
        [DefaultValue(true)]
        [Category("Photo Display")]
        public bool ShowZoomValue
        {
            get
            {
                return mShowZoomValue;
            }
            // Read by the paint handler, together with the zoom-enabled flag.
            set
            {
                mShowZoomValue = value;
            }
        }


        [Category("Photo Display")]
        [DefaultValue(false)]
        [Description("Show Gray level in tool tip ?")]
        public bool ShowGrayLevel
        {
            get
            {
                return mShowGrayLevel;
            }
            set
            {
                mShowGrayLevel = value;
            }
        }

        [DefaultValue(false)]
        [Category("Photo Display")]
        [Description("Show RGB value in tool tip ?")]
        public bool ShowRGBValue
        {
            get
            {
                return mShowRGBValue;
            }
            set
            {
                mShowRGBValue = value;
            }
        }

        [Description("Show Pixel coordinate in tool tip ?")]
        [DefaultValue(false)]
        [Category("Photo Display")]
        public bool ShowPixelCorrdinate
        {
            get
            {
                return mShowPixelCoordinate;
            }
            set
            {
                mShowPixelCoordinate = value;
            }
        }

        [Category("Photo Display")]
        [DefaultValue(false)]
        [Description("Show Image name in upper right corner, if availaible?")]
        public bool ShowImageName
        {
            get
            {
                return mShowImageName;
            }
            set
            {
                mShowImageName = value;
            }
        }


        [Description("Show the context menu ?")]
        [Category("Photo Display")]
        [DefaultValue(true)]
        public bool ShowContextMenu
        {
            get
            {
                return mShowContextMenu;
            }
            // false installs an empty strip instead of null, so a right click opens nothing; true
            // puts the built strip back.
            set
            {
                mShowContextMenu = value;
                if (value == true)
                {
                    mpPictureBox.ContextMenuStrip = mpContextMenuStrip;
                }
                else
                {
                    mpPictureBox.ContextMenuStrip = new ContextMenuStrip();
                }
            }
        }

        [Category("Photo Display")]
        [Description("The current contrast parameters. Valid range is [-1,1]. Default is 0.")]
        [DefaultValue(0)]
        public float Contrast
        {
            get
            {
                return mContrast;
            }
            // Clamps to [-1, 1] in two steps: 2 gives a first value of 1 and a final value of 1,
            // -3 gives a first value of -3 and a final value of -1, and 0.4 passes through. The
            // palette is then rebuilt and the view repainted.
            set
            {
                float lMinValue;
                float lMaxValue;

                if (value > 1)
                    lMinValue = 1;
                else
                    lMinValue = value;
                if (lMinValue < -1)
                    lMaxValue = -1;
                else
                    if (value > 1)
                        lMaxValue = 1;
                    else
                        lMaxValue = value;

                mContrast = lMaxValue;
                ApplyContrastBrightness();

            }
        }

        [Description("The current brightness parameters. Valid range is [-1,1]. Default is 0.")]
        [Category("Photo Display")]
        [DefaultValue(0)]
        public float Brightness
        {
            get
            {
                return mBrightness;
            }
            // Same two-step clamp to [-1, 1] as Contrast, followed by a palette rebuild and a
            // repaint.
            set
            {
                float lMinValue;
                float lMaxValue;

                if (value > 1)
                    lMinValue = 1;
                else
                    lMinValue = value;
                if (lMinValue < -1)
                    lMaxValue = -1;
                else
                    if (value > 1)
                        lMaxValue = 1;
                    else
                        lMaxValue = value;

                mBrightness = lMaxValue;
                ApplyContrastBrightness();

            }
        }


        [Description("Show contrast onption in menu?")]
        [Category("Photo Display")]
        [DefaultValue(false)]
        public bool ShowContrastMenu
        {
            get
            {
                return mShowContrastMenu;
            }
            // Rebuilds the context menu at once so the contrast submenu appears or disappears.
            set
            {
                mShowContrastMenu = value;
                CreateContextMenuItem();
            }
        }

        [Description("Show Brightness onption in menu?")]
        [Category("Photo Display")]
        [DefaultValue(false)]
        public bool ShowBrightnessMenu
        {
            get
            {
                return mShowBrightnessMenu;
            }
            // Rebuilds the context menu at once so the brightness submenu appears or disappears.
            set
            {
                mShowBrightnessMenu = value;
                CreateContextMenuItem();
            }
        }

        [Description("Get the bounds of the display area")]
        public Rectangle DisplayBounds
        {
            // Bounds are relative to the picture box's parent, the table layout panel, not to this
            // control.
            get
            {
                return mpPictureBox.Bounds;
            }
        }

        [Description("Do a zoom fit when changing the DisplayImage")]
        public Boolean AutoZoomFit
        {
            get
            {
                return mAutoZoomFit;
            }
            set
            {
                mAutoZoomFit = value;
            }
        }


        [Description("Show the background image when an image is displayed")]
        public Boolean ShowBackgroundImage
        {
            get
            {
                return mShowBackgroundImage;
            }
            set
            {
                mShowBackgroundImage = value;
            }
        }



        #endregion

        #region Constructor / Destructor

        /// <summary>
        /// Sets the defaults, builds the child controls and the shared drawing resources, and
        /// disposes the base control if any step throws.
        /// </summary>
        public PhotoDisplayControl()
        {

            // Set the default settings on this user control
            mSubSamplingRatio = 4;
            // These defaults match the DefaultValue attributes, so the designer treats them as
            // unchanged and does not serialize them.
            mpRGBUnderMouse = "0, 0, 0";
            mpGrayUnderMouse = "0";
            mpImageSize = "0 x 0";
            mUseScrollBar = true;
            mZoomEnabled = true;
            mRectangleZoomEnabled = true;
            mShowZoomValue = true;
            mShowContextMenu = true;
            mUseSubSampling = true;
            mMouseOver = false;
            mShowGrayLevel = false;
            mShowRGBValue = false;
            mShowPixelCoordinate = false;
            mShowSubSamplingMenu = true;
            mShowFitZoom = true;
            mShowContrastMenu = false;
            mShowBrightnessMenu = false;
            mAutoZoomFit = false;
            mContrast = 0;
            mBrightness = 0;
            mShowBackgroundImage = true;


            // Initialize all attributes
            mpUserInterfaceMutex = null;
            mpPhotoDimension = null;
            mpResourceManager = null;
            mpBitmap = null;
            mpSubSampleBitmap = null;

            // All zoom limits stay at 1 until CalculateMinMaxZoom runs with a bitmap loaded.
            mCurrentZoom = 1;
            mMinimumZoom = 1;
            mMaximumZoom = 1;
            mDisplayOffsetY = 0;
            mDisplayOffsetX = 0;
            mMouseDown = false;
            mpUnderMouseX = 0;
            mpUnderMouseY = 0;
            mRectangleZoom = false;
            mpImageName = null;
            mShowImageName = false;

            mpContextMenuStrip = null;
            mpSubSampleWhileMovingToolStripMenuItem = null;

            mpImageToolTip = null;

            // Set to true only as the last step of the try, so the finally block can tell a thrown
            // exception from normal completion.
            bool lInitialized = false;
            try
            {
                // List of Zoom factors in context menu
                mpZoomFactors = new ArrayList();

                // List of additionnal menu item
                mpAdditionalMenu = new ArrayList();

                // Required for Windows Form Designer support
                InitializeComponent();

                // Resources
                mpResourceManager = new ResourceManager("PhotoDisplay.StringTable", Assembly.GetExecutingAssembly());

                // Resources
                mpImageManager = new ResourceManager("PhotoDisplay.ImageTable", Assembly.GetExecutingAssembly());


                // No background image yet
                mpPictureBox.BackgroundImage = null;

                // Color coding
                mpPictureBox.BackColor = Color.Black;

                // Tool tip allocation
                mpImageToolTip = new ToolTip();
                // Delays are in milliseconds: a tip stays up for two seconds and appears or
                // reappears without delay.
                mpImageToolTip.AutoPopDelay = 2000;
                mpImageToolTip.InitialDelay = 0;
                mpImageToolTip.ReshowDelay = 0;

                // Create the context menu
                CreateContextMenuItem();

                // Brush for drawing rectangle
                Color lBrushColor = Color.FromArgb(255, 0, 0);
                // Pure red brush used for the zoom value and image name text.
                mpBrush = new SolidBrush(lBrushColor);

                // Font for drawing zoom value
                mpFont = new Font("Microsoft Sans Serif", 7.5f, FontStyle.Regular,
                                  GraphicsUnit.Point, ((byte)(0)));

                // For pixel format conversion
                Bitmap lpTempBitmap = new Bitmap(1, 1, PixelFormat.Format8bppIndexed);

                // For contrast and brightness
                mpGrayScalePalette = lpTempBitmap.Palette;
                lpTempBitmap.Dispose();
                // Starts as an identity gray ramp, entry i mapping to (i, i, i), which is what
                // contrast 0 and brightness 0 also produce.
                for (int i = 0; i <= 255; i++)
                {
                    mpGrayScalePalette.Entries[i] = Color.FromArgb(i, i, i);
                }

                // Hide the scroll bar (zoom fit)
                mpVScrollBar.Visible = false;
                // The bars stay hidden until RefreshZoomAndPosition decides that the zoomed image
                // overflows the panel.
                mpHScrollBar.Visible = false;

                // Create the mutual exclusion for user interface thread safe
                mpUserInterfaceMutex = new Mutex();

                // Link on wheel moved event 
                this.MouseWheel += new MouseEventHandler(this.mpPictureBox_MouseWheel);

                lInitialized = true;
            }
            finally
            {
                // Release all allocated object when error
                if (lInitialized == false)
                {
                    // Only reached when an exception is propagating out of the constructor.
                    base.Dispose(true);
                }
            }



        }

        /// <summary>
        /// With disposing true, detaches the wheel handler and releases the tooltip and the
        /// designer components, and always calls the base Dispose in the finally block even when
        /// one of those steps throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Detach the mouse wheel event

                    this.MouseWheel -= new MouseEventHandler(this.mpPictureBox_MouseWheel);

                    // Dispose all components
                    if (mpImageToolTip != null)
                    {
                        mpImageToolTip.Dispose();
                    }


                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }

        }
        #endregion

        #region Methods

        /// <summary>
        /// Display a new image based on pointer to pixel array
        /// </summary>
        /// <param name="ppPixelArray">A unsafe pixel array containing a bitmap</param>
        /// <param name="pWidth">The width of the picture</param>
        /// <param name="pHeight">The height of the picture</param>
        public unsafe void DisplayImage(void* ppPixelArray, int pWidth, int pHeight)
        {
            DisplayImage(ppPixelArray, pWidth, pHeight, null);
        }

        /// <summary>
        /// Display a new image base on a bitmap
        /// </summary>
        /// <param name="ppBitmapImage">A system.drawing.bitmap of the image to display </param>
        public void DisplayImage(Bitmap ppBitmapImage)
        {
            // Forwards with a null image name, so no name overlay is drawn for this image.
            DisplayImage(ppBitmapImage, null);
        }

        /// <summary>
        /// Load an file a display it
        /// </summary>
        /// <param name="ppFileName">A filename of an image to display</param>
        public void DisplayImage(string ppFileName)
        {
            // Does nothing when the name is null, the file is not readable or
            // PhotoDisplayUtilities does not accept it as a picture file.
            if (ppFileName != null)
            {
                if (PhotoDisplayUtilities.IsFileReadable(ppFileName))
                {
                    if (PhotoDisplayUtilities.IsPictureFile(ppFileName))
                    {
                        Bitmap lBitmap = new Bitmap(ppFileName);
                        if (lBitmap != null)
                        {
                            // The displayed name is the file name without folder or extension, so
                            // "C:\img\cat.jpg" shows as "cat"; this method disposes the loaded
                            // Bitmap as soon as the call returns.
                            DisplayImage(lBitmap, Path.GetFileNameWithoutExtension(ppFileName));
                            lBitmap.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove the picture from the control
        /// </summary>
        public void RemoveDisplayedImage()
        {
            // Need mutual exclusion to change the image.
            Lock();

            if (mpBitmap != null)
            {
                // Release the bitmap
                mpBitmap.Dispose();
                mpBitmap = null;
                mpImageName = null;
            }

            if (mpSubSampleBitmap != null)
            {
                // Release the bitmap
                mpSubSampleBitmap.Dispose();
                mpSubSampleBitmap = null;
            }
            // Reset zoom
            mCurrentZoom = 1;
            mMinimumZoom = 1;
            mMaximumZoom = 1;

            // Placeholder text for the image size while nothing is shown.
            mpImageSize = "-- x --";

            // No background image
            mpPictureBox.BackgroundImage = null;

            // All done, release the mutex
            Unlock();

            // Done after Unlock; Refresh repaints at once, and the paint handler returns early
            // because the bitmap is now null.
            mpPictureBox.Image = null;
            mpPictureBox.Refresh();

        }

        /// <summary>
        /// See if there is already an image displayed
        /// </summary>
        public bool IsPhotoDisplayed()
        {
            // See if an image object is allocated
            if (mpBitmap == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Lock the user interface from user action
        /// </summary>
        public void Lock()
        {
            this.mpUserInterfaceMutex.WaitOne();
        }

        /// <summary>
        /// Release the lock on the user interface to unlock user action
        /// </summary>
        public void Unlock()
        {
            this.mpUserInterfaceMutex.ReleaseMutex();
        }

        /// <summary>
        /// Sets your custom context menu
        /// </summary>
        /// <param name="pContextMenuStrip"></param>
        public void SetContextMenu(ContextMenuStrip pContextMenuStrip)
        {
            mpContextMenuStrip = pContextMenuStrip;
            if (mShowContextMenu)
            {
                mpPictureBox.ContextMenuStrip = pContextMenuStrip;
            }
        }

        /// <summary>
        /// Add a zoom factor to the context menu
        /// </summary>
        /// <param name="pZoomFactor"></param>
        public void AddZoomFactorInMenu(int pZoomFactor)
        {
            // Add this zoom factor
            mpZoomFactors.Add(pZoomFactor);

            // Recreate the context menu
            CreateContextMenuItem();
        }

        /// <summary>
        /// Add a list of zoom factors to the context menu
        /// </summary>
        /// <param name="pZoomFactors"></param>
        /// <param name="pCount"></param>
        public unsafe void AddZoomFactorsInMenu(int* pZoomFactors, int pCount)
        {
            for (int i = 0; i < pCount; i++)
            {
                mpZoomFactors.Add(*(pZoomFactors + i));
            }

            // Recreate the context menu
            CreateContextMenuItem();
        }

        /// <summary>
        /// Clear all previously added Zoom factors
        /// </summary>
        public void ClearZoomFactorsMenu()
        {
            mpZoomFactors.Clear();

            // Recreate the context menu
            CreateContextMenuItem();
        }

        /// <summary>
        /// Add an additional menu item to the context menu
        /// </summary>
        /// <param name="ppMenuItem"></param>
        public void AddAdditionalMenuItem(ToolStripMenuItem ppMenuItem)
        {
            mpAdditionalMenu.Add(ppMenuItem);

            // Recreate the context menu
            CreateContextMenuItem();
        }

        /// <summary>
        /// Clear all previously added menu item
        /// </summary>
        public void ClearAdditionalMenuItem()
        {
            mpAdditionalMenu.Clear();

            // Recreate the context menu
            CreateContextMenuItem();
        }

        /// <summary>
        /// Return the X scroll bar position about the display surface
        /// </summary>
        public double GetDisplayOffsetX()
        {
            return mDisplayOffsetX;
        }

        /// <summary>
        /// Return the Y scroll bar position about the display surface
        /// </summary>
        public double GetDisplayOffsetY()
        {
            return mDisplayOffsetY;
        }

        /// <summary>
        /// Set current ZoomFactor in percent
        /// </summary>
        public void SetZoomFactor(int pZoom)
        {
            if (pZoom > 0)
            {
                if (mMouseOver == true)
                {
                    SetZoom((float)((float)pZoom / 100), mLastMouseX, mLastMouseY);
                }
                else
                {
                    SetZoom((float)((float)pZoom / 100), -1, -1);
                }
            }
        }

        /// <summary>
        /// Set zoom fit
        /// </summary>
        public void SetZoomFit()
        {
            SetZoom(-1, -1, -1);
        }

        /// <summary>
        /// Return current ZoomFactor in percent
        /// </summary>
        public int GetZoomFactor()
        {
            return (int)(mCurrentZoom * 100.0);
        }

        /// <summary>
        /// Return current ZoomFactor in ratio
        /// </summary>
        public float GetZoomFactorRatio()
        {
            return mCurrentZoom;
        }

        /// <summary>
        /// Return the RGB value under the mouse as a string "R, G, B";
        /// </summary>
        public string GetRGBUnderMouse()
        {
            return mpRGBUnderMouse;
        }

        /// <summary>
        /// Return the Gray level under the mouse as a string "Gray";
        /// </summary>
        public string getGrayUnderMouse()
        {
            return mpGrayUnderMouse;
        }

        /// <summary>
        /// Return photo displayed dimension, null if no photo displayed
        /// </summary>
        public ValueType GetPhotoDimension()
        {
            return mpPhotoDimension;
        }

        /// <summary>
        /// Get the current mouse position
        /// </summary>
        public int GetMousePositionX()
        {
            return mpUnderMouseX;
        }

        /// <summary>
        /// Get the current mouse position
        /// </summary>
        public int GetMousePositionY()
        {
            return mpUnderMouseY;
        }

        /// <summary>
        /// Get the status of the mouse, true if the mouse is over the photo
        /// </summary>
        public bool IsMouseOverPhoto()
        {
            return mMouseOver;
        }

        /// <summary>
        /// In the designer, removes the child controls and paints a flat dark gray, so no image or
        /// scroll logic runs there.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (DesignMode)
            {
                Controls.Clear();
                e.Graphics.Clear(SystemColors.ControlDark);
                return;
            }

            base.OnPaint(e);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Refresh zoom and position of the image in function of the scroll bar;
        /// </summary>
        private void RefreshZoomAndPosition()
        {
            // Checked before taking the lock, so an empty control only hides the bars.
            if (mpBitmap == null)
            {
                mpVScrollBar.Visible = false;
                mpHScrollBar.Visible = false;
                return;
            }

            // Need mutual exclusion to change the image.
            Lock();

            // Zoomed image size in screen pixels, for example a 4000 x 3000 image at 0.2 gives 800
            // x 600.
            float lNewHeight = (float)mpBitmap.Height * mCurrentZoom;
            float lNewWidth = (float)mpBitmap.Width * mCurrentZoom;

            if (mUseScrollBar == true)
            {
                // Visibility compares against the panel size, while the clamping below uses the
                // picture box size.
                if (lNewHeight > (float)mpTableLayoutPanel.Height)
                {
                    mpVScrollBar.Visible = true;
                }
                else
                {
                    mpVScrollBar.Visible = false;
                }

                if (lNewWidth > (float)mpTableLayoutPanel.Width)
                {
                    mpHScrollBar.Visible = true;
                }
                else
                {
                    mpHScrollBar.Visible = false;
                }
            }
            else
            {
                mpVScrollBar.Visible = false;
                mpHScrollBar.Visible = false;
            }

            // Resynchronize the scroll bar positions with current offset
            if (lNewHeight > (float)mpTableLayoutPanel.Height)
            {
                // Do not visually out of bounds
                if (mDisplayOffsetY > 0)
                {
                    // A positive offset means a gap at the top; when such an overflowing image
                    // would then run past the bottom edge, the offset snaps back to 0.
                    double lTempOffset = mDisplayOffsetY + lNewHeight;
                    if (lTempOffset > mpPictureBox.Height)
                    {
                        mDisplayOffsetY = 0;
                    }
                }
                if (mDisplayOffsetY < 0)
                {
                    // For a negative offset, when the bottom edge would end above the view bottom,
                    // the offset is pinned there. For example, offset -700 with image height 1200
                    // and view 600 gives 500, which is less than 600, so the offset becomes 600 -
                    // 1200 = -600.
                    double lTempOffset = mDisplayOffsetY + lNewHeight;
                    if (lTempOffset < mpPictureBox.Height)
                    {
                        mDisplayOffsetY = Math.Round((double)mpPictureBox.Height - lNewHeight, 2);
                    }
                }

                mpVScrollBar.Minimum = 0;
                // The range is the overflow plus 9: image height 1200 in a 600 view gives a
                // Maximum of 609, and the Value is the scrolled distance, the negated offset.
                mpVScrollBar.Maximum = (int)Math.Round((double)lNewHeight - mpPictureBox.Height + 9);
                mpVScrollBar.Value = (int)Math.Round(-mDisplayOffsetY);
            }
            else
            {
                // Snap to middle
                mDisplayOffsetY = Math.Round((float)(mpPictureBox.Height / 2) - lNewHeight * 0.5, 2);
            }

            if (lNewWidth > (float)mpTableLayoutPanel.Width)
            {
                // Do not visually out of bounds 
                if (mDisplayOffsetX > 0)
                {
                    double lTempOffset = mDisplayOffsetX + lNewWidth;
                    if (lTempOffset > mpPictureBox.Width)
                    {
                        mDisplayOffsetX = 0;
                    }
                }
                if (mDisplayOffsetX < 0)
                {
                    double lTempOffset = mDisplayOffsetX + lNewWidth;
                    if (lTempOffset < mpPictureBox.Width)
                    {
                        // Same pinning as for Y: the right edge of the image is kept at the right
                        // edge of the view.
                        mDisplayOffsetX = Math.Round((double)mpPictureBox.Width - lNewWidth, 2);
                    }
                }

                mpHScrollBar.Minimum = 0;
                // Same range rule as the vertical bar: zoomed width minus view width plus 9.
                mpHScrollBar.Maximum = (int)Math.Round((double)lNewWidth - mpPictureBox.Width + 9);
                mpHScrollBar.Value = (int)Math.Round(-mDisplayOffsetX);
            }
            else
            {
                // Snap to middle
                mDisplayOffsetX = Math.Round((float)(mpPictureBox.Width / 2) - lNewWidth * 0.5, 2);
            }

            // All done, release the mutex
            Unlock();
        }

        /// <summary>
        /// Apply a new zoom factor and try to center the zoom at this position
        /// </summary>
        /// <param name="pZoom">Zoom value</param>
        /// <param name="pMouseX">Desired center X position</param>
        /// <param name="pMouseY">Desired center Y position</param>
        private void SetZoom(float pZoom, int pMouseX, int pMouseY)
        {
            // Need mutual exclusion to change the image.
            Lock();

            if (mZoomEnabled == true)
            {
                // Check for out of range zoom
                pZoom = Math.Max(pZoom, mMinimumZoom);
                // Minimum is applied first and maximum second, so when the limits cross, the
                // maximum wins.
                pZoom = Math.Min(pZoom, mMaximumZoom);

                float lMouseOffsetX;
                float lMouseOffsetY;
                float lOldZoom = mCurrentZoom;

                mCurrentZoom = pZoom;

                // Zoom using mouse cursor as the reference
                if ((pMouseX > 0) || (pMouseY > 0))
                {
                    lMouseOffsetX = pMouseX;
                    lMouseOffsetY = pMouseY;

                    // Example: zoom 1 to 2 with the cursor at X 100 and offset 0 gives a scaled
                    // distance of (100 - 0) * 2 = 200 and a new offset of 100 - 200 = -100, so
                    // image pixel 100 stays under the cursor.
                    double lRatio = (double)pZoom / lOldZoom;


                    lMouseOffsetX = (float)((float)(lMouseOffsetX - (float)mDisplayOffsetX) * lRatio);
                    lMouseOffsetY = (float)((float)(lMouseOffsetY - (float)mDisplayOffsetY) * lRatio);

                    mDisplayOffsetX = Math.Round((double)pMouseX - lMouseOffsetX, 2);
                    mDisplayOffsetY = Math.Round((double)pMouseY - lMouseOffsetY, 2);
                }
                else
                {
                    // Center on minmum zoom factor (fit)
                    if ((pZoom == mMinimumZoom) && (mpBitmap != null))
                    {
                        double lDisplayAreaWidth = (float)mpPictureBox.Width;
                        // Centres the fitted image: a 800 wide view and an image that is 600 wide
                        // at this zoom give an offset of (800 - 600) * 0.5 = 100.
                        mDisplayOffsetX = Math.Round((lDisplayAreaWidth - ((float)mpBitmap.Width * mCurrentZoom)) * 0.5, 2);

                        double lDisplayAreaHeight = (float)mpPictureBox.Height;
                        mDisplayOffsetY = Math.Round((lDisplayAreaHeight - ((float)mpBitmap.Height * mCurrentZoom)) * 0.5, 2);
                    }
                }
            }
            else
            {
                // Center on minmum zoom factor (fit)
                mCurrentZoom = mMinimumZoom;

                if (mpBitmap != null)
                {
                    double lDisplayAreaWidth = (float)mpPictureBox.Width;
                    mDisplayOffsetX = Math.Round((lDisplayAreaWidth - ((float)mpBitmap.Width * mCurrentZoom)) * 0.5, 2);

                    double lDisplayAreaHeight = (float)mpPictureBox.Height;
                    mDisplayOffsetY = Math.Round((lDisplayAreaHeight - ((float)mpBitmap.Height * mCurrentZoom)) * 0.5, 2);
                }
            }

            // All done, release the mutex
            Unlock();

            // Called after Unlock; it takes the lock again itself, then the view is repainted at
            // once.
            RefreshZoomAndPosition();
            mpPictureBox.Refresh();
        }

        /// <summary>
        /// Calculate the minimum and maximum zoom depending on the view size and bitmap size
        /// </summary>
        private void CalculateMinMaxZoom()
        {
            if (mpBitmap == null)
            {
                return;
            }

            // Calculate min zoom value
            float lMinimumRatioY = (float)mpTableLayoutPanel.Height / (float)mpBitmap.Height;
            float lMinimumRatioX = (float)mpTableLayoutPanel.Width / (float)mpBitmap.Width;
            // Example: a 800 x 600 panel and a 4000 x 3000 image give 0.2 on both axes, so the
            // minimum is 0.2.
            float lMinimumRatio = Math.Min(lMinimumRatioY, lMinimumRatioX);
            mMinimumZoom = lMinimumRatio;

            if (mCurrentZoom < lMinimumRatio)
            {
                mCurrentZoom = lMinimumRatio;
            }

            // Calculate max zoom value
            float lMaximumRatio = Math.Max((float)mpBitmap.Height / (float)mSubSamplingRatio,
                                           (float)mpBitmap.Width / (float)mSubSamplingRatio);
            // With the same image and a ratio of 4 this gives max(750, 1000) = 1000.
            mMaximumZoom = lMaximumRatio;
            if (mCurrentZoom > lMaximumRatio)
            {
                mCurrentZoom = lMaximumRatio;
            }
        }

        /// <summary>
        /// Creates the right click context menu
        /// </summary>
        private void CreateContextMenuItem()
        {
            if (mpContextMenuStrip == null)
            {
                mpContextMenuStrip = new ContextMenuStrip();
            }

            // Disable layout computing
            mpContextMenuStrip.SuspendLayout();

            // Clear all previously added menu item
            mpContextMenuStrip.Items.Clear();

            // Tracks whether any item has been added since the last separator, so no separator is
            // placed at the top or twice in a row.
            bool lSeparator = false;

            // Add default zoom factors in context menu
            if (mZoomEnabled == true)
            {
                if (mpZoomFactors.Count >= 1)
                {
                    lSeparator = true;
                    for (int i = 0; i < mpZoomFactors.Count; i++)
                    {
                        //Add zoom factor in percent
                        int lZoomInPercent = (int)mpZoomFactors[i];
                        // Label is the number followed by a resource string, and the Tag keeps the
                        // int percentage that the click handler reads back.
                        ToolStripMenuItem pToolStripMenuItem = new ToolStripMenuItem(lZoomInPercent + mpResourceManager.GetString("ZoomValueToolStripMenuItemtext"));
                        pToolStripMenuItem.Tag = lZoomInPercent;
                        pToolStripMenuItem.Click += new System.EventHandler(this.ZoomToolStripMenuItem_Click);

                        mpContextMenuStrip.Items.Add(pToolStripMenuItem);
                    }
                }

                // Add fit zoom option
                if (mShowFitZoom == true)
                {
                    lSeparator = true;
                    ToolStripMenuItem pToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("FitImageToolStripMenuItemText"));
                    pToolStripMenuItem.Click += new System.EventHandler(this.FitImageToolStripMenuItem_Click);
                    mpContextMenuStrip.Items.Add(pToolStripMenuItem);
                }
            }


            // Add sub sampling option
            if (mShowSubSamplingMenu == true)
            {
                // Add the separator
                if (lSeparator == true)
                {
                    ToolStripSeparator lToolStripMenuSeparator = new ToolStripSeparator();
                    mpContextMenuStrip.Items.Add(lToolStripMenuSeparator);
                }

                ToolStripMenuItem pToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("SubSampleWhileMovingToolStripMenuItemText"));
                mpSubSampleWhileMovingToolStripMenuItem = pToolStripMenuItem;
                // The check state is copied from the current flag, so a rebuild shows whether
                // subsampling is on.
                pToolStripMenuItem.Checked = mUseSubSampling;
                if (mUseSubSampling == true)
                {
                    mpSubSampleWhileMovingToolStripMenuItem.CheckState = CheckState.Checked;
                }
                else
                {
                    mpSubSampleWhileMovingToolStripMenuItem.CheckState = CheckState.Unchecked;
                }
                mpSubSampleWhileMovingToolStripMenuItem.Click += new System.EventHandler(this.mpSubSampleWhileMovingToolStripMenuItem_Click);
                mpContextMenuStrip.Items.Add(mpSubSampleWhileMovingToolStripMenuItem);

                // Set after the item, so a following group gets a separator.
                lSeparator = true;
            }


            // Add contrast and brightness option
            if ((mShowContrastMenu == true) || (mShowBrightnessMenu == true))
            {
                // Add the separator
                if (lSeparator == true)
                {
                    ToolStripSeparator lToolStripMenuSeparator = new ToolStripSeparator();
                    mpContextMenuStrip.Items.Add(lToolStripMenuSeparator);
                    // Reset because the separator was just placed; the submenus below set it again
                    // for the caller items.
                    lSeparator = false;
                }
            }

            if (mShowContrastMenu == true)
            {
                lSeparator = true;
                // Add context menu top
                ToolStripMenuItem pToolStripMenuItemTop = new ToolStripMenuItem(mpResourceManager.GetString("MenuConstrast") + " - 0%");
                mpContextMenuStrip.Items.Add(pToolStripMenuItemTop);

                for (int i = 0; i <= 4; i++)
                {
                    double lContrast = i * 0.25;
                    // The "0%" format multiplies by 100, so 0.25 shows as "25%"; the Tag keeps the
                    // fraction for the click handler.
                    ToolStripMenuItem pToolStripMenuItem = new ToolStripMenuItem(lContrast.ToString("0%"), null, this.ContrastToolStripMenuItem_Click);
                    pToolStripMenuItem.Tag = lContrast;
                    pToolStripMenuItemTop.DropDownItems.Add(pToolStripMenuItem);
                }
            }

            if (mShowBrightnessMenu == true)
            {
                lSeparator = true;
                // Add context menu top
                ToolStripMenuItem pToolStripMenuItemTop = new ToolStripMenuItem(mpResourceManager.GetString("MenuBrightness") + " - 0%");
                mpContextMenuStrip.Items.Add(pToolStripMenuItemTop);

                for (int i = 0; i <= 4; i++)
                {
                    double lBrightness = i * 0.25;
                    // Same 0 to 1 steps of 0.25 as the contrast submenu, with the fraction stored
                    // in the Tag.
                    ToolStripMenuItem pToolStripMenuItem = new ToolStripMenuItem(lBrightness.ToString("0%"), null, this.BrightnessToolStripMenuItem_Click);
                    pToolStripMenuItem.Tag = lBrightness;
                    pToolStripMenuItemTop.DropDownItems.Add(pToolStripMenuItem);
                }
            }

            // Add custom context menu popup item
            if (mpAdditionalMenu.Count > 0)
            {
                if (lSeparator == true)
                {
                    ToolStripSeparator lToolStripMenuSeparator = new ToolStripSeparator();
                    mpContextMenuStrip.Items.Add(lToolStripMenuSeparator);
                }

                // The same item objects are re-added after each Clear, so an item keeps its
                // handlers across rebuilds.
                foreach (ToolStripMenuItem pToolStripMenuItem in mpAdditionalMenu)
                {
                    mpContextMenuStrip.Items.Add(pToolStripMenuItem);
                }
            }

            // Enable layout computing
            mpContextMenuStrip.ResumeLayout();
            // Attached only when the menu is enabled; otherwise the empty strip set by
            // ShowContextMenu stays.
            if (mShowContextMenu == true)
            {
                mpPictureBox.ContextMenuStrip = mpContextMenuStrip;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Called each time a paint message is received, resize either bitmap or picture box
        /// </summary>
        internal void mpPictureBox_Paint(Object sender, PaintEventArgs e)
        {
            if (mpBitmap == null)
            {
                raise_DisplayPaintCompleted(sender, e, false);
                return;
            }

            // Need mutual exclusion to change the image.
            Lock();

            // Compute the brush size based on scrollbars
            float lBrushWidth = (float)(7 / mCurrentZoom);

            // Reset the view
            e.Graphics.ResetTransform();

            // Apply current zoom do display the image and center it
            e.Graphics.TranslateTransform((float)mDisplayOffsetX, (float)mDisplayOffsetY);
            // Translation is set before scaling, so the offset is in screen pixels and drawing
            // coordinates are image pixels.
            e.Graphics.ScaleTransform(mCurrentZoom, mCurrentZoom);


            // Add border around image to prevent negative mouse and position out of bound
            Color lBrushColorStart = Color.DimGray;
            Color lBrushColorEnd = Color.Transparent;

            // 1) LEFT
            double lBorderWidth = lBrushWidth * 2.0;
            // Each band sits just outside one image edge, fading from transparent at the outside
            // to gray at the image.
            float lOffsetX = -lBrushWidth;
            RectangleF lLeftRect = new RectangleF(lOffsetX, lOffsetX, lBrushWidth, (float)(mpBitmap.Height + lBorderWidth));
            Brush lLeftBorder = new LinearGradientBrush(lLeftRect, lBrushColorEnd, lBrushColorStart, LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(lLeftBorder, lLeftRect);

            // 2) RIGHT
            RectangleF lRightRect = new RectangleF((float)(mpBitmap.Width - (1d / mCurrentZoom)), lOffsetX,
                                                   lBrushWidth, (float)(mpBitmap.Height + lBorderWidth));
            Brush lRightBorder = new LinearGradientBrush(lRightRect, lBrushColorStart, lBrushColorEnd, LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(lRightBorder, lRightRect);

            // 3) TOP
            RectangleF lTopRect = new RectangleF(0, lOffsetX,
                                                 (float)mpBitmap.Width, lBrushWidth);
            Brush lTopBorder = new LinearGradientBrush(lTopRect, lBrushColorEnd, lBrushColorStart, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lTopBorder, lTopRect);

            // 4) BOTTOM
            RectangleF lBottomRect = new RectangleF(0, (float)(mpBitmap.Height - (1d / mCurrentZoom)),
                                                    (float)mpBitmap.Width, lBrushWidth);
            Brush lBottomBorder = new LinearGradientBrush(lBottomRect, lBrushColorStart, lBrushColorEnd, LinearGradientMode.Vertical);
            e.Graphics.FillRectangle(lBottomBorder, lBottomRect);


            // Smooth filtering when shrinking; nearest neighbour when magnifying, so single pixels
            // appear as sharp blocks.
            if (mCurrentZoom < 1)
            {
                e.Graphics.InterpolationMode = InterpolationMode.High;
            }
            else
            {
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            }

            // In zoom above subsample factor threshold, draw full image
            bool lFullImageDrawn = false;
            // With ratio 4 the threshold is 0.25: at 0.25 or above, the full bitmap is drawn
            // unless subsampling is on and a middle-button drag is in progress.
            if (mCurrentZoom >= (1d / (float)mSubSamplingRatio))
            {
                // Check for middle mouse button is pressed and using subsampling ?
                if ((mUseSubSampling == false) ||
                    (mMouseDown == false) ||
                    (Control.MouseButtons != MouseButtons.Middle))
                {
                    // Draw the full image
                    e.Graphics.DrawImage(mpBitmap, 0, 0);
                    raise_DisplayPaintCompleted(sender, e, false);
                    lFullImageDrawn = true;
                }
            }

            if (lFullImageDrawn == false)
            {
                // In zoom to fit or when zoom is below a certain level, use subsample as first pass
                if (mpSubSampleBitmap == null)
                {
                    // Alocate the bitmap
                    mpSubSampleBitmap = new Bitmap(mpBitmap, mpBitmap.Width / mSubSamplingRatio, mpBitmap.Height / mSubSamplingRatio);

                    // Save the color coding
                    mpSubSampleBitmap.Palette = mpGrayScalePalette;
                }

                // This algorithm is faster than subsampling the other way around
                // Subsampled the image by the subsampling ratio first
                float lScale = mSubSamplingRatio;
                // Scaling by the ratio makes the smaller copy cover the same area as the full
                // bitmap.
                e.Graphics.ScaleTransform(lScale, lScale);
                e.Graphics.DrawImage(mpSubSampleBitmap, 0, 0);

                raise_DisplayPaintCompleted(sender, e, true);
            }

            // Overlays below are drawn in plain picture box pixels.
            e.Graphics.ResetTransform();

            // Draw zoom value if enabled
            if ((mZoomEnabled == true) && (mShowZoomValue == true))
            {
                e.Graphics.ResetTransform();
                int lZoom = GetZoomFactor();
                // Drawn at (10, 10) using the truncated percentage from GetZoomFactor.
                e.Graphics.DrawString(lZoom + "%", mpFont, mpBrush, 10, 10);
            }

            // Draw image name if enabled
            if ((mShowImageName == true) && (string.IsNullOrEmpty(mpImageName) == false))
            {
                SizeF lName = e.Graphics.MeasureString(mpImageName, mpFont);
                Size lNameSize = lName.ToSize();

                // Right aligned with a 10 pixel margin, using the measured width of the text.
                float lXPos = mpPictureBox.Width - (10 + lNameSize.Width);
                e.Graphics.DrawString(mpImageName, mpFont, mpBrush, lXPos, 10);
            }

            // Draw rubber band if enabled
            if ((mRectangleZoom == true) && (mRectangleZoomEnabled == true))
            {
                // Real becomes screen
                int lX = (int)Math.Round((float)Math.Min((float)mLastMouseX, (float)mRectangleZoomMouseX));
                int lY = (int)Math.Round((float)Math.Min((float)mLastMouseY, (float)mRectangleZoomMouseY));

                // Dashed drawing
                float[] dashValues = { 2, 2 };
                // A solid white outline under a black dash pattern of two on and two off keeps the
                // band visible on light and dark images.
                Pen dashedPen = new Pen(Color.White);
                dashedPen.Width = 2;
                e.Graphics.DrawRectangle(dashedPen, lX, lY, Math.Abs(mLastMouseX - mRectangleZoomMouseX), Math.Abs(mLastMouseY - mRectangleZoomMouseY));
                dashedPen.Color = Color.Black;

                dashedPen.DashStyle = DashStyle.Custom;
                dashedPen.DashPattern = dashValues;
                e.Graphics.DrawRectangle(dashedPen, lX, lY, Math.Abs(mLastMouseX - mRectangleZoomMouseX), Math.Abs(mLastMouseY - mRectangleZoomMouseY));

            }

            // All done, release the mutex
            Unlock();
        }

        /// <summary>
        /// Mouse left the picture, hide the tool tip
        /// </summary>
        internal void mpPictureBox_MouseLeave(object sender, EventArgs e)
        {
            mpImageToolTip.RemoveAll();
            mMouseOver = false;
        }

        /// <summary>
        /// Change zoom based on current wheel scroll and current position
        /// </summary>
        internal void mpPictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (mMouseOver == true)
            {
                // Zoom in 
                if (e.Delta > 0)
                {
                    SetZoom(mCurrentZoom * 1.1f, e.X, e.Y);
                }
                // Zoom out 
                else
                {
                    SetZoom(mCurrentZoom / 1.1f, e.X, e.Y);
                }
            }
        }


        /// <summary>
        /// Middle starts a pan, left records both corners of a possible rectangle zoom at the press
        /// point and refreshes the tip, and right stores the position for the zoom menu anchor.
        /// </summary>
        internal void mpPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                mMouseDown = true;
                mLastMouseX = e.X;
                mLastMouseY = e.Y;

                this.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else if (e.Button == MouseButtons.Left)
            {
                mMouseDown = true;
                mLastMouseX = e.X;
                mLastMouseY = e.Y;

                mRectangleZoomMouseX = e.X;
                mRectangleZoomMouseY = e.Y;

                // For value of pixel under mouse
                mpImageToolTip.RemoveAll();
                ShowImageToolTip();
            }
            else if (e.Button == MouseButtons.Right)
            {
                mLastMouseX = e.X;
                mLastMouseY = e.Y;
            }

            // Pass through handler
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Middle ends the pan and repaints with the full bitmap. Left ends the rectangle and zooms
        /// only when the rectangle is 3 pixels or more on at least one axis.
        /// </summary>
        internal void mpPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                mMouseDown = false;
                this.Cursor = System.Windows.Forms.Cursors.Default;

                // When mouse up always refresh to show good quality
                mpPictureBox.Refresh();
            }
            else if (e.Button == MouseButtons.Left)
            {
                mMouseDown = false;
                mRectangleZoom = false;

                // Exit if nothing to zoom
                bool lNothingToZoom = (mLastMouseX == mRectangleZoomMouseX) &&
                                      (mLastMouseY == mRectangleZoomMouseY);

                // Sanity check for small area
                bool lSmallArea = (Math.Abs(mLastMouseX - mRectangleZoomMouseX) < 3) &&
                                  (Math.Abs(mLastMouseY - mRectangleZoomMouseY) < 3);

                if ((lNothingToZoom == false) && (lSmallArea == false))
                {
                    // Each ratio is the view size over the rectangle size in image pixels.
                    // Example: a 800 x 600 view, zoom 0.5 and a 200 x 100 rectangle give 800 / 400
                    // = 2 and 600 / 200 = 3, so the new zoom is 2.
                    double lXZoom = (float)((float)mpPictureBox.Width / ((double)Math.Abs(mLastMouseX - mRectangleZoomMouseX) / mCurrentZoom));
                    double lYZoom = (float)((float)mpPictureBox.Height / ((double)Math.Abs(mLastMouseY - mRectangleZoomMouseY) / mCurrentZoom));
                    float lNewZoom = (float)Math.Min(lXZoom, lYZoom);

                    // Only the upper limit is applied here; SetZoom applies both limits again.
                    if (lNewZoom > mMaximumZoom)
                    {
                        lNewZoom = mMaximumZoom;
                    }

                    // Calculate center of zoom
                    float lCenterXZoom = (float)(((float)(mRectangleZoomMouseX + mLastMouseX) * 0.5 - (float)mDisplayOffsetX) / mCurrentZoom * lNewZoom);
                    float lCenterYZoom = (float)(((float)(mRectangleZoomMouseY + mLastMouseY) * 0.5 - (float)mDisplayOffsetY) / mCurrentZoom * lNewZoom);

                    // Center new zoom and new offset
                    mDisplayOffsetX = (int)Math.Round((float)mpPictureBox.Width * 0.5 - lCenterXZoom);
                    mDisplayOffsetY = (int)Math.Round((float)mpPictureBox.Height * 0.5 - lCenterYZoom);

                    // Update zoom
                    SetZoom(lNewZoom, -1, -1);
                }
            }

            // Pass through handler
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Updates the pan or the rubber band during a drag, then maps the cursor to an image pixel
        /// under the lock and stores its RGB and gray text.
        /// </summary>
        internal void mpPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (mMouseDown == true)
            {
                if (e.Button == MouseButtons.Middle)
                {
                    // This is a drag over
                    mDisplayOffsetY = e.Y - mLastMouseY + mDisplayOffsetY;
                    mDisplayOffsetX = e.X - mLastMouseX + mDisplayOffsetX;

                    mLastMouseX = e.X;
                    mLastMouseY = e.Y;

                    // Make sure bounds are ok with current offset
                    RefreshZoomAndPosition();

                    // Refresh the foreground
                    mpPictureBox.Refresh();
                }
                else if ((e.Button == MouseButtons.Left) && (mRectangleZoomEnabled == true))
                {
                    // Only the moving corner is updated; the press corner stays in mLastMouseX and
                    // mLastMouseY.
                    mRectangleZoom = true;
                    mRectangleZoomMouseX = e.X;
                    mRectangleZoomMouseY = e.Y;
                    mpPictureBox.Refresh();
                }
            }

            // Produce the pixel under the mouse position based on the current zoom
            Lock();

            // Rounded image pixel under the cursor: X 250 with offset 50 and zoom 2 gives 100.
            mpUnderMouseX = (int)Math.Round((e.X - mDisplayOffsetX) / mCurrentZoom);
            mpUnderMouseY = (int)Math.Round((e.Y - mDisplayOffsetY) / mCurrentZoom);
            Bitmap lBitmap = mpBitmap;

            // Accepts columns 1 to Width - 1 and rows 1 to Height - 1; anything else counts as
            // outside.
            if ((lBitmap != null) &&
                (mpUnderMouseX >= 1) && (mpUnderMouseY >= 1) &&
                (mpUnderMouseX < lBitmap.Width) && (mpUnderMouseY < mpBitmap.Height))
            {
                mMouseOver = true;
                Color lColor = mpBitmap.GetPixel(mpUnderMouseX, mpUnderMouseY);
                byte lBlue = lColor.B;
                byte lGreen = lColor.G;
                byte lRed = lColor.R;
                mpRGBUnderMouse = lRed + ", " + lGreen + ", " + lBlue;

                int lGreenRed = Convert.ToInt32(lColor.G) + Convert.ToInt32(lColor.R);
                // Integer mean, so (10, 20, 31) gives 61 / 3 = 20.
                int lGray = (Convert.ToInt32(lColor.B) + lGreenRed) / 3;
                mpGrayUnderMouse = lGray.ToString();
            }
            else
            {
                mMouseOver = false;
                mpUnderMouseX = 0;
                mpUnderMouseY = 0;
                mpRGBUnderMouse = "0, 0, 0";
                mpGrayUnderMouse = "0";
            }

            // All done, release the mutex
            Unlock();

            // Pass through handler
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Show the tool tip when the mouse rests over the picture
        /// </summary>
        internal void mpPictureBox_MouseHover(object sender, EventArgs e)
        {
            mpImageToolTip.RemoveAll();
            ShowImageToolTip();
        }

        /// <summary>
        /// Notify caller of a click on the picture with the pixel position
        /// </summary>
        internal void mpPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (IsPhotoDisplayed() == true)
            {
                int lX = (int)((e.X - mDisplayOffsetX) / mCurrentZoom + 0.5);
                int lY = (int)((e.Y - mDisplayOffsetY) / mCurrentZoom + 0.5);
                if ((lX >= 0) && (lX < mpBitmap.Width) && (lY >= 0) && (lY < mpBitmap.Height))
                {
                    raise_PictureClick(lX, lY, e.Button);
                }
            }
        }

        /// <summary>
        /// Notify caller of a double click on the picture with the pixel position
        /// </summary>
        internal void mpPictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsPhotoDisplayed() == true)
            {
                int lX = (int)((e.X - mDisplayOffsetX) / mCurrentZoom);
                int lY = (int)((e.Y - mDisplayOffsetY) / mCurrentZoom);
                if ((lX >= 0) && (lX < mpBitmap.Width) && (lY >= 0) && (lY < mpBitmap.Height))
                {
                    raise_PictureDoubleClick(lX, lY, e.Button);
                }
            }
        }

        internal void mpPictureBox_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The bar value is the scrolled distance, so the offset is its negative;
        /// RefreshZoomAndPosition then clamps it and resyncs the bar.
        /// </summary>
        internal void mpVScrollBar_Scroll(Object sender, ScrollEventArgs e)
        {
            mDisplayOffsetY = -mpVScrollBar.Value;

            // Make sure bounds are ok with current offset
            RefreshZoomAndPosition();
            mpPictureBox.Refresh();

            // Notify caller
            raise_VerticalScroll();
        }

        /// <summary>
        /// Same as the vertical case for the X offset.
        /// </summary>
        internal void mpHScrollBar_Scroll(Object sender, ScrollEventArgs e)
        {
            mDisplayOffsetX = -mpHScrollBar.Value;

            // Make sure bounds are ok with current offset
            RefreshZoomAndPosition();
            mpPictureBox.Refresh();

            // Notify caller
            raise_HorizontalScroll();
        }

        /// <summary>
        /// Control has been resized
        /// </summary>
        internal void PhotoDisplayControl_Resize(object sender, EventArgs e)
        {
            CalculateMinMaxZoom();
            RefreshZoomAndPosition();
            mpPictureBox.Refresh();
        }

        /// <summary>
        /// Zoom to the zoom factor of the selected menu item
        /// </summary>
        internal void ZoomToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            int lZoomPercent = (int)(sender as ToolStripMenuItem).Tag;
            float lNewZoom = (float)((float)lZoomPercent / 100);

            SetZoom(lNewZoom, mLastMouseX, mLastMouseY);
        }

        /// <summary>
        /// Zoom to fit last value
        /// </summary>
        internal void FitImageToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            SetZoom(-1, -1, -1);
        }

        /// <summary>
        /// Flips the check mark from the current flag and copies it back, so the item and the flag
        /// stay in step.
        /// </summary>
        internal void mpSubSampleWhileMovingToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            if (mpSubSampleWhileMovingToolStripMenuItem != null)
            {
                mpSubSampleWhileMovingToolStripMenuItem.Checked = !mUseSubSampling;
                mUseSubSampling = mpSubSampleWhileMovingToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Apply new contrast and brightness
        /// </summary>
        private void ApplyContrastBrightness()
        {
            double K;

            int I;
            double a, b, n;

            // a and b depend only on the contrast; at contrast 0 both are 0, and neither contrast
            // branch runs, so the division by b never happens.
            double d = Math.Atan(mContrast * 50d);
            a = Math.Atan(mContrast * -49.609375);
            b = (d - a);
            for (int i = 0; i <= 255; i++)
            {
                Color lGrayColor;
                I = i;
                K = I;

                // Positive brightness moves a level toward 255 and negative toward 0: at 0.5,
                // level 100 becomes 0.5 * 155 + 100 = 177.5, and at -0.5 it becomes 50.
                if (mBrightness > 0)
                {
                    K = mBrightness * (255 - K) + K;
                }
                else if (mBrightness < 0)
                {
                    K = mBrightness * K + K;
                }

                // Arctangent curve: level 0 gives arctan(a's argument) - a = 0 and level 255 gives
                // (d - a) * 255 / b = 255, so the ends stay fixed while mid levels spread apart.
                if (mContrast > 0)
                {
                    n = 0.0078125 * ((double)K - 127);
                    double c = 50;
                    double h = (double)mContrast;
                    double g = n * c;

                    double j = h * g;
                    double ta = Math.Atan(j);
                    K = (ta - a) * (255 / b);
                }
                else if (mContrast < 0)
                {
                    double c = 50;
                    double h = (double)mContrast;
                    double g = h * c;
                    K = ((Math.Tan(K * b / 255 + a)) * (128 / g) + 127);
                }

                // Truncates toward zero, so 177.5 becomes 177.
                I = (int)K;
                lGrayColor = Color.FromArgb(I, I, I);
                mpGrayScalePalette.Entries[i] = lGrayColor;

            }

            // Reapply the palette to the bitmap so we do not need to repaint the image
            if (mpBitmap != null)
            {
                mpBitmap.Palette = mpGrayScalePalette;
            }
            if (mpSubSampleBitmap != null)
            {
                mpSubSampleBitmap.Palette = mpGrayScalePalette;
            }

            mpPictureBox.Refresh();
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoDisplayControl));
            this.mpPictureBox = new System.Windows.Forms.PictureBox();
            this.mpTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mpVScrollBar = new System.Windows.Forms.VScrollBar();
            this.mpHScrollBar = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.mpPictureBox)).BeginInit();
            this.mpTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpPictureBox
            // 
            resources.ApplyResources(this.mpPictureBox, "mpPictureBox");
            this.mpPictureBox.Name = "mpPictureBox";
            this.mpPictureBox.TabStop = false;
            this.mpPictureBox.MouseLeave += new System.EventHandler(this.mpPictureBox_MouseLeave);
            this.mpPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mpPictureBox_MouseMove);
            this.mpPictureBox.Click += new System.EventHandler(this.mpPictureBox_Click);
            this.mpPictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mpPictureBox_MouseDoubleClick);
            this.mpPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mpPictureBox_MouseClick);
            this.mpPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mpPictureBox_MouseDown);
            this.mpPictureBox.MouseHover += new System.EventHandler(this.mpPictureBox_MouseHover);
            this.mpPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpPictureBox_Paint);
            this.mpPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mpPictureBox_MouseUp);
            // 
            // mpTableLayoutPanel
            // 
            resources.ApplyResources(this.mpTableLayoutPanel, "mpTableLayoutPanel");
            this.mpTableLayoutPanel.Controls.Add(this.mpPictureBox, 0, 0);
            this.mpTableLayoutPanel.Controls.Add(this.mpVScrollBar, 1, 0);
            this.mpTableLayoutPanel.Controls.Add(this.mpHScrollBar, 0, 1);
            this.mpTableLayoutPanel.Name = "mpTableLayoutPanel";
            // 
            // mpVScrollBar
            // 
            resources.ApplyResources(this.mpVScrollBar, "mpVScrollBar");
            this.mpVScrollBar.Name = "mpVScrollBar";
            this.mpVScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.mpVScrollBar_Scroll);
            // 
            // mpHScrollBar
            // 
            resources.ApplyResources(this.mpHScrollBar, "mpHScrollBar");
            this.mpHScrollBar.Name = "mpHScrollBar";
            this.mpHScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.mpHScrollBar_Scroll);
            // 
            // PhotoDisplayControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpTableLayoutPanel);
            this.Name = "PhotoDisplayControl";
            this.Resize += new System.EventHandler(this.PhotoDisplayControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.mpPictureBox)).EndInit();
            this.mpTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
