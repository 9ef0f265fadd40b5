using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for WaitingGradientBar.
	/// </summary>
	public class WaitingGradientBar : System.Windows.Forms.Panel
	{
		# region variables to attach to designer
		private System.Drawing.Color mColor1;
		private System.Drawing.Color mColor2;
		private System.Windows.Forms.Timer mpTimer;
		private Bitmap mpBitmap;
		private int mXloc;
		private int mSpeed;
		private ScrollGradientAlign mScrollway;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Public static and writable; a change affects only bars constructed afterwards.
		/// </summary>
		public static int spWidth = 80;
		public static int spHeight = 16;
		public enum ScrollGradientAlign 
		{
			Vertical = 1,
			Horizontal =0
		}

		public WaitingGradientBar()
		{
			mpBitmap = null;
			mXloc = 0;
			mSpeed = 3;
			// As in WaitingForm, this guards a half-finished construction so it is disposed.
			bool constructed = false;

			try
			{
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			SetStyle(
				ControlStyles.ResizeRedraw,true);
	

			Left = 0;
			Top =0;
			Width = WaitingGradientBar.spWidth;
			Height = WaitingGradientBar.spHeight;
			
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
			// The timer follows Enabled, so a disabled bar does not animate.
			mpTimer.Enabled = Enabled;
			mColor1 = SystemColors.Control;
			
			mColor2 = System.Drawing.Color.DarkBlue;
			BackColor = mColor1;
			mScrollway = ScrollGradientAlign.Horizontal;
			// Does nothing while the client size is zero, leaving mpBitmap null and OnPaint
			// drawing nothing.
			MakeBitmapForWaitingBar();
			constructed = true;
			}
			finally
			{
				if( !constructed )
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region WaitingGradientBar Properties
		/// <summary>
		/// Gets or sets the speed of gradient for WaitingGradientBar
		/// </summary>
		[
		Bindable(true),
		Category("Behavior"),
		Description("Gets or sets the speed of gradient for WaitingGradientBar"),
		DefaultValue("")
		]
		public int Speed
		{
			get
			{
				return mSpeed;
			}
			set
			{
				mSpeed = value;
			}
		}
		/// <summary>
		/// Gets or sets the starting color of the gradient for WaitingGradientBar
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		Description("Gets or sets the starting color of the gradient for WaitingGradientBar"),
		DefaultValue("")
		]
		public System.Drawing.Color GradientColor1
		{
			get
			{
				return mColor1;
			}
			set
			{
				mColor1 = value;
				MakeBitmapForWaitingBar();
			}
		}


		/// <summary>
		/// Gets or sets the ending color of the gradient for WaitingGradientBar
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		Description("Gets or sets the ending color of the gradient for WaitingGradientBar"),
		DefaultValue("")
		]
		public System.Drawing.Color GradientColor2
		{
			get
			{
				return mColor2;
			}
			set
			{
				mColor2 = value;
				MakeBitmapForWaitingBar();
			}
		}

		/// <summary>
		/// Gets or sets the direction of scrolling the gradient
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		Description("Gets or sets the direction of scrolling the gradient"),
		DefaultValue("")
		]
		public  ScrollGradientAlign ScrollWay
		{
			get
			{
				return mScrollway;
			}
			set
			{
				// The bitmap is rebuilt here so it follows the new gradient direction.
				mScrollway = value;
				MakeBitmapForWaitingBar();
			}
		}
		#endregion WaitingGradientBar Properties

		#region Override Methods
		/// <summary>
		/// Enables or disables the Timer
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			mpTimer.Enabled = Enabled;
			base.OnEnabledChanged(e);
		}
		/// <summary>
		/// Re-creates the Bitmap based on the width and height
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			MakeBitmapForWaitingBar();
			base.OnSizeChanged(e);
		}
		/// <summary>
		/// Draws the gradient pattern based on the ScrollWay.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(mpBitmap != null)
			{
				Graphics g1 = e.Graphics;
				if(mScrollway == ScrollGradientAlign.Horizontal)
				{
					Rectangle theRect = new Rectangle(this.ClientRectangle.X,this.ClientRectangle.Y,this.ClientRectangle.Width,
						this.ClientRectangle.Height);
					// The bitmap is drawn twice with wrapping: the first draw puts the source at
					// offset mXloc, and the second fills the exposed strip 0..mXloc from the
					// bitmap's last mXloc pixels. For example, width 80 and mXloc 30 copy source X
					// 50 to 80 into the strip 0 to 30.
					theRect.X = theRect.Width - mXloc; 
					theRect.Width = mXloc;
					g1.DrawImage(mpBitmap,mXloc,0,this.ClientRectangle,GraphicsUnit.Pixel);
					g1.DrawImage(mpBitmap,0,0,theRect,GraphicsUnit.Pixel);
				}
				else
				{
					Rectangle theRect = new Rectangle(this.ClientRectangle.X,this.ClientRectangle.Y,this.ClientRectangle.Width,
						this.ClientRectangle.Height);
					theRect.Y = theRect.Height - mXloc;
					theRect.Height = mXloc;
					g1.DrawImage(mpBitmap,0,mXloc,this.ClientRectangle,GraphicsUnit.Pixel);
					g1.DrawImage(mpBitmap,0,0,theRect,GraphicsUnit.Pixel);
				}
			}
			base.OnPaint(e);
		}
		#endregion
		#region Events
		/// <summary>
		/// Processes the actions on timer tick such as re-drawing to simulate waiting
		/// </summary>
		/// <param name="sender">Object for which event needs action</param>
		/// <param name="e">Arguments associated with sender</param>
		private void mpTimer_Tick(object sender, System.EventArgs e)
		{
			// The offset resets to 0 once it passes the client size; for example, at speed 3 and
			// width 80 it wraps after 27 ticks.
			mXloc += mSpeed;
			if(mScrollway == ScrollGradientAlign.Horizontal)
			{
				if(mXloc > ClientSize.Width)
				{
					mXloc = 0;
				}
			}
			else
			{
				if ( mXloc > ClientSize.Height)
				{
					mXloc = 0;
				}
			}
			Invalidate();
		}
		#endregion
		/// <summary>
		/// creates the Bitmap to moved in forward direction
		/// </summary>
		private void MakeBitmapForWaitingBar()
		{
			// A zero-sized Bitmap would throw, so building is skipped until the control has size.
			if(ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
			{
				return;
			}
			if(mpBitmap != null)
			{
				mpBitmap.Dispose();
			}

			Rectangle rectLeft = new Rectangle(0,0,0,0);
			Rectangle rectRight = new Rectangle(0,0,0,0);

			// Reading Handle creates the window handle if it does not exist yet, so the bitmap
			// matches the screen's resolution.
			Graphics gra = Graphics.FromHwnd(this.Handle);
			mpBitmap = new Bitmap(ClientRectangle.Width,
				ClientRectangle.Height,
				gra);
			gra.Dispose();


			System.Drawing.Drawing2D.LinearGradientBrush brushLeft = null;
			System.Drawing.Drawing2D.LinearGradientBrush brushRight = null;
			
			if(mScrollway == ScrollGradientAlign.Horizontal)
			{
				rectLeft = this.ClientRectangle;
				// Each half is one pixel wider than half the client size and the right half starts
				// at the midpoint. For width 80, the left half covers 0 to 40 and the right half
				// covers 40 to 80, overlapping at pixel 40 so no gap shows for odd widths.
				rectLeft.Width = ClientRectangle.Width/2+1;
				rectRight = rectLeft;
				rectRight.X = ClientRectangle.Width/2;
				rectRight.Width = ClientRectangle.Width/2 + 1;

				brushLeft = new System.Drawing.Drawing2D.LinearGradientBrush(rectLeft,mColor1,mColor2,System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
				brushRight = new System.Drawing.Drawing2D.LinearGradientBrush(rectRight,mColor2,mColor1,System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
			}
			else
			{
				rectLeft = this.ClientRectangle;
				rectLeft.Height = ClientRectangle.Height/2+1;
				rectRight = rectLeft;
				rectRight.Y = ClientRectangle.Height/2;
				rectRight.Height = ClientRectangle.Height/2 + 1;

				brushLeft = new System.Drawing.Drawing2D.LinearGradientBrush(rectLeft,mColor1,mColor2,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
				brushRight = new System.Drawing.Drawing2D.LinearGradientBrush(rectRight,mColor2,mColor1,System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			}

			Graphics g1 = Graphics.FromImage(mpBitmap);
			// The left half is painted last, so it wins at the overlapping pixel.
			g1.FillRectangle(brushRight,rectRight);
			g1.FillRectangle(brushLeft,rectLeft);
			g1.Dispose();


		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mpTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// mpTimer
			// 
			this.mpTimer.Interval = 15;
			this.mpTimer.Tick += new System.EventHandler(this.mpTimer_Tick);
			// 
			// WaitingGradientBar
			// 
			this.Size = new System.Drawing.Size(80,16);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
