/*
 * Draws a tool-bar button made of two owner-painted labels: a main face that shows an image, text
 * or both and raises VxToolBarButton_Click, and an optional narrow drop-down face on the right
 * that opens an attached ContextMenuStrip. Property setters lead into one layout path:
 * UpdateButtonLayout sizes both labels and the control, CreateRegions rebuilds the stepped outline
 * paths, and UpdateImageTextPosition places image and text inside the main face. Mouse handlers on
 * each label change that label's ButtonStates value and call Refresh, and each Paint handler draws
 * that state into its own back-buffer bitmap before copying it to the screen. mInitialized keeps
 * every handler idle until the constructor has finished, and mUpdatingLayout stops the Resize
 * events raised during layout from starting the layout again.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UtilitiesGui
{
	public partial class VxToolBarButton : System.Windows.Forms.UserControl
	{
		#region Constantes...

        /// <summary>
        /// Spacing unit in pixels used for every margin in the layout sums, for example 3 + 32 + 3
        /// = 38 px for a 32 px image with a margin above and below.
        /// </summary>
        private static int sPaddingButton = 3;

		#endregion

		#region Event's Delegate...

		/// <summary>
		/// Handlers receive no arguments, so a handler shared by several buttons cannot tell from
		/// the call which one was clicked.
		/// </summary>
		public delegate void VxToolBarButton_ClickDelegate();

		#endregion

		#region Enumerations...

        /// <summary>
        /// Push and Toggle show only the main face; DropDown and DropDownToggle also show the
        /// drop-down face. Toggle and DropDownToggle latch into ToggleOn when the main face is
        /// clicked.
        /// </summary>
        public enum ButtonStyle
		{	Push				= 0x00,
			Toggle				= 0x01,
			DropDown			= 0x02,
			DropDownToggle		= 0x03
		}

        /// <summary>
        /// Only the main face reaches ToggleOn; the drop-down Paint handler has no ToggleOn case
        /// and would draw it like Normal.
        /// </summary>
        public enum ButtonStates
        {
            Normal              = 0x00,
            MouseOver           = 0x01,
            Pushed              = 0x02,
            ToggleOn            = 0x03
        }

        /// <summary>
        /// ImageOnly is the layout where the main face shrinks to fit the image; every other value
        /// uses VxMainButtonWidth and VxButtonHeight.
        /// </summary>
        public enum ImageTextAlign
        {
            ImageOnly           = 0x00,
            TextOnly            = 0x01,
            ImageLeftOfText     = 0x02,
            ImageRightOfText    = 0x03,
            ImageAboveText      = 0x04,
            ImageUnderText      = 0x05
        }


    #endregion

        #region Membres...

        /// <summary>
        /// Raised from mpMainButton_MouseUp only after a left press and release that both land on
        /// the main face; clicks on the drop-down face never raise it.
        /// </summary>
        public event VxToolBarButton_ClickDelegate VxToolBarButton_Click;

        // Property Variables...

        private ResourceManager mpImageManager = null;
        /// <summary>
        /// Set while UpdateButtonLayout runs, because that method assigns Width and Height, which
        /// raise Resize and would otherwise call UpdateButtonLayout again from inside itself.
        /// </summary>
        private bool mUpdatingLayout = false;
        /// <summary>
        /// False until the constructor finishes; the Paint and mouse handlers return at once while
        /// it is false, so painting started by CreateRegions during construction does nothing.
        /// </summary>
        private bool mInitialized = false;

        /// <summary>
        /// When false, the main-face mouse handlers return before changing state, so the main face
        /// stops reacting and raises no click, while the drop-down face keeps working.
        /// </summary>
        private bool mEnabledMainButton = true;
        /// <summary>
        /// Besides choosing the gray image when painting, a false value makes the main-face mouse
        /// handlers return early, so the main face also stops responding to clicks.
        /// </summary>
        private bool mColorImage = true;
        /// <summary>
        /// Latched state of a toggle style: MouseLeave goes back to ToggleOn instead of Normal
        /// while it is true. Within this class only the VxButtonPushed setter sets it back to
        /// false.
        /// </summary>
        private bool mPushed = false;
        /// <summary>
        /// True only between a left press on the main face and the next left release; MouseUp needs
        /// it set before it raises the click, and MouseMove uses it to choose between Pushed and
        /// MouseOver.
        /// </summary>
        private bool mClicked = false;
        /// <summary>
        /// Default main-face width used by every layout except ImageOnly, where the face is sized
        /// from the image instead.
        /// </summary>
        private int mPaddingToAddAfter = 0;
        private int mMainButtonWidth = 78;
        private int mDropDownButtonWidth = 15;
        private int mButtonHeight = 56;
        private int mSeparatorWidth = 8;
        private ButtonStyle mButtonStyle = ButtonStyle.DropDown;
        private ImageTextAlign mButtonLayout = ImageTextAlign.ImageAboveText;
        /// <summary>
        /// Layout saved when text is hidden through VxButtonShowText, so that showing text again
        /// can restore it.
        /// </summary>
        private ImageTextAlign mPreviousLayout = ImageTextAlign.ImageAboveText;

        private int mTextLeft = 0;
        private int mTextTop = 0;
        /// <summary>
        /// -1 in both text sizes means the text has not been measured yet; the main Paint handler
        /// checks for that pair before it draws.
        /// </summary>
        private int mTextWidth = -1;
        private int mTextHeight = -1;
        /// <summary>
        /// Starts as a 32x32 black placeholder so the layout sums and painting have an image before
        /// AttachButtonImage supplies one.
        /// </summary>
        private Bitmap mpButtonImage = null;
        /// <summary>
        /// Gray image drawn when the control is disabled or when VxButtonColorImage is false.
        /// </summary>
        private Bitmap mpDisableButtonImage = null;
        private int mImageLeft = 0;
        private int mImageTop = 0;

        // Misc...
        private StringFormat mpButtonTextStringFormat = new StringFormat();
        private string mpCurrentText = "";
        /// <summary>
        /// Maps text ids to display strings, filled by AddButtonText and read by
        /// SetCurrentTextWithTextId.
        /// </summary>
        private HybridDictionary mpButtonText = null;

        // Brush...
        private SolidBrush mpForeColorBrush = null;
        private SolidBrush mpNormalBrush = null;
        private SolidBrush mpMouseOverBrush = null;
        private SolidBrush mpToggleOnBrush = null;
        private SolidBrush mpPushedBrush = null;

        // Pen...
        private Pen mpMouseOverPen = null;
        private Pen mpPushedPen = null;
        private Pen mpToggleOnPen = null;

        // Status...
        private ButtonStates mMainState = ButtonStates.Normal;
        private ButtonStates mDropDownState = ButtonStates.Normal;

        // Controls...
        private System.Windows.Forms.ContextMenuStrip mpContextMenuStrip = null;
        /// <summary>
        /// Closed outline of the main face in its own coordinates, used both for filling the
        /// background and for drawing the border.
        /// </summary>
        private GraphicsPath mpMainPath = null;
        private GraphicsPath mpDropDownPath = null;
        /// <summary>
        /// Open line along the inner bottom edge and up the inner right edge, drawn in every
        /// non-Normal state to give a sunken look.
        /// </summary>
        private GraphicsPath mMainBottomShadowPath = null;
        private GraphicsPath mDropDownBottomShadowPath = null;
        /// <summary>
        /// Off-screen bitmaps the Paint handlers draw into; UpdateButtonLayout disposes them and
        /// sets them to null so they are recreated at the new size on the next paint.
        /// </summary>
        private Bitmap mpMainBackBuffer = null;
        private Bitmap mpDropDownBackBuffer = null;
        private System.Windows.Forms.Label mpMainButton;
        private System.Windows.Forms.Label mpDropDownButton;
        private ToolTip mpButtonToolTip;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Fonction membres...

        /// <summary>
        /// Build order matters: InitializeComponent must create the labels before InitializeColors
        /// and CreateRegions use them, and mInitialized is set last so no handler acts on a
        /// half-built control.
        /// </summary>
        public VxToolBarButton()
        {
            // Stays false if any step throws, so the finally block releases the partly built
            // control before the exception leaves the constructor.
            bool ok = false;
            try
            {
                // Textes...
                this.mpButtonText = new HybridDictionary();

                // Bitmaps & Icones...
                this.mpImageManager = new ResourceManager("UtilitiesGui.ImageTable", Assembly.GetExecutingAssembly());

                // Initialization...
                InitializeComponent();
                InitializeColors();
                // The paths exist from here on, so the Paint handlers never meet null paths.
                this.CreateRegions();

                // Misc...
                this.mpButtonTextStringFormat.Alignment = StringAlignment.Center;

                // Create Blank Image...
                this.mpButtonImage = new Bitmap(32, 32);
                // Fills both 32x32 placeholders pixel by pixel with opaque black, so both start as
                // a plain black square.
                this.mpDisableButtonImage = new Bitmap(32, 32);
                for (int x=0 ; x<this.mpButtonImage.Width ; x++)
                    for (int y=0 ; y<this.mpButtonImage.Height ; y++)
                    {
                        this.mpButtonImage.SetPixel(x, y, Color.Black);
                        this.mpDisableButtonImage.SetPixel(x, y, Color.Black);
                    }
                // Initialization terminated...
                this.mInitialized = true;
                this.DoubleBuffered = true;
                ok = true;
            }
            finally
            {
                if (!ok) base.Dispose(true);
            }
        }

        /// <summary>
        /// Releases the two outline paths and the two back buffers, setting each to null so a
        /// second call skips it, then releases the component container that owns the tool tip.
        /// </summary>
        private void Dispose()
        {
            if (this.mpMainPath != null)
            {
                this.mpMainPath.Dispose();
                this.mpMainPath = null;
            }
            if (this.mpDropDownPath != null)
            {
                this.mpDropDownPath.Dispose();
                this.mpDropDownPath = null;
            }

            if (this.mpMainBackBuffer != null)
            {
                this.mpMainBackBuffer.Dispose();
                this.mpMainBackBuffer = null;
            }
            if (this.mpDropDownBackBuffer != null)
            {
                this.mpDropDownBackBuffer.Dispose();
                this.mpDropDownBackBuffer = null;
            }


            if (this.components != null) this.components.Dispose();
        }

        /// <summary>
        /// Copies the event into a local first, so a handler removed between the null check and the
        /// call cannot make the call fail.
        /// </summary>
        private void RaiseClickEvent()
        {
            VxToolBarButton_ClickDelegate handler = this.VxToolBarButton_Click;
            if (handler != null)
                handler();
        }

        [DefaultValue(true),
        Description("VxTollBarButton image in color ?"),
        Category("Button")]
        public bool VxButtonColorImage
        {
            get
            {
                return (this.mColorImage);
            }
            // Repaints only the main face, since only the main image changes between color and
            // gray.
            set
            {
                this.mColorImage = value;
                this.mpMainButton.Refresh();
            }
        }

        [Description("VxToolBarButton Style ?"),
        Category("Button Layout")]
        public ButtonStyle VxToolBarButtonStyle
        {
            get
            {
                return (this.mButtonStyle);
            }
            // Changing the style can add or remove the drop-down face, so the control width is
            // recomputed before the children are resized and their paths rebuilt.
            set
            {
                this.mButtonStyle = value;

                // New size...
                this.UpdateButtonWidth();

                // Update the layout...
                this.InitializeLayout();
            }
        }

        [Description("VxToolBarButton Layout Alignement ?"),
        Category("Button Layout")]
        public ImageTextAlign VxButtonLayout
        {
            get
            {
                return (this.mButtonLayout);
            }
            // Assigning the layout relayouts everything, because the layout decides whether the
            // main face is sized from the image or from VxMainButtonWidth.
            set
            {
                mButtonLayout = value;
                this.UpdateButtonLayout();
            }
        }

        [Description("VxToolBarButton Main Button Width ?"),
        Category("Button Layout"), Localizable(true),
        DefaultValue(78)]
        public int VxMainButtonWidth
        {
            get
            {
                return (this.mMainButtonWidth);
            }
            // Sets the field, the child label and, through UpdateButtonWidth, the control width; a
            // width change on the control raises Resize, which runs UpdateButtonLayout.
            set
            {
                this.mMainButtonWidth = value;
                this.mpMainButton.Width = value;
                this.UpdateButtonWidth();
                this.Refresh();
            }
        }

        [Description("VxToolBarButton DropDown Width ?"),
        Category("Button Layout"), Localizable(true),
        DefaultValue(15)]
        public int VxDropDownButtonWidth
        {
            get
            {
                return (this.mDropDownButtonWidth);
            }
            // The drop-down label is docked to the right, so changing its width also moves its
            // left edge within the control.
            set
            {
                this.mDropDownButtonWidth = value;
                this.mpDropDownButton.Width = value;
                this.UpdateButtonWidth();
                this.Refresh();
            }
        }

        [Description("VxToolBarButton Height ?"),
        Category("Button Layout"), Localizable(true),
        DefaultValue(56)]
        public int VxButtonHeight
        {
            get { return this.mButtonHeight; }
            // The drop-down label only gets the new height in the drop-down styles; the Height
            // assignment that follows raises Resize, which leads to UpdateButtonLayout setting
            // both label heights again.
            set
            {
                this.mButtonHeight = value;
                this.mpMainButton.Height = value;
                if ((this.mButtonStyle == ButtonStyle.DropDown) ||
                    (this.mButtonStyle == ButtonStyle.DropDownToggle))
                    this.mpDropDownButton.Height = this.mButtonHeight;
                this.Height = this.mButtonHeight;
                this.Refresh();
            }
        }

        [Description("VxToolBarButton Is Pushed ?"),
        Category("Button"),
        DefaultValue(false)]
        public bool VxButtonPushed
        {
            get { return (this.mPushed); }
            // Sets the latched state and the matching visual state at once: true paints the
            // ToggleOn colors, false paints Normal, whatever the style.
            set
            {
                this.mPushed = value;
                if (value)
                    this.mMainState = ButtonStates.ToggleOn;
                else
                    this.mMainState = ButtonStates.Normal;
                this.mpMainButton.Refresh();
            }
        }

        [Description("VxToolBarButton Disable Main Button ?"),
        Category("Button"),
        DefaultValue(true)]
        public bool VxButtonEnabledMainButton
        {
            get { return (this.mEnabledMainButton); }
            // Only stores the flag; the main-face mouse handlers read it on their next event.
            set
            {
                this.mEnabledMainButton = value;
            }
        }

        [Obfuscation(Exclude = true),
        Description("VxToolBarButton Text ?"),
        Category("Button"),
        DefaultValue(""),Localizable(true)]
        public string VxButtonText
        {
            get { return (this.mpCurrentText); }
            // Text with exactly one space is split onto two lines: "Open File" has one match, so
            // Ocurrences is 2 and the text becomes "Open\nFile"; "Save As Copy" gives 3 and
            // "Print" or "" gives 1, so those stay unchanged.
            set
            {
                int Ocurrences = Regex.Matches(value, @" ").Count + 1;
                if (Ocurrences == 2)
                    this.mpCurrentText = value.Replace(@" ", "\n");
                else
                    this.mpCurrentText = value;
                // The text size feeds the text position, so the layout is refreshed after every
                // change.
                this.UpdateButtonLayout();
            }
        }

        [Obfuscation(Exclude=true),
        Description("VxToolBarButton ToolTip ?"), 
        Category("Button"),
        DefaultValue(""), Localizable(true)]
        public string VxButtonToolTip
        {
            // Reads the tip from the main label only; the setter gives both labels the same text,
            // so they match unless changed from elsewhere.
            get { return (this.mpButtonToolTip.GetToolTip(this.mpMainButton)); }
            set
            {
                this.mpButtonToolTip.SetToolTip(this.mpMainButton, value);
                this.mpButtonToolTip.SetToolTip(this.mpDropDownButton, value);
            }
        }

        [Description("VxToolBarButton Show Text ?"),
        Category("Button")]
        public bool VxButtonShowText
        {
            get
            {
                return (!(this.VxButtonLayout == ImageTextAlign.ImageOnly));
            }
            // Hiding text records the current layout and switches to ImageOnly; showing text
            // restores the recorded layout unless it was itself ImageOnly, in which case nothing
            // changes. Setting false twice in a row therefore records ImageOnly, and a later true
            // leaves the layout as ImageOnly.
            set
            {
                if (value)
                {
                    if (this.mPreviousLayout != ImageTextAlign.ImageOnly)
                        this.VxButtonLayout = this.mPreviousLayout;
                }
                else
                {
                    this.mPreviousLayout = this.mButtonLayout;
                    this.VxButtonLayout = ImageTextAlign.ImageOnly;
                }
            }
        }

        [Description("Minimum height of the button"),
        Category("Button Information")]
        public int VxButtonMinimumHeight
        {
            // Computed on each read from the current layout, image and text, not stored.
            get { return (this.GetMinimumHeight()); }
        }

        [Description("VxToolBarButton Padding to add after, on the right side ?"),
        Category("Button"),
        DefaultValue(0)]
        public int VxButtonPaddingToAdd
        {
            get { return (this.mPaddingToAddAfter); }
            set { this.mPaddingToAddAfter = value; }
        }

        /// <summary>
        /// Hides the inherited Size with a setter only. Only the height is taken from the value;
        /// the width is then derived from style and layout by UpdateButtonWidth.
        /// </summary>
        public Size Size
        {
            set
            {
                this.Height = value.Height;
                this.UpdateButtonWidth();
            }
        }

        /// <summary>
        /// The attached menu is what the drop-down face shows on click; with no menu, or null, the
        /// drop-down click does nothing.
        /// </summary>
        public void AttachContextMenuStrip(System.Windows.Forms.ContextMenuStrip ppContextMenuStrip)
        {
            this.mpContextMenuStrip = ppContextMenuStrip;
        }

        /// <summary>
        /// Replaces both the color and gray images from the named table entry, then relayouts,
        /// because the image size drives the ImageOnly width and height and every image and text
        /// position.
        /// </summary>
        public void AttachButtonImage(string ppImageTableName, ResourceManager ppResourceManager)
        {
            this.mpButtonImage = Utilities.GetBitmapFromStringTable(ppImageTableName, ppResourceManager);
            this.mpDisableButtonImage = Utilities.GetGrayBitmapFromStringTable(ppImageTableName, ppResourceManager);
            this.UpdateButtonLayout();
            this.mpMainButton.Refresh();
        }

        /// <summary>
        /// HybridDictionary.Add throws on an id that is already present, so each id can be
        /// registered only once.
        /// </summary>
        public void AddButtonText(string ppTextId, string ppText)
        {
            this.mpButtonText.Add(ppTextId, ppText);
        }

        /// <summary>
        /// An unknown id leaves the current text as it is; a known id goes through VxButtonText, so
        /// the two-word line split applies to it too.
        /// </summary>
        public void SetCurrentTextWithTextId(string ppTextId)
        {
            if (this.mpButtonText.Contains(ppTextId))
                this.VxButtonText = (string)this.mpButtonText[ppTextId];
        }

        /// <summary>
        /// Sums the vertical margins and content heights for the current layout. For a 32 px image:
        /// ImageOnly gives 3 + 32 + 3 = 38; ImageAboveText with 26 px of text gives 3 + 32 + 3 + 26
        /// + 3 + 3 = 70; the side-by-side layouts take the larger of text and image plus two
        /// margins.
        /// </summary>
        internal int GetMinimumHeight()
        {
            // Called before the switch because the text cases read mTextHeight.
            this.UpdateTextDimension();
            int MinimumHeight = 0;

            switch(this.mButtonLayout)
            {
                case ImageTextAlign.ImageOnly:
                    // All operands are integers, so the Math.Ceiling call returns the same integer
                    // sum.
                    MinimumHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mpButtonImage.Height + sPaddingButton));
                    break;
                case ImageTextAlign.TextOnly:
                    MinimumHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mTextHeight + sPaddingButton));
                    break;
                case ImageTextAlign.ImageLeftOfText:
                    int TextHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mTextHeight + sPaddingButton));
                    int ImageHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mpButtonImage.Height + sPaddingButton));
                    MinimumHeight = Math.Max(TextHeight, ImageHeight);
                    break;
                case ImageTextAlign.ImageRightOfText:
                    TextHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mTextHeight + sPaddingButton));
                    ImageHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mpButtonImage.Height + sPaddingButton));
                    MinimumHeight = Math.Max(TextHeight, ImageHeight);
                    break;
                case ImageTextAlign.ImageAboveText:
                    MinimumHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mpButtonImage.Height + sPaddingButton + this.mTextHeight + sPaddingButton + sPaddingButton));
                    break;
                case ImageTextAlign.ImageUnderText:
                    MinimumHeight = (int)Math.Ceiling((double)(sPaddingButton + this.mpButtonImage.Height + sPaddingButton + this.mTextHeight + sPaddingButton + sPaddingButton));
                    break;
            }
            return (MinimumHeight);
        }

        /// <summary>
        /// Fills and borders for each ButtonStates value are built from system colors, so the
        /// button follows the system color scheme as it stands when the control is constructed.
        /// </summary>
        private void InitializeColors()
        {
            // Fore Color Brush...
            Color C = this.ForeColor;
            // The brush keeps the ForeColor read here; the main Paint handler uses this brush, not
            // the ForeColor property, for enabled text.
            this.mpForeColorBrush = new SolidBrush(C);

            // Background Colors Brush...
            C = System.Drawing.SystemColors.Control;
            this.mpNormalBrush = new SolidBrush(C);

            C = System.Drawing.SystemColors.ControlLightLight;
            this.mpToggleOnBrush = new SolidBrush(C);

            C = System.Drawing.SystemColors.Control;
            // Averages each channel of the Control color with white using integer division: with a
            // Control color of (240, 240, 240) each channel becomes (240 + 255) / 2 = 247.
            this.mpMouseOverBrush = new SolidBrush(Color.FromArgb(255, (C.R + 255) / 2, (C.G + 255) / 2, (C.B + 255) / 2));

            C = System.Drawing.SystemColors.ControlDark;
            // Pushed fill is ControlDark moved halfway toward white in the same way.
            this.mpPushedBrush = new SolidBrush(Color.FromArgb(255, (C.R + 255) / 2, (C.G + 255) / 2, (C.B + 255) / 2));

            // Borders Colors Pen...
            C = System.Drawing.SystemColors.ControlDark;
            // Each border pen is the channel average of a darker system color and the fill it
            // surrounds, so the border sits between the two in tone.
            this.mpMouseOverPen = new Pen(Color.FromArgb(255, (C.R + this.mpMouseOverBrush.Color.R) / 2, (C.G + this.mpMouseOverBrush.Color.G) / 2, (C.B + this.mpMouseOverBrush.Color.B) / 2));

            C = System.Drawing.SystemColors.ControlDarkDark;
            this.mpPushedPen = new Pen(Color.FromArgb(255, (C.R + this.mpPushedBrush.Color.R) / 2, (C.G + this.mpPushedBrush.Color.G) / 2, (C.B + this.mpPushedBrush.Color.B) / 2));

            C = System.Drawing.SystemColors.ControlDark;
            this.mpToggleOnPen = new Pen(Color.FromArgb(255, (C.R + this.mpToggleOnBrush.Color.R) / 2, (C.G + this.mpToggleOnBrush.Color.G) / 2, (C.B + this.mpToggleOnBrush.Color.B) / 2));
        }

        /// <summary>
        /// DropDown and DropDownToggle share the same sizing: with text the main face takes
        /// VxMainButtonWidth; without text it takes whatever control width is left beside the
        /// drop-down face. Push and Toggle hide the drop-down face and give the main face the whole
        /// control. The paths are rebuilt last so they match the new label sizes.
        /// </summary>
        private void InitializeLayout()
        {
            switch(this.mButtonStyle)
            {
                case ButtonStyle.DropDown:
                    this.mpDropDownButton.Visible = true;
                    if (this.VxButtonShowText == true)
                    {
                        this.mpMainButton.Width = this.VxMainButtonWidth;
                        this.mpMainButton.Height = this.VxButtonHeight;
                    }
                    else
                    {
                        this.mpMainButton.Width = this.Width - this.VxDropDownButtonWidth;
                        this.mpMainButton.Height = this.Height;
                    }
                    this.mpDropDownButton.Width = this.VxDropDownButtonWidth;
                    this.mpDropDownButton.Height = this.VxButtonHeight;
                    break;
                case ButtonStyle.DropDownToggle:
                    this.mpDropDownButton.Visible = true;
                    if (this.VxButtonShowText == true)
                    {
                        this.mpMainButton.Width = this.VxMainButtonWidth;
                        this.mpMainButton.Height = this.VxButtonHeight;
                    }
                    else
                    {
                        this.mpMainButton.Width = this.Width - this.VxDropDownButtonWidth;
                        this.mpMainButton.Height = this.Height;
                    }
                    this.mpDropDownButton.Width = this.VxDropDownButtonWidth;
                    this.mpDropDownButton.Height = this.VxButtonHeight;
                    break;
                case ButtonStyle.Toggle:
                    this.mpDropDownButton.Visible = false;
                    this.mpMainButton.Width = this.Width;
                    this.mpMainButton.Height = this.Height;
                    break;
                default:
                    this.mpDropDownButton.Visible = false;
                    this.mpMainButton.Width = this.Width;
                    this.mpMainButton.Height = this.Height;
                    break;
            }
            this.CreateRegions();
        }

        /// <summary>
        /// Sets only the coordinates that the current layout uses; the others keep their earlier
        /// values, which Paint does not draw with in that layout. Example for ImageAboveText on a
        /// 78 px face with a 32 px image: image left = 39 - 16 = 23, image top = 3, text top = 3 +
        /// 3 + 3 + 32 = 41.
        /// </summary>
        private void UpdateImageTextPosition()
        {
            switch(this.mButtonLayout) 
            {
                case ImageTextAlign.ImageOnly:
                    // Centering subtracts half sizes computed with integer division, so odd sizes
                    // round the offset down.
                    this.mImageLeft = (this.mpMainButton.Width / 2) - (this.mpButtonImage.Width / 2);
                    this.mImageTop = (this.mpMainButton.Height / 2) - (this.mpButtonImage.Height / 2);
                    break;
                case ImageTextAlign.TextOnly:
                    this.mTextLeft = (this.mpMainButton.Width / 2) - (this.mTextWidth / 2);
                    this.mTextTop = (this.mpMainButton.Height / 2) - (this.mTextHeight / 2);
                    break;
                case ImageTextAlign.ImageLeftOfText:
                    this.mImageLeft = sPaddingButton;
                    this.mImageTop = (this.mpMainButton.Height / 2) - (this.mpButtonImage.Height / 2);
                    // Text starts after a left margin, the image and two more margins: with a 32
                    // px image, 3 + 3 + 3 + 32 = 41.
                    this.mTextLeft = sPaddingButton + sPaddingButton + sPaddingButton + this.mpButtonImage.Width;
                    this.mTextTop = (this.mpMainButton.Height / 2) - (this.mTextHeight / 2);
                    break;
                case ImageTextAlign.ImageRightOfText:
                    // Mirrors the left-of-text case: the image starts after the measured text
                    // width plus three margins.
                    this.mImageLeft = sPaddingButton + sPaddingButton + sPaddingButton + this.mTextWidth;
                    this.mImageTop = (this.mpMainButton.Height / 2) - (this.mpButtonImage.Height / 2);
                    this.mTextLeft = sPaddingButton;
                    this.mTextTop = (this.mpMainButton.Height / 2) - (this.mTextHeight / 2);
                    break;
                case ImageTextAlign.ImageAboveText:
                    this.mImageTop = sPaddingButton;
                    this.mImageLeft = (this.mpMainButton.Width / 2) - (this.mpButtonImage.Width / 2);
                    this.mTextLeft = (this.mpMainButton.Width / 2) - (this.mTextWidth / 2);
                    this.mTextTop = sPaddingButton + sPaddingButton + sPaddingButton + this.mpButtonImage.Height;
                    break;
                case ImageTextAlign.ImageUnderText:
                    this.mImageTop = sPaddingButton + sPaddingButton + sPaddingButton + this.mTextHeight;
                    this.mImageLeft = (this.mpMainButton.Width / 2) - (this.mpButtonImage.Width / 2);
                    this.mTextLeft = (this.mpMainButton.Width / 2) - (this.mTextWidth / 2);
                    this.mTextTop = sPaddingButton;
                    break;
            }
        }
		
        /// <summary>
        /// Control width is the main face plus the drop-down width in the drop-down styles. With
        /// text the main part is VxMainButtonWidth, for example 78 + 15 = 93; in ImageOnly it is
        /// the main label's current width, for example 44 + 15 = 59 for a 32 px image.
        /// </summary>
        private void UpdateButtonWidth()
        {
            switch(this.mButtonStyle)
            {
                case ButtonStyle.DropDown:
                    // In ImageOnly the main label width must already have been set from the image,
                    // which is why UpdateButtonLayout sets it before calling here.
                    if ((this.VxButtonLayout) == ImageTextAlign.ImageOnly)
                        this.Width = this.mpMainButton.Width + this.VxDropDownButtonWidth;
                    else
                        this.Width = this.VxMainButtonWidth + this.VxDropDownButtonWidth;
                    break;
                case ButtonStyle.DropDownToggle:
                    if ((this.VxButtonLayout) == ImageTextAlign.ImageOnly)
                        this.Width = this.mpMainButton.Width + this.VxDropDownButtonWidth;
                    else
                        this.Width = this.VxMainButtonWidth + this.VxDropDownButtonWidth;
                    break;
                case ButtonStyle.Toggle:
                    if ((this.VxButtonLayout) == ImageTextAlign.ImageOnly)
                        this.Width = this.mpMainButton.Width;
                    else
                        this.Width = this.VxMainButtonWidth;
                    break;
                default:
                    if ((this.VxButtonLayout) == ImageTextAlign.ImageOnly)
                        this.Width = this.mpMainButton.Width;
                    else
                        this.Width = this.VxMainButtonWidth;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the outlines in place from the current label sizes. Each outline runs clockwise
        /// from the top-left and cuts every corner with one-pixel steps, so a 78x56 face has its
        /// top edge from (2,0) to (75,0), its right edge at x = 77 and its bottom at y = 55.
        /// </summary>
        private void CreateRegions()
        {
            // The paths are created once and then Reset on each rebuild, so their references stay
            // the same for the Paint handlers.
            if (this.mpMainPath == null)
                this.mpMainPath = new GraphicsPath();
            if (this.mpDropDownPath == null)
                this.mpDropDownPath = new GraphicsPath();

            if (this.mMainBottomShadowPath == null)
                this.mMainBottomShadowPath = new GraphicsPath();
            if (this.mDropDownBottomShadowPath == null)
                this.mDropDownBottomShadowPath = new GraphicsPath();

            int Width = this.mpMainButton.Width;
            int Height = this.mpMainButton.Height;
            int yExtremities = 0;
            int xExtremities = 0;

            // Reset clears the previous outline; without it each rebuild would add a second
            // outline to the same path.
            this.mpMainPath.Reset();
            // Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...
            this.mpMainPath.AddLine(0, 2, 1, 2);
            this.mpMainPath.AddLine(1, 2, 1, 1);
            this.mpMainPath.AddLine(1, 1, 2, 1);
            this.mpMainPath.AddLine(2, 1, 2, 0);
            this.mpMainPath.AddLine(2, 0, Width - 3, 0);
            this.mpMainPath.AddLine(Width - 3, 0, Width - 3, 1);
            this.mpMainPath.AddLine(Width - 3, 1, Width - 2, 1);
            this.mpMainPath.AddLine(Width - 2, 1, Width - 2, 2);
            this.mpMainPath.AddLine(Width - 2, 2, Width - 1, 2);

            // Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...
            this.mpMainPath.AddLine(Width - 1, 2, Width - 1, Height - 3);
            this.mpMainPath.AddLine(Width - 1, Height - 3, Width - 2, Height - 3);
            this.mpMainPath.AddLine(Width - 2, Height - 3, Width - 2, Height - 2);
            this.mpMainPath.AddLine(Width - 2, Height - 2, Width - 3, Height - 2);
            yExtremities = Height - 1;
            this.mpMainPath.AddLine(Width - 3, Height - 2, Width - 3, yExtremities);
            // ...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right


            // Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom
            this.mpMainPath.AddLine(Width - 3, yExtremities, 2, yExtremities);
            this.mpMainPath.AddLine(2, yExtremities, 2, Height - 2);
            this.mpMainPath.AddLine(2, Height - 2, 1, Height - 2);
            this.mpMainPath.AddLine(1, Height - 2, 1, Height - 3);
            this.mpMainPath.AddLine(1, Height - 3, 0, Height - 3);
            // ...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...
            this.mpMainPath.AddLine(0, Height - 3, 0, 2);
            // ...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...


            // Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...
            this.mMainBottomShadowPath.Reset();
            // The shadow stops one pixel inside the bottom-right corner step, then climbs the
            // inner right edge from Height - 3 up to y = 3.
            xExtremities = Width - 4;
            this.mMainBottomShadowPath.AddLine(3, Height - 2, xExtremities, Height - 2);
            this.mMainBottomShadowPath.AddLine(xExtremities, Height - 2, xExtremities, Height - 3);
            this.mMainBottomShadowPath.AddLine(xExtremities, Height - 3, Width - 3, Height - 3);
            this.mMainBottomShadowPath.AddLine(Width - 3, Height - 3, Width - 2, Height - 3);
            this.mMainBottomShadowPath.AddLine(Width - 2, Height - 3, Width - 2, 3);

            // The drop-down outline is only rebuilt when the drop-down face is shown; otherwise it
            // keeps its last shape and is not painted, because the drop-down Paint handler returns
            // when that label is hidden.
            if ((this.mButtonStyle == ButtonStyle.DropDown) ||
                (this.mButtonStyle == ButtonStyle.DropDownToggle))
            {
                Width = this.mpDropDownButton.Width;
                Height = this.mpDropDownButton.Height;

                this.mpDropDownPath.Reset();
                // Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...Top...
                this.mpDropDownPath.AddLine(0, 2, 1, 2);
                this.mpDropDownPath.AddLine(1, 2, 1, 1);
                this.mpDropDownPath.AddLine(1, 1, 2, 1);
                this.mpDropDownPath.AddLine(2, 1, 2, 0);
                this.mpDropDownPath.AddLine(2, 0, Width - 3, 0);
                this.mpDropDownPath.AddLine(Width - 3, 0, Width - 3, 1);
                this.mpDropDownPath.AddLine(Width - 3, 1, Width - 2, 1);
                this.mpDropDownPath.AddLine(Width - 2, 1, Width - 2, 2);
                this.mpDropDownPath.AddLine(Width - 2, 2, Width - 1, 2);

                // Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...
                this.mpDropDownPath.AddLine(Width - 1, 2, Width - 1, Height - 3);
                this.mpDropDownPath.AddLine(Width - 1, Height - 3, Width - 2, Height - 3);
                this.mpDropDownPath.AddLine(Width - 2, Height - 3, Width - 2, Height - 2);
                this.mpDropDownPath.AddLine(Width - 2, Height - 2, Width - 3, Height - 2);
                yExtremities = Height - 1;
                this.mpDropDownPath.AddLine(Width - 3, Height - 2, Width - 3, yExtremities);
                // ...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right...Right


                // Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom
                this.mpDropDownPath.AddLine(Width - 3, yExtremities, 2, yExtremities);
                this.mpDropDownPath.AddLine(2, yExtremities, 2, Height - 2);
                this.mpDropDownPath.AddLine(2, Height - 2, 1, Height - 2);
                this.mpDropDownPath.AddLine(1, Height - 2, 1, Height - 3);
                this.mpDropDownPath.AddLine(1, Height - 3, 0, Height - 3);
                // ...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...Bottom...
                this.mpDropDownPath.AddLine(0, Height - 3, 0, 2);
                // ...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...Left...


                // Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...Bottom Shadows...
                this.mDropDownBottomShadowPath.Reset();
                xExtremities = Width - 4;
                this.mDropDownBottomShadowPath.AddLine(3, Height - 2, xExtremities, Height - 2);
                this.mDropDownBottomShadowPath.AddLine(xExtremities, Height - 2, xExtremities, Height - 3);
                this.mDropDownBottomShadowPath.AddLine(xExtremities, Height - 3, Width - 3, Height - 3);
                this.mDropDownBottomShadowPath.AddLine(Width - 3, Height - 3, Width - 2, Height - 3);
                this.mDropDownBottomShadowPath.AddLine(Width - 2, Height - 3, Width - 2, 3);
            }

            // Repaints the whole control so the new outlines show at once; during construction the
            // Paint handlers still return early.
            this.Refresh();
        }

        /// <summary>
        /// Runs the full relayout: measure text, drop the back buffers, size the main label, the
        /// control and the drop-down label, rebuild the paths, place the image and text, repaint.
        /// Re-entry through the Resize events raised by its own size changes is ignored while
        /// mUpdatingLayout is set.
        /// </summary>
        private void UpdateButtonLayout()
        {
            if (mUpdatingLayout == false)
            {
                this.mUpdatingLayout = true;

                this.UpdateTextDimension();

                // Dispose Main...
                if (this.mpMainBackBuffer != null)
                {
                    this.mpMainBackBuffer.Dispose();
                    this.mpMainBackBuffer = null;
                }
                // Dispose DropDown...
                if (this.mpDropDownBackBuffer != null)
                {
                    this.mpDropDownBackBuffer.Dispose();
                    this.mpDropDownBackBuffer = null;
                }

                // Shrinks the control to a small 12x6 size first; the steps below then set the
                // real width and height from the layout.
                this.Width = sPaddingButton * 4;
                this.Height = sPaddingButton * 2;

                // Update all layout...
                if (this.mButtonLayout == ImageTextAlign.ImageOnly)
                {
                    // ImageOnly fits the face to the image: two margins on each side give 3 + 3 +
                    // 32 + 3 + 3 = 44 px for a 32 px image, and a height of 3 + 3 + 32 = 38 px.
                    this.mpMainButton.Width = sPaddingButton + sPaddingButton + this.mpButtonImage.Width + sPaddingButton + sPaddingButton;
                    // Called after the main label width is set, since in ImageOnly the control
                    // width is derived from it.
                    this.UpdateButtonWidth();
                    this.mpMainButton.Height = sPaddingButton + sPaddingButton + this.mpButtonImage.Height;
                    this.mpDropDownButton.Height = this.mpMainButton.Height;
                    this.Height = this.mpMainButton.Height;
                }
                else
                {
                    this.mpMainButton.Width = this.VxMainButtonWidth;
                    this.UpdateButtonWidth();
                    this.mpMainButton.Height = this.VxButtonHeight;
                    this.mpDropDownButton.Height = this.VxButtonHeight;
                    this.Height = this.VxButtonHeight;
                }
                // Paths are rebuilt after the final label sizes are known, and positions computed
                // after that because they read the label sizes.
                this.CreateRegions();
                this.UpdateImageTextPosition();
                this.mpMainButton.Refresh();

                this.mUpdatingLayout = false;
            }

        }

        /// <summary>
        /// Any size change, including those made by the layout code itself, lands here; the
        /// mUpdatingLayout guard inside keeps the nested calls from doing anything.
        /// </summary>
        private void VxToolBarButton_Resize(object sender, System.EventArgs e)
        {
            this.UpdateButtonLayout();
        }

        /// <summary>
        /// Draws the main face into its back buffer and then copies the buffer to the screen in one
        /// call. The buffer keeps the size it was created with until UpdateButtonLayout discards
        /// it.
        /// </summary>
        private void mpMainButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            // Both text sizes still at -1 means the text was never measured, so it is measured and
            // placed before drawing.
            if ((this.mButtonLayout != ImageTextAlign.ImageOnly) && ((this.mTextWidth == -1) && (this.mTextHeight == -1)))
            {
                this.UpdateTextDimension();
                this.UpdateImageTextPosition();
            }
            // Create Graphics inside the image buffer...
            if (this.mpMainBackBuffer == null)
                this.mpMainBackBuffer = new Bitmap(this.mpMainButton.Width, this.mpMainButton.Height);
            Graphics g = Graphics.FromImage(this.mpMainBackBuffer);

            // Fills the whole buffer with opaque Control color first, so the pixels outside the
            // stepped outline match the surrounding background.
            g.Clear(Color.FromArgb(255, System.Drawing.SystemColors.Control.R, System.Drawing.SystemColors.Control.G, System.Drawing.SystemColors.Control.B));

            // Normal draws only the fill and outline; the other states also draw the bottom-right
            // shadow with a pen that matches their fill.
            switch(this.mMainState)
            {
                case ButtonStates.Normal:
                    g.FillPath(this.mpNormalBrush, this.mpMainPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpMainPath);
                    break;
                case ButtonStates.MouseOver:
                    g.FillPath(this.mpMouseOverBrush, this.mpMainPath);
                    g.DrawPath(this.mpMouseOverPen, this.mMainBottomShadowPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpMainPath);
                    break;
                case ButtonStates.Pushed:
                    g.FillPath(this.mpPushedBrush, this.mpMainPath);
                    g.DrawPath(this.mpPushedPen, this.mMainBottomShadowPath);
                    g.DrawPath(this.mpPushedPen, this.mpMainPath);
                    break;
                case ButtonStates.ToggleOn:
                    g.FillPath(this.mpToggleOnBrush, this.mpMainPath);
                    g.DrawPath(this.mpToggleOnPen, this.mMainBottomShadowPath);
                    g.DrawPath(this.mpToggleOnPen, this.mpMainPath);
                    break;
                default:
                    g.FillPath(this.mpNormalBrush, this.mpMainPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpMainPath);
                    break;
            }
            // When disabled, the gray image and the system GrayText color are used whatever
            // VxButtonColorImage says.
            if (this.Enabled == false)
            {
                if (this.mButtonLayout != ImageTextAlign.TextOnly)
                {
                    if (this.mpDisableButtonImage != null)
                        g.DrawImage(this.mpDisableButtonImage, this.mImageLeft, this.mImageTop);
                } 
                if (this.mButtonLayout != ImageTextAlign.ImageOnly)
                {
                    // Text is drawn centered inside its measured rectangle using the shared
                    // centered StringFormat.
                    Rectangle TextRectangle = new Rectangle(this.mTextLeft, this.mTextTop, this.mTextWidth, this.mTextHeight);
                    RectangleF TextRectangleF = TextRectangle;                        
                    g.DrawString(this.mpCurrentText, this.Font, 
                        System.Drawing.SystemBrushes.GrayText,
                        TextRectangleF, this.mpButtonTextStringFormat);
                }
            }
            else
            {
                if (this.mButtonLayout != ImageTextAlign.TextOnly)
                {
                    // When color is off the gray image is drawn; the color image is used only when
                    // color is on or when no gray image exists.
                    if ((this.mColorImage == false) && (this.mpDisableButtonImage != null))
                    {
                        g.DrawImage(this.mpDisableButtonImage, this.mImageLeft, this.mImageTop);
                    }
                    else
                    {
                        if (this.mpButtonImage != null)
                            g.DrawImage(this.mpButtonImage, this.mImageLeft, this.mImageTop);
                    }
                }
                if (this.mButtonLayout != ImageTextAlign.ImageOnly)
                {
                    Rectangle TextRectangle = new Rectangle(this.mTextLeft, this.mTextTop, this.mTextWidth, this.mTextHeight);
                    RectangleF TextRectangleF = TextRectangle;
                    g.DrawString(this.mpCurrentText, this.Font, this.mpForeColorBrush,
                        TextRectangleF, this.mpButtonTextStringFormat);
                }
            }

            // The Graphics object is disposed before the buffer is copied; the buffer itself is
            // kept for later paints.
            g.Dispose();
            // Draw the Image Buffer inside the screen graphics...
            e.Graphics.DrawImageUnscaled(this.mpMainBackBuffer, 0, 0);
        }

        /// <summary>
        /// A left press on the main face shows the Pushed state, takes focus and sets mClicked so
        /// the release can raise the click; a press outside resets both.
        /// </summary>
        private void mpMainButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            // The same two early returns appear in every main-face mouse handler, so turning off
            // either flag freezes the main face in its current state.
            if ((this.mEnabledMainButton == false) || (this.mColorImage == false))
                return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (this.mpMainButton.Bounds.Contains(e.X, e.Y))
                {
                    this.mMainState = ButtonStates.Pushed;
                    this.mpMainButton.Focus();
                    this.mClicked = true;
                }
                else
                {
                    this.mMainState = ButtonStates.Normal;
                    this.mClicked = false;
                }
                this.mpMainButton.Refresh();
            }
        }

        /// <summary>
        /// Entering the face always shows MouseOver, including when the face is latched in
        /// ToggleOn; leaving it restores the latched state.
        /// </summary>
        private void mpMainButton_MouseEnter(object sender, System.EventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((this.mEnabledMainButton == false) || (this.mColorImage == false))
                return;
            this.mMainState = ButtonStates.MouseOver;
            this.mpMainButton.Refresh();
        }

        private void mpMainButton_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((this.mEnabledMainButton == false) || (this.mColorImage == false))
                return;

            // Returns to ToggleOn while latched so hovering does not lose the pushed look.
            if (this.mPushed == true)
                this.mMainState = ButtonStates.ToggleOn;
            else
                this.mMainState = ButtonStates.Normal;

            this.mpMainButton.Refresh();
        }

        /// <summary>
        /// On a left release that ends a press begun on the main face, toggle styles latch into
        /// ToggleOn and the others return to Normal; any other release goes back to Normal.
        /// </summary>
        private void mpMainButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((this.mEnabledMainButton == false) || (this.mColorImage == false))
                return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {

                if ((this.mpMainButton.Bounds.Contains(e.X, e.Y)) 
                    && (this.mClicked == true)) 
                {
                    switch(this.mButtonStyle)
                    {
                        case ButtonStyle.Toggle:
                        case ButtonStyle.DropDownToggle:
                            this.mPushed = true;
                            this.mMainState = ButtonStates.ToggleOn;
                            break;
                        default:
                            this.mMainState = ButtonStates.Normal;
                            break;
                    }
                }
                else
                    this.mMainState = ButtonStates.Normal;
                // The face is repainted before the event is raised, so the released look is
                // visible before the handlers run.
                this.mpMainButton.Refresh();

                if ((this.mpMainButton.Bounds.Contains(e.X, e.Y)) 
                    && (this.mClicked == true)) 
                {
                    RaiseClickEvent();
                }
                // Cleared after every left release, so a later release without a new press cannot
                // raise the click.
                this.mClicked = false;
            }
        }

        /// <summary>
        /// Opens the attached menu at (0, Height) in control coordinates, just below the
        /// bottom-left corner of the whole button.
        /// </summary>
        private void mpDropDownButton_Click(object sender, System.EventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if (this.mpContextMenuStrip == null)
                return;

            Point pt = new Point(0, this.Height);
            this.mpContextMenuStrip.Show(this, pt);
        }

        /// <summary>
        /// Same back-buffer scheme as the main face, with the drop-down arrow bitmap read from the
        /// resource table on every paint and centered in the label.
        /// </summary>
        private void mpDropDownButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            // A hidden drop-down face is never drawn, which also keeps its outline, not rebuilt
            // for the styles without it, off the screen.
            if (this.mpDropDownButton.Visible == false)
                return;

            // Create Graphics inside the image buffer...
            if (this.mpDropDownBackBuffer == null)
                this.mpDropDownBackBuffer = new Bitmap(this.mpMainButton.Width, this.mpMainButton.Height);
            Graphics g = Graphics.FromImage(this.mpDropDownBackBuffer);

            g.Clear(Color.FromArgb(255, System.Drawing.SystemColors.Control.R, System.Drawing.SystemColors.Control.G, System.Drawing.SystemColors.Control.B));

            switch(this.mDropDownState)
            {
                case ButtonStates.Normal:
                    g.FillPath(this.mpNormalBrush, this.mpDropDownPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpDropDownPath);
                    break;
                case ButtonStates.MouseOver:
                    g.FillPath(this.mpMouseOverBrush, this.mpDropDownPath);
                    g.DrawPath(this.mpMouseOverPen, this.mDropDownBottomShadowPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpDropDownPath);
                    break;
                case ButtonStates.Pushed:
                    g.FillPath(this.mpPushedBrush, this.mpDropDownPath);
                    g.DrawPath(this.mpPushedPen, this.mDropDownBottomShadowPath);
                    g.DrawPath(this.mpPushedPen, this.mpDropDownPath);
                    break;
                default:
                    g.FillPath(this.mpNormalBrush, this.mpDropDownPath);
                    g.DrawPath(this.mpMouseOverPen, this.mpDropDownPath);
                    break;
            }

            // Create and Display DropDown Arrow...
            Bitmap DropDownBitmap = null;
            if (this.Enabled == false)
            {
                DropDownBitmap = Utilities.GetGrayBitmapFromStringTable("DropDownArrow", mpImageManager);
            }
            else
            {
                DropDownBitmap = Utilities.GetBitmapFromStringTable("DropDownArrow", mpImageManager);
            }
            // Centers the arrow with integer halves: in a 15 px wide face an arrow 7 px wide would
            // start at 7 - 3 = 4.
            int x = (this.mpDropDownButton.Width / 2) - (DropDownBitmap.Width / 2);
            int y = (this.mpDropDownButton.Height / 2) - (DropDownBitmap.Height / 2);
            g.DrawImage(DropDownBitmap, x,y);
            // The gray arrow is disposed after drawing; the color arrow is left as returned.
            if (this.Enabled == false)
                DropDownBitmap.Dispose();

            g.Dispose();
            // Draw the Image Buffer inside the screen graphics...
            e.Graphics.DrawImageUnscaled(this.mpDropDownBackBuffer, 0, 0);
        }

        /// <summary>
        /// Unlike the main face, the drop-down face ignores mEnabledMainButton and
        /// VxButtonColorImage, so it stays interactive when the main face is frozen.
        /// </summary>
        private void mpDropDownButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Tests the press against the label's own client rectangle.
                if (this.mpDropDownButton.ClientRectangle.Contains(e.X, e.Y))
                {
                    this.mDropDownState = ButtonStates.Pushed;
                    this.mpDropDownButton.Focus();
                }
                else
                    this.mDropDownState = ButtonStates.Normal;
                this.mpDropDownButton.Refresh();
            }
        }

        /// <summary>
        /// Hover state for the drop-down face; it has no latched state, so leaving always returns
        /// to Normal.
        /// </summary>
        private void mpDropDownButton_MouseEnter(object sender, System.EventArgs e)
        {
            if (this.mInitialized == false)
                return;

            this.mDropDownState = ButtonStates.MouseOver;
            this.mpDropDownButton.Refresh();
        }

        private void mpDropDownButton_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.mInitialized == false)
                return;

            this.mDropDownState = ButtonStates.Normal;
            this.mpDropDownButton.Refresh();
        }

        /// <summary>
        /// A left release always returns to Normal; the menu itself is opened by the Click handler.
        /// </summary>
        private void mpDropDownButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.mDropDownState = ButtonStates.Normal;
            }
            this.mpDropDownButton.Refresh();
        }

        /// <summary>
        /// While the left button is held, a press that started on the main face shows Pushed inside
        /// the face and MouseOver once the pointer is outside; a drag that started elsewhere shows
        /// Normal. Moves without the left button change nothing.
        /// </summary>
        private void mpMainButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.mInitialized == false)
                return;

            if ((this.mEnabledMainButton == false) || (this.mColorImage == false))
                return;
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (mClicked == true)
                {
                    if (this.mpMainButton.Bounds.Contains(e.X, e.Y))
                        this.mMainState = ButtonStates.Pushed;
                    else
                        this.mMainState = ButtonStates.MouseOver;
                }
                else
                    this.mMainState = ButtonStates.Normal;
                this.mpMainButton.Refresh();
            }
        }

        /// <summary>
        /// Creates the two labels and the tool tip and wires every label event to the handlers
        /// above. The drop-down label is docked to the right so it stays against the right edge
        /// when the control width changes, while the main label stays at the origin.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mpMainButton = new System.Windows.Forms.Label();
            this.mpDropDownButton = new System.Windows.Forms.Label();
            this.mpButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();

            this.mpMainButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpMainButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mpMainButton.Location = new System.Drawing.Point(0, 0);
            this.mpMainButton.Name = "mpMainButton";
            this.mpMainButton.Size = new System.Drawing.Size(32, 32);
            this.mpMainButton.TabIndex = 0;
            this.mpMainButton.MouseLeave += new System.EventHandler(this.mpMainButton_MouseLeave);
            this.mpMainButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mpMainButton_MouseDown);
            this.mpMainButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mpMainButton_MouseMove);
            this.mpMainButton.MouseEnter += new System.EventHandler(this.mpMainButton_MouseEnter);
            this.mpMainButton.Paint += new System.Windows.Forms.PaintEventHandler(this.mpMainButton_Paint);
            this.mpMainButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mpMainButton_MouseUp);

            this.mpDropDownButton.BackColor = System.Drawing.SystemColors.Control;
            this.mpDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.mpDropDownButton.Location = new System.Drawing.Point(17, 0);
            this.mpDropDownButton.Name = "mpDropDownButton";
            this.mpDropDownButton.Size = new System.Drawing.Size(15, 32);
            this.mpDropDownButton.TabIndex = 1;
            this.mpDropDownButton.MouseLeave += new System.EventHandler(this.mpDropDownButton_MouseLeave);
            this.mpDropDownButton.Click += new System.EventHandler(this.mpDropDownButton_Click);
            this.mpDropDownButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mpDropDownButton_MouseDown);
            this.mpDropDownButton.MouseEnter += new System.EventHandler(this.mpDropDownButton_MouseEnter);
            this.mpDropDownButton.Paint += new System.Windows.Forms.PaintEventHandler(this.mpDropDownButton_Paint);
            this.mpDropDownButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mpDropDownButton_MouseUp);

            this.Controls.Add(this.mpDropDownButton);
            this.Controls.Add(this.mpMainButton);
            this.Name = "VxToolBarButton";
            this.Size = new System.Drawing.Size(32, 32);
            this.Resize += this.VxToolBarButton_Resize;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// With disposing true, the class's own resources are released first and the base dispose
        /// runs in the finally block, so it runs even if releasing them throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
	        {
                try { Dispose(); }
                finally { base.Dispose(true); }
	        }
	        else base.Dispose(false);
        }

        #endregion
    }
}
