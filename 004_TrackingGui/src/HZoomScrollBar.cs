/*
 * Implements a horizontal scroll bar whose thumb stands for a value range rather than a single
 * value. The range is a two-element array [start, end] inside Minimum..Maximum. Mouse, wheel and
 * key handlers move or resize the thumb rectangle in pixels, then UpdateValueRangeWithThumb turns
 * its edges back into values and raises ValueRangeChanged; setting ValueRange runs the other way
 * through UpdateThumbWithValueRange. Arrow and track presses step the range with SetValue and
 * repeat on a timer until release, or until the thumb reaches the pressed point. UpdateScrollbar
 * lays out the parts from the control size, UpdateThumbElements is rerun after each thumb change
 * to refresh drag limits and handles, and HZoomScrollBarRenderer paints each part from its
 * ZoomScrollBarState.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TrackingGui
{
    /// <summary>
    /// Owner-drawn control: OnPaint draws every part, and the mouse handlers keep the click flags
    /// and per-part states current.
    /// </summary>
    public class HZoomScrollBar : System.Windows.Forms.UserControl
    {
        #region Constructor

        /// <summary>
        /// Field defaults are set before any layout runs. The layout steps sit in a try block, and
        /// if any of them throws, the finally block disposes the base control before the exception
        /// propagates.
        /// </summary>
        public HZoomScrollBar()
        {
            mInUpdate = false;
            mpYRange = new int[2];
            mMinimum = 0;
            mMaximum = 100;
            mLargeChange = 10;
            mSmallChange = 1;
            mLeftArrowClicked = false;
            mRightArrowClicked = false;
            mLeftBarClicked = false;
            mRightBarClicked = false;
            mThumbClicked = false;
            mThumbLeftHandleClicked = false;
            mThumbRightHandleClicked = false;
            mLeftArrowState = ZoomScrollBarState.Normal;
            mRightArrowState = ZoomScrollBarState.Normal;
            mThumbState = ZoomScrollBarState.Normal;
            mThumbLeftHandleState = ZoomScrollBarState.Normal;
            mThumbRightHandleState = ZoomScrollBarState.Normal;

            mBorderColor = Color.FromArgb(255, 93, 140, 201);
            mDisableBorderColor = Color.Gray;

            bool lInitialized = false;

            try
            {
                // With user painting and double buffering on, OnPaint draws the whole client area
                // and OnPaintBackground can stay empty.
                SetStyle(ControlStyles.UserPaint |
					ControlStyles.ResizeRedraw |
					ControlStyles.FixedHeight |
					ControlStyles.AllPaintingInWmPaint |
					ControlStyles.DoubleBuffer |
					ControlStyles.OptimizedDoubleBuffer,
					true);

                InitializeComponent();

                // Replaces the 543x25 size set in InitializeComponent.
                this.Width = 200;
                this.Height = 21;

                mpRenderer = new HZoomScrollBarRenderer();

                // Default range covers 0..10 of the 0..100 scale.
                mpYRange[0] = 0;
                mpYRange[1] = 10;

                // Must come after the renderer and range exist, because UpdateScrollbar reads
                // mpYRange and calls Refresh, which paints.
                UpdateScrollbar();

                lInitialized = true;
            }
            finally
            {
                if (!lInitialized) base.Dispose(true);
            }
        }

        #endregion

        #region Interface

        /// <summary>
        /// Sends WM_SETREDRAW with false to stop window redraws, and sets mInUpdate so
        /// UpdateScrollbar skips its work. Several properties can then change without relayout;
        /// pair every call with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            SendMessage(this.Handle, SETREDRAW, false, 0);
            mInUpdate = true;
        }
        
        /// <summary>
        /// Turns redraw back on, clears the flag, then lays out and repaints once for all changes
        /// made since BeginUpdate.
        /// </summary>
        public void EndUpdate()
        {
            SendMessage(this.Handle, SETREDRAW, true, 0);
            mInUpdate = false;
            UpdateScrollbar();
            this.Refresh();
        }

        #endregion

        #region Properties

        [Description("Gets or sets the lower limit of values of the scrollable range.")]
        [Category("Behavior")]
        [DefaultValue(0)]
        public int Minimum
        {
            get
            {
                return mMinimum;
            }
            // Stores the value as given, without comparing it to Maximum, then recomputes the
            // whole layout from the current range.
            set
            {
                mMinimum = value;
                UpdateScrollbar();
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets the upper limit of values of the scrollable range.")]
        [DefaultValue(100)]
        public int Maximum
        {
            get
            {
                return mMaximum;
            }
            // Stored as given, then the layout is recomputed the same way as for Minimum.
            set
            {
                mMaximum = value;
                UpdateScrollbar();
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets a value to be added to or subtracted from the Value property when the scroll box is moved a large distance.")]
        [DefaultValue(10)]
        public int LargeChange
        {
            get
            {
                return mLargeChange;
            }
            // Values below 1 are stored as 1. No redraw happens, since the value is only read when
            // a step is taken.
            set
            {
                if (value >= 1)
                {
                    mLargeChange = value;
                }
                else
                {
                    mLargeChange = 1;
                }
            }
        }

        [Description("Gets or sets the value to be added to or subtracted from the Value property when the scroll box is moved a small distance.")]
        [Category("Behavior")]
        [DefaultValue(1)]
        public int SmallChange
        {
            get
            {
                return mSmallChange;
            }
            // Values below 1 are stored as 1. The wheel handler and the UpdateValueRangeWithThumb
            // dead band also use this value.
            set
            {
                if (value >= 1)
                {
                    mSmallChange = value;
                }
                else
                {
                    mSmallChange = 1;
                }
            }
        }

        [Category("Behavior")]
        [Description("Gets or sets a numeric value that represents the current position and width of the scroll box on the scroll bar control.")]
        public int[] ValueRange
        {
            // Returns the internal array itself, so writing into it changes the control's range
            // with no relayout and no event.
            get
            {
                return mpYRange;
            }
            // Keeps the caller's array instead of copying it, so the caller and the control share
            // it afterwards. It needs at least two elements. Repositioning the thumb may then
            // rewrite the ends (rounding beyond SmallChange, clamping to the scale) and raise
            // ValueRangeChanged.
            set
            {
                mpYRange = value;
                UpdateThumbWithValueRange();
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// The Interval of 20 set here is overwritten by EnableTimer before the timer first starts.
        /// MinimumSize is what OnSizeChanged compares against.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mpProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // mpProgressTimer
            // 
            this.mpProgressTimer.Interval = 20;
            this.mpProgressTimer.Tick += new System.EventHandler(this.mpProgressTimer_Tick);
            // 
            // HZoomScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MinimumSize = new System.Drawing.Size(40, 21);
            this.Name = "HZoomScrollBar";
            this.Size = new System.Drawing.Size(543, 25);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Win32 SendMessage with a bool wParam. It is used here only to switch redrawing off and
        /// on.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(
            IntPtr wnd,
            int msg,
            bool param,
            int lparam);

        #endregion

        #region Events

        /// <summary>
        /// Subscribers receive the live internal array, not a snapshot, so it reflects any later
        /// changes the control makes.
        /// </summary>
        public delegate void ValueRangeChangedDelegate(int[] ppValueRange) ;
        public event ValueRangeChangedDelegate ValueRangeChanged;
        protected void raise_ValueRangeChanged(int[] ppValueRange)
        {
            if (ValueRangeChanged != null) ValueRangeChanged(ppValueRange);
        }


        public delegate void SelectNextTimeDelegate() ;
        /// <summary>
        /// Raised only by the Up key; the control does not change its own range for it.
        /// </summary>
        public event SelectNextTimeDelegate SelectNextTime;
        protected void raise_SelectNextTime()
        {
            if (SelectNextTime != null) SelectNextTime();
        }


        public delegate void SelectPreviousTimeDelegate() ;
        /// <summary>
        /// Raised only by the Down key, again without touching the range.
        /// </summary>
        public event SelectPreviousTimeDelegate SelectPreviousTime;
        protected void raise_SelectPreviousTime()
        {
            if (SelectPreviousTime != null) SelectPreviousTime();
        }


        #endregion

        #region Inherits

        /// <summary>
        /// The components container owns the progress timer, so disposing it also disposes the
        /// timer. base.Dispose runs even if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                try
                {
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

        protected override void OnSizeChanged(EventArgs e)
        {
            // When the new size equals MinimumSize exactly, neither base.OnSizeChanged (so no
            // SizeChanged subscribers) nor the relayout runs.
            if (this.Size != this.MinimumSize)
            {
                base.OnSizeChanged(e);
                UpdateScrollbar();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // override OnPaintBackground() to do nothing to avoid background repaint & flicker issues
        }

        /// <summary>
        /// Paint order matters, because later parts overlap earlier ones: background, track,
        /// pressed track, thumb, handles, grip, arrows, border.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // In the designer only a flat fill is drawn.
            if (this.DesignMode)
            {
                // Designmode: just clear the control
                this.Controls.Clear();
                e.Graphics.Clear(SystemColors.ControlDark);

                return;
            }

            if (!this.Visible) return;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            // draw background
            Rectangle lBounds = this.ClientRectangle;
            mpRenderer.DrawBackground(e.Graphics, lBounds);

            // draw channel
            Rectangle lChannelBounds = this.ClientRectangle;
            // Channel is the client area minus both arrows and a 1 px border on each side.
            // Example: at width 200, X = 19 and width = 200 - 38 = 162.
            lChannelBounds.X = mArrowWidth + lChannelBounds.X + 1;
            int lLocationY = lChannelBounds.Y + 1;
            lChannelBounds.Y = lLocationY;
            lChannelBounds.Width -= mArrowWidth * 2 + 2;
            lChannelBounds.Height -= 2;
            mpRenderer.DrawTrack(e.Graphics, lChannelBounds, ZoomScrollBarState.Normal);

            // draw channel if clicked
            if (mLeftBarClicked)
            {
                // Pressed area spans from the leftmost thumb position to the visible thumb's left
                // edge.
                mClickedRectangle.X = mThumbLeftLimit;
                mClickedRectangle.Width = mThumbVisibleRectangle.X - mThumbLeftLimit;
                mpRenderer.DrawTrack(e.Graphics, mClickedRectangle, ZoomScrollBarState.Pressed);
            }
            else if (mRightBarClicked)
            {
                mClickedRectangle.X = mThumbVisibleRectangle.Right + 1;
                // Width = mThumbRightLimitRight - X + 1, which includes the limit pixel. Example:
                // X = 120 and a limit of 180 give 61.
                mClickedRectangle.Width = (1 - mClickedRectangle.X) + mThumbRightLimitRight;
                mpRenderer.DrawTrack(e.Graphics, mClickedRectangle, ZoomScrollBarState.Pressed);
            }

            // draw thumb
            mpRenderer.DrawThumb(e.Graphics, mThumbVisibleRectangle, mThumbState);
            // Handles are drawn after the thumb body so they sit on top of its edges.
            mpRenderer.DrawThumbHandle(e.Graphics, mThumbLeftHandleRectangle, mThumbLeftHandleState);
            mpRenderer.DrawThumbHandle(e.Graphics, mThumbRightHandleRectangle, mThumbRightHandleState);
            if (Enabled)
            {
                // Grip is drawn across the full thumb rectangle, handles included, and only while
                // enabled.
                mpRenderer.DrawThumbGrip(e.Graphics, mThumbRectangle);
            }

            // draw arrows
            mpRenderer.DrawArrowButton(e.Graphics, mLeftArrowRectangle, true, mLeftArrowState);
            mpRenderer.DrawArrowButton(e.Graphics, mRightArrowRectangle, false, mRightArrowState);

            // Border uses the gray disabled color while the control is disabled.
            Pen lPen = new Pen(this.mBorderColor);
            if (!this.Enabled) lPen = new Pen(this.mDisableBorderColor);
            e.Graphics.DrawRectangle(lPen, 0, 0, this.Width - 1, this.Height - 1);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            // Does not call the base method; it only forwards the current range array.
            raise_ValueRangeChanged(mpYRange);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Focus is taken so that the arrow, page and Home/End keys reach ProcessDialogKey.
            Focus();
            if (e.Button == MouseButtons.Left)
            {
                Point lPoint = new Point(e.Location.X, e.Location.Y);

                // Handles are tested before the thumb body. Each handle is 10 px wide from a thumb
                // edge, while the visible body is inset only 6 px, so they overlap by 4 px and the
                // handle wins there.
                if (mThumbLeftHandleRectangle.Contains(lPoint))
                {
                    mThumbLeftHandleClicked = true;
                    mThumbLeftHandleState = ZoomScrollBarState.Pressed;
                    Invalidate(mThumbLeftHandleRectangle);
                }
                else if (mThumbRightHandleRectangle.Contains(lPoint))
                {
                    mThumbRightHandleClicked = true;
                    mThumbRightHandleState = ZoomScrollBarState.Pressed;
                    Invalidate(mThumbRightHandleRectangle);
                }
                else if (mThumbVisibleRectangle.Contains(lPoint))
                {
                    mThumbClicked = true;
                    // Stores the press offset from the visible thumb's left edge. OnMouseMove
                    // subtracts it from the mouse X while dragging.
                    mThumbPosition = lPoint.X - mThumbVisibleRectangle.X;
                    mThumbState = ZoomScrollBarState.Pressed;
                    Invalidate(mThumbVisibleRectangle);
                }
                else if (mLeftArrowRectangle.Contains(lPoint))
                {
                    mLeftArrowClicked = true;
                    mLeftArrowState = ZoomScrollBarState.Pressed;
                    Invalidate(mLeftArrowRectangle);

                    // Takes one step immediately and starts the repeat timer with its long initial
                    // delay.
                    ProgressThumb(true);
                }
                else if (mRightArrowRectangle.Contains(lPoint))
                {
                    mRightArrowClicked = true;
                    mRightArrowState = ZoomScrollBarState.Pressed;
                    Invalidate(mRightArrowRectangle);

                    ProgressThumb(true);
                }
                else
                {
                    // Press point is kept so that ProgressThumb stops repeating once the thumb
                    // reaches it. The side of the press is judged against the full thumb
                    // rectangle's X.
                    mMouseOnTrackPosition = lPoint.X;

                    if (mMouseOnTrackPosition < mThumbRectangle.X)
                    {
                        mLeftBarClicked = true;
                    }
                    else
                    {
                        mRightBarClicked = true;
                    }

                    ProgressThumb(true);
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // Right button only records the position; nothing moves.
                mMouseOnTrackPosition = e.X;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Mouse down sets at most one flag, so this else-if chain clears exactly that one.
            if (e.Button == MouseButtons.Left)
            {
                if (mThumbLeftHandleClicked)
                {
                    mThumbLeftHandleClicked = false;
                    mThumbLeftHandleState = ZoomScrollBarState.Normal;
                    // Handle and thumb drags raise the event once more on release, even though
                    // moves may already have raised it for each change.
                    raise_ValueRangeChanged(mpYRange);
                }
                else if (mThumbRightHandleClicked)
                {
                    mThumbRightHandleClicked = false;
                    mThumbRightHandleState = ZoomScrollBarState.Normal;
                    raise_ValueRangeChanged(mpYRange);
                }
                else if (mThumbClicked)
                {
                    mThumbClicked = false;
                    mThumbState = ZoomScrollBarState.Normal;
                    raise_ValueRangeChanged(mpYRange);
                }
                else if (mLeftArrowClicked)
                {
                    mLeftArrowClicked = false;
                    mLeftArrowState = ZoomScrollBarState.Normal;
                    // Arrow and track presses end by stopping the repeat timer; no event is raised
                    // here.
                    DisableTimer();
                }
                else if (mRightArrowClicked)
                {
                    mRightArrowClicked = false;
                    mRightArrowState = ZoomScrollBarState.Normal;
                    DisableTimer();
                }
                else if (mLeftBarClicked)
                {
                    mLeftBarClicked = false;
                    DisableTimer();
                }
                else if (mRightBarClicked)
                {
                    mRightBarClicked = false;
                    DisableTimer();
                }

                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            // Active is the state for parts the pointer is not over while it is inside the
            // control.
            mLeftArrowState = ZoomScrollBarState.Active;
            mRightArrowState = ZoomScrollBarState.Active;
            mThumbState = ZoomScrollBarState.Active;
            mThumbLeftHandleState = ZoomScrollBarState.Active;
            mThumbRightHandleState = ZoomScrollBarState.Active;

            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // ResetZoomScrollStatus reads the cursor position itself, because leave events carry
            // no location. It also cancels any repeat that is in progress.
            ResetZoomScrollStatus();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.Button == MouseButtons.Left)
            {
                // Left handle drag keeps the right edge and moves the left edge to the mouse,
                // clamped to the leftmost thumb position. ChangeThumbWidth enforces the right-side
                // limit and the minimum width.
                if (mThumbLeftHandleClicked)
                {
                    mLeftArrowState = ZoomScrollBarState.Active;
                    mRightArrowState = ZoomScrollBarState.Active;

                    Point lPoint = e.Location;
                    int lLeft = lPoint.X;
                    int lMinLeft = mThumbLeftLimit;

                    if (lLeft < lMinLeft)
                    {
                        lLeft = lMinLeft;
                    }

                    ChangeThumbWidth(lLeft, mThumbRectangle.Right);
                }
                else if (mThumbRightHandleClicked)
                {
                    mLeftArrowState = ZoomScrollBarState.Active;
                    mRightArrowState = ZoomScrollBarState.Active;

                    Point lPoint = e.Location;
                    int lRight = lPoint.X;
                    // Right handle drag keeps the left edge and clamps the new right edge to the
                    // rightmost allowed edge.
                    int lMaxRight = mThumbRightLimitRight;

                    if (lRight > lMaxRight)
                    {
                        lRight = lMaxRight;
                    }

                    ChangeThumbWidth(mThumbRectangle.X, lRight);
                }
                else if (mThumbClicked)
                {
                    mLeftArrowState = ZoomScrollBarState.Active;
                    mRightArrowState = ZoomScrollBarState.Active;

                    Point lPoint = e.Location;
                    int lMouseX = lPoint.X;
                    int lThumbPosition = mThumbPosition;
                    int lMinX = mThumbLeftLimit;
                    int lMaxX = mThumbRightLimitLeft;

                    // Clamps the thumb X to the range between the two limits. Example with offset
                    // 20, left limit 19 and right limit 145: mouse 30 gives 19, mouse 100 gives
                    // 80, and mouse 170 (at least 165) gives 145.
                    if (lMouseX <= (lThumbPosition + lMinX))
                    {
                        mThumbRectangle.X = lMinX;
                    }
                    else if (lMouseX >= (lMaxX + lThumbPosition))
                    {
                        mThumbRectangle.X = lMaxX;
                    }
                    else
                    {
                        mThumbRectangle.X = lMouseX - lThumbPosition;
                    }

                    // Elements are refreshed first, so the limits and handles match the moved
                    // thumb before values are derived from it.
                    UpdateThumbElements();
                    UpdateValueRangeWithThumb();
                }
            }
            else
            {
                // check mouse is over control
                Point lPoint = e.Location;
                Rectangle lControlRect = this.ClientRectangle;

                // Covers moves with a non-left button held, or moves reported outside the client
                // area.
                if (!lControlRect.Contains(lPoint))
                {
                    ResetZoomScrollStatus();
                }
                else if (e.Button == MouseButtons.None)
                {
                    this.Cursor = Cursors.Default;

                    // determine mouse position & set state accordingly
                    lPoint = e.Location;
                    // Hover priority runs from the arrows to the left handle, the right handle and
                    // then the thumb body. Anywhere else inside, every part becomes Active.
                    if (mLeftArrowRectangle.Contains(lPoint))
                    {
                        mLeftArrowState = ZoomScrollBarState.Hot;
                        Invalidate(mLeftArrowRectangle);
                    }
                    else
                    {
                        lPoint = e.Location;
                        if (mRightArrowRectangle.Contains(lPoint))
                        {
                            mRightArrowState = ZoomScrollBarState.Hot;
                            Invalidate(mRightArrowRectangle);
                        }
                        else
                        {
                            lPoint = e.Location;
                            if (mThumbLeftHandleRectangle.Contains(lPoint))
                            {
                                Cursor = Cursors.SizeWE;
                                mThumbState = ZoomScrollBarState.Active;
                                Invalidate(mThumbVisibleRectangle);

                                mThumbLeftHandleState = ZoomScrollBarState.Hot;
                                Invalidate(mThumbLeftHandleRectangle);
                            }
                            else
                            {
                                lPoint = e.Location;
                                if (mThumbRightHandleRectangle.Contains(lPoint))
                                {
                                    Cursor = Cursors.SizeWE;
                                    mThumbState = ZoomScrollBarState.Active;
                                    Invalidate(mThumbVisibleRectangle);

                                    mThumbRightHandleState = ZoomScrollBarState.Hot;
                                    Invalidate(mThumbRightHandleRectangle);
                                }
                                else
                                {
                                    lPoint = e.Location;
                                    if (mThumbVisibleRectangle.Contains(lPoint))
                                    {
                                        mThumbState = ZoomScrollBarState.Hot;
                                        Invalidate(mThumbVisibleRectangle);
                                    }
                                    else
                                    {
                                        lPoint = e.Location;
                                        lControlRect = this.ClientRectangle;
                                        if (lControlRect.Contains(lPoint))
                                        {
                                            mLeftArrowState = ZoomScrollBarState.Active;
                                            mRightArrowState = ZoomScrollBarState.Active;
                                            mThumbState = ZoomScrollBarState.Active;
                                            mThumbLeftHandleState = ZoomScrollBarState.Active;
                                            mThumbRightHandleState = ZoomScrollBarState.Active;
                                            Invalidate();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            Point lPoint = e.Location;
            Rectangle lControlRectangle = this.ClientRectangle;
            if (lControlRectangle.Contains(lPoint))
            {
                mLeftArrowState = ZoomScrollBarState.Active;
                mRightArrowState = ZoomScrollBarState.Active;

                // Growth direction depends on where the pointer is: left of the visible thumb,
                // right of it, or over it.
                InflateDirection lInflateDirection = InflateDirection.Middle;
                lPoint = e.Location;
                if (lPoint.X < mThumbVisibleRectangle.X)
                {
                    lInflateDirection = InflateDirection.Left;
                }
                else
                {
                    lPoint = e.Location;
                    if (lPoint.X > mThumbVisibleRectangle.Right)
                    {
                        lInflateDirection = InflateDirection.Right;
                    }
                }

                // A positive delta grows the thumb by SmallChange pixels on each side, and a
                // negative delta shrinks it by the same amount.
                if (e.Delta > 0)
                {
                    ChangeThumbWidth(mSmallChange, lInflateDirection);
                }
                else
                {
                    ChangeThumbWidth(-mSmallChange, lInflateDirection);
                }
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Every part gets the same state, so the renderer can draw the disabled look
            // throughout.
            if (Enabled)
            {
                mThumbState = ZoomScrollBarState.Normal;
                mThumbLeftHandleState = ZoomScrollBarState.Normal;
                mThumbRightHandleState = ZoomScrollBarState.Normal;
                mLeftArrowState = ZoomScrollBarState.Normal;
                mRightArrowState = ZoomScrollBarState.Normal;
            }
            else
            {
                mThumbState = ZoomScrollBarState.Disabled;
                mThumbLeftHandleState = ZoomScrollBarState.Disabled;
                mThumbRightHandleState = ZoomScrollBarState.Disabled;
                mLeftArrowState = ZoomScrollBarState.Disabled;
                mRightArrowState = ZoomScrollBarState.Disabled;
            }
            Refresh();
        }

        /// <summary>
        /// Handled keys repaint and return true, which keeps the key from further processing. Up
        /// and Down only raise events, and every other key goes to the base method.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Left)
            {
                SetValue(true, true);
            }
            else if (keyData == Keys.Right)
            {
                SetValue(true, false);
            }
            else if (keyData == Keys.Up)
            {
                raise_SelectNextTime();
            }
            else if (keyData == Keys.Down)
            {
                raise_SelectPreviousTime();
            }
            else if (keyData == Keys.PageUp)
            {
                SetValue(false, true);
            }
            else if (keyData == Keys.PageDown)
            {
                SetValue(false, false);
            }
            else if ((keyData == Keys.Home) || (keyData == Keys.End))
            {
                // Home and End move the thumb to one end while keeping its width, then derive the
                // range from it.
                if (keyData == Keys.Home)
                {
                    mThumbRectangle.X = mThumbLeftLimit;
                }
                else if (keyData == Keys.End) 
                {
                    mThumbRectangle.X = mThumbRightLimitLeft;
                }
                UpdateThumbElements();
                UpdateValueRangeWithThumb();
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }

            Refresh();
            return true;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, height, specified);

            // Designer resizes recompute the layout here, since OnPaint in design mode draws
            // nothing from it.
            if (this.DesignMode) UpdateScrollbar();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Derives the drag limits, visible body and handle rectangles from the client area and the
        /// current thumb rectangle. Example at width 200 with client X 0: the right edge limit is
        /// 180, the left limit is 19, and a 35 px thumb gets a rightmost X of 145.
        /// </summary>
        private void UpdateThumbElements()
        {
            Rectangle lpRect;

            Rectangle lControlRect = this.ClientRectangle;
            mThumbRightLimitRight = lControlRect.Right + (-2 - mArrowWidth);
            // Largest thumb X is the one at which the thumb's right edge sits on the limit.
            mThumbRightLimitLeft = mThumbRightLimitRight - mThumbRectangle.Width;

            Rectangle lControlBounds = this.ClientRectangle;
            mThumbLeftLimit = mArrowWidth + lControlBounds.X + 1;

            mThumbVisibleRectangle = mThumbRectangle;
            // Visible body is 6 px narrower on each side than the full thumb, which leaves room
            // for the handles.
            mThumbVisibleRectangle.Inflate(-6, 0);

            int lLeftThumbHandleY;
            // Handles are half the thumb height but at least 12 px, and are centred vertically.
            // For a 16 px thumb at Y 2: height = max(8, 12) = 12 and Y = 8 - 6 + 2 = 4.
            int lLeftThumbHandleHeight = Math.Max(mThumbRectangle.Height / 2, 12);
            int lThumbHalfHeight = (mThumbRectangle.Height / 2);
            int lHandleHalfHeight = (lLeftThumbHandleHeight / 2);
            lLeftThumbHandleY = lThumbHalfHeight - lHandleHalfHeight;
            lLeftThumbHandleY += mThumbRectangle.Y;
            lpRect = new Rectangle(
                mThumbRectangle.X,
                lLeftThumbHandleY,
                10,
                lLeftThumbHandleHeight);
            mThumbLeftHandleRectangle = lpRect;

            lpRect = new Rectangle(
                mThumbRectangle.Right - 10,
                lLeftThumbHandleY,
                10,
                lLeftThumbHandleHeight);
            mThumbRightHandleRectangle = lpRect; 
        }

        private void UpdateScrollbar()
        {
            // Skipped between BeginUpdate and EndUpdate; EndUpdate calls it again.
            if (!mInUpdate)
            {
                mArrowHeight = this.Height-4;
                mArrowWidth = 18;

                Rectangle lpRect = this.ClientRectangle;
                mClickedRectangle = lpRect;
                mClickedRectangle.Inflate(-1, -1);
                mClickedRectangle.X = mClickedRectangle.X + mArrowWidth;
                // Clicked and channel areas are the client area inset 1 px, minus both 18 px
                // arrows.
                mClickedRectangle.Width = mClickedRectangle.Width - (mArrowWidth << 1);

                mChannelRectangle = mClickedRectangle;

                Rectangle lControlRectangle = this.ClientRectangle;
                Rectangle lControlRectangle2 = this.ClientRectangle;
                // Thumb starts at the leftmost position with height Height - 5 (16 for a 21 px
                // control). Its width comes from the range, and ChangeThumbPosition then moves it
                // to the range start.
                mThumbRectangle = new Rectangle(
                    mArrowWidth + lControlRectangle2.X + 1,
                    lControlRectangle.Y + 2,
                    GetCurrentThumbWidth(),
                    this.Height - 5);

                Rectangle lControlRectangle3 = this.ClientRectangle;
                Rectangle lControlRectangle4 = this.ClientRectangle;
                mLeftArrowRectangle = new Rectangle(
                    lControlRectangle4.X + 1,
                    lControlRectangle3.Y + 2,
                    mArrowWidth,
                    mArrowHeight);

                Rectangle lControlRectangle5 = this.ClientRectangle;
                Rectangle lControlRectangle6 = this.ClientRectangle;
                mRightArrowRectangle = new Rectangle(
                    lControlRectangle6.Right - mArrowWidth - 1,
                    lControlRectangle5.Y + 2,
                    mArrowWidth,
                    mArrowHeight);

                // Resets the drag offset to half the thumb width.
                mThumbPosition = mThumbRectangle.Width / 2; // center thumb

                // Moves the thumb to the range start. ChangeThumbPosition also refreshes the
                // elements and may rewrite the range and raise ValueRangeChanged.
                ChangeThumbPosition(GetThumbPosition());
                Refresh();
            }
        }

        /// <summary>
        /// Minimum thumb width is 35 px, or the whole track width if the track is narrower. It is
        /// also the whole track width when Maximum or LargeChange is 0. Example at width 200:
        /// min(164, 35) = 35.
        /// </summary>
        private int GetMinimumThumbWidth()
        {
            int lMinWidth = this.Width - (mArrowWidth << 1);

            if ((mMaximum != 0) && (mLargeChange != 0))
            {
                return (int)Math.Round(Math.Min(lMinWidth, 35F));
            }
            else
            {
                return lMinWidth;
            }
        }

        /// <summary>
        /// Maps the range end to pixels and subtracts the pixel start from GetThumbPosition.
        /// Example at width 200, scale 0..100, range [50,60]: right = round(164 × 0.6 + 18) = 116
        /// and left = 100, giving 16, which is raised to the 35 px minimum.
        /// </summary>
        private int GetCurrentThumbWidth()
        {
            int lPixWidth;
            float lNormalized;
            int lMax, lAbsWidth, lMin, lArrowWidth;

            int lMinWidth = GetMinimumThumbWidth();
            lArrowWidth = mArrowWidth;
            lAbsWidth = this.Width - (lArrowWidth << 1);
            lMin = mMinimum;
            lMax = mMaximum - lMin;
            lNormalized = 0;
            if (lMax != 0)
            {
                lNormalized = (float)((float)mpYRange[1] - (float)lMin) / (float)lMax;
            }
            // Right edge is capped by mThumbRightLimitRight from the last UpdateThumbElements run,
            // so it depends on that having run.
            lPixWidth = Math.Min(mThumbRightLimitRight, (int)Math.Round((double)lAbsWidth * (double)lNormalized + (double)lArrowWidth)) - GetThumbPosition();

            if (lPixWidth >= lMinWidth)
            {
                return lPixWidth;
            }
            else
            {
                return lMinWidth;
            }
        }

        /// <summary>
        /// Maps the range start to a pixel X as track width × fraction + arrow width, then clamps
        /// it between the limits. Example at width 200, scale 0..100, start 50: round(164 × 0.5 +
        /// 18) = 100. An empty scale (Maximum equal to Minimum) maps to the arrow width before
        /// clamping.
        /// </summary>
        private int GetThumbPosition()
        {
            float lPosition;
            int lMax, lAbsWidth, lMin, lArrowWidth;

            lArrowWidth = mArrowWidth;
            lAbsWidth = this.Width - (lArrowWidth << 1);
            lMin = mMinimum;
            lMax = mMaximum - lMin;
            lPosition = 0;
            if (lMax != 0)
            {
                lPosition = (float)((float)mpYRange[0] - (float)lMin) / (float)lMax;
            }

            return Math.Max(mThumbLeftLimit, Math.Min(mThumbRightLimitLeft, (int)Math.Round((double)lAbsWidth * (double)lPosition + (double)lArrowWidth)));
        }

        private void ChangeThumbPosition(int pThumbPosition)
        {
            mThumbRectangle.X = pThumbPosition;
            UpdateThumbElements();
            UpdateValueRangeWithThumb();
        }

        /// <summary>
        /// Inflate grows both sides by the value. The direction then picks which edge stays fixed.
        /// Example with X 100, width 50, value 1: Middle gives 98..150 (right edge kept), Left
        /// gives 99..151, and Right gives 100..152 (left edge kept).
        /// </summary>
        private void ChangeThumbWidth(int pInflateValue, InflateDirection pDirection)
        {
            Rectangle lRect = mThumbRectangle;
            lRect.Inflate(pInflateValue, 0);
            // Below the minimum width, the thumb is set to exactly the minimum width at its
            // current X.
            if (lRect.Width < GetMinimumThumbWidth())
            {
                lRect.Width = GetMinimumThumbWidth();
                lRect.X = mThumbRectangle.X;
                ChangeThumbWidth(lRect.X, lRect.Right);
            }
            else
            {
                if (pDirection == InflateDirection.Middle)
                {
                    lRect.X = mThumbRectangle.Right - lRect.Width;
                }
                else if (pDirection == InflateDirection.Right)
                {
                    lRect.X = mThumbRectangle.X;
                }
                ChangeThumbWidth(lRect.X, lRect.Right);
            }
        }

        /// <summary>
        /// Places the thumb between two pixel edges, clamped to the track: a left edge that is too
        /// small snaps to the leftmost position, and a right edge at or past the limit pins the
        /// thumb against the right end. Width never exceeds the track width.
        /// </summary>
        private void ChangeThumbWidth(int pThumbLeft, int pThumbRight)
        {
            int lThumbWidth, lAbsWidth, lThumbMinLeftLimit;

            Rectangle lTempRect = mThumbRectangle;

            lAbsWidth = this.Width - (mArrowWidth << 1);
            lThumbWidth = pThumbRight - pThumbLeft;
            lThumbMinLeftLimit = mThumbLeftLimit;
            if (pThumbLeft >= lThumbMinLeftLimit)
            {
                if (pThumbRight < mThumbRightLimitRight)
                {
                    lTempRect.X = pThumbLeft;
                    lTempRect.Width = Math.Min(lAbsWidth, lThumbWidth);
                }
                else
                {
                    lTempRect.Width = Math.Min(lAbsWidth, lThumbWidth);
                    lTempRect.X = mThumbRightLimitRight - lTempRect.Width;
                }
            }
            else
            {
                lTempRect.X = lThumbMinLeftLimit;
                lTempRect.Width = Math.Min(lAbsWidth, lThumbWidth);
            }

            // Minimum width is enforced last, keeping the previous X.
            if (lTempRect.Width < GetMinimumThumbWidth())
            {
                lTempRect.Width = GetMinimumThumbWidth();
                lTempRect.X = mThumbRectangle.X;
            }

            // Range and display are then updated from the new rectangle.
            mThumbRectangle = lTempRect;

            UpdateThumbElements();
            UpdateValueRangeWithThumb();

            Refresh();
        }

        /// <summary>
        /// Performs one repeat step for a held arrow or track press and decides whether repeating
        /// continues. Called from mouse down and from each timer tick.
        /// </summary>
        private void ProgressThumb(bool pEnableTimer)
        {
            bool lProgress;

            int lThumbPosition = GetThumbPosition();
            int lThumbWidth = GetCurrentThumbWidth();
            int lMinimum = mpYRange[0];
            // A right track press steps only while the thumb's right edge, computed from the
            // range, is still left of the press point.
            if (mRightArrowClicked || (mRightBarClicked && (lThumbPosition + lThumbWidth < mMouseOnTrackPosition)))
            {
                if (mRightArrowClicked)
                {
                    SetValue(true, false);
                }
                else
                {
                    SetValue(false, false);
                }
                // Progress is judged only by whether the range start moved.
                lProgress = (lMinimum != mpYRange[0]) ? true : false;
            }
            else if (mLeftArrowClicked || (mLeftBarClicked && (lThumbPosition > mMouseOnTrackPosition)))
            {
                if (mLeftArrowClicked)
                {
                    SetValue(true, true);
                }
                else
                {
                    SetValue(false, true);
                }
                lProgress = (lMinimum != mpYRange[0]) ? true : false;
            }
            else
            {
                // Thumb has reached the press point, or nothing is pressed: the reset clears the
                // press flags and stops the timer.
                ResetZoomScrollStatus();
                lProgress = false;
            }
            if (lProgress)
            {
                Invalidate(mChannelRectangle);
                // Re-arming shortens the interval after the first tick; see EnableTimer.
                if (pEnableTimer)
                {
                    EnableTimer();
                }
            }
        }

        /// <summary>
        /// Converts the thumb edges into range values and raises ValueRangeChanged when either end
        /// changes.
        /// </summary>
        private void UpdateValueRangeWithThumb()
        {
            float r, normalizedRight;
            int[] lChanged;
            float lPosition, lAbsWidth, lNormalizedLeft;
            int lPositionX1, lPositionX2, lAbsoluteWidth, lMin;

            int[] lpYRange = mpYRange;

            lPositionX1 = lpYRange[0];
            lPositionX2 = lpYRange[1];

            lAbsoluteWidth = this.Width - (mArrowWidth << 1);
            lNormalizedLeft = 0;
            normalizedRight = 100.0f;
            if (lAbsoluteWidth != 0)
            {
                lAbsWidth = (float)lAbsoluteWidth;
                // Fraction = (edge - arrow width) / track width. Example with thumb 100..135 on a
                // 164 px track: left = 82/164 = 0.5, which maps to 50; right = 117/164 ≈ 0.713,
                // which maps to 71.
                lNormalizedLeft = (float)(mThumbRectangle.X - mArrowWidth) / lAbsWidth;
                normalizedRight = (float)(mThumbRectangle.Right - mArrowWidth) / lAbsWidth;
            }
            lMin = mMinimum;
            lPosition = (float)Math.Round((double)(mMaximum - lMin) * (double)lNormalizedLeft + (double)lMin);
            lMin = mMinimum;
            r = (float)Math.Round((double)(mMaximum - lMin) * (double)normalizedRight + (double)lMin);

            // Each end is replaced only when it differs by more than SmallChange, so pixel
            // rounding does not nudge the range. With SmallChange 1 and range [50,60], the example
            // keeps 50 and sets the end to 71.
            if (Math.Abs((float)lPositionX1 - lPosition) > mSmallChange)
            {
                mpYRange[0] = (int)lPosition;
            }
            if (Math.Abs((float)lPositionX2 - r) > mSmallChange)
            {
                mpYRange[1] = (int)r;
            }
            ValidateValueRange();
            lChanged = mpYRange;
            // lChanged is the same array as mpYRange, so the comparison is against the values
            // saved before any writes.
            if ((lPositionX1 != lChanged[0]) || (lPositionX2 != lChanged[1]))
            {
                raise_ValueRangeChanged(lChanged);
                this.Refresh();
            }
        }

        /// <summary>
        /// Sets the thumb from the range, clamps its X between the limits, then runs the
        /// pixel-to-value conversion back, which can adjust the range by rounding.
        /// </summary>
        private void UpdateThumbWithValueRange()
        {
            mThumbRectangle.X = GetThumbPosition();
            mThumbRectangle.Width = GetCurrentThumbWidth();

            int lThumbRightLimitLeft = mThumbRightLimitLeft;
            if (mThumbRectangle.X > lThumbRightLimitLeft)
            {
                mThumbRectangle.X = lThumbRightLimitLeft;
            }
            else
            {
                int lThumbLeftLimit = mThumbLeftLimit;
                if (mThumbRectangle.X < lThumbLeftLimit)
                {
                    mThumbRectangle.X = lThumbLeftLimit;
                }
            }
            UpdateThumbElements();
            UpdateValueRangeWithThumb();

            Refresh();
        }

        /// <summary>
        /// Shifts both ends of the range by SmallChange or LargeChange while keeping the span, then
        /// repositions the thumb and raises ValueRangeChanged.
        /// </summary>
        private void SetValue(bool pSmallIncrement, bool pLeft)
        {
            int lValue1, lValue2;

            int[] lpYRange = mpYRange;
            int lRangeY1 = lpYRange[0];
            int lValue1old = lRangeY1;
            int lRangeY2 = lpYRange[1];
            int lValue2old = lRangeY2;

            if (pLeft)
            {
                int lChange;

                if (pSmallIncrement)
                {
                    lChange = mSmallChange;
                    lValue1 = lRangeY1 - lChange;
                    lValue2 = lRangeY2 - lChange;
                }
                else
                {
                    lChange = mLargeChange;
                    lValue1 = lRangeY1 - lChange;
                    lValue2 = lRangeY2 - lChange;
                }

                int lMinimum = mMinimum;
                // Start below Minimum is clamped, and the end shifts by the same amount. Example:
                // [3,13] stepped left by 10 gives [-7,3], then [0,10].
                if (lValue1 < lMinimum)
                {
                    lValue2 = (lMinimum - lValue1) + lValue2;
                    lValue1 = lMinimum;
                }
            }
            else
            {
                int lChange;

                if (pSmallIncrement)
                {
                    lChange = mSmallChange;
                    lValue1 = lChange + lRangeY1;
                    lValue2 = lChange + lRangeY2;
                }
                else
                {
                    lChange = mLargeChange;
                    lValue1 = lChange + lRangeY1;
                    lValue2 = lChange + lRangeY2;
                }

                int lMaximum = mMaximum;
                // Only the start is checked against Maximum here; ValidateValueRange pulls the end
                // back afterwards. Example: [92,100] stepped right by 10 gives [102,110], then
                // [100,108], and validation makes it [92,100].
                if (lValue1 > lMaximum)
                {
                    lValue2 = (lMaximum - lValue1) + lValue2;
                    lValue1 = lMaximum;
                }
            }

            if ((lValue1old != lValue1) || (lValue2old != lValue2))
            {
                // lpYRange and mpYRange are the same array, so both writes land in the control's
                // range.
                lpYRange[0] = lValue1;
                mpYRange[1] = lValue2;
                ValidateValueRange();
                UpdateThumbWithValueRange();
                raise_ValueRangeChanged(mpYRange);
            }
        }

        /// <summary>
        /// Shifts the range into Minimum..Maximum while keeping its span. Examples on a 0..100
        /// scale: [-5,5] becomes [0,10], and [95,110] becomes [85,100].
        /// </summary>
        private void ValidateValueRange()
        {
            int[] lpIntArray = mpYRange;
            int lValue1 = lpIntArray[0];
            int lValue2 = lpIntArray[1];
            int lDifference = lValue2 - lValue1;

            int lMin = mMinimum;
            if (lValue1 < lMin)
            {
                lpIntArray[0] = lMin;
                mpYRange[1] = mMinimum + lDifference;
            }
            int[] lpRange = mpYRange;
            int lMax = mMaximum;
            if (lpRange[1] > lMax)
            {
                lpRange[0] = lMax - lDifference;
                mpYRange[1] = mMaximum;
            }
        }

        /// <summary>
        /// First call starts the timer with a 600 ms delay. Later calls, made while it runs, set a
        /// 10 ms interval, so holding gives a pause followed by fast repeats.
        /// </summary>
        private void EnableTimer()
        {
            if (!mpProgressTimer.Enabled)
            {
                mpProgressTimer.Interval = 600;
                mpProgressTimer.Start();
            }
            else
            {
                mpProgressTimer.Interval = 10;
            }
        }

        private void DisableTimer()
        {
            mpProgressTimer.Stop();
        }

        /// <summary>
        /// Sets arrow, thumb and handle states and the cursor from the current pointer position. It
        /// clears arrow and track press flags but not drag flags, stops the repeat timer and
        /// repaints.
        /// </summary>
        private void ResetZoomScrollStatus()
        {
            Point lPoint = System.Windows.Forms.Cursor.Position;
            // Cursor.Position is in screen coordinates and must be converted before hit-testing
            // client rectangles.
            lPoint = this.PointToClient(lPoint);

            Rectangle lControlBounds = this.ClientRectangle;
            if (lControlBounds.Contains(lPoint))
            {
                mLeftArrowState = ZoomScrollBarState.Active;
                mRightArrowState = ZoomScrollBarState.Active;
            }
            else
            {
                mLeftArrowState = ZoomScrollBarState.Normal;
                mRightArrowState = ZoomScrollBarState.Normal;
            }

            if (!mThumbVisibleRectangle.Contains(lPoint))
            {
                mThumbState = ZoomScrollBarState.Normal;
            }
            else
            {
                mThumbState = ZoomScrollBarState.Hot;
            }

            Cursor = Cursors.Default;

            if (mThumbLeftHandleRectangle.Contains(lPoint))
            {
                Cursor = Cursors.SizeWE;
                mThumbLeftHandleState = ZoomScrollBarState.Hot;
            }
            else
            {
                mThumbLeftHandleState = ZoomScrollBarState.Normal;
            }

            if (mThumbRightHandleRectangle.Contains(lPoint))
            {
                Cursor = Cursors.SizeWE;
                mThumbRightHandleState = ZoomScrollBarState.Hot;
            }
            else
            {
                mThumbRightHandleState = ZoomScrollBarState.Normal;
            }

            mRightBarClicked = false;
            mRightArrowClicked = false;
            mLeftBarClicked = false;
            mLeftArrowClicked = false;

            DisableTimer();

            Refresh();
        }

        private void mpProgressTimer_Tick(object sender, EventArgs e)
        {
            // Each tick takes one more step. Because the timer is already running, the re-arm sets
            // the short interval.
            ProgressThumb(true);
        }
        #endregion

        #region Fields

        /// <summary>
        /// [start, end] in value units. It may be shared with callers through ValueRange and the
        /// events.
        /// </summary>
        private int[] mpYRange;
        private int mMinimum;
        private int mMaximum;
        private int mLargeChange;
        private int mSmallChange;
        /// <summary>
        /// True between BeginUpdate and EndUpdate; while true, UpdateScrollbar does nothing.
        /// </summary>
        private bool mInUpdate;
        private int mArrowWidth;
        private int mArrowHeight;
        private Rectangle mLeftArrowRectangle;
        private Rectangle mRightArrowRectangle;
        /// <summary>
        /// Full thumb in client pixels, handles included. Values are derived from its X and Right.
        /// </summary>
        private Rectangle mThumbRectangle;
        /// <summary>
        /// Thumb body inset 6 px on each side, used for hit tests and for drawing the body.
        /// </summary>
        private Rectangle mThumbVisibleRectangle;
        private Rectangle mThumbLeftHandleRectangle;
        private Rectangle mThumbRightHandleRectangle;
        private ZoomScrollBarState mLeftArrowState;
        private ZoomScrollBarState mRightArrowState;
        private ZoomScrollBarState mThumbState;
        private ZoomScrollBarState mThumbLeftHandleState;
        private ZoomScrollBarState mThumbRightHandleState;
        private bool mLeftArrowClicked;
        private bool mRightArrowClicked;
        private bool mLeftBarClicked;
        private bool mRightBarClicked;
        private bool mThumbClicked;
        private bool mThumbLeftHandleClicked;
        private bool mThumbRightHandleClicked;
        private Rectangle mClickedRectangle;
        private Rectangle mChannelRectangle;
        /// <summary>
        /// X of the last track or right-button press. Repeat stepping stops when the thumb reaches
        /// it.
        /// </summary>
        private int mMouseOnTrackPosition;
        /// <summary>
        /// Drag offset subtracted from the mouse X while the thumb is dragged.
        /// </summary>
        private int mThumbPosition;
        /// <summary>
        /// Largest allowed thumb X, which depends on the current thumb width.
        /// </summary>
        private int mThumbRightLimitLeft;
        /// <summary>
        /// Largest allowed thumb right edge.
        /// </summary>
        private int mThumbRightLimitRight;
        /// <summary>
        /// Smallest allowed thumb X, just right of the left arrow.
        /// </summary>
        private int mThumbLeftLimit;
        private System.Windows.Forms.Timer mpProgressTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 WM_SETREDRAW message id, used by BeginUpdate and EndUpdate.
        /// </summary>
        private static int SETREDRAW = 11;

        private Color mBorderColor;
        private Color mDisableBorderColor;

        private HZoomScrollBarRenderer mpRenderer;

        #endregion
    }
}
