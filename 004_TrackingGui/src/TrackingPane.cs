using System;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ProcessGui;
using UtilitiesGui;
using Motion;




namespace TrackingGui
{
	public partial class TrackingPane : System.Windows.Forms.UserControl
	{
		#region Delegate Methods
		public delegate void MouseClickOnGraphDelegate(float pHorizontalValue, float pVerticalValue);
		public event MouseClickOnGraphDelegate MouseClickOnGraph;
		protected void raise_MouseClickOnGraph(float value0, float value1)
		{
			// The handler is copied to a local so a concurrent unsubscribe cannot null it between
			// the check and the call.
			MouseClickOnGraphDelegate MouseClickOnGraphEvent = MouseClickOnGraph;
			if (MouseClickOnGraphEvent != null)
				MouseClickOnGraphEvent(value0, value1);
		}

		public delegate void SelectNextTimeDelegate();
		public event SelectNextTimeDelegate SelectNextTime;
		protected void raise_SelectNextTime()
		{
			var SelectNextTimeEvent = SelectNextTime;
			if (SelectNextTimeEvent != null)
				SelectNextTimeEvent();
		}

		public delegate void SelectPreviousTimeDelegate();
		public event SelectPreviousTimeDelegate SelectPreviousTime;
		protected void raise_SelectPreviousTime()
		{
			var SelectPreviousTimeEvent = SelectPreviousTime;
			if (SelectPreviousTimeEvent != null)
				SelectPreviousTimeEvent();
		}

		#endregion Delegate Methods

		#region Private Attributes
		private static int sBrushSize = 1;											/// The graphic brush thickness 
		private static int mVerticalValueTextSize = 50;								/// The Vertical Value Size in the Graphic

		private ContextMenuStrip mpContextMenuStrip;								/// The contex menu strip

		unsafe private TTime* mpTime;												/// The time array pointer
		unsafe private TInt8* mpValid;												/// The valid values array pointer
		unsafe private TInt8* mpDetected;											/// The detected value aray pointer
		unsafe private TPoints* mpPoints;                                           /// The graph points

		private GraphicsPath mpTXPath;												/// The path object for the TX axis
		private GraphicsPath mpTYPath;												/// The path object for the TY axis
		private GraphicsPath mpTZPath;												/// The path object for the TZ axis
		private ModelInformation.AxisType.Type mMode;								/// The visible axis enum value

		private bool mShowHorizontalValueOnly;										/// The show only horizontal value flag
		private bool mShowHorizontalValue;											/// The show horizontal value flag
		private bool mShowVerticalValue;											/// the show vertical value flag
		private Rectangle mGraphicRectangle;										/// the rectangle that contains the info about graph editable suface
		private Rectangle mHorizontalRectangle;										/// the rectangle that contains the info about horizontal values editable suface
		private Rectangle mVerticalRectangle;										/// the rectangle that contains the info about vertical values editable suface

		private float[] mpHVisibleRange;											/// the visible range of the horizontal axis 
		private float[] mpVRange;                                                   /// the visible range of the vertical axis 

		unsafe private TTime* mpUndectedTime;										/// array of ranges of undetected section
		private float mHScaleRatio;													/// the horizontal scaling ratio
		private float mVScaleRatio;													/// the vertical scaling ratio

		private bool mMouseOverGraph;												/// the mouse over graph flag
		private float mMouseHorizontalPosition;										/// the horizontal position of the mouse at the mouse over Event
		private float mMouseVerticalPosition;										/// the vertical position of the mouse at the mouse over Event

		private Color mGraphXColor;													/// the TX color
		private Color mGraphYColor;													/// the TY color
		private Color mGraphZColor;													/// the TZ color

		private float mHTickLenght;													/// the horizontall tick lenght
		private float mHGridTickLength;												/// the horizontall Grid tick lenght
		private float mHGridTickCount;												/// the horizontal grid tick count
		private float mHGridStartValue;												/// the horizontal grid start value
		private float mHGridEndValue;												/// the horizontal grid end value

