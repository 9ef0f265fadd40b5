/*
 * A Windows Forms user control that draws a toolbar button from two owner-painted labels. The main
 * face shows an image and optional text, and an optional drop-down face beside it opens an
 * attached context menu just below the control. Layout setters size the control and labels,
 * rebuild the stepped outline paths in CreateRegions and reposition image and text. Each paint
 * handler draws into a cached back-buffer bitmap and copies it to the screen. Mouse handlers move
 * each face between visual states, and a left press and release inside the main face raises
 * VxScanToolBarButton_Click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using System.Text.RegularExpressions;
using System.Resources;
using System.ComponentModel.Design;
using System.Reflection;
using Microsoft.VisualBasic;
using System.IO;

namespace ProcessGui
{
	public class VxScanToolBarButton : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Padding in pixels used by the layout code. With the value 3 and a 32×32 image with text
		/// hidden, the main face becomes 3*4+32 = 44 wide and 3*2+32+2 = 40 high.
		/// </summary>
		private static int sPaddingButton = 3;

		/// <summary>
		/// Pairs a caption with a type key. SetPossibleText stores an array of these,
		/// SetCurrentTextWithPossibleText picks a caption by key, and GetMinimumHeight measures
		/// every caption so the height fits the tallest one.
		/// </summary>
		public class SelectableTextElement
		{
			public string mpText;
			public ElementType mType;

			/// <summary>
			/// Values are only compared for equality in SetCurrentTextWithPossibleText; nothing in
			/// this control depends on their numeric order.
			/// </summary>
			public enum ElementType
			{
				ScanModeCalibrationTarget = 0,
				ScanModePositioningOnly,
				ScanModeNormal,
				SelectionModeRectangle,
				SelectionModeFreeForm,
				SelectionModeSmallBrush,
				SelectionModeMediumBrush,
				SelectionModeLargeBrush,
				FacetEditionModeRecycle,
				FacetEditionModeDelete,
				FacetEditionModeIncrease,
				FacetEditionModeDecrease,
				FacetEditionModeExclude,
				FacetEditionModeInclude,
				ReferencingModeDynamic,
				ReferencingModeStatic,
				ReferencingModeSensor,
				AddReference,
				AddSphere,
				AddPlane,
				AddCylinder,
				AddCircle,
				AddLine,
				AddDistance,
				AddPoint,
				AddVxPolyline,
				Running,
				Stopped,
				PhotogrammetryDisplayMode3D,
				PhotogrammetryDisplayMode2D,
				PhotogrammetryDisplayModeCombined
			};

			public SelectableTextElement(string ppText, ElementType pType)
			{
				mpText	= ppText;
				mType	= pType;
			}
		}
		/// <summary>
		/// Raised with no arguments, so handlers must read the control's properties, such as
		/// VxScanButtonPushed, to learn the new state.
		/// </summary>
		public delegate void VxScanToolBarButton_ClickDelegate();
			/// <summary>
			/// Raised only from mpMainButton_MouseUp, after the left button is pressed and released
			/// inside the main face while the main button is enabled and the color image is on.
			/// </summary>
			public event VxScanToolBarButton_ClickDelegate VxScanToolBarButton_Click;
		/// <summary>
		/// Push and Toggle hide the drop-down face. DropDown and DropDownToggle show it on the
		/// right. Toggle and DropDownToggle latch mPushed on click. Separator disables the main
		/// label and paints it as a flat fill.
		/// </summary>
		public enum ButtonStyle
		{
			Push,
			Toggle,
			DropDown,
			DropDownToggle,
			Separator			
		};
		
		/// <summary>
		/// Only Center has its own branch in CalculateImageTextPosition. Left and Right keep the
		/// default offset, which places a 32-pixel image in the middle.
		/// </summary>
		public enum ImageAlign
		{
			Left,
			Center,
			Right
		};

		/// <summary>
		/// Visual state of one face. The main face can reach all four values, while the drop-down
		/// face only uses Normal, MouseOver and Pushed.
		/// </summary>
		public enum ButtonStates
		{
			Normal,
			MouseOver,
			Pushed,
			ToggleOn			
		};
		
		/// <summary>
		/// Only Bottom has a layout branch in CalculateImageTextPosition. The other values leave
		/// the text position where it was last computed.
		/// </summary>
		public enum TextAlign
		{
			Left,
			Top,
			Right,
			Bottom
		};
		#region resourcemanager
		/// <summary>
		/// Loaded in the constructor and used only to fetch the drop-down arrow image on each
		/// drop-down paint.
		/// </summary>
		private ResourceManager mpImageManager = null;
		#endregion
		
		#region data
		/// <summary>
		/// Set last in the constructor. Every paint and mouse handler does nothing until it is
		/// true, so events raised while InitializeComponent runs never touch paths or brushes that
		/// are still null.
		/// </summary>
		private bool			mInitialized	= false;
		/// <summary>
		/// Gates only the main face's mouse handlers. Painting and the drop-down face are
		/// unaffected.
		/// </summary>
		private bool			mEnabledMainButton = true;
		/// <summary>
		/// When false, the enabled main face paints the gray image (if one is loaded), and all
		/// main-face mouse handlers ignore input.
		/// </summary>
		private bool			mColorImage = true;
		/// <summary>
		/// Latched toggle state. A click sets it to true for the toggle styles; the
		/// VxScanButtonPushed setter is the only place that can set it false. MouseLeave uses it to
		/// choose between ToggleOn and Normal.
		/// </summary>
		private bool			mPushed		= false;
		/// <summary>
		/// True from a left press inside the main face until the next left release. MouseUp raises
		/// the click only while it is set, and MouseMove uses it to switch between Pushed and
		/// MouseOver while dragging.
		/// </summary>
		private bool			mClicked	= false;
		
		private int				mMainButtonWidth	= 78; // Width when button has text.
		/// <summary>
		/// Added to the main width to get the control's total width for the drop-down styles, e.g.
		/// 78+15 = 93.
		/// </summary>
		private int				mDropDownButtonWidth= 15;
		private int				mButtonHeight			= 56; // Height if button has text.
		private int				mSeparatorWidth		= 8;
		
		private ButtonStyle		mButtonStyle	= ButtonStyle.DropDown;
		private ImageAlign		mImageAlign		= ImageAlign.Center;
		private TextAlign		mTextAlign		= TextAlign.Bottom;

		
		/// <summary>
		/// Top-left corner of the text rectangle in main-label coordinates, set by
		/// CalculateImageTextPosition.
		/// </summary>
		private float			mTextLeft	= 0;
		private float			mTextTop	= 0;
		/// <summary>
		/// -1 in both fields marks the text size as not yet measured. The main paint handler
		/// re-measures only when both are -1, and every text, visibility or size change resets
		/// them.
		/// </summary>
		private float			mTextWidth	= -1;
		private float			mTextHeight	= -1;
		
		
		/// <summary>
		/// Color and gray versions loaded together by AttachButtonImage. The gray one is drawn when
		/// the control is disabled, or when mColorImage is false and it is not null.
		/// </summary>
		private Bitmap			mpButtonImage			= null;
		private Bitmap			mpDisableButtonImage 	= null;
		
		/// <summary>
		/// Image offset inside the main label. It starts at 0 and is recomputed by
		/// CalculateImageTextPosition.
		/// </summary>
		private int				mImageLeft	= 0;
		private int				mImageTop	= 0;
		
		private bool			mShowText	= true;
		
		/// <summary>
		/// May contain a newline that the VxScanButtonText setter put in place of a single space.
		/// </summary>
		private string			mpButtonText	= "";
		/// <summary>
		/// Centered horizontally by the constructor, so each wrapped line is centered inside the
		/// measured text rectangle.
		/// </summary>
		private StringFormat	mpButtonTextStringFormat = new StringFormat();
		private SelectableTextElement[]	mpSelectableText		= null;
		
		/// <summary>
		/// All brushes and pens are built once by InitializeColors from system colors and ForeColor
		/// as they are during construction.
		/// </summary>
		private SolidBrush		mpForeColorBrush	= null;
		private SolidBrush		mpNormalBrush		= null;
		private SolidBrush		mpMouseOverBrush	= null;
		private SolidBrush		mpToggleOnBrush		= null;
		private SolidBrush		mpPushedBrush		= null;
		
		private Pen				mpMouseOverPen	= null;
		private Pen				mpPushedPen		= null;
		private Pen				mpToggleOnPen	= null;
		
		private ButtonStates	mMainState		= ButtonStates.Normal;
		private ButtonStates	mDropDownState	= ButtonStates.Normal;
		
		/// <summary>
		/// Shown by a click on the drop-down face. While it is null, that click does nothing.
		/// </summary>
		private ContextMenuStrip mpContextMenuStrip = null;
		
		/// <summary>
		/// Created on first use in CreateRegions and reset and refilled on each later call. The
		/// Separator style never creates them, and its paint path returns before using them.
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath mpMainPath	= null;
		private System.Drawing.Drawing2D.GraphicsPath mpDropDownPath= null;
		
		private System.Drawing.Drawing2D.GraphicsPath mMainBottomShadowPath	= null;
		private System.Drawing.Drawing2D.GraphicsPath mDropDownBottomShadowPath = null;
		
		/// <summary>
		/// Cached render targets. They are disposed and set to null whenever text, text visibility
		/// or size changes, and the paint handlers allocate them again at the current label size.
		/// </summary>
		private Bitmap					mpMainBackBuffer	= null;
		private Bitmap					mpDropDownBackBuffer= null;

		private System.Windows.Forms.Label		mpMainButton;
		private System.Windows.Forms.Label		mpDropDownButton;
		private System.Windows.Forms.ToolTip	mpButtonToolTip;
		private System.ComponentModel.IContainer components;
		#endregion
		
		#region Properties
		/// <summary>
		/// The order matters. UpdateButtonWidth first sets the control width for the new style,
		/// then InitializeLayout sizes the labels from that width and rebuilds the paths.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Style ?")]
		public ButtonStyle VxScanToolBarButtonStyle
		{
			set
			{
				mButtonStyle	= value;
				UpdateButtonWidth();
				InitializeLayout();
			}

			get
			{
				return mButtonStyle;
			}
		}

		/// <summary>
		/// Stores the value only. The image moves the next time CalculateImageTextPosition runs,
		/// which happens after a text re-measure or a show-text change.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Image Alignement ?")]
		public ImageAlign VxScanImageAlign
		{
			set
			{
				mImageAlign = value;
			}
			
			get
			{
				return mImageAlign;
			}
		}

		/// <summary>
		/// Stores the value only. The layout changes on the next CalculateImageTextPosition call.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Text Alignement ?")]
		public TextAlign VxScanTextAlign
		{
			set
			{
				mTextAlign = value;
			}
			
			get
			{
				return mTextAlign;
			}
		}

		/// <summary>
		/// Resizes the main label before the control width is recomputed. When the overall width
		/// changes, the Resize handler then rebuilds the paths from the new label size.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Main Button Width ?"),DefaultValue(78),Localizable(true)]
		public int VxScanMainButtonWidth
		{
			set
			{
				mMainButtonWidth	= value;
				mpMainButton.Width	= value;
				UpdateButtonWidth();
				Refresh();
			}

			get
			{
				return mMainButtonWidth;
			}
		}

		/// <summary>
		/// Because the drop-down label is docked right, changing its width and then the control
		/// width keeps it flush with the right edge.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton DropDown Width ?"),DefaultValue(15),Localizable(true)]
		public int VxScanDropDownButtonWidth
		{
			set
			{
				mDropDownButtonWidth	  = value;
				mpDropDownButton.Width = value;
				UpdateButtonWidth();
				Refresh();
			}

			get
			{
				return mDropDownButtonWidth;
			}
		}

		/// <summary>
		/// Ignored unless the style is Separator. The value is routed through VxScanMainButtonWidth
		/// so that the control width updates, then it is read back into the field.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Separator Width ?"),DefaultValue(8)]
		public int VxScanSeparatorWidth
		{
			set
			{
				if(mButtonStyle == ButtonStyle.Separator)
				{
					mSeparatorWidth			= value;
					this.VxScanMainButtonWidth = value;
					mSeparatorWidth			= this.VxScanMainButtonWidth;
					mpMainButton.Width		= this.VxScanMainButtonWidth;
					Refresh();
				}
			}

			get
			{
				return mSeparatorWidth;
			}
		}

		/// <summary>
		/// The drop-down label follows the new height only for the drop-down styles. Setting
		/// this.Height raises Resize, which discards the back buffers and rebuilds the paths.
		/// </summary>
		[Category("Button Layout"),Description("VxScanToolBarButton Height ?"),DefaultValue(56),Localizable(true)]
		public int VxScanButtonHeight
		{
			set
			{
				mButtonHeight			= value;
				mpMainButton.Height			= value;

				switch(mButtonStyle)
				{						
					case ButtonStyle.DropDown: case ButtonStyle.DropDownToggle:
					{
						mpDropDownButton.Height		= mButtonHeight;
						break;
					}
				}

				this.Height			= mButtonHeight;
				Refresh();
			}

			get
			{
				return mButtonHeight;
			}
		}
	
		/// <summary>
		/// Changes only the state and the repaint. It does not raise VxScanToolBarButton_Click, so
		/// code can sync the toggle without feedback loops.
		/// </summary>
		[Category("Button"),Description("VxScanToolBarButton Is Pushed ?"),DefaultValue(false)]
		public bool VxScanButtonPushed
		{
			set
			{
				mPushed	= value;
				if(value)
				{
					mMainState	= ButtonStates.ToggleOn;
				}
				else
				{
					mMainState	= ButtonStates.Normal;
				}
				mpMainButton.Refresh();
			}

			get
			{
				return mPushed;
			}
		}

		/// <summary>
		/// Takes effect on the next mouse event. No repaint is triggered.
		/// </summary>
		[Category("Button"),Description("VxScanToolBarButton Disable Main Button ?"),DefaultValue(true)]
		public bool VxScanButtonEnabledMainButton
		{
			set
			{
				mEnabledMainButton	= value;
			}

			get
			{
				return mEnabledMainButton;
			}
		}

		/// <summary>
		/// Repaints so the face switches between the color and gray image.
		/// </summary>
		[Category("Button"),Description("VxScanTollBarButton image in color ?"),DefaultValue(true)]
		public bool VxScanButtonColorImage
		{
			set
			{
				mColorImage	= value;
				mpMainButton.Refresh();
			}

			get
			{
				return mColorImage;
			}
		}

		/// <summary>
		/// Outside the designer, a value with exactly one space is split onto two lines:
		/// Matches(...).Count+1 == 2 means exactly one match. So "Add Sphere" becomes
		/// "Add\nSphere", while "Add new sphere" keeps both spaces. The measurement reset and
		/// buffer disposal below force the next paint to re-measure and redraw.
		/// </summary>
		[Category("Button"),Description("VxScanToolBarButton Text ?"),Localizable(true),DefaultValue(""),System.Reflection.Obfuscation(Exclude=true)]
		public string VxScanButtonText
		{
			set
			{
				if(DesignMode)
				{
					mpButtonText		= value;
				}
				else if(Regex.Matches(value," ").Count+1==2)
				{
					mpButtonText	= value.Replace(" ","\n");
				}
				else
				{
					mpButtonText	= value;
				}

				mTextWidth	= -1;
				mTextHeight	= -1;

				if(mpMainBackBuffer!=null)
				{
					mpMainBackBuffer.Dispose();
					mpMainBackBuffer	= null;
				}
				if(mpDropDownBackBuffer!=null)
				{
					mpDropDownBackBuffer.Dispose();
					mpDropDownBackBuffer	= null;
				}
				mpMainButton.Refresh();
			}

			get
			{
				return mpButtonText;
			}
		}

		/// <summary>
		/// The same text is attached to both labels so hovering either face shows it. The getter
		/// reads it back from the main label.
		/// </summary>
		[Category("Button"),Description("VxScanToolBarButton ToolTip ?"),Localizable(true),DefaultValue(""),System.Reflection.Obfuscation(Exclude=true)]
		public string VxScanButtonToolTip
		{
			set
			{
				mpButtonToolTip.SetToolTip(mpMainButton,value);
				mpButtonToolTip.SetToolTip(mpDropDownButton,value);
			}

			get
			{
				return mpButtonToolTip.GetToolTip(mpMainButton);
			}
		}

		/// <summary>
		/// Shrinks the control to 2×padding first, then grows it back from either the text
		/// dimensions or the image size. With text hidden and no image, the labels keep their sizes
		/// and the control stays at 6×6.
		/// </summary>
		[Category("Button"),Description("VxScanToolBarButton Show Text ?")]
		public bool VxScanButtonShowText
		{
			set
			{
				mShowText	= value;

				mTextWidth	= -1;
				mTextHeight	= -1;

				if(mpMainBackBuffer!=null)
				{
					mpMainBackBuffer.Dispose();
					mpMainBackBuffer	= null;
				}
				if(mpDropDownBackBuffer!=null)
				{
					mpDropDownBackBuffer.Dispose();
					mpDropDownBackBuffer	= null;
				}

				Width	= VxScanToolBarButton.sPaddingButton<<1;
				Height	= VxScanToolBarButton.sPaddingButton<<1;

				if(mShowText)
				{
					mpMainButton.Width	= this.VxScanMainButtonWidth;
					UpdateButtonWidth();
					mpMainButton.Height	= this.VxScanButtonHeight;
					mpDropDownButton.Height= this.VxScanButtonHeight;
					this.Height			= this.VxScanButtonHeight;
				}
				else
				{
					if(mpButtonImage != null)
					{
						mpMainButton.Width		= sPaddingButton*4+mpButtonImage.Width;
						UpdateButtonWidth();
						mpMainButton.Height		= sPaddingButton*2+mpButtonImage.Height+2;
						mpDropDownButton.Height	= mpMainButton.Height;
						this.Height			= mpMainButton.Height;
					}
				}
			
				CreateRegions();
				CalculateImageTextPosition();
				mpMainButton.Refresh();
			}
			
			get
			{
				return mShowText;
			}
		}

		/// <summary>
		/// Hides the base Size so that only the height is taken from the value. The width is always
		/// recomputed from the style by UpdateButtonWidth.
		/// </summary>
		public new System.Drawing.Size Size
		{			
			set
			{
				Height			= value.Height;
				UpdateButtonWidth();
			}
		}

		/// <summary>
		/// Computed on every read by measuring text, so it can change with Font, caption or the
		/// selectable captions.
		/// </summary>
		[Category("Button Information"),Description("Minimum height of the button")]
		public float VxScanButtonMinimumHeight
		{			
			get
			{
				return GetMinimumHeight();
			}
		}
		#endregion

		/// <summary>
		/// The order matters: the labels must exist before the colors and paths are built, and
		/// CreateRegions reads the labels' sizes. If any step throws, the finally block disposes
		/// the base control before the exception propagates, because done is still false.
		/// </summary>
		public VxScanToolBarButton()
		{
			bool	done	= false;
			try
			{
				mpImageManager			= new ResourceManager("ProcessGui.ImageTable",System.Reflection.Assembly.GetExecutingAssembly());

				//This call is required by the Windows.Forms Designer.
				InitializeComponent();
				
				InitializeColors();
				CreateRegions();
				
				mpButtonTextStringFormat.Alignment	= StringAlignment.Center;
				
				mInitialized						= true;
				done							= true;
			}
			finally
			{
				if(!done)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Only stores the reference. The menu is not disposed by this control.
		/// </summary>
		public void AttachContextMenuStrip(ContextMenuStrip ppContextMenuStrip)
		{
			mpContextMenuStrip =  ppContextMenuStrip;
		}
		
		/// <summary>
		/// Loads both variants from the same table entry and repaints. The image position is not
		/// recomputed here, so it uses the offset from the last CalculateImageTextPosition call.
		/// </summary>
		public void AttachButtonImage(string ppImageTableName, ResourceManager ppResourceManager)
		{	
			mpButtonImage			= UtilitiesGui.Utilities.GetBitmapFromStringTable(ppImageTableName,ppResourceManager);
			mpDisableButtonImage	= UtilitiesGui.Utilities.GetGrayBitmapFromStringTable(ppImageTableName,ppResourceManager);			
			mpMainButton.Refresh();
		}

		public void SetPossibleText(SelectableTextElement[] ppSelectableText)
		{
			mpSelectableText	= ppSelectableText;
		}
		
		/// <summary>
		/// The first entry whose type matches wins. A null array or no match leaves the caption
		/// unchanged. The assignment goes through the property, so the one-space split and the
		/// buffer reset still apply.
		/// </summary>
		public void SetCurrentTextWithPossibleText(SelectableTextElement.ElementType pType)
		{
			if(mpSelectableText!=null)
			{
				for(int i=0;i<mpSelectableText.Length;i++)
				{
					if(mpSelectableText[i].mType==pType)
					{
						VxScanButtonText	= mpSelectableText[i].mpText;
						return;
					}
				}
			}
		}
		
		#region methods
		/// <summary>
		/// With text shown, the width comes from the configured widths. With text hidden, it comes
		/// from the main label's current width, which the show-text setter has already set from the
		/// image size.
		/// </summary>
		private void UpdateButtonWidth()
		{
			switch(mButtonStyle)
			{
				case ButtonStyle.DropDown: case ButtonStyle.DropDownToggle:
				{
					if(mShowText)
					{
						this.Width	= VxScanMainButtonWidth+VxScanDropDownButtonWidth;
					}
					else
					{
						this.Width	= mpMainButton.Width+VxScanDropDownButtonWidth;
					}
					break;
				}
				case ButtonStyle.Push: case ButtonStyle.Toggle:
				{
					if(mShowText)
					{
						this.Width	= VxScanMainButtonWidth;
					}
					else
					{
						this.Width	= mpMainButton.Width;
					}
					break;
				}
				case ButtonStyle.Separator:
				{
					mpMainButton.Width	= VxScanSeparatorWidth;
					this.Width			= VxScanSeparatorWidth;
					break;
				}
			}
		}
		
		/// <summary>
		/// Builds a closed outline with 2-pixel stepped corners around each visible label, plus a
		/// shadow polyline along the inner bottom and right edges. For a 78×56 label, the top edge
		/// runs from x 2 to 75 at y 0, the right edge at x 77 runs from y 2 to 53, and the bottom
		/// edge lies at y 55.
		/// </summary>
		private void CreateRegions()
		{
			#region Main

			int	buttonWidth		= 0;
			int	buttonHeight	= 0;
			
			switch(mButtonStyle)
			{
				case ButtonStyle.Separator:
				{
					break;
				}
				default:
				{
					if(mpMainPath==null)
					{
						mpMainPath		= new System.Drawing.Drawing2D.GraphicsPath();
					}
					if(mpDropDownPath==null)
					{
						mpDropDownPath	= new System.Drawing.Drawing2D.GraphicsPath();					
					}
					if(mMainBottomShadowPath == null)
					{
						mMainBottomShadowPath	= new System.Drawing.Drawing2D.GraphicsPath();
					}
					if(mDropDownBottomShadowPath==null)
					{
						mDropDownBottomShadowPath	= new System.Drawing.Drawing2D.GraphicsPath();
					}
					
					buttonWidth	= mpMainButton.Width;
					buttonHeight	= mpMainButton.Height;
					
					// Path pour le bouton normal
					mpMainPath.Reset();
					mpMainPath.AddLine(0				,2				,1					,2);
					mpMainPath.AddLine(1				,2				,1					,1);
					mpMainPath.AddLine(1				,1				,2					,1);
					mpMainPath.AddLine(2				,1				,2					,0);
					mpMainPath.AddLine(2				,0				,buttonWidth-3		,0);
					mpMainPath.AddLine(buttonWidth-3	,0				,buttonWidth-3		,1);
					mpMainPath.AddLine(buttonWidth-3	,1				,buttonWidth-2		,1);
					mpMainPath.AddLine(buttonWidth-2	,1				,buttonWidth-2		,2);
					mpMainPath.AddLine(buttonWidth-2	,2				,buttonWidth-1		,2);
					mpMainPath.AddLine(buttonWidth-1	,2				,buttonWidth-1		,buttonHeight-3);
					mpMainPath.AddLine(buttonWidth-1	,buttonHeight-3	,buttonWidth-2		,buttonHeight-3);
					mpMainPath.AddLine(buttonWidth-2	,buttonHeight-3	,buttonWidth-2		,buttonHeight-2);
					mpMainPath.AddLine(buttonWidth-2	,buttonHeight-2	,buttonWidth-3		,buttonHeight-2);
					mpMainPath.AddLine(buttonWidth-3	,buttonHeight-2	,buttonWidth-3		,buttonHeight-1);
					mpMainPath.AddLine(buttonWidth-3	,buttonHeight-1	,2					,buttonHeight-1);
					mpMainPath.AddLine(2				,buttonHeight-1	,2					,buttonHeight-2);
					mpMainPath.AddLine(2				,buttonHeight-2	,1					,buttonHeight-2);
					mpMainPath.AddLine(1				,buttonHeight-2	,1					,buttonHeight-3);
					mpMainPath.AddLine(1				,buttonHeight-3	,0					,buttonHeight-3);				
					mpMainPath.AddLine(0				,buttonHeight-3	,0					,2);
										
					// Path pour l'ombrage paint sur le bouton normal
					mMainBottomShadowPath.Reset();
					// For a 78×56 label the shadow runs along y 54 from x 3 to 74, steps to y 53,
					// then climbs the inner right edge at x 76 up to y 3.
					int	offset	= buttonWidth-4;
					mMainBottomShadowPath.AddLine(3		,buttonHeight-2	,offset				,buttonHeight-2);
					mMainBottomShadowPath.AddLine(offset,buttonHeight-2	,offset				,buttonHeight-3);
					mMainBottomShadowPath.AddLine(offset,buttonHeight-3	,buttonWidth-3		,buttonHeight-3);
					mMainBottomShadowPath.AddLine(buttonWidth-3,buttonHeight-3,buttonWidth-2,buttonHeight-3);
					mMainBottomShadowPath.AddLine(buttonWidth-2,buttonHeight-3,buttonWidth-2,3);
					
					// Path pour le bouton dropdown
					switch(mButtonStyle)
					{
						case ButtonStyle.DropDown: case ButtonStyle.DropDownToggle:
						{
							// The drop-down outline uses that label's own size, e.g. 15 wide, so
							// the same corner steps fit the narrow face.
							buttonWidth		= mpDropDownButton.Width;
							buttonHeight	= mpDropDownButton.Height;

							mpDropDownPath.Reset();
							mpDropDownPath.AddLine(0			,2				,1					,2);
							mpDropDownPath.AddLine(1			,2				,1					,1);
							mpDropDownPath.AddLine(1			,1				,2					,1);
							mpDropDownPath.AddLine(2			,1				,2					,0);
							mpDropDownPath.AddLine(2			,0				,buttonWidth-3		,0);
							mpDropDownPath.AddLine(buttonWidth-3,0				,buttonWidth-3		,1);
							mpDropDownPath.AddLine(buttonWidth-3,1				,buttonWidth-2		,1);
							mpDropDownPath.AddLine(buttonWidth-2,1				,buttonWidth-2		,2);
							mpDropDownPath.AddLine(buttonWidth-2,2				,buttonWidth-1		,2);
							mpDropDownPath.AddLine(buttonWidth-1,2				,buttonWidth-1		,buttonHeight-3);
							mpDropDownPath.AddLine(buttonWidth-1,buttonHeight-3	,buttonWidth-2		,buttonHeight-3);
							mpDropDownPath.AddLine(buttonWidth-2,buttonHeight-3	,buttonWidth-2		,buttonHeight-2);
							mpDropDownPath.AddLine(buttonWidth-2,buttonHeight-2	,buttonWidth-3		,buttonHeight-2);
							mpDropDownPath.AddLine(buttonWidth-3,buttonHeight-2	,buttonWidth-3		,buttonHeight-1);
							mpDropDownPath.AddLine(buttonWidth-3,buttonHeight-1	,2					,buttonHeight-1);
							mpDropDownPath.AddLine(2			,buttonHeight-1	,2					,buttonHeight-2);
							mpDropDownPath.AddLine(2			,buttonHeight-2	,1					,buttonHeight-2);
							mpDropDownPath.AddLine(1			,buttonHeight-2	,1					,buttonHeight-3);
							mpDropDownPath.AddLine(1			,buttonHeight-3	,0					,buttonHeight-3);				
							mpDropDownPath.AddLine(0			,buttonHeight-3	,0					,2);

							// Path pour l'ombrage paint sur le dropdown
							mDropDownBottomShadowPath.Reset();
							offset	= buttonWidth-4;
							mDropDownBottomShadowPath.AddLine(3		,buttonHeight-2	,offset				,buttonHeight-2);
							mDropDownBottomShadowPath.AddLine(offset,buttonHeight-2	,offset				,buttonHeight-3);
							mDropDownBottomShadowPath.AddLine(offset,buttonHeight-3	,buttonWidth-3		,buttonHeight-3);
							mDropDownBottomShadowPath.AddLine(buttonWidth-3,buttonHeight-3,buttonWidth-2,buttonHeight-3);
							mDropDownBottomShadowPath.AddLine(buttonWidth-2,buttonHeight-3,buttonWidth-2,3);
							
							break;
						}
					}
					
					// Repaints the whole control so both faces pick up the rebuilt paths.
					this.Refresh();
					break;
				}
			}
			#endregion			
		}
	
		/// <summary>
		/// Colors are blended by averaging channels with integer division. For a Control color of
		/// (240,240,240), the mouse-over brush is (240+255)/2 = 247 per channel, halfway to white.
		/// The pushed brush lightens ControlDark the same way. Each pen sits midway between a
		/// darker system color and its matching brush.
		/// </summary>
		private void InitializeColors()
		{
			mpForeColorBrush	= new SolidBrush(ForeColor);
			mpNormalBrush		= new SolidBrush(SystemColors.Control);
			mpMouseOverBrush	= new SolidBrush(Color.FromArgb(255,(SystemColors.Control.R+255)/2,(SystemColors.Control.G+255)/2,(SystemColors.Control.B+255)/2));
			mpToggleOnBrush		= new SolidBrush(SystemColors.ControlLightLight);
			mpPushedBrush		= new SolidBrush(Color.FromArgb(255,(SystemColors.ControlDark.R+255)/2,(SystemColors.ControlDark.G+255)/2,(SystemColors.ControlDark.B+255)/2));
			mpMouseOverPen		= new Pen(Color.FromArgb(255,(SystemColors.ControlDark.R+mpMouseOverBrush.Color.R)/2,(SystemColors.ControlDark.G+mpMouseOverBrush.Color.G)/2,(SystemColors.ControlDark.B+mpMouseOverBrush.Color.B)/2));
			mpPushedPen			= new Pen(Color.FromArgb(255,(SystemColors.ControlDarkDark.R+mpPushedBrush.Color.R)/2,(SystemColors.ControlDarkDark.G+mpPushedBrush.Color.G)/2,(SystemColors.ControlDarkDark.B+mpPushedBrush.Color.B)/2));
			mpToggleOnPen		= new Pen(Color.FromArgb(255,(SystemColors.ControlDark.R+mpToggleOnBrush.Color.R)/2,(SystemColors.ControlDark.G+mpToggleOnBrush.Color.G)/2,(SystemColors.ControlDark.B+mpToggleOnBrush.Color.B)/2));
		}
		
		/// <summary>
		/// Push and Toggle let the main label fill the whole control. The drop-down styles with
		/// text use the configured sizes; without text, the main label takes the width left after
		/// the drop-down width. Separator also disables the main label so it gets no mouse
		/// interaction.
		/// </summary>
		private void InitializeLayout()
		{
			switch(mButtonStyle)
			{
				case ButtonStyle.Push:
				{
					mpDropDownButton.Visible	= false;
					#region Modifie width hauteur
					mpMainButton.Width	= this.Width;
					mpMainButton.Height	= this.Height;
					#endregion
					break;
				}
				case ButtonStyle.Toggle:
				{
					mpDropDownButton.Visible	= false;
					#region Modifie width hauteur				
					mpMainButton.Width	= this.Width;
					mpMainButton.Height	= this.Height;
					#endregion
					break;
				}
				case ButtonStyle.DropDown:
				{
					mpDropDownButton.Visible	= true;
					#region Modifie width hauteur
					if(VxScanButtonShowText)
					{
						mpMainButton.Width	= VxScanMainButtonWidth;
						mpMainButton.Height	= VxScanButtonHeight;
					}
					else
					{
						mpMainButton.Width	= this.Width-VxScanDropDownButtonWidth;
						mpMainButton.Height	= this.Height;
					}

					mpDropDownButton.Width= VxScanDropDownButtonWidth;
					mpDropDownButton.Height= VxScanButtonHeight;
					#endregion
					break;
				}
				case ButtonStyle.DropDownToggle:
				{
					mpDropDownButton.Visible	= true;
					#region Modifie width hauteur
					if(VxScanButtonShowText)
					{
						mpMainButton.Width	= VxScanMainButtonWidth;
						mpMainButton.Height	= VxScanButtonHeight;
					}
					else
					{
						mpMainButton.Width	= this.Width-VxScanDropDownButtonWidth;
						mpMainButton.Height	= this.Height;
					}

					mpDropDownButton.Width= VxScanDropDownButtonWidth;
					mpDropDownButton.Height= VxScanButtonHeight;
					#endregion
					break;
				}
				case ButtonStyle.Separator:
				{
					mpDropDownButton.Visible	= false;
					#region Modifie width hauteur
					UpdateButtonWidth();
					mpMainButton.Height	= this.Height;
					mpMainButton.Enabled = false;
					#endregion
					break;
				}
			}

			CreateRegions();
		}
	
		/// <summary>
		/// The default offset subtracts 16, which centers a 32-pixel image. Center alignment
		/// replaces it with half the actual image size. Bottom-aligned text moves the image to the
		/// top padding and centers the text in the space below a 32-pixel image area, using
		/// mButtonHeight rather than the label height.
		/// </summary>
		private void CalculateImageTextPosition()
		{
			mImageLeft	= mpMainButton.Width/2-16;
			mImageTop	= mpMainButton.Height/2-16;
			
			if(mpButtonImage != null)
			{
				if(mImageAlign == ImageAlign.Center)
				{
					int twidth	= mpButtonImage.Width/2;
					mImageLeft	= mpMainButton.Width/2 - twidth;
					
					int theight	= mpButtonImage.Height/2;
					mImageTop	= mpMainButton.Height/2 - theight;
				}
			}
			
			if(mShowText)
			{
				if(mpButtonText!=null || !mpButtonText.Equals(""))
				{
					if(mTextAlign == TextAlign.Bottom)
					{
						mImageTop		= sPaddingButton;
						// Centers the text horizontally in the label with a 1-pixel nudge. A
						// 78-wide label with 40-wide text gives 39 - 20 + 1 = 20.
						mTextLeft		= (mpMainButton.Width/2-mTextWidth*0.5f+1);
						int		top		= mImageTop;
						// With height 56, top 3 and text height 13: (56-32-3)/2 is 10 in integer
						// math, so the result is 10 - 6.5 + 3 + 32 = 38.5. That is above the
						// minimum of 3+3+32 = 38, so the clamp keeps it.
						float	test	= ((mButtonHeight-32-top)/2)-mTextHeight*0.5f+top+32;
						mTextTop		= test;
						if(mTextTop<sPaddingButton+mImageTop+32)
						{
							mTextTop = sPaddingButton+mImageTop+32;
						}
					}
				}
			}			
		}
		#endregion
		#region gui events

		/// <summary>
		/// Any size change invalidates the cached text size and both back buffers, then rebuilds
		/// the paths so outlines match the new label sizes.
		/// </summary>
		private void VxScanToolBarButton_Resize(object sender, System.EventArgs e)
		{
			mTextWidth	= -1;
			mTextHeight	= -1;

			if(mpMainBackBuffer!=null)
			{
				mpMainBackBuffer.Dispose();
				mpMainBackBuffer	= null;
			}
			if(mpDropDownBackBuffer!=null)
			{
				mpDropDownBackBuffer.Dispose();
				mpDropDownBackBuffer = null;
			}

			CreateRegions();
		}

		private void VxScanToolBarButton_SizeChanged(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region main button events

		/// <summary>
		/// The separator gets a flat fill and returns early. Otherwise the text is measured once
		/// per invalidation, the back buffer is filled with the background and the state's outline,
		/// then the image and text are drawn gray or in color, and the buffer is copied to the
		/// screen.
		/// </summary>
		private void mpMainButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(mInitialized)
			{
				#region separator
				if(mButtonStyle == ButtonStyle.Separator)
				{
					e.Graphics.FillRectangle(mpNormalBrush,mpMainButton.Bounds);
					return;
				}
				#endregion
				
				#region calculate text size
				if(mShowText)
				{
					if(mpButtonText!=null || !mpButtonText.Equals(""))
					{
						if(mTextWidth==-1 && mTextHeight==-1)
						{
							// Passing the main width makes the measured size account for wrapping.
							// CalculateImageTextPosition runs right after so the layout uses the
							// fresh size.
							SizeF	dim			=  e.Graphics.MeasureString(mpButtonText,Font,mMainButtonWidth);
							mTextHeight			= dim.Height;
							mTextWidth			= dim.Width;
							CalculateImageTextPosition();
						}
					}
				}
				#endregion
				
				#region background
				if(mpMainBackBuffer == null)
				{
					// Sized to the label when allocated and reused until a text, visibility or
					// size change disposes it.
					mpMainBackBuffer		= new Bitmap(mpMainButton.Width,mpMainButton.Height);
				}

				Graphics	g	= Graphics.FromImage(mpMainBackBuffer);
				// Clearing to Control first keeps the pixels outside the stepped corners matching
				// the surrounding background.
				g.Clear( SystemColors.Control );
				switch(mMainState)
				{
					case ButtonStates.Normal:
					{
						g.FillPath(mpNormalBrush, mpMainPath);
						// The Normal state draws only the outline and no shadow, so the face looks
						// flat until hovered or pressed.
						g.DrawPath(mpMouseOverPen, mpMainPath);
						break;
					}
					case ButtonStates.MouseOver:
					{
						g.FillPath(mpMouseOverBrush, mpMainPath);
						g.DrawPath(mpMouseOverPen, mMainBottomShadowPath);
						g.DrawPath(mpMouseOverPen, mpMainPath);
						break;
					}
					case ButtonStates.Pushed:
					{
						g.FillPath(mpPushedBrush, mpMainPath);
						g.DrawPath(mpPushedPen, mMainBottomShadowPath);
						g.DrawPath(mpPushedPen, mpMainPath);
						break;
					}
					case ButtonStates.ToggleOn:
					{
						g.FillPath(mpToggleOnBrush, mpMainPath);
						g.DrawPath(mpToggleOnPen, mMainBottomShadowPath);
						g.DrawPath(mpToggleOnPen, mpMainPath);
						break;
					}
					default:
					{
						g.FillPath(mpNormalBrush, mpMainPath);
						g.DrawPath(mpMouseOverPen, mpMainPath);
						break;
					}
				}
				#endregion
				
				#region Disabled
				if(!Enabled)
				{
					if(mpDisableButtonImage!=null)
					{
						g.DrawImage(mpDisableButtonImage, mImageLeft, mImageTop);
					}
					if(mShowText)
					{
						if(mpButtonText!=null || !mpButtonText.Equals(""))
						{
							RectangleF	textRect			= new RectangleF(mTextLeft,mTextTop,mTextWidth,mTextHeight);
							g.DrawString(mpButtonText,Font,SystemBrushes.GrayText,textRect,mpButtonTextStringFormat);
						}
					}
				}
				else
				{
					// With the color image off, the gray image is shown even while enabled. If no
					// gray image is loaded, the code falls back to the color image.
					if(!mColorImage && mpDisableButtonImage!=null)
					{
						g.DrawImage(mpDisableButtonImage, mImageLeft, mImageTop);
					}
					else
					{
						if(mpButtonImage!=null)
						{
							g.DrawImage(mpButtonImage, mImageLeft, mImageTop);
						}
					}
					if(mShowText)
					{
						if(mpButtonText!=null || !mpButtonText.Equals(""))
						{
							RectangleF	textRect			= new RectangleF(mTextLeft,mTextTop,mTextWidth,mTextHeight);
							g.DrawString(mpButtonText,Font,mpForeColorBrush,textRect,mpButtonTextStringFormat);
						}
					}
				}
				#endregion

				// The Graphics on the bitmap is released before copying, so the bitmap is not
				// still in use by an open drawing context.
				g.Dispose();
				e.Graphics.DrawImageUnscaled(mpMainBackBuffer,0,0);
			}
		}

		/// <summary>
		/// Only a left press inside the main face arms the click and shows Pushed. Focus moves to
		/// the label so keyboard focus leaves other controls.
		/// </summary>
		private void mpMainButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mInitialized)
			{
				if(mEnabledMainButton)
				{
					if(mColorImage)
					{
						if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
						{
							#region press button
							if(mpMainButton.Bounds.Contains(e.X,e.Y))
							{
								mMainState	= ButtonStates.Pushed;
								mpMainButton.Focus();
								mClicked	= true;
							}
							else
							{
								mMainState	= ButtonStates.Normal;
								mClicked	= false;
							}
							mpMainButton.Refresh();

							#endregion
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Hovering always shows MouseOver, even over a latched toggle. MouseLeave restores the
		/// latched look.
		/// </summary>
		private void mpMainButton_MouseEnter(object sender, System.EventArgs e)
		{
			if(mInitialized)
			{
				if(mEnabledMainButton)
				{
					if(mColorImage)
					{
						#region mouse over
						mMainState	= ButtonStates.MouseOver;
						mpMainButton.Refresh();
						#endregion
					}
				}
			}
		}
		
		/// <summary>
		/// Restores ToggleOn for a latched toggle, and Normal otherwise.
		/// </summary>
		private void mpMainButton_MouseLeave(object sender, System.EventArgs e)
		{
			if(mInitialized)
			{
				if(mEnabledMainButton)
				{
					if(mColorImage)
					{
						#region mouse over
						if(mPushed)
						{
							mMainState	= ButtonStates.ToggleOn;
						}
						else
						{
							mMainState	= ButtonStates.Normal;
						}
						mpMainButton.Refresh();
						#endregion
					}
				}
			}
		}
		
		/// <summary>
		/// The state is updated and repainted before the event fires, so handlers already see
		/// ToggleOn for the toggle styles. A release outside the face, or without an armed press,
		/// only restores Normal.
		/// </summary>
		private void mpMainButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mInitialized)
			{
				if(mEnabledMainButton)
				{
					if(mColorImage)
					{
						if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
						{
							#region Unpress button
							if(mpMainButton.Bounds.Contains(e.X,e.Y) && mClicked)
							{
								switch(mButtonStyle)
								{
									case ButtonStyle.Toggle: case ButtonStyle.DropDownToggle:
									{
										mPushed		= true;
										mMainState	= ButtonStates.ToggleOn;
										break;
									}
									default:
									{
										mMainState	= ButtonStates.Normal;
										break;
									}
								}
							}
							else
							{
								mMainState		= ButtonStates.Normal;
							}
							mpMainButton.Refresh();
							if(mpMainButton.Bounds.Contains(e.X,e.Y) && mClicked)
							{
								if(VxScanToolBarButton_Click != null)
								{
									VxScanToolBarButton_Click();
								}
							}
							// Disarms the press after every left release, so a later release
							// without a new press never fires the event.
							mClicked = false;
						
							#endregion
						}
					}
				}
			}
		}

		/// <summary>
		/// The point is relative to this control, so (0, Height) opens the menu at the control's
		/// bottom-left corner.
		/// </summary>
		private void mpDropDownButton_Click(object sender, System.EventArgs e)
		{
			if(mInitialized)
			{
				if(mpContextMenuStrip!=null)
				{
					Point	p	= new Point();
					p.X			= 0;
					p.Y			= Height;

					mpContextMenuStrip.Show(this,p);
				}
			}
		}
		
		/// <summary>
		/// The arrow image is fetched on every paint, using the gray variant when disabled, and is
		/// centered in the drop-down label. The face outline follows the same state table as the
		/// main face, without a ToggleOn case.
		/// </summary>
		private void mpDropDownButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(mInitialized)
			{
				if(mpDropDownButton.Visible)
				{
					if(mpDropDownBackBuffer==null)
					{
						mpDropDownBackBuffer	= new Bitmap(mpMainButton.Width,mpMainButton.Height);
					}
					
					Graphics	g	= Graphics.FromImage(mpDropDownBackBuffer);
					g.Clear( SystemColors.Control );
					switch(mDropDownState)
					{
						case ButtonStates.Normal:
						{
							g.FillPath(mpNormalBrush, mpDropDownPath);
							g.DrawPath(mpMouseOverPen, mpDropDownPath);
							break;
						}
						case ButtonStates.MouseOver:
						{
							g.FillPath(mpMouseOverBrush,mpDropDownPath);
							g.DrawPath(mpMouseOverPen, mDropDownBottomShadowPath);
							g.DrawPath(mpMouseOverPen,mpDropDownPath);
							break;
						}
						case ButtonStates.Pushed:
						{
							g.FillPath(mpPushedBrush,mpDropDownPath);
							g.DrawPath(mpPushedPen, mDropDownBottomShadowPath);
							g.DrawPath(mpPushedPen,mpDropDownPath);
							break;
						}
						default:
						{
							g.FillPath(mpNormalBrush, mpDropDownPath);
							g.DrawPath(mpMouseOverPen, mpDropDownPath);
							break;
						}
					}
					
					Bitmap img;
					if(Enabled)
					{
						img	= UtilitiesGui.Utilities.GetBitmapFromStringTable("DropDownArrow",mpImageManager);
					}	
					else
					{
						img	= UtilitiesGui.Utilities.GetGrayBitmapFromStringTable("DropDownArrow",mpImageManager);
					}			
			
					if(img!=null)
					{
						// Centers the arrow. A 15-wide label and a 7-wide arrow give 15/2 - 7/2 =
						// 7 - 3 = 4.
						int	width	= mpDropDownButton.Width/2-img.Width/2;
						int	height	= mpDropDownButton.Height/2-img.Height/2;
				
						g.DrawImage(img, width, height);
						if(!Enabled)
							img.Dispose();
					}
					
					g.Dispose();
					e.Graphics.DrawImageUnscaled(mpDropDownBackBuffer,0,0);
				}
			}
		}

		/// <summary>
		/// Unlike the main face, this runs regardless of mEnabledMainButton and mColorImage. The
		/// menu itself opens from the Click handler, not from here.
		/// </summary>
		private void mpDropDownButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mInitialized)
			{
				if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
				{
					#region press button
					if(mpDropDownButton.Bounds.Contains(e.X,e.Y))
					{
						mDropDownState	= ButtonStates.Pushed;
						mpDropDownButton.Focus();
					}
					else
					{
						mDropDownState	= ButtonStates.Normal;
					}
					mpDropDownButton.Refresh();

					#endregion
				}
			}
		}
		
		private void mpDropDownButton_MouseEnter(object sender, System.EventArgs e)
		{
			if(mInitialized)
			{
				#region mouse over
				mDropDownState	= ButtonStates.MouseOver;
				mpDropDownButton.Refresh();
				#endregion
			}
		}
		
		private void mpDropDownButton_MouseLeave(object sender, System.EventArgs e)
		{
			if(mInitialized)
			{
				#region mouse over
				mDropDownState	= ButtonStates.Normal;
				mpDropDownButton.Refresh();
				#endregion
			}
		}
		
		/// <summary>
		/// Only a left release resets the state, but the face is repainted after any button is
		/// released.
		/// </summary>
		private void mpDropDownButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mInitialized)
			{
				if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
				{
					#region Unpress button
					mDropDownState	= ButtonStates.Normal;
					#endregion
				}
				mpDropDownButton.Refresh();
			}
		}

		/// <summary>
		/// While the left button is held, an armed press shows Pushed inside the face and MouseOver
		/// once dragged outside. A drag that did not start inside shows Normal. The face repaints
		/// on every move event.
		/// </summary>
		private void mpMainButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mInitialized)
			{
				if(mEnabledMainButton)
				{
					if(mColorImage)
					{
						if((e.Button & System.Windows.Forms.MouseButtons.Left)==System.Windows.Forms.MouseButtons.Left)
						{
							if(mClicked)
							{
								if(mpMainButton.Bounds.Contains(e.X,e.Y))
								{
									mMainState	= ButtonStates.Pushed;
								}
								else
								{
									mMainState	= ButtonStates.MouseOver;
								}
							}
							else
							{
								mMainState		= ButtonStates.Normal;
							}
							mpMainButton.Refresh();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Measures the current caption and every selectable caption at the main width plus 5,
		/// keeps the tallest, and adds 4×padding and a 32-pixel image row. A tallest caption of 26
		/// gives 12+32+26 = 70. A 1×1 bitmap only supplies a Graphics for measuring.
		/// </summary>
		private float GetMinimumHeight()
		{
			Graphics	graphics	= Graphics.FromImage(new Bitmap(1,1));
			
			SizeF		textSize	=  graphics.MeasureString(mpButtonText,Font,mMainButtonWidth+5);
			float		minTextHeight	= textSize.Height;
			
			if(mpSelectableText!=null)
			{
				for(int i=0;i<mpSelectableText.Length;i++)
				{
					textSize		=  graphics.MeasureString(mpSelectableText[i].mpText,Font,mMainButtonWidth+5);
					if(textSize.Height>minTextHeight)
					{
						minTextHeight	= textSize.Height;
					}
				}
			}
			return ((VxScanToolBarButton.sPaddingButton*4)+32+minTextHeight);
		}
		#endregion

		#region component designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mpMainButton = new System.Windows.Forms.Label();
			this.mpDropDownButton = new System.Windows.Forms.Label();
			this.mpButtonToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// mpMainButton
			// 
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
			// 
			// mpDropDownButton
			// 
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
			// 
			// VxScanToolBarButton
			// 
			this.Controls.Add(this.mpDropDownButton);
			this.Controls.Add(this.mpMainButton);
			this.Name = "VxScanToolBarButton";
			this.Size = new System.Drawing.Size(32, 32);
			this.Resize += new System.EventHandler(this.VxScanToolBarButton_Resize);
			this.SizeChanged += new System.EventHandler(this.VxScanToolBarButton_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#region dispose
		/// <summary>
		/// Disposes and sets to null the two outline paths and both back buffers, then disposes the
		/// designer container that owns the tooltip.
		/// </summary>
		private void ReleaseObjects()
		{
			if(mpMainPath!=null)
			{
				mpMainPath.Dispose();
				mpMainPath	= null;
			}
			if(mpDropDownPath!=null)
			{
				mpDropDownPath.Dispose();
				mpDropDownPath	= null;
			}
			if(mpMainBackBuffer!=null)
			{
				mpMainBackBuffer.Dispose();
				mpMainBackBuffer	= null;
			}
			if(mpDropDownBackBuffer!=null)
			{
				mpDropDownBackBuffer.Dispose();
				mpDropDownBackBuffer	= null;
			}

			if(components!=null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Managed objects are released only on an explicit dispose. The finally block makes sure
		/// the base dispose still runs if releasing throws.
		/// </summary>
		protected override void Dispose( bool pDisposing )
		{
			if(pDisposing)
			{
				try
				{
					ReleaseObjects();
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
	}
}
