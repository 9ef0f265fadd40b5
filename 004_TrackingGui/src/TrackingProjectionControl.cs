/*
 * Draws up to three side-by-side 2D projections (XY, ZY, XZ) of data bounded by the X, Y and Z
 * minimum and maximum fields, chosen through check items in a context menu that also raises events
 * to switch to a graph or table view. On each paint the control splits its width evenly among the
 * checked projections, sets mGraphicRectangle to each column in turn and calls the matching draw
 * method. The axis helpers share state through fields: UpdateGraphicTransformation carves axis
 * strips out of mGraphicRectangle and stores the scale, which the axis and label drawers then read
 * in pixel space. A change to any check item, or a resize, triggers a repaint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


using UtilitiesGui;

namespace TrackingGui
{
	public partial class TrackingProjectionControl : UserControl
	{

		// Delegates
		public delegate void SwitchToGraphViewDelegate();
		public delegate void SwitchToTableViewDelegate();
		// Events
		public event SwitchToGraphViewDelegate SwitchToGraphView;
		/// <summary>
		/// Raised with no arguments when the context menu's graph or table view item is clicked;
		/// with no subscriber the click does nothing.
		/// </summary>
		public event SwitchToTableViewDelegate SwitchToTableView;

		// Private members
		float mMinimumX;
	   float mMaximumX;
		float mMinimumY;
		float mMaximumY;
		float mMinimumZ;
		float mMaximumZ;
		/// <summary>
		/// Data span used for both axes: UpdateGraphicTransformation divides the plot's pixel width
		/// and height by it, so X and Y share one scale.
		/// </summary>
		float mMaximumRange;
		// flag use to indicate that the maxmimuma are valid
		bool mMinMaxValid = false;
		// selected time index in the sequence
		int mSelectedTimeIndex = 0;

		// grpahic area
		Rectangle mGraphicRectangle;
	   // Horizontal Axis area
		Rectangle mHorizontalRectangle;
	   // Vertical Axis area
		Rectangle mVerticalRectangle;

	   // Length of the ticket for the horizontal axis...
		float mHTickLenght = 5;
		// Length of the ticket for the horizontal axis of the Grid.. ( h = horizontal )
		float mHGridTickLength;
		// number of grid line in ht horizontal axis
		float mHGridTickCount;

		// Length of the ticket for the vertical axis... ( v = vertical )
		float mVTickLenght = 5;
		// Length of the ticket for the vertical axis of the Grid.. ( v = vertical )
		float mVGridTickLength;
		// number of grid line in ht vertical axis
		float mVGridTickCount;

		// ratio of the  graph length by  horizontal axis length value ...
		float mHScaleRatio;
		// ratio of the  graph length by  vertical  axis length value ...
		float mVScaleRatio;

		// context menu and its items
		private ContextMenuStrip mpContextMenuStrip;
		private ToolStripMenuItem mpXYProjectionToolStripMenuItem;
		private ToolStripMenuItem mpZYProjectionToolStripMenuItem;
		private ToolStripMenuItem mpXZProjectionToolStripMenuItem;
		private ToolStripSeparator mpToolStripSeparator1;
		private ToolStripMenuItem mpGraphViewToolStripMenuItem;
		private ToolStripMenuItem mpTableViewToolStripMenuItem;
		private ToolStripMenuItem mpProjectionViewToolStripMenuItem;

		ArrayList mpModelPositionArray = new ArrayList();

		/// <summary>
		/// Owns the context menu created in InitializeComponent; it is disposed with the menu in
		/// DisposeComponents.
		/// </summary>
		private IContainer components;

		/**
		 * Standard constructor
		 */
		public TrackingProjectionControl()
		{
			try
			{
				// If building the child controls throws, the base control is disposed before the
				// exception is rethrown, so a half-built control does not keep its resources.
				InitializeComponent();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/**
		 * Standard destructor
		 */
		private void DisposeComponents()
		{
			if (components != null) components.Dispose();
		}

		/// <summary>
		/// Releases the container first, and the finally block still disposes the base control if
		/// that fails. A finalizer call skips the managed container and only disposes the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeComponents();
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

		[
		DefaultValue(0),
		Description("Get of Set the selected time index in the sequence"),
		Category("Graph")
		]
		public int SelectedTimeIndex
		{
			get
			{
				return mSelectedTimeIndex;
			}
			// Only stores the index; setting it does not repaint the control.
			set
			{
				mSelectedTimeIndex = value;
			}
		}

		// No background, to kill flicker
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		// Paint graph
		protected override void OnPaint(PaintEventArgs e)
		{
			// gI is the pixel width of each projection column, max the number of checked
			// projections and startPosition the left edge of the next column.
			int gI, startPosition, max;
			Graphics theGraphicsDevice = e.Graphics;
			// fill all the area (avoid artifact..)
			theGraphicsDevice.Clear(Color.White);

			// check if we've min-max
			if ( (mMaximumX > mMinimumX) && (mMaximumY > mMinimumY) && (mMaximumZ > mMinimumZ))
			{
				max = 0;
				// do we show XY ?
				if (mpXYProjectionToolStripMenuItem.Checked) 
				{
					max = 1;
				}
				// do we show ZY ?
				if (mpZYProjectionToolStripMenuItem.Checked) 
				{
					max = max + 1;
				}
				// do we show XZ ?
				if (mpXZProjectionToolStripMenuItem.Checked)
				{
					max = max + 1;
				}
				// Each checked menu item adds one column; with none checked, only the white
				// background is drawn.
				if (max > 0)
				{
					// Integer division splits the width evenly: at Width 600 with all three
					// checked, XY takes 0-200, ZY 200-400 and XZ 400-600; with only XY and XZ
					// checked, each gets 300 and XZ starts at 300. Pixels left over from the
					// division stay blank on the right.
					gI = this.Width / max;
					// Graph around X -Y : from all the sequence
					try
					{
						// All three projections share one try, so an exception in one skips the
						// ones after it for this paint and is swallowed silently.
						startPosition = 0;
						if (mpXYProjectionToolStripMenuItem.Checked)
						{
							// mGraphicRectangle is set fresh before every draw call because
							// UpdateGraphicTransformation shrinks it in place when carving out the
							// axis strips.
							mGraphicRectangle = new Rectangle(0, 0, gI, this.Height);
							DrawXYGraph(theGraphicsDevice);
							startPosition = gI;
						}
						if (mpZYProjectionToolStripMenuItem.Checked)
						{
							mGraphicRectangle = new Rectangle(startPosition, 0, gI, this.Height);
							DrawZYGraph(theGraphicsDevice);
							startPosition = gI + startPosition;
						}
						if (mpXZProjectionToolStripMenuItem.Checked)
						{
							mGraphicRectangle = new Rectangle(startPosition, 0, gI, this.Height);
							DrawXZGraph(theGraphicsDevice);
						}
					}
					catch
					{
					}
				}
			}
		}

		// clear the graph
		void DrawEmptyGraph(Graphics ppGraphics, float pHMinimum, float pHMaximum, float pVMinimum, float pVMaximum, Color pHAxisColor, Color pVAxisColor)
		{
			float hLength, hRange, vRange, vLength;
			Color hGridAxisColor, vGridAxisColor;

			// The first call, with pRemoveAxis true, reserves the axis strips and shrinks the plot
			// area; it must run before the axes are drawn, since they use the shrunk rectangle.
			UpdateGraphicTransformation(ppGraphics, pHMinimum, pHMaximum, pVMinimum, pVMaximum, true);
			hRange = (float)Math.Abs(pHMaximum - pHMinimum);
			vRange = (float)Math.Abs( pVMaximum - pVMinimum);
			// Grid spacing divides the vertical range into 15 steps and the horizontal range into
			// 6; each tick count is the range divided by its step, floored.
			vLength = (float) (vRange / 15);
			mHGridTickLength = vLength;
			// Graduation: ( Vertical Size / 15 ), 
			mHGridTickCount = (float)Math.Floor( vRange / vLength );
			hLength = hRange / 6;
			mVGridTickLength = hLength;
			mVGridTickCount = (float)Math.Floor( hRange / hLength );

			// Clears the clip set by the first transform call, so the axis strips outside the plot
			// area can be drawn.
			ppGraphics.ResetClip();
			// Draw Horizontal( X ) Axis

			hGridAxisColor = Color.Gray;
			DrawHorizontalAxis(ppGraphics, pHAxisColor, hGridAxisColor);
			DrawHorizontalAxisValue(ppGraphics, pHMinimum, Color.Black);

			// Draw Vertical ( Y )Axis

			vGridAxisColor = Color.Gray;
			DrawVerticalAxis(ppGraphics, pVAxisColor, vGridAxisColor);
			DrawVerticalAxisValue(ppGraphics, pVMinimum, Color.Black);

			// The axis helpers reset the transform to pixel space, so it is set up again, without
			// shrinking the area a second time, for whatever is drawn afterwards.
			UpdateGraphicTransformation(ppGraphics, pHMinimum, pHMaximum, pVMinimum, pVMaximum, false);
		}

		// Update the gaphic transformation
		void UpdateGraphicTransformation(Graphics ppGraphics, float pHMinimum, float pHMaximum, float pVMinimum, float pVMaximum, bool pRemoveAxis)
		{
			float scale, rsx, rsy, diffX, diffY;
			// Calculating the graph axis...
			if (pRemoveAxis) 
			{
				// Y is the plot's top minus the strip height, so the horizontal strip's top,
				// Height + Y, is the bottom edge minus mIVert; the vertical strip runs down the
				// left side over the same shortened height.
				int Y = mGraphicRectangle.Y - GraphMargins.mIVert;
				mHorizontalRectangle = new Rectangle(mGraphicRectangle.X + GraphMargins.mIHoriz, mGraphicRectangle.Height + Y, (mGraphicRectangle.Width - GraphMargins.mIHoriz), GraphMargins.mIVert);
				mVerticalRectangle = new Rectangle(mGraphicRectangle.X, mGraphicRectangle.Y, GraphMargins.mIHoriz, (mGraphicRectangle.Height - GraphMargins.mIVert));
				mGraphicRectangle.X = mGraphicRectangle.X + GraphMargins.mIHoriz;
				mGraphicRectangle.Width = mGraphicRectangle.Width - GraphMargins.mIHoriz;
				mGraphicRectangle.Height = mGraphicRectangle.Height - GraphMargins.mIVert;
			}
			// Pixels per unit along each axis; the smaller of the two is used for both, so the
			// whole range fits without distortion. Example: width 301, height 201 and range 100
			// give 3 and 2, so the scale is 2.
			rsx = Math.Abs((mGraphicRectangle.Width - 1) / mMaximumRange);
			rsy = -Math.Abs((mGraphicRectangle.Height - 1) / mMaximumRange);
			diffX = Math.Abs(rsx);
			if( diffX < Math.Abs(rsy) )
			{
				scale = rsx;
			}
			else
			{
				scale = -rsy;
			}
			// Maps data to pixels: origin at the plot's bottom-left, Y flipped so values grow
			// upward, then shifted so the minimum lands on that corner. A horizontal value v ends
			// up at X + (v - pHMinimum) * scale.
			ppGraphics.ResetTransform();
			ppGraphics.SetClip(mGraphicRectangle);
			ppGraphics.TranslateTransform((float)mGraphicRectangle.X, (float)mGraphicRectangle.Bottom);
			diffY = -scale;
			ppGraphics.ScaleTransform(scale, diffY);
			ppGraphics.TranslateTransform(-pHMinimum, -pVMinimum);
			// The scales are kept so that pixel offsets can be converted back to data values when
			// labelling the axes.
			mHScaleRatio = scale; 
			mVScaleRatio = diffY;
		}

		// Draw graph X axe
		void DrawHorizontalAxis(Graphics ppGraphics, Color pColor, Color pGridColor)
		{
			int itX;

			// Solid pen for the tick marks and the axis line; the gray grid pen gets a dash
			// pattern of equal on and off lengths taken from mHTickLenght.
			Pen pen = new Pen(pColor, 2.0f);

			Pen gridPen = new Pen(pGridColor, 0.0f);

			float[] hFloatStyle = new float[2];
			hFloatStyle[0] = mHTickLenght;
			hFloatStyle[1] = mHTickLenght;
			gridPen.DashPattern = hFloatStyle;

			// Drawn in raw pixels, not data units: grid lines and ticks go every 75 pixels from
			// the plot's left edge while left of its right edge, and each tick rises twice
			// mHTickLenght pixels from the bottom.
			ppGraphics.ResetTransform();
			itX = mGraphicRectangle.X;
			if (itX < mGraphicRectangle.Right) 
			{
				do
				{
					ppGraphics.DrawLine(gridPen, itX, mGraphicRectangle.Bottom, itX, 0);
					ppGraphics.DrawLine(pen, itX, mGraphicRectangle.Bottom, itX, mGraphicRectangle.Bottom - (int)mHTickLenght * 2);
					itX = itX + 75;
				} while (itX < mGraphicRectangle.Right);
			}
			// The axis line runs along the last pixel row of the plot area.
			ppGraphics.DrawLine(pen, mGraphicRectangle.X, mGraphicRectangle.Bottom - 1, mGraphicRectangle.Right, mGraphicRectangle.Bottom - 1);
		}

		// draw graph vertical axe
		void DrawVerticalAxis(Graphics ppGraphics, Color pColor, Color pGridColor)
		{
			int itY;
			Pen pen = new Pen(pColor, 2.0f);

			Pen gridPen = new Pen(pGridColor, 0.0f);

			float[] hFloatStyle = new float[2];
			hFloatStyle[0] = mVTickLenght;
			hFloatStyle[1] = mVTickLenght;
			gridPen.DashPattern = hFloatStyle;
			ppGraphics.ResetTransform();
			// Horizontal grid lines start 26 pixels above the bottom and step up 25 pixels while
			// still inside the plot area, each with a tick reaching twice mVTickLenght pixels in
			// from the left edge.
			itY = mGraphicRectangle.Bottom - 26;
			if (itY >= mGraphicRectangle.Y)
			{
				do
				{
					ppGraphics.DrawLine(gridPen, mGraphicRectangle.X, itY, mGraphicRectangle.Right, itY);
					ppGraphics.DrawLine(pen, mGraphicRectangle.X, itY, (int)mVTickLenght * 2 + mGraphicRectangle.X, itY);
					itY = itY - 25;
				} while (itY >= mGraphicRectangle.Y);
			}
			// The vertical axis line runs along the plot's left edge for its full height.
			ppGraphics.DrawLine(pen, mGraphicRectangle.X, mGraphicRectangle.Y, mGraphicRectangle.X, mGraphicRectangle.Bottom - 1);
		}


		// Draw value on the horizontal axis
		void DrawHorizontalAxisValue(Graphics ppGraphics, float pMinimumH, Color pColor)
		{
			int start, value, iXTickX;
			double hLengthUnitValue;
			float valueX;
			String valueString;
			// Labels use the same 75-pixel steps as DrawHorizontalAxis; the horizontal strip
			// starts at the same X as the shrunk plot area, so each label sits under a grid line.
			ppGraphics.ResetTransform();

			// Only the pen's brush is used, to draw the label text.
			Pen thePen = new Pen(Color.Black, 0.0f);

			PointF thePointF = new PointF();

			start = mHorizontalRectangle.X;
			if (start < mHorizontalRectangle.Right)
			{
				// iXTickX drops by 75 along with start, so Right + iXTickX always equals Right - 2
				// - start, the room left for a label at this position.
				iXTickX = -2 - start;
				do
				{
					// Inverts the transform: the pixel offset divided by mHScaleRatio, plus the
					// minimum, gives the data value, which is then converted from millimetres into
					// the current length unit and formatted.
					valueX = (float)((start - mHorizontalRectangle.X) / this.mHScaleRatio + pMinimumH);
					SizeF theSizeF;
					double lengthValue = UtilitiesGui.UnitsManager.MillimeterToLengthUnit((double)valueX);
					valueString = lengthValue.ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat());
					value = start;
					theSizeF = ppGraphics.MeasureString(valueString, this.Font);
					hLengthUnitValue = theSizeF.Width;
					// A label wider than that room is right-aligned 2 pixels in from the strip's
					// right edge instead. Example: Right 400, start 375 and width 40 give 40 > 23,
					// so the label is drawn at 358.
					if (hLengthUnitValue > (float)(mHorizontalRectangle.Right + iXTickX))
					{
						thePointF.X = mHorizontalRectangle.Right;
						value = (int)(thePointF.X - theSizeF.Width - 2d);
					}
					ppGraphics.DrawString(valueString, this.Font, thePen.Brush, value, mHorizontalRectangle.Y + 1);
					start = start + 75;
					iXTickX = iXTickX - 75;
				}while (start < mHorizontalRectangle.Right);
			}
		}

		/// <summary>
		/// Toggling any projection only repaints; OnPaint reads the check states to rebuild the
		/// columns.
		/// </summary>
		private void mpXYProjectionToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void mpZYProjectionToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void mpXZProjectionToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Raises the view-switch event only if it has subscribers.
		/// </summary>
		private void mpGraphViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SwitchToGraphView != null)
			{
				SwitchToGraphView();
			}
		}

		private void mpTableViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SwitchToTableView != null)
			{
				SwitchToTableView();
			}
		}

		/// <summary>
		/// Column widths depend on Width, so a resize repaints.
		/// </summary>
		private void TrackingProjectionControl_Resize(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Builds the context menu: the three projection items start checked and toggle on click,
		/// each repainting through its handler; the graph and table items raise the view events;
		/// the projection view item starts checked but has no handler and does not toggle. The
		/// control is double-buffered and opens this menu on right-click.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingProjectionControl));
			this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mpXYProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpZYProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpXZProjectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mpGraphViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpTableViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpProjectionViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpContextMenuStrip
			// 
			this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mpXYProjectionToolStripMenuItem,
				this.mpZYProjectionToolStripMenuItem,
				this.mpXZProjectionToolStripMenuItem,
				this.mpToolStripSeparator1,
				this.mpGraphViewToolStripMenuItem,
				this.mpTableViewToolStripMenuItem,
				this.mpProjectionViewToolStripMenuItem});
			this.mpContextMenuStrip.Name = "mpContextMenuStrip";
			resources.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
			// 
			// mpXYProjectionToolStripMenuItem
			// 
			this.mpXYProjectionToolStripMenuItem.Checked = true;
			this.mpXYProjectionToolStripMenuItem.CheckOnClick = true;
			this.mpXYProjectionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpXYProjectionToolStripMenuItem.Name = "mpXYProjectionToolStripMenuItem";
			resources.ApplyResources(this.mpXYProjectionToolStripMenuItem, "mpXYProjectionToolStripMenuItem");
			this.mpXYProjectionToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mpXYProjectionToolStripMenuItem_CheckedChanged);
			// 
			// mpZYProjectionToolStripMenuItem
			// 
			this.mpZYProjectionToolStripMenuItem.Checked = true;
			this.mpZYProjectionToolStripMenuItem.CheckOnClick = true;
			this.mpZYProjectionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpZYProjectionToolStripMenuItem.Name = "mpZYProjectionToolStripMenuItem";
			resources.ApplyResources(this.mpZYProjectionToolStripMenuItem, "mpZYProjectionToolStripMenuItem");
			this.mpZYProjectionToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mpZYProjectionToolStripMenuItem_CheckedChanged);
			// 
			// mpXZProjectionToolStripMenuItem
			// 
			this.mpXZProjectionToolStripMenuItem.Checked = true;
			this.mpXZProjectionToolStripMenuItem.CheckOnClick = true;
			this.mpXZProjectionToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpXZProjectionToolStripMenuItem.Name = "mpXZProjectionToolStripMenuItem";
			resources.ApplyResources(this.mpXZProjectionToolStripMenuItem, "mpXZProjectionToolStripMenuItem");
			this.mpXZProjectionToolStripMenuItem.CheckedChanged += new System.EventHandler(this.mpXZProjectionToolStripMenuItem_CheckedChanged);
			// 
			// mpToolStripSeparator1
			// 
			this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
			resources.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
			// 
			// mpGraphViewToolStripMenuItem
			// 
			this.mpGraphViewToolStripMenuItem.Name = "mpGraphViewToolStripMenuItem";
			resources.ApplyResources(this.mpGraphViewToolStripMenuItem, "mpGraphViewToolStripMenuItem");
			this.mpGraphViewToolStripMenuItem.Click += new System.EventHandler(this.mpGraphViewToolStripMenuItem_Click);
			// 
			// mpTableViewToolStripMenuItem
			// 
			this.mpTableViewToolStripMenuItem.Name = "mpTableViewToolStripMenuItem";
			resources.ApplyResources(this.mpTableViewToolStripMenuItem, "mpTableViewToolStripMenuItem");
			this.mpTableViewToolStripMenuItem.Click += new System.EventHandler(this.mpTableViewToolStripMenuItem_Click);
			// 
			// mpProjectionViewToolStripMenuItem
			// 
			this.mpProjectionViewToolStripMenuItem.Checked = true;
			this.mpProjectionViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpProjectionViewToolStripMenuItem.Name = "mpProjectionViewToolStripMenuItem";
			resources.ApplyResources(this.mpProjectionViewToolStripMenuItem, "mpProjectionViewToolStripMenuItem");
			// 
			// TrackingProjectionControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.mpContextMenuStrip;
			this.DoubleBuffered = true;
			this.Name = "TrackingProjectionControl";
			this.Resize += new System.EventHandler(this.TrackingProjectionControl_Resize);
			this.mpContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}

}