		private float mVTickLenght;													/// the horizontall tick lenght
		private float mVGridTickLength;												/// the horizontall Grid tick lenght
		private float mVGridTickCount;												/// the horizontal grid tick count

		private uint mSelectedTime;													/// the selected time
																					
		private Color mBorderColor;													/// the border color
		private Color mDisableBorderColor;											/// the disabled border color

		private ResourceManager mpStringManager;									/// the string resource

		private PictureBox mpGraphPictureBox;
		private System.ComponentModel.IContainer components;
                                                                         
		#endregion Private Attributes

		#region Public Methods

		/// <summary>
		/// Set the Points arrays for Graphic
		/// the define the value pointer of the TrackingPane class
		/// The pointer can be null
		/// after the value an InitializeGraphicPath is called followed  by a repaint action.
		/// </summary>
		unsafe public void SetGraphicPoints(void* ppPoints, void* ppTime, void* ppValid, void* ppDetected)
		{
			SetGraphicPoints((TPoints*)ppPoints, (TTime*)ppTime, (TInt8*)ppValid, (TInt8*)ppDetected);
		}

		/// <summary>
		/// Set the Points arrays for Graphic
		/// the define the value pointer of the TrackingPane class
		/// The pointer can be null
		/// after the value an InitializeGraphicPath is called followed  by a repaint action.
		/// </summary>
		unsafe public void SetGraphicPoints(TPoints* ppPoints, TTime* ppTime, TInt8* ppValid, TInt8* ppDetected)
		{
			// Only the pointers are stored. The memory stays with the caller and must outlive the
			// control's use of it, or be cleared through ClearGraphic or another call to this
			// method.
			mpPoints = ppPoints;
			mpTime = ppTime;
			mpValid = ppValid;
			mpDetected = ppDetected;

			// The paths are rebuilt before the repaint so that the new data is drawn.
			InitializeGraphicPath();
			Refresh();
		}

		unsafe public void ClearGraphic()
		{
			// Only the point pointer is cleared. Every drawing and mouse path checks it, so that
			// pointer alone disables data-dependent drawing and clicks.
			mpPoints = null;

			Refresh();
		}

		#endregion Public Methods

		#region Public Attributes Property

		/// <summary>
		/// contain the Horizontal visible Range
		/// get the horizontal visible range or set the values,
		/// the setter also trigger a repaint routines
		/// </summary>
		[Category("Behavior"), Description("Gets or sets a numeric value that represents the current visible range on the Horizontal axis.")]
		public float[] HVisibleRange
		{
			get { return mpHVisibleRange; }
			set
			{
				// Values are written into the existing array, never replaced, so a caller holding
				// the getter's array sees the change. Both ends are rounded to 3 decimals, and the
				// grid bounds follow them.
				mpHVisibleRange[0] = (float)Math.Round(value[0], 3);
				mpHVisibleRange[1] = (float)Math.Round(value[1], 3);
				mHGridStartValue = mpHVisibleRange[0];
				mHGridEndValue = mpHVisibleRange[1];

				Refresh();
			}
		}

		/// <summary>
		/// Set the Visible Sample property that define the graphic mode visible mode
		/// afte the value an InitializeGraphicPath is called.
		/// </summary>
		[Category("Behavior"), Description("Get of Set the GraphDisplayMode")]
		public ModelInformation.AxisType.Type GraphicDisplayMode
		{
			get { return mMode; }
			set
			{
				mMode = value;

				InitializeGraphicPath();
				Refresh();
			}
		}

		/// <summary>
		/// Set the ShowHorizontalValueOnly property that define if only the horizontal
		/// axis value scale is drawed
		/// define the visible Height size
		/// </summary>
		[DefaultValue(false), Category("Behavior"), Description("Get of Set the Show Horizontal Axis value only flag")]
		public bool ShowHorizontalValueOnly
		{
			get { return mShowHorizontalValueOnly; }
			set
			{
				mShowHorizontalValueOnly = value;
				if (value)
				{
					Size lMinimumSize = MinimumSize;
					lMinimumSize.Height = 15;
					MinimumSize = lMinimumSize;
					// Showing only horizontal values implies showing them.
					mShowHorizontalValue = true;
				}
				else
				{
					Size lMinimumSize = MinimumSize;
					lMinimumSize.Height = 50;
					MinimumSize = lMinimumSize;
				}

				ChangeDrawingRectangle();
			}
		}

