/*
 * Draws a meter that reveals a share of a three-colour gradient proportional to Percent, growing
 * from one of four edges. MakeGradientBitmap paints the full gradient once into mpBitmap at client
 * size. It reruns whenever a colour, the direction or the size changes, while setting Percent only
 * invalidates. OnPaint copies the leading share of that bitmap through GetPartOfBitmap and draws
 * it at the matching edge, so repaints never redraw the gradient itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace UtilitiesGui
{
	public class GradientMeterControl : System.Windows.Forms.Panel
	{	
		private System.ComponentModel.IContainer components;

		public enum MeterDirection 
		{
			Left2Right,
			Right2Left,
			Bottom2Top,
			Top2Bottom
		};

		private Color mColor1;
		private Color mColor2;
		private Color mColor3;
		private Bitmap mpBitmap;
		/// <summary>
		/// These static sizes apply to meters constructed afterwards; changing them does not resize
		/// existing meters.
		/// </summary>
		public static int spWidth = 80;
		public static int spHeight = 16;
		private int mXloc;
		private int mXloc2;
		/// <summary>
		/// Share of the length to fill. Zero or below draws nothing, and 100 covers the full width
		/// or height.
		/// </summary>
		private float mPercent;

		private MeterDirection mDirection;


		public GradientMeterControl()
		{
			mpBitmap = null;
			mXloc = 0;
			mXloc2 = 0;
			mPercent = 0;

            try
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);

                this.Left = (int)0;
                this.Top = (int)0;
                // Resizing here raises OnSizeChanged, which already builds a bitmap while the
                // colours are still unset. The explicit MakeGradientBitmap call at the end
                // produces the first real gradient.
                this.Width = (int)spWidth;
                this.Height = (int)spHeight; ;

    			InitializeComponent();

				// The fields are assigned directly rather than through the properties, so no
				// rebuild happens until the call below.
				mColor1 = System.Drawing.Color.Red;
				mColor2 = System.Drawing.Color.Yellow;
				mColor3 = System.Drawing.Color.Green;
				BackColor = System.Drawing.Color.Transparent;

				mDirection = MeterDirection.Left2Right;
                MakeGradientBitmap();

            }
            catch (System.Exception)
            {
                Dispose(true);
                throw;
            }


		}


		// Destructor
		private void FinalRelease()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Gets or sets the starting color of the gradient for GradientMeterControl")]
		[Bindable(true)]
		public Color GradientColor1 
		{
			get
			{
				return mColor1;
			}
			set
			{
				mColor1 = value;
				MakeGradientBitmap();
			}
		}
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Gets or sets the middle color of the gradient for GradientMeterControl")]
		[Bindable(true)]
		public Color GradientColor2 
		{
			get
			{
				return mColor2;
			}
			set
			{
				mColor2 = value;
				MakeGradientBitmap();
			}
		}
		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Gets or sets the ending color of the gradient for GradientMeterControl")]
		[Bindable(true)]
		public Color GradientColor3 
		{
			get
			{
				return mColor3;
			}
			set
			{
				mColor3 = value;
				MakeGradientBitmap();
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Description("Gets or sets the Meter Direction")]
		[Bindable(true)]
		public MeterDirection Direction
		{
			get
			{
				return mDirection;
			}
			set
			{
				mDirection = value;
				MakeGradientBitmap();
			}

		} 

		[Category("Appearance")]
		[DefaultValue(0)]
		[Description("Gets or sets the visible gradient in percent")]
		[Bindable(true)]
		public float Percent
		{
			get
			{
				return mPercent;
			}
			set
			{
				// The gradient bitmap stays as it is, and OnPaint crops it to the new share.
				mPercent = value;
				this.Invalidate();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The bitmap is rebuilt before the base handler runs, so any repaint the base queues
			// for the resize uses the new size.
			MakeGradientBitmap();
			base.OnSizeChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics lGraphics = e.Graphics;

			// With no bitmap, or with a non-positive percent, nothing is drawn, but base.OnPaint
			// still runs.
			if (mpBitmap != null && mPercent > 0)
			{
				Rectangle lRect = new Rectangle(ClientRectangle.X,
					ClientRectangle.Y,
					ClientRectangle.Width,
					ClientRectangle.Height);

				switch (mDirection)
				{
					case MeterDirection.Left2Right:
						// With Width 80 and Percent 25, mXloc = (int)(80*0.25) = 20. The left 20
						// columns are cropped and drawn at the left edge.
						mXloc = (int)(Width * ( mPercent/100.0));
						lRect = new Rectangle(ClientRectangle.X,
							ClientRectangle.Y,
							mXloc,
							ClientRectangle.Height);

						if (mXloc > 0)
							using (Bitmap lPart = GetPartOfBitmap(mpBitmap, lRect))
								lGraphics.DrawImage(lPart,0,0, ClientRectangle,
									GraphicsUnit.Pixel);
						break;

					case MeterDirection.Right2Left:
						mXloc = (int)(Width * ( mPercent/100.0));
						// With Width 80 and Percent 25, mXloc2 = 60 and the crop starts at x =
						// -60. The copy keeps source columns 60..79 and draws them at x = 60,
						// filling the right quarter.
						mXloc2 = Width - mXloc;
						lRect = new Rectangle(ClientRectangle.X - mXloc2,
							ClientRectangle.Y,
							mXloc,
							ClientRectangle.Height);

						if (mXloc > 0)
							using (Bitmap lPart = GetPartOfBitmap(mpBitmap, lRect))
								lGraphics.DrawImage(lPart, mXloc2, 0, ClientRectangle, GraphicsUnit.Pixel);

						break;

					case MeterDirection.Bottom2Top:
						mXloc = (int)(Height * ( mPercent/100.0));
						// Vertical counterpart of Right2Left: a negative Y keeps the bottom mXloc
						// rows, which are drawn mXloc2 rows down.
						mXloc2 = Height - mXloc;
						lRect = new Rectangle(ClientRectangle.X,
							ClientRectangle.Y - mXloc2,
							ClientRectangle.Width,
							mXloc);


						if (mXloc > 0)
							using (Bitmap lPart = GetPartOfBitmap(mpBitmap, lRect))
								lGraphics.DrawImage(lPart, 0,
									mXloc2, ClientRectangle, GraphicsUnit.Pixel);
						break;

					case MeterDirection.Top2Bottom:
						// Keeps the top mXloc rows and draws them from the top edge.
						mXloc = (int)(Height * ( mPercent/100.0));

						lRect = new Rectangle(ClientRectangle.X,
							ClientRectangle.Y,
							ClientRectangle.Width,
							mXloc);


						if (mXloc > 0)
							using (Bitmap lPart = GetPartOfBitmap(mpBitmap, lRect))
								lGraphics.DrawImage(lPart,
									0, 0,
									ClientRectangle, GraphicsUnit.Pixel);
						break;



				}

			}

			base.OnPaint(e);
		}

		private void MakeGradientBitmap()
		{
			// A bitmap cannot be created with a zero dimension, so the rebuild is skipped.
			if(ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
				return;

			if(mpBitmap != null)
				mpBitmap.Dispose();

			Rectangle lRect1 = new Rectangle();
			Rectangle lRect2 = new Rectangle();


			// Reading Handle creates the window handle if needed. The bitmap is made compatible
			// with that window's Graphics, which is released right after.
			Graphics lTempGraphics = Graphics.FromHwnd(Handle);
			
			mpBitmap = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, lTempGraphics);
					
			if (lTempGraphics != null)
			{
				lTempGraphics.Dispose();
			}

			Brush lBrush1 = null;
			Brush lBrush2 = null;


			switch (mDirection)
			{
				case MeterDirection.Left2Right :
					lRect1 = ClientRectangle;
					// The area is split into two halves of size/2+1 that overlap by one pixel, so
					// no seam is left. With width 81, lRect1 covers x 0..40 and lRect2 covers x
					// 40..80.
					lRect1.Width = ClientRectangle.Width / 2 +1;

					lRect2 = lRect1;
					lRect2.X = ClientRectangle.Width / 2;
					lRect2.Width = ClientRectangle.Width / 2 + 1;

					lBrush1 = new LinearGradientBrush(lRect1, mColor1, mColor2, LinearGradientMode.Horizontal);
					lBrush2 = new LinearGradientBrush(lRect2, mColor2, mColor3, LinearGradientMode.Horizontal);
				
					break;

				case MeterDirection.Right2Left :
					lRect1 = ClientRectangle;
					lRect1.Width = ClientRectangle.Width / 2 + 1;

					lRect2 = lRect1;
					lRect2.X = ClientRectangle.Width / 2;
					lRect2.Width = ClientRectangle.Width / 2 + 1;

					// The colours are reversed for the opposite directions, so mColor1 always sits
					// at the edge where filling starts and mColor3 at the far end.
					lBrush1 = new LinearGradientBrush(lRect1, mColor3, mColor2, LinearGradientMode.Horizontal);
					lBrush2 = new LinearGradientBrush(lRect2, mColor2, mColor1, LinearGradientMode.Horizontal);
				
					break;

				case MeterDirection.Bottom2Top:
					lRect1 = ClientRectangle;
					lRect1.Height = ClientRectangle.Height / 2 + 1;

					lRect2 = lRect1;
					lRect2.Y = ClientRectangle.Height / 2;
					lRect2.Height = ClientRectangle.Height / 2 + 1;

					lBrush1 = new LinearGradientBrush(lRect1, mColor3, mColor2, LinearGradientMode.Vertical);
					lBrush2 = new LinearGradientBrush(lRect2, mColor2, mColor1, LinearGradientMode.Vertical);
					break;

				case MeterDirection.Top2Bottom:
					lRect1 = ClientRectangle;
					lRect1.Height = ClientRectangle.Height / 2 + 1;

					lRect2 = lRect1;
					lRect2.Y = ClientRectangle.Height / 2;
					lRect2.Height = ClientRectangle.Height / 2 + 1;

					lBrush1 = new LinearGradientBrush(lRect1, mColor1, mColor2, LinearGradientMode.Vertical);
					lBrush2 = new LinearGradientBrush(lRect2, mColor2, mColor3, LinearGradientMode.Vertical);
					break;
			}

			
			Graphics lG = Graphics.FromImage(mpBitmap);
			
			// lRect2 is filled first, so the first half's brush paints the shared overlap line
			// last.
			lG.FillRectangle(lBrush2, lRect2);
			
			lG.FillRectangle(lBrush1, lRect1);

			if (lG != null)
			{
				lG.Dispose();
			}
		}


		private Bitmap GetPartOfBitmap(Bitmap pSource, Rectangle pPart)
		{
			// Draws the source with its top-left at the part's location into a bitmap of the
			// part's size. A negative X or Y therefore selects the right or bottom portion of the
			// source. The caller disposes the result.
			Bitmap lBmp = new Bitmap(pPart.Width, pPart.Height);
			Graphics lG = Graphics.FromImage(lBmp);


			lG.DrawImageUnscaled(pSource, pPart);

			if (lG != null)
			{
				lG.Dispose();
			}

			return lBmp;
		}
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// GradientMeterControl
			// 
			this.Size = new System.Drawing.Size(80, 16);
			this.ResumeLayout(false);

		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Disposes the designer container, and the finally block always runs the Panel
                    // cleanup.
                    FinalRelease();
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
        

	}
}
