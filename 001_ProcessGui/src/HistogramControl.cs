/*
 * Draws a 100-bar histogram with a centre line and two red markers, and lets the user drag the
 * markers to choose an error range. The markers are stored as bar offsets from the centre, from
 * -50 to 50, and OnPaint and the mouse handlers share one offset-to-pixel mapping. A hover within
 * 3 pixels of a marker turns the cursor into a hand, and a press with that cursor starts a drag.
 * Each drag step raises IntegralChanged with both offsets scaled to error values.
 * SetIntegralToNominal does the reverse, placing the markers from the nominal bounds read through
 * the attached pointer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for HistogramControl.
	/// </summary>
	public class HistogramControl : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		/// <summary>
		/// One count per bar; OnPaint draws index i at x = sMargin + i * sBarSize, scaled against
		/// mMaximumCount.
		/// </summary>
		private int[] mpBarCount = new int[100];

		/// <summary>
		/// These are static, so they are shared by all instances, and changing them shifts both the
		/// drawing and the mouse hit tests at once.
		/// </summary>
		public static int sBarCount = 100, sMargin = 15, sBrushSize = 1;
		public static float sBarSize = 3.37F;

		/// <summary>
		/// Only SetIntegralToNominal reads this; while it is null that method does nothing.
		/// </summary>
		private unsafe ErrorBoundaries* mpErrorBoundaries;
		private int mMaximumCount;
		private float mMaximumError;
		private uint mPointCount;
		private int mPositiveIntergerPlace;
		private int mNegativeIntergerPlace;
		private bool mMouseIn;
		private bool mMouseDown;
		private int mMouseDownX;
		private bool mMouseDownOnPositiveIntergerPosition;
		private bool mMouseDownOnNegativeIntergerPosition;

		public delegate void IntegralChangedDelegate(float pUpperValue, float pLowerValue);
		public event IntegralChangedDelegate IntegralChanged;
	
		public HistogramControl()
		{
			unsafe
			{
				mpErrorBoundaries = null;
				mMaximumCount = 0;
				mMaximumError = 0.0F;
				mPointCount = 0;
				// The markers start 12 bars either side of the centre line.
				mPositiveIntergerPlace = 12;
				mNegativeIntergerPlace = -12;
				mMouseIn = false;
				mMouseDown = false;
			}
	
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	
		/// <summary>
		/// Only the pointer is kept. SetIntegralToNominal reads through it on each call, so the
		/// memory it points to must stay valid for as long as that method may be called.
		/// </summary>
		unsafe public void AttachErrorBoundaries(void* ppBoundaries)
		{
			mpErrorBoundaries = (ErrorBoundaries*) ppBoundaries;
		}


		unsafe public void SetIntegralToNominal()
		{
			if (mpErrorBoundaries != null)
			{
				float lLowerValue = (float)ErrorBoundariesClass.GetNominalLowerValue(mpErrorBoundaries);
				float lUpperValue = (float)ErrorBoundariesClass.GetNominalUpperValue(mpErrorBoundaries);
				// Maps an error value onto the bar scale. With mMaximumError 2 and an upper value
				// of 1, (2+1)/2*50 rounds to 75, and 75-50 gives 25. A zero mMaximumError yields
				// NaN or infinity before the clamps below.
				mPositiveIntergerPlace = (int) Math.Floor((this.mMaximumError + lUpperValue) / this.mMaximumError * 100.0 * 0.5 + 0.5) - 50;
				mNegativeIntergerPlace = (int) Math.Floor((this.mMaximumError + lLowerValue) / this.mMaximumError * 100.0 * 0.5 + 0.5) - 50;
				// Clamps both offsets to the drawable range of -50 to 50.
				if (mPositiveIntergerPlace > 50)
				{
					mPositiveIntergerPlace = 50;
				}
				if (mPositiveIntergerPlace < -50)
				{
					mPositiveIntergerPlace = -50;
				}
				if (mNegativeIntergerPlace > 50)
				{
					mNegativeIntergerPlace = 50;
				}
				if (mNegativeIntergerPlace < -50)
				{
					mNegativeIntergerPlace = -50;
				}
				Invalidate();
			}
		}
	
		/// <summary>
		/// Left empty because OnPaint clears the whole area with BackColor itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		/// <summary>
		/// Paints everything: the background, one bar per slot scaled to the largest count, the
		/// centre line and the two markers, at the x that the mouse handlers use
		/// (sMargin + sBarSize * (place + sBarCount / 2)).
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int lBottom = Height - sMargin;
			using (Brush lBarBrush = new SolidBrush(SystemColors.ControlDark))
			{
				// A zero mMaximumCount draws no bars, which also avoids dividing by zero.
				for (int i = 0; i < sBarCount && mMaximumCount > 0; i++)
				{
					float lHeight = (float)mpBarCount[i] / mMaximumCount * (lBottom - sMargin);
					g.FillRectangle(lBarBrush, sMargin + i * sBarSize, lBottom - lHeight, sBarSize, lHeight);
				}
			}
			using (Pen lAxisPen = new Pen(ForeColor, sBrushSize))
			using (Pen lMarkerPen = new Pen(Color.Red, sBrushSize))
			{
				g.DrawLine(lAxisPen, sMargin, lBottom, sMargin + sBarCount * sBarSize, lBottom);
				float lCenter = sMargin + sBarSize * (sBarCount / 2);
				g.DrawLine(lAxisPen, lCenter, sMargin, lCenter, lBottom);
				float lPositive = sMargin + sBarSize * (mPositiveIntergerPlace + sBarCount / 2);
				float lNegative = sMargin + sBarSize * (mNegativeIntergerPlace + sBarCount / 2);
				g.DrawLine(lMarkerPen, lPositive, 0, lPositive, Height);
				g.DrawLine(lMarkerPen, lNegative, 0, lNegative, Height);
			}
		}

		/// <summary>
		/// mMouseIn gates both the move and the press handlers, so nothing reacts while the pointer
		/// is outside.
		/// </summary>
		private void HistogramControl_MouseEnter(object sender, System.EventArgs e)
		{
			mMouseIn = true;
		}

		private void HistogramControl_MouseLeave(object sender, System.EventArgs e)
		{
			mMouseIn = false;
		}

		private void HistogramControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
	
			if (mMouseIn)
			{
				if (mMouseDown)
				{
					// When both markers lie within 3 pixels of the press, for instance when they
					// overlap at 0, the first move picks one: moving right drags the positive
					// marker, and moving left or not at all drags the negative one.
					if (mMouseDownOnPositiveIntergerPosition && mMouseDownOnNegativeIntergerPosition)
					{
						if (e.X > mMouseDownX)
						{
							mMouseDownOnNegativeIntergerPosition = false;
						}
						else
						{
							mMouseDownOnPositiveIntergerPosition = false;
						}
					}
					if (mMouseDownOnPositiveIntergerPosition)
					{
						// Inverts the paint mapping and rounds to the nearest bar: with x = 100,
						// (100 - 15) / 3.37 - 50 + 0.5 is about -24.28, which floors to -25.
						mPositiveIntergerPlace = (int) Math.Floor((((float)e.X - sMargin) / sBarSize - sBarCount / 2 + 0.5));
						// Keeps the negative marker at or below the positive one, and mirrors it
						// to the opposite offset while the positive marker is at or right of
						// centre.
						if (mPositiveIntergerPlace >= 0)
						{
							mNegativeIntergerPlace = -mPositiveIntergerPlace;
						}
						else
						{
							mNegativeIntergerPlace = Math.Min(mNegativeIntergerPlace, mPositiveIntergerPlace);
						}
					}
					else if (mMouseDownOnNegativeIntergerPosition)
					{
						mNegativeIntergerPlace = (int) Math.Floor((((float)e.X - sMargin) / sBarSize - sBarCount / 2 + 0.5));
						// Pushes the positive marker up so that it never falls below the negative
						// one.
						mPositiveIntergerPlace = Math.Max(mPositiveIntergerPlace, mNegativeIntergerPlace);
					}
	
					// sBarCount / 2 is integer division, so the limits are -50 and 50 bars.
					if (mPositiveIntergerPlace > sBarCount/2)
					{
						mPositiveIntergerPlace = sBarCount/2;
					}
					if (mPositiveIntergerPlace < -sBarCount/2)
					{
						mPositiveIntergerPlace = -sBarCount/2;
					}
					if (mNegativeIntergerPlace > sBarCount/2)
					{
						mNegativeIntergerPlace = sBarCount/2;
					}
					if (mNegativeIntergerPlace < -sBarCount/2)
					{
						mNegativeIntergerPlace = -sBarCount/2;
					}
	
					if (IntegralChanged != null)
					{
						// Raises the upper value first. Each offset is scaled by offset /
						// sBarCount * 2 * mMaximumError, so offset 25 with mMaximumError 2 gives
						// 1, the inverse of the SetIntegralToNominal mapping.
						IntegralChanged((float) (((float)mPositiveIntergerPlace) / sBarCount * 2 * this.mMaximumError), (float) (((float)mNegativeIntergerPlace) / sBarCount * 2 * this.mMaximumError));
					}
					Invalidate();
				}
				else
				{
	
					double lPositiveIntergerValuePosition = (mPositiveIntergerPlace + sBarCount / 2);
					float lPositiveIntergerValueScreenPosition = ((float) (sBarSize * lPositiveIntergerValuePosition + sMargin));
					double lNegativeIntergerValuePosition = (mNegativeIntergerPlace + sBarCount / 2);
					float lNegativeIntergerValueScreenPosition = ((float)(sBarSize * lNegativeIntergerValuePosition + sMargin));
					// The hand cursor is also the state the press handler checks before it starts
					// a drag.
					if ((Math.Abs((float)e.X - lPositiveIntergerValueScreenPosition) < 3) || (Math.Abs((float)e.X - lNegativeIntergerValueScreenPosition) < 3))
					{
						Cursor = Cursors.Hand;
					}
					else
					{
						Cursor = Cursors.Default;
					}
				}
			}
		}

		private void HistogramControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (mMouseIn)
			{
				if (Cursor == Cursors.Hand)
				{
					mMouseDown = true;
					mMouseDownX = e.X;
					// Both flags are cleared so that only markers within 3 pixels of this press
					// are dragged.
					mMouseDownOnPositiveIntergerPosition = false;
					mMouseDownOnNegativeIntergerPosition = false;
					double lPositiveIntergerValuePosition = (mPositiveIntergerPlace + sBarCount / 2);
					float lPositiveIntergerValueScreenPosition = (float) (sBarSize * lPositiveIntergerValuePosition + sMargin);
					double lNegativeIntergerValuePosition = (mNegativeIntergerPlace + sBarCount / 2);
					float lNegativeIntergerValueScreenPosition = (float) (sBarSize * lNegativeIntergerValuePosition + sMargin);
					if (Math.Abs((float)e.X - lPositiveIntergerValueScreenPosition) < 3)
					{
						mMouseDownOnPositiveIntergerPosition = true;
					}
					if (Math.Abs((float)e.X - lNegativeIntergerValueScreenPosition) < 3)
					{
						mMouseDownOnNegativeIntergerPosition = true;
					}
				}
			}
		}

		private void HistogramControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ends any drag; no event is raised on release.
			mMouseDown = false;
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// HistogramControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "HistogramControl";
			this.Size = new System.Drawing.Size(368, 68);
			this.MouseLeave += new System.EventHandler(this.HistogramControl_MouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HistogramControl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HistogramControl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HistogramControl_MouseUp);
			this.MouseEnter += new System.EventHandler(this.HistogramControl_MouseEnter);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