		/// <summary>
		/// Set the ShowHorizontalValue property that define if horizontal
		/// axis value scale is drawed
		/// </summary>
		[DefaultValue(true), Category("Behavior"), Description("Get of Set the Show Horizontal Axis value flag")]
		public bool ShowHorizontalValue
		{
			get { return mShowHorizontalValue; }
			set
			{
				mShowHorizontalValue = value;

				ChangeDrawingRectangle();
			}
		}

		/// <summary>
		/// Set the ShowVerticalValue property that define if vertical
		/// axis value scale is drawed
		/// </summary>
		[DefaultValue(true), Category("Behavior"), Description("Get of Set the Show Vertical Axis value flag")]
		public bool ShowVerticalValue
		{
			get { return mShowVerticalValue; }
			set
			{
				mShowVerticalValue = value;

				ChangeDrawingRectangle();
			}
		}

		/// <summary>
		/// Get or set the selected time
		/// </summary>
		[DefaultValue(0), Category("Graph"), Description("Get of Set the selected time")]
		public uint SelectedTime
		{
			get { return mSelectedTime; }
			set
			{
				// Setting the selected time does not repaint. The marker moves on the next paint.
				mSelectedTime = value;

			}
		}

		#endregion Public Attributes Property

		#region Public Visual manipulation Methods 

		/// <summary>
		/// set the Graphic Mode
		/// </summary>
		public void SetGraphicMode(bool pX, bool pY, bool pZ)
		{
			mMode = TrackingReference.GetAxisTypeFromCoordinate(pX, pY, pZ);
			InitializeGraphicPath();
			Refresh();
		}

		/// <summary>
		/// Attach a Context Menu Strip
		/// </summary>
		public void AttachContextMenuStrip(ContextMenuStrip ppStrip)
		{
			mpContextMenuStrip = ppStrip;
			// The click handler is attached only when a menu is supplied, so left clicks are not
			// reported until this is called. Calling it again with a menu attaches the handler a
			// second time.
			if (ppStrip != null)
				mpGraphPictureBox.MouseClick += mpGraphPictureBox_MouseClick;
		}

		#endregion Public Visual manipulation Methods 


		#region Private Initialization Methods 

		/// <summary>
		/// Dispose method of the class
		/// </summary>
		/// <param name="disposing">Dispose and Destructor</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				unsafe
				{
					// The undetected-time buffer is native memory. It is destroyed and then freed,
					// in that order, and only on explicit disposal.
					if (mpUndectedTime != null)
					{
						NativeAllocator.DestroyTime(mpUndectedTime);
						NativeAllocator.Delete((void*)mpUndectedTime);
					}
				}
			}
			base.Dispose(disposing);
		}

		#endregion Private Initialization Methods 

		#region Override Routines

		/// <summary>
		/// OnSizeChanged event handler
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			ChangeDrawingRectangle();
		}

		/// <summary>
		/// OnPaintBackground event handler (empty to reduce the flickering effect)
		/// </summary>
		/// <param name="e">the event argument value</param>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// OnPaint event handler 
		/// </summary>
		/// <param name="e">the event argument value</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// At design time the child picture box is removed and a plain fill is drawn, so no
			// native data is touched.
			if (DesignMode)
			{
				Controls.Clear();
				e.Graphics.Clear(SystemColors.ControlDark);
				return;
			}

			base.OnPaint(e);
		}

		/// <summary>
		/// OnMouseDown event handler
		/// set the focus on the tracking pane
		/// so the arrow keys can move the time marker
		/// </summary>
		/// <param name="e">the event argument value</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Taking focus on mouse down lets ProcessDialogKey receive the arrow keys.
			Focus();
		}

		/// <summary>
		/// processDialogKey method
		/// </summary>
		/// <param name="keyData">the keyData value</param>
		[return: MarshalAs(UnmanagedType.U1)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Up moves forward in time and Down moves back. Returning true stops the keys from
			// moving focus to another control.
			if (keyData == Keys.Up)
			{
				raise_SelectNextTime();
				return true;
			}
			else if (keyData == Keys.Down)
			{
				raise_SelectPreviousTime();
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}

		#endregion Override Routines

		#region Events handler Routines

		/// <summary>
		/// mpGraphPictureBox_MouseClick events
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event argument</param>
		unsafe protected void mpGraphPictureBox_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (mpContextMenuStrip != null)
					mpContextMenuStrip.Show(this, e.X, e.Y);
			}
			else if (e.Button == MouseButtons.Left)
			{
				TPoints* theStruct = mpPoints;
				if (theStruct != null && mMouseOverGraph && theStruct->mLength > 0)
				{
					float x = mMouseVerticalPosition;
					float y;
					y = mMouseHorizontalPosition;

					// The click is mapped back through the same transform ScaleTransformGraphics
					// applies: horizontal value = (x - graph left) / mHScaleRatio + visible start.
					// The vertical term is measured from the bottom row (Height - 1) and
					// mVScaleRatio is negative, so a point higher on screen gives a larger value.
					// Both ratios are the ones stored at the last paint, so a click before the
					// first paint with data uses whatever they held then.
					raise_MouseClickOnGraph((float)((y - mGraphicRectangle.X) / mHScaleRatio + mpHVisibleRange[0]),
											(float)((x - (mGraphicRectangle.Height - 1)) / mVScaleRatio + mpVRange[0]));
				}
			}

			Focus();
		}

		/// <summary>
		/// ppGraphPictureBox MouseMove event
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the eventArgs</param>
		unsafe protected void mpGraphPictureBox_MouseMove(object sender, MouseEventArgs e)
		{
			if (mpPoints != null)
			{
				Point MousePosition = e.Location;


				TPoints* theStruct = mpPoints;
				// The crosshair is shown only inside the graph rectangle and only when there are
				// points. Any move repaints the box, so the crosshair is also cleared on exit.
				if (mGraphicRectangle.Contains(MousePosition) && theStruct->mLength > 0)
				{
					mMouseOverGraph = true;
					mMouseHorizontalPosition = e.X;
					mMouseVerticalPosition = e.Y;
				}
				else
					mMouseOverGraph = false;

				mpGraphPictureBox.Invalidate();
			}
		}

		/// <summary>
		/// mpGraphPictureBox MouseLeave event
		/// </summary>
		protected void mpGraphPictureBox_MouseLeave(object sender, EventArgs e)
		{
			mMouseOverGraph = false;
			mpGraphPictureBox.Invalidate();
		}

		/// <summary>
		/// mpGraphPictureBox paint event
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the event args</param>
		private void mpGraphPictureBox_Paint(object sender, PaintEventArgs e)
		{
			// Skipping the paint while hidden avoids work and any dereference of the data
			// pointers.
			if (Visible == false || mpGraphPictureBox.Visible == false)
				return;

			Graphics theGraphics = e.Graphics;
			theGraphics.Clear(Color.White);				// clear the image with white

			// Data is refreshed before the tick lengths are derived, because they depend on the
			// current ranges.
			UpdateDataBeforeRendering();

			float theHVRange;
			float theVRange;

			theHVRange = Math.Abs(mpHVisibleRange[1] - mpHVisibleRange[0]);
			theVRange = Math.Abs(mpVRange[1] - mpVRange[0]);

			// The vertical range is cut into 15 grid steps and the horizontal range into 6. The
			// counts are therefore always 15 and 6 unless a range is zero, which gives a zero
			// length and a NaN count.
			mHGridTickLength = theVRange / 15;
			mHGridTickCount = (float)Math.Floor(theVRange / mHGridTickLength);
			mVGridTickLength = theHVRange / 6.0f;
			mVGridTickCount = (float)Math.Floor(theHVRange / mVGridTickLength);

			DrawUndetectedBox(theGraphics);

			var gridAxisColor = Color.Black;
			var gridAxisGridColor = Color.Gray;
			DrawHorizontalAxis(theGraphics, gridAxisColor, gridAxisGridColor);

			var gridAxisValueColor = Color.Black;
			DrawHorizontalAxisValue(theGraphics, gridAxisValueColor);

			var gridVerticalColor = Color.Gray;
			var verticalAxisColor = Color.Black;
			DrawVerticalAxis(theGraphics, verticalAxisColor, gridVerticalColor);

			var verticalValueColor = Color.Black;
			DrawVerticalAxisValue(theGraphics, verticalValueColor);

			var selectedTimeColor = Color.Black;
			// Drawing order sets the layering. The undetected boxes sit under the grid and axes,
			// and the traces are drawn last so they stay on top. The last two calls also leave the
			// scale transform active on the Graphics.
			DrawSelectedTime(theGraphics, selectedTimeColor);

			DrawGraphicsLines(theGraphics);
		}

		#endregion Events handler Routines

		#region Tools Methods


		/// <summary>
		/// ChangeDrawingRectangle show or hide the horizontal value and change the drawing conditions
		/// </summary>
		private void ChangeDrawingRectangle()
		{
			// The horizontal-value-only mode takes priority over the other two flags. The graph
			// then fills the full height, and the label rectangle covers the whole box.
			if (mShowHorizontalValueOnly)
			{
				mGraphicRectangle.X = 0;
				mGraphicRectangle.Y = 0;

				if (mShowVerticalValue)
				{
					mGraphicRectangle.Width = mpGraphPictureBox.Width - mVerticalValueTextSize;
					mGraphicRectangle.Height = mpGraphPictureBox.Height;
					mHorizontalRectangle.X = mVerticalValueTextSize;
					mHorizontalRectangle.Y = 0;
					mHorizontalRectangle.Width = mpGraphPictureBox.Width - mVerticalValueTextSize;
					mHorizontalRectangle.Height = mpGraphPictureBox.Height;
				}
				else
				{
					mGraphicRectangle.Width = mpGraphPictureBox.Width; ;
					mGraphicRectangle.Height = mpGraphPictureBox.Height;
					mHorizontalRectangle.X = 0;
					mHorizontalRectangle.Y = 0;
					mHorizontalRectangle.Width = mpGraphPictureBox.Width; ;
					mHorizontalRectangle.Height = mpGraphPictureBox.Height;
				}

				mVerticalRectangle.X = 0;
				mVerticalRectangle.Y = 0;
				mVerticalRectangle.Width = 0;
				mVerticalRectangle.Height = 0;
			}
			else if (mShowHorizontalValue && mShowVerticalValue)
			{
				mGraphicRectangle.X = mVerticalValueTextSize;
				mGraphicRectangle.Y = 0;
				mGraphicRectangle.Width = mpGraphPictureBox.Width - mVerticalValueTextSize;
				// 15 pixels at the bottom are set aside for a single row of time labels.
				mGraphicRectangle.Height = mpGraphPictureBox.Height - 15;

				mHorizontalRectangle.X = mVerticalValueTextSize;
				mHorizontalRectangle.Y = mpGraphPictureBox.Height - 15;
				mHorizontalRectangle.Width = mpGraphPictureBox.Width - mVerticalValueTextSize;
				mHorizontalRectangle.Height = 15;

				mVerticalRectangle.X = 0;
				mVerticalRectangle.Y = 0;
				mVerticalRectangle.Width = mVerticalValueTextSize;
				mVerticalRectangle.Height = mpGraphPictureBox.Height - 15;
			}
			else if (mShowHorizontalValue && !mShowVerticalValue)
			{
				mGraphicRectangle.X = 0;
				mGraphicRectangle.Y = 0;
				mGraphicRectangle.Width = mpGraphPictureBox.Width;
				mGraphicRectangle.Height = mpGraphPictureBox.Height - 15;

				mHorizontalRectangle.X = 0;
				mHorizontalRectangle.Y = mpGraphPictureBox.Height - 15;
				mHorizontalRectangle.Width = mpGraphPictureBox.Width;
				mHorizontalRectangle.Height = 15;

				mVerticalRectangle.X = 0;
				mVerticalRectangle.Y = 0;
				mVerticalRectangle.Width = 0;
				mVerticalRectangle.Height = 0;
			}
			else if (!mShowHorizontalValue && mShowVerticalValue)
			{
				mGraphicRectangle.X = mVerticalValueTextSize;
				// When there are no horizontal labels, a 5 pixel margin is kept at the top and
				// bottom so the extreme traces are not cut at the edge.
				mGraphicRectangle.Y = 5;
				mGraphicRectangle.Width = mpGraphPictureBox.Width - mVerticalValueTextSize;
				mGraphicRectangle.Height = mpGraphPictureBox.Height - 10;

				mHorizontalRectangle.X = 0;
				mHorizontalRectangle.Y = 0;
				mHorizontalRectangle.Width = 0;
				mHorizontalRectangle.Height = 0;

				mVerticalRectangle.X = 0;
				mVerticalRectangle.Y = 0;
				mVerticalRectangle.Width = mVerticalValueTextSize;
				mVerticalRectangle.Height = mpGraphPictureBox.Height;
			}
			else if (!mShowHorizontalValue && !mShowVerticalValue)
			{
				mGraphicRectangle.X = 0;
				mGraphicRectangle.Y = 0;
				mGraphicRectangle.Width = mpGraphPictureBox.Width;
				mGraphicRectangle.Height = mpGraphPictureBox.Height;

				mHorizontalRectangle.X = 0;
				mHorizontalRectangle.Y = 0;
				mHorizontalRectangle.Width = 0;
				mHorizontalRectangle.Height = 0;

				mVerticalRectangle.X = 0;
				mVerticalRectangle.Y = 0;
				mVerticalRectangle.Width = 0;
				mVerticalRectangle.Height = 0;
			}

			// Every layout change repaints immediately, so callers do not need to call Refresh
			// themselves.
			Refresh();
		}

		/// <summary>
		/// draws the horizontal axis of the graph
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		/// <param name="pColor">the graph color</param>
		/// <param name="pGridColor">The grid color</param>
		private void DrawHorizontalAxis(Graphics ppGraphics, Color pColor, Color pGridColor)
		{
			if (mShowHorizontalValueOnly)
				return;

			// A width of 0 gives a one-pixel pen at any transform, so the lines keep their
			// thickness after scaling.
			Pen theMainPen = new Pen(pColor, 0f);
			Pen theGridPen = new Pen(pGridColor, 0f);

			var dashValue = new float[] { mHTickLenght, mHTickLenght };
			theGridPen.DashPattern = dashValue;

			ppGraphics.ResetTransform();
			/// Draw the horizontal axis grid line
			var horizontalMainEnd = this.Height - (int)mHTickLenght * 2;
			// Grid lines sit every 150 pixels from the graph's left edge, matching the label
			// spacing in DrawHorizontalAxisValue, so each label stays aligned with its line.
			for (var i = mGraphicRectangle.X; i < this.Width; i += 150)
			{
				ppGraphics.DrawLine(theGridPen, i, this.Height, i, 0);
				ppGraphics.DrawLine(theMainPen, i, this.Height, i, horizontalMainEnd);
			}

			// Draw the main horizontal axis line
			ppGraphics.DrawLine(theMainPen, 0, this.Height - 1, this.Width, this.Height - 1);

			if (mMouseOverGraph)
				ppGraphics.DrawLine(theMainPen, mGraphicRectangle.X, (int)mMouseVerticalPosition, this.Width, (int)mMouseVerticalPosition);
		}

		/// <summary>
		/// draws the horizontal Axis data for the graph
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		/// <param name="pColor">the graph color</param>
		private void DrawHorizontalAxisValue(Graphics ppGraphics, Color pColor)
		{
			if (mShowHorizontalValue == false)
				return;

			ppGraphics.ResetTransform();
			Pen theMainPen = new Pen(Color.Black, 0f);

			/// Needed to check the the text doesn't go outside the visible rectangle.
			var theXValueStart = (float)(this.Width - mHorizontalRectangle.X) / mHScaleRatio + mpHVisibleRange[0];
			for (var i = mHorizontalRectangle.X; i < this.Width; i += 150)
			{
				var theXValueOrigin = (float)(i - mHorizontalRectangle.X) / mHScaleRatio + mpHVisibleRange[0];

				var theString = TrackingUtilities.TimeValueToStringSmallFormat(theXValueOrigin, theXValueStart);

				int pos = i;
				var stringLength = ppGraphics.MeasureString(theString, this.Font);
				var bottomCoord = i + stringLength.Width;
				var lenghtToDraw = this.Width - 2;
				// A label that would run past the right edge is pulled back so it ends 2 pixels
				// inside the control.
				if (bottomCoord > lenghtToDraw)
				{
					double aWidth = this.Width;
					pos = (int)(aWidth - stringLength.Width - 2);
				}

				ppGraphics.DrawString(theString, this.Font, theMainPen.Brush, pos, mHorizontalRectangle.Y + 1);
			}
		}

		/// <summary>
		/// draws the vertical axis of the graph
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		/// <param name="pColor">the graph color</param>
		/// <param name="pGridColor">The grid color</param>
		private void DrawVerticalAxis(Graphics ppGraphics, Color pColor, Color pGridColor)
		{
			if (mShowHorizontalValueOnly)
				return;

			Pen theMainPen = new Pen(pColor, 0f);
			Pen theGridPen = new Pen(pGridColor, 0f);

			float[] dashValues = { mVTickLenght, mVTickLenght };
			theGridPen.DashPattern = dashValues;

			ppGraphics.ResetTransform();
			// Horizontal grid lines start at the bottom row and step up by 25 pixels.
			for (var i = mGraphicRectangle.Height - 1; i >= 0; i -= 25)
			{
				ppGraphics.DrawLine(theGridPen, mGraphicRectangle.X, i, this.Width, i);
				ppGraphics.DrawLine(theMainPen, mGraphicRectangle.X, i, (int)mVTickLenght * 2 + mGraphicRectangle.X, i);
			}

			// Draw the vertical main line that is at the left
			ppGraphics.DrawLine(theMainPen, mGraphicRectangle.X, 0, mGraphicRectangle.X, mGraphicRectangle.Height - 1);

			// Draw the vertical line at the mouse position
			if (mMouseOverGraph)
				ppGraphics.DrawLine(theMainPen, (int)mMouseHorizontalPosition, mGraphicRectangle.Y, (int)mMouseHorizontalPosition, this.Height);
		}

		/// <summary>
		/// Draw the graph Selected Time bar
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		/// <param name="pColor">the graph color</param>
		unsafe private void DrawSelectedTime(Graphics ppGraphics, Color pColor)
		{
			if (this.mpPoints == null)
				return;

			// The selected time is drawn in data units, so the line spans the full vertical range
			// at horizontal value mSelectedTime once the scale transform is in place.
			ScaleTransformGraphics(ppGraphics);

			var theMainPen = new Pen(pColor, 0f);

			var theVRange = mpVRange;

			var selectedTime = (float)mSelectedTime;
			ppGraphics.DrawLine(theMainPen, selectedTime, theVRange[0], selectedTime, theVRange[1]);
		}

		/// <summary>
		/// Draw the graph lines
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		unsafe private void DrawGraphicsLines(Graphics ppGraphics)
		{
			if (mShowHorizontalValueOnly || mpPoints == null)
				return;

			/// Pen object initialization to draw the lines
			Pen pX = new Pen(mGraphXColor, 0f);
			Pen pY = new Pen(mGraphYColor, 0f);
			Pen pZ = new Pen(mGraphZColor, 0f);

			ScaleTransformGraphics(ppGraphics);
			// libgdiplus widens a 0-width pen by the scale, so the paths are drawn in pixels
			Matrix theTransform = ppGraphics.Transform;
			ppGraphics.ResetTransform();

			GraphicsPath theXGraphicsPath = mpTXPath;
			if (theXGraphicsPath != null && theXGraphicsPath.PointCount > 0)
				DrawPathInPixels(ppGraphics, pX, mpTXPath, theTransform);

			GraphicsPath theYGraphicsPath = mpTYPath;
			if (theYGraphicsPath != null && theYGraphicsPath.PointCount > 0)
				DrawPathInPixels(ppGraphics, pY, mpTYPath, theTransform);

			GraphicsPath theZGraphicsPath = mpTZPath;
			if (theZGraphicsPath != null && theZGraphicsPath.PointCount > 0)
				DrawPathInPixels(ppGraphics, pZ, mpTZPath, theTransform);
		}

		/// <summary>
		/// ScaleTransformGraphics
		/// </summary>
		/// <param name="ppGraphics">graphic object</param>
		private void ScaleTransformGraphics(Graphics ppGraphics)
		{
			ppGraphics.ResetTransform();

			var theVisibleRange = mpVRange;
			// A zero span would make the ratios infinite. Returning here leaves an identity
			// transform and keeps the ratios from the previous paint.
			if (theVisibleRange[1] - theVisibleRange[0] == 0.0f)
				return;

			var theHorizontalVisibleRange = mpHVisibleRange;
			if (theHorizontalVisibleRange[1] - theHorizontalVisibleRange[0] == 0.0)
				return;

			// define a region of the graphic context that can be painted, in this case we can paint the client area of the windows
			// the geometric value are intenitionally fractional since we want to inters lines
			theHorizontalVisibleRange = mpHVisibleRange;
			// Width - 1 is used so that both range ends fall on drawable pixels. For example, a
			// 401 pixel wide rectangle showing 0 to 10 gives 40 pixels per unit, placing 10 at
			// pixel 400.
			mHScaleRatio = Math.Abs((mGraphicRectangle.Width - 1) / (theHorizontalVisibleRange[1] - theHorizontalVisibleRange[0]));

			theVisibleRange = mpVRange;
			// The vertical ratio is negative so that larger values appear higher on screen,
			// because GDI+ Y grows downward. Combined with the translate by -mpVRange[1] below,
			// the top of the range lands on the top row of the graph rectangle.
			mVScaleRatio = -Math.Abs((mGraphicRectangle.Height - 1) / (theVisibleRange[1] - theVisibleRange[0]));

			// The order matters. Clip in device space first, then move to the rectangle origin,
			// then scale, then shift by the range start, so a data point (h, v) lands at X + (h -
			// hStart) * mHScaleRatio.
			ppGraphics.SetClip(mGraphicRectangle);
			ppGraphics.TranslateTransform(mGraphicRectangle.X, mGraphicRectangle.Y);
			ppGraphics.ScaleTransform(mHScaleRatio, mVScaleRatio);
			ppGraphics.TranslateTransform(-mpHVisibleRange[0], -mpVRange[1]);
		}

		#endregion Tools Methods

		#region Designer Generated Code

		/// <summary>
		/// Private method required for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			PictureBox thePictureBox = new PictureBox();
			mpGraphPictureBox = thePictureBox;

			((System.ComponentModel.ISupportInitialize)thePictureBox).BeginInit();
			this.SuspendLayout();

			mpGraphPictureBox.Dock = DockStyle.Fill;
			mpGraphPictureBox.Location = new Point(0, 0);

			mpGraphPictureBox.Name = "mpGraphPictureBox";
			mpGraphPictureBox.Padding = new Padding(2);

			mpGraphPictureBox.Size = new Size(475, 100);
			mpGraphPictureBox.TabIndex = 0;
			mpGraphPictureBox.TabStop = false;
			mpGraphPictureBox.MouseLeave += mpGraphPictureBox_MouseLeave;
			mpGraphPictureBox.MouseMove += mpGraphPictureBox_MouseMove;
			mpGraphPictureBox.Paint += mpGraphPictureBox_Paint;

			this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(mpGraphPictureBox);
			this.MinimumSize = new Size(150, 50);
			this.Name = "TrackingPane";
			this.Size = new Size(475, 100);
			((System.ComponentModel.ISupportInitialize)mpGraphPictureBox).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Designer Generated Code
	}
}
