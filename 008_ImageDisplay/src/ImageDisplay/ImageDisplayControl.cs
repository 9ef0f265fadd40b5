/*
 * A WinForms user control that shows one of ten 8-bit image slots at a chosen zoom, with scroll
 * bars to pan, a context menu to pick slot, palette, grid and zoom, and a click tooltip that
 * reports pixel values. The host copies pixels into a slot's Bitmap with RefreshDisplay, and the
 * Paint handler draws the current slot using the scroll bar values as the top-left image pixel.
 * Zoom changes go through SetZoomFactor or SetZoomFit, which then call SetOffset to rebuild the
 * scroll ranges around the mouse position and redraw. One Mutex guards the bitmaps across pixel
 * copies, fitting, painting and click readouts, and hosts can hold it too through Lock and Unlock.
 * BeginUpdate and EndUpdate hold back the redraws that RefreshDisplay would do in between.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace ImageDisplay
{
	/// <summary>
	/// Summary description for ImageDisplayControl.
	/// </summary>
	public partial class ImageDisplayControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Receives the new scale and the stored mouse position, which the mouse handlers keep in
		/// image pixel coordinates.
		/// </summary>
		public delegate void ZoomFactorChangedDelegate(double pDisplayScale, double pMousePositionX, double pMousePositionY);
		public delegate void HorizontalScrollDelegate();
		public delegate void VerticalScrollDelegate();

		/// <summary>
		/// The values double as indexes into the Palette submenu (cast to int in SelectDisplay and
		/// SetPalette), so their order must match the menu order set in InitializeComponent.
		/// </summary>
		public enum PaletteType
		{
			GrayScalePalette,
			LabelPalette,
			BayerConversion,
			RGB
		}

		bool			mShowVerticalScrollBar;
		bool			mShowHorizontalScrollBar;
		bool			mZoomEnabled;
		bool			mShowGrid;
		bool			mMouseDown;
		bool			mShowZoomValue;
		bool			mShowContextMenu;
		/// <summary>
		/// Number of image slots. It sizes mpImageBitmap, mpPaletteType and the Select menu, and it
		/// bounds the Alt+digit keys and SelectDisplay.
		/// </summary>
		int				mMaximumSelection;
		int				mPictureBoxWidth;
		int				mPictureBoxHeight;
		/// <summary>
		/// Kept 4 less than the picture box size. The zoom fit and the scroll page sizes use these
		/// values.
		/// </summary>
		int				mVisibleWidth;
		int				mVisibleHeight;
		/// <summary>
		/// Last mouse position in image pixel coordinates (e.X / scale + offset + 0.5). Zooming and
		/// the Center menu centre on it, and the click readout reads it; resize resets it to half
		/// the picture box size.
		/// </summary>
		double			mMousePositionX;
		double			mMousePositionY;
		/// <summary>
		/// Image position where the button went down, the fixed corner of the drag box and of the
		/// averaged area.
		/// </summary>
		double			mMouseDownPositionX;
		double			mMouseDownPositionY;

		/// <summary>
		/// Index of the shown slot into both per-slot arrays and the Select menu.
		/// </summary>
		int				mCurrentSelection;

		/// <summary>
		/// Scale in force before the last SetZoomFactor or SetZoomFit, restored by the Last Zoom
		/// menu.
		/// </summary>
		double			mLastDisplayScale;
		/// <summary>
		/// Screen pixels per image pixel; 1.0 shows as 100%.
		/// </summary>
		double			mDisplayScale;
		/// <summary>
		/// Image pixel at the top-left corner, copied from the scroll bar values on every paint.
		/// </summary>
		double			mDisplayOffsetX;
		double			mDisplayOffsetY;

		/// <summary>
		/// While true, RefreshDisplay() does not repaint.
		/// </summary>
		bool			mPreventUpdates;
		/// <summary>
		/// One 8bpp bitmap per slot; the constructor fills every entry with a 1x1 bitmap, so
		/// entries are not null afterwards.
		/// </summary>
		Bitmap[]		mpImageBitmap;
		PaletteType[]	mpPaletteType;
		ColorPalette	mpGrayScalePalette;
		ColorPalette	mpLabelPalette;
		Pen				mpPenGrid;
		Pen				mpPenBox;
		/// <summary>
		/// A Mutex belongs to the thread that waits on it and can be taken again by that thread, so
		/// each Lock needs a matching Unlock on the same thread.
		/// </summary>
		Mutex			mpUserInterfaceMutex;
		SolidBrush		mpBrush;
		System.Drawing.Font mpFont;

		#region Control Items

		private System.Windows.Forms.ContextMenu mpContextMenu;
		private System.Windows.Forms.MenuItem mpSelectMenu;
		private System.Windows.Forms.MenuItem mpSeparator1Menu;
		private System.Windows.Forms.MenuItem mpPaletteMenu;
		private System.Windows.Forms.MenuItem mpPaletteGrayScaleMenu;
		private System.Windows.Forms.MenuItem mpPaletteLabelMenu;
		private System.Windows.Forms.MenuItem mpPaletteBayerMenu;
		private System.Windows.Forms.MenuItem mpPaletteRgbMenu;
		private System.Windows.Forms.MenuItem mpSeparator2Menu;
		private System.Windows.Forms.MenuItem mpGridMenu;
		private System.Windows.Forms.MenuItem mpSeparator3Menu;
		private System.Windows.Forms.MenuItem mpCenterMenu;
		private System.Windows.Forms.MenuItem mpSeparator4Menu;
		private System.Windows.Forms.MenuItem mpZoomMenu;
		private System.Windows.Forms.MenuItem mpZoomMenuLast;
		private System.Windows.Forms.MenuItem mpZoomMenuFit;
		private System.Windows.Forms.MenuItem mpZoomMenu25;
		private System.Windows.Forms.MenuItem mpZoomMenu50;
		private System.Windows.Forms.MenuItem mpZoomMenu100;
		private System.Windows.Forms.MenuItem mpZoomMenu200;
		private System.Windows.Forms.MenuItem mpZoomMenu400;
		private System.Windows.Forms.MenuItem mpZoomMenu800;
		private System.Windows.Forms.MenuItem mpZoomMenu1600;
		private System.Windows.Forms.MenuItem mpZoomMenu3200;
		private System.Windows.Forms.PictureBox mpImagePictureBox;
		private System.Windows.Forms.HScrollBar mpHorizontalScrollBar;
		private System.Windows.Forms.VScrollBar mpVerticalScrollBar;
		private System.Windows.Forms.ToolTip mpImageToolTip;
		#endregion

		private System.ComponentModel.Container components = null;


		public event DisplayPaintDelegate DisplayPaint;
		protected void raise_DisplayPaint(object value0, PaintEventArgs value1)
		{
			if (DisplayPaint != null)
				DisplayPaint(value0, value1);
		}

		/// <summary>
		/// Raised only when a zoom method is called with pThrowEvent true, which the menu, wheel
		/// and double-click paths do.
		/// </summary>
		public event ZoomFactorChangedDelegate ZoomFactorChanged;
		protected void raise_ZoomFactorChanged(double value0, double value1, double value2)
		{
			if (ZoomFactorChanged != null)
				ZoomFactorChanged(value0, value1, value2);
		}

		public event HorizontalScrollDelegate HorizontalScroll;
		protected void raise_HorizontalScroll()
		{
			if (HorizontalScroll != null)
				HorizontalScroll();
		}

		public event VerticalScrollDelegate VerticalScroll;
		protected void raise_VerticalScroll()
		{
			if (VerticalScroll != null)
				VerticalScroll();
		}


		/// <summary>
		/// The setter resizes the picture box and the visible width to match the bar. The scroll
		/// page sizes stay unchanged until the next zoom or offset call.
		/// </summary>
		[Description("Show Vertical ScrollBar ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ShowVerticalScrollBar
		{
			get
			{
				return mShowVerticalScrollBar;
			}

			set
			{
				mShowVerticalScrollBar = value;

				if (value)
				{
					// Undocked so the horizontal bar keeps the width set by the resize handler
					// beside the vertical bar.
					mpHorizontalScrollBar.Dock = DockStyle.None;
					mpVerticalScrollBar.Show();
					mpImagePictureBox.Width = Width - mpVerticalScrollBar.Width;
					mPictureBoxWidth = mpImagePictureBox.Width;
					mVisibleWidth = mPictureBoxWidth - 4;
				}
				else
				{
					// Docked at the bottom so the horizontal bar stretches across the width freed
					// by the hidden vertical bar.
					mpHorizontalScrollBar.Dock = DockStyle.Bottom;
					mpImagePictureBox.Width = Width;
					mpVerticalScrollBar.Hide();
					mPictureBoxWidth = mpImagePictureBox.Width;
					mVisibleWidth = mPictureBoxWidth - 4;
				}
			}
		}


		[Description("Show Horizontal ScrollBar ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ShowHorizontalScrollBar
		{
			get
			{
				return mShowHorizontalScrollBar;
			}

			set
			{
				mShowHorizontalScrollBar = value;

				if (value)
				{
					mpVerticalScrollBar.Dock = DockStyle.None;
					mpHorizontalScrollBar.Show();
					mpImagePictureBox.Height = Height - mpHorizontalScrollBar.Height;
					mPictureBoxHeight = mpImagePictureBox.Height;
					mVisibleHeight = mPictureBoxHeight - 4;
				}
				else
				{
					mpVerticalScrollBar.Dock = DockStyle.Right;
					mpImagePictureBox.Height = Height;
					mpHorizontalScrollBar.Hide();
					mPictureBoxHeight = mpImagePictureBox.Height;
					mVisibleHeight = mPictureBoxHeight - 4;
				}
			}
		}


		/// <summary>
		/// The getter reads the menu check and the setter keeps the field and the menu in step. The
		/// repaint calls the picture box directly, so it does not wait for EndUpdate.
		/// </summary>
		[Description("Show Grid ?")]
		[Category("Display")]
		[DefaultValue(false)]
		public bool ShowGrid
		{
			get
			{
				return mpGridMenu.Checked;
			}

			set
			{
				mShowGrid = value;
				mpGridMenu.Checked = value;
				mpImagePictureBox.Refresh();
			}
		}


		[Description("Show Select Menu ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ShowSelectMenu
		{
			get
			{
				return mpSelectMenu.Visible;
			}

			set
			{
				mpSelectMenu.Visible = value;
			}
		}


		[Description("Show Zoom Value in upper left corner ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ShowZoomValue
		{
			get
			{
				return mShowZoomValue;
			}

			set
			{
				mShowZoomValue = value;
			}
		}


		/// <summary>
		/// Hiding works by swapping in an empty ContextMenu. SetContextMenu checks this flag, so a
		/// replacement menu is stored but not shown while it is false.
		/// </summary>
		[Description("Show the context menu ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ShowContextMenu
		{
			get
			{
				return mShowContextMenu;
			}

			set
			{
				mShowContextMenu = value;

				if (value)
					mpImagePictureBox.ContextMenu = mpContextMenu;
				else
					mpImagePictureBox.ContextMenu = new ContextMenu();
			}
		}


		/// <summary>
		/// When false, every SetZoomFactor call fits the image instead, and the Zoom submenu is
		/// hidden.
		/// </summary>
		[Description("Enable Zoom Property ?")]
		[Category("Display")]
		[DefaultValue(true)]
		public bool ZoomPropertyEnabled
		{
			get
			{
				return mZoomEnabled;
			}

			set
			{
				mZoomEnabled = value;
				// disable/enable associated menu
				mpZoomMenu.Visible = value;
			}
		}


		/// <summary>
		/// The flags are set before InitializeComponent. Then the constructor creates the palettes,
		/// fills every slot with a 1x1 grayscale bitmap, creates the pens and fits the zoom. Any
		/// exception disposes the base control and is rethrown.
		/// </summary>
		public ImageDisplayControl()
		{
			#region UserControl initializations
			// Init Visible Properties
			// has to be done before InitializeComponent for designer to catch proerly
			mShowVerticalScrollBar	= true;
			mShowHorizontalScrollBar= true;
			mZoomEnabled			= true;
			mShowGrid				= false;
			mMouseDown				= false;
			mShowZoomValue			= true;
			mShowContextMenu		= true;

			// Init default member variables
			mMaximumSelection	= 10;	// warning must do same as in ActiveX control
			mLastDisplayScale	= 0.0;
			mPreventUpdates		= false;
			mpImageBitmap		= null;
			mpPaletteType		= null;
			mpGrayScalePalette	= null;
			mpLabelPalette		= null;
			mpPenGrid			= null;
			mpPenBox			= null;
			mpUserInterfaceMutex= null;
			mpContextMenu		= null;
			mpSelectMenu		= null;
			mpGridMenu			= null;
			mpZoomMenu			= null;
			mpImageToolTip		= null;

			#endregion UserControl initializations

			try
			{
				InitializeComponent();

				// init brushes and pens
				mpBrush = new SolidBrush(System.Drawing.Color.FromArgb(255, 0, 0));
				mpFont = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0);

				// Dynamically create the select menu items
				CreateSelectMenu();

				// Display Stuff
				mPictureBoxWidth = mpImagePictureBox.Width;
				mPictureBoxHeight = mpImagePictureBox.Height;
				mVisibleWidth = mPictureBoxWidth - 4;
				mVisibleHeight = mPictureBoxHeight - 4;

				// The tooltip is created here rather than in InitializeComponent; zero delays make
				// the click readout appear at once, and it pops down after 2000 ms.
				mpImageToolTip = new ToolTip();
				mpImageToolTip.AutoPopDelay = 2000; 
				mpImageToolTip.InitialDelay = 0; 
				mpImageToolTip.ReshowDelay  = 0; 

				// create user interface mutex
				mpUserInterfaceMutex = new Mutex();

				// create user interface objects (palettes, pens...)
				Bitmap grayscale = new Bitmap(1,1, PixelFormat.Format8bppIndexed);
				// ColorPalette has no public constructor, so a throwaway 8bpp bitmap supplies a
				// 256-entry palette. Bitmap.Palette hands back a copy, so the bitmap can be
				// disposed at once.
				mpGrayScalePalette = grayscale.Palette;
				grayscale.Dispose();
				// Entry i becomes gray (i, i, i), for i from 0 to 255.
				int i = 0;
				do
				{
					// GrayScale init
					mpGrayScalePalette.Entries[i] = System.Drawing.Color.FromArgb(i,i,i);
				}
				while (++i <= 255);

				Bitmap labelpalette = new Bitmap(1,1, PixelFormat.Format8bppIndexed);
				mpLabelPalette = labelpalette.Palette;
				labelpalette.Dispose();
				// A fixed seed gives the same label colours on every run. Next(255) yields 0 to
				// 254 for each channel.
				Random rnd = new Random(0);
				// Label 0 stays black. Entries 250 to 255 are then overwritten with fixed pure
				// colours, so the loop's random values for them are replaced.
				mpLabelPalette.Entries[0] = System.Drawing.Color.FromArgb(0,0,0);
				for (int c = 1; c <= 255; c++)
				{
					mpLabelPalette.Entries[c] = System.Drawing.Color.FromArgb(rnd.Next(255),rnd.Next(255),rnd.Next(255));
				}
				mpLabelPalette.Entries[255] = System.Drawing.Color.FromArgb(255,0,0);
				mpLabelPalette.Entries[254] = System.Drawing.Color.FromArgb(0,255,0);
				mpLabelPalette.Entries[253] = System.Drawing.Color.FromArgb(0,0,255);
				mpLabelPalette.Entries[252] = System.Drawing.Color.FromArgb(255,0,255);
				mpLabelPalette.Entries[251] = System.Drawing.Color.FromArgb(255,255,0);
				mpLabelPalette.Entries[250] = System.Drawing.Color.FromArgb(0,255,255);
				
				// create image selection array
				int max = mMaximumSelection;
				// Both arrays are indexed by slot number and sized from mMaximumSelection.
				mpImageBitmap = new Bitmap[max];
				mpPaletteType = new PaletteType[max];

				int j = 0;
				if (0 < max)
				{
					do
					{
						mpImageBitmap[j] = new Bitmap(1,1, PixelFormat.Format8bppIndexed);
						// The bitmap gets its own copy of the palette, so later edits to
						// mpGrayScalePalette do not reach it unless it is assigned again.
						mpImageBitmap[j].Palette = mpGrayScalePalette;
						mpPaletteType[j] = PaletteType.GrayScalePalette;
					}
					while (++j < mMaximumSelection);
				}

				// create pens
				mpPenGrid = new Pen(System.Drawing.Color.FromArgb(0,192,192), 0.0f);
				mpPenBox = new Pen(System.Drawing.Color.LightGreen);

				// Sets the zoom value
				mMousePositionX = mpImagePictureBox.Width / 2;
				mMousePositionY = mpImagePictureBox.Height / 2;
				mMouseDownPositionX = mpImagePictureBox.Width / 2;
				mMouseDownPositionY = mpImagePictureBox.Height / 2;
				// With 1x1 bitmaps and a 640x480 visible area, the fit gives min(640, 480) = 480,
				// and the Last Zoom label reads 0% because the scale is still 0.
				SetZoomFit(false);

				// WARNING WARNING WARNING WARNING WARNING WARNING
				// add event handlers manualy
				MouseWheel += new MouseEventHandler(ImageDisplayControl_MouseWheel);
			}
			catch
			{
					// Releases whatever the base control holds before the exception leaves the
					// constructor.
					base.Dispose(true);
					throw;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the menus, the tooltip, each slot bitmap, the pens and the designer
			// components, and calls the base Dispose in finally even if one of them throws.
			if (disposing == true)
			{
				try
				{
					if (mpContextMenu != null)
						mpContextMenu.Dispose();
					if (mpZoomMenu != null)
						mpZoomMenu.Dispose();
					if (mpImageToolTip != null)
						mpImageToolTip.Dispose();
					for (int i = 0; i < mMaximumSelection; i++)
					{
						if(mpImageBitmap[i] != null)
							mpImageBitmap[i].Dispose();
					}
					if (mpPenGrid != null)
						mpPenGrid.Dispose();
					if (mpPenBox != null)
						mpPenBox.Dispose();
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
				base.Dispose(false);
		}


		/// <summary>
		/// Locks the object for processing, and prevents updates.
		/// </summary>
		public void Lock()
		{
			// Blocks until the mutex is free. The paint and click handlers take it as well, so a
			// host holding it stalls drawing on the UI thread.
			mpUserInterfaceMutex.WaitOne();
		}


		/// <summary>
		/// Unlocks the object to allow updates.
		/// </summary>
		public void Unlock()
		{
			mpUserInterfaceMutex.ReleaseMutex();
		}


		/// <summary>
		/// Sets the context menu.
		/// </summary>
		/// <param name="pContextMenu">
		/// Name of the context menu
		/// </param>
		public void SetContextMenu (ContextMenu pContextMenu)
		{
			// The menu is stored even when hidden, so ShowContextMenu = true later shows it.
			mpContextMenu = pContextMenu;

			// Only change if we're showing usual context menu
			if (mShowContextMenu)
				mpImagePictureBox.ContextMenu = pContextMenu;
		}


		unsafe
		public void RefreshDisplay (void* ppPixelArray, int pWidth, int pHeight)
		{
			// Copies into slot 0 under the name "Default Image" and makes its menu entry visible.
			this.RefreshDisplay(ppPixelArray, pWidth, pHeight, 0, "Default Image", true);
		}


		/// <summary>
		/// Copies an 8-bit image (one byte a pixel, rows of pWidth bytes) into a selection, names
		/// its Select menu entry and shows or hides that entry. A null array keeps the pixels (a
		/// new size starts black). The display is redrawn when the selection is the current one.
		/// </summary>
		unsafe
		public void RefreshDisplay (void* ppPixelArray, int pWidth, int pHeight, int pSelection, string pName, bool pVisible)
		{
			// The lock spans the bitmap swap and the copy, so a paint or click never reads a
			// disposed or half-written bitmap.
			Lock();
			Bitmap bitmap = mpImageBitmap[pSelection];
			if (bitmap.Width != pWidth || bitmap.Height != pHeight)
			{
				bitmap.Dispose();
				bitmap = new Bitmap(pWidth, pHeight, PixelFormat.Format8bppIndexed);
				// Bayer and RGB slots get the grayscale palette, because GetColorBitmap rebuilds
				// their colours at paint time.
				bitmap.Palette = (mpPaletteType[pSelection] == PaletteType.LabelPalette) ? mpLabelPalette : mpGrayScalePalette;
				mpImageBitmap[pSelection] = bitmap;
			}
			if (ppPixelArray != null)
			{
				// Bitmap rows are padded to 4 bytes, so the copy goes row by row.
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, pWidth, pHeight), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
				// Example: a width of 3 gives a stride of 4, so source row y starts at byte 3y and
				// bitmap row y at byte 4y.
				for (int y = 0; y < pHeight; y++)
					System.Buffer.MemoryCopy((byte*)ppPixelArray + y * pWidth, (byte*)bitmapData.Scan0 + y * bitmapData.Stride, pWidth, pWidth);
				bitmap.UnlockBits(bitmapData);
			}
			Unlock();

			// The menu entry is updated after Unlock because it touches only UI state, not the
			// bitmap.
			mpSelectMenu.MenuItems[pSelection].Text = pName;
			mpSelectMenu.MenuItems[pSelection].Visible = pVisible;
			// Other slots are stored silently and appear when selected.
			if (pSelection == mCurrentSelection)
				RefreshDisplay();
		}


		/// <summary>
		/// Updates the display.
		/// </summary>
		public void RefreshDisplay ()
		{
			// Refresh repaints at once rather than queueing an invalidate.
			if (!mPreventUpdates)
				mpImagePictureBox.Refresh();
		}


		/// <summary>
		/// Update display with new display information.
		/// </summary>
		public void BeginUpdate ()
		{
			// A single flag with no counting, so one EndUpdate turns redraws back on even after
			// nested BeginUpdate calls.
			mPreventUpdates = true;
		}


		/// <summary>
		/// Update display with new display information.
		/// </summary>
		public void EndUpdate ()
		{
			mPreventUpdates = false;
			RefreshDisplay();
		}


		/// <summary>
		/// Out-of-range indexes are ignored. The zoom is not refitted for the new slot. A slot
		/// whose menu entry is hidden is not redrawn here, but the next paint shows it.
		/// </summary>
		public void SelectDisplay (int pSelection)
		{
			if (pSelection >= 0 && pSelection < mMaximumSelection)
			{
				// Deselect current selection
				mpSelectMenu.MenuItems[mCurrentSelection].Checked = false;

				// Display new selection
				mCurrentSelection = pSelection;
				mpSelectMenu.MenuItems[pSelection].Checked = true;

				// Set Palettes
				mpPaletteMenu.MenuItems[0].Checked = false;
				mpPaletteMenu.MenuItems[1].Checked = false;
				mpPaletteMenu.MenuItems[2].Checked = false;
				mpPaletteMenu.MenuItems[3].Checked = false;
				// Checks the palette entry stored for the new slot, using the enum value as the
				// menu index.
				mpPaletteMenu.MenuItems[(int)mpPaletteType[mCurrentSelection]].Checked = true;

				if (mpSelectMenu.MenuItems[mCurrentSelection].Visible)
				{
					RefreshDisplay();
				}
			}
		}


		/// <summary>
		/// Sets the display palette for the specified selection.
		/// </summary>
		/// <param name="pSelection">
		/// Selection number.
		/// </param>
		/// <param name="pPaletteType">
		/// Palette type to use.
		/// </param>
		public void SetPalette (int pSelection, PaletteType pPaletteType)
		{
			// Bayer and RGB leave the bitmap palette unchanged, since GetColorBitmap converts
			// those slots when painting.
			mpPaletteType[pSelection] = pPaletteType;
			Lock();
			switch (pPaletteType)
			{
				case PaletteType.GrayScalePalette:
					mpImageBitmap[pSelection].Palette = mpGrayScalePalette;
					break;
				case PaletteType.LabelPalette:
					mpImageBitmap[pSelection].Palette = mpLabelPalette;
					break;
				default:
					break;
			}
			Unlock();
			// Menu checks and the redraw apply only to the shown slot.
			if (pSelection == mCurrentSelection)
			{
				mpPaletteMenu.MenuItems[0].Checked = false;
				mpPaletteMenu.MenuItems[1].Checked = false;
				mpPaletteMenu.MenuItems[2].Checked = false;
				mpPaletteMenu.MenuItems[3].Checked = false;
				mpPaletteMenu.MenuItems[(int)pPaletteType].Checked = true;
				RefreshDisplay();
			}
		}


		/// <summary>
		/// Sets the display palette for the first display.
		/// </summary>
		/// <param name="pPaletteType">
		/// Palette type to use.
		/// </param>
		public void SetPalette (PaletteType pPaletteType)
		{
			SetPalette(0, pPaletteType);
		}


		/// <summary>
		/// Sets the zoom factor
		/// </summary>
		/// <param name="pDisplayScale">
		/// Zoom Factor
		/// </param>
		public void SetZoomFactor(double pDisplayScale, bool pThrowEvent)
		{
			// store old value in last zoom factor
			mLastDisplayScale = mDisplayScale;
			// The old scale is saved before anything else, e.g. 1.5 gives the label "Last Zoom
			// (150%)".
			int value = (int)(mLastDisplayScale  * 100);
			mpZoomMenuLast.Text = "Last Zoom (" + value.ToString() + "%)";

			// if zoomfit for selected image
			if (ZoomPropertyEnabled == false)
				SetZoomFit(false);
			else
			{
				// A negative scale asks for a fit. SetZoomFit then does its own offset update and
				// event before the ones below. Otherwise the value is clamped, e.g. 0.1 becomes
				// 0.25 and 40 becomes 32.
				if (pDisplayScale < 0.0)
					SetZoomFit(pThrowEvent);
				else if (pDisplayScale < 0.25)
					mDisplayScale = 0.25;
				else if (pDisplayScale > 32.0)
					mDisplayScale = 32.0;
				else
					mDisplayScale = pDisplayScale;
				// Rebuilds the scroll ranges for the new scale with the view centred on the last
				// mouse position, then redraws.
				SetOffset(mMousePositionX, mMousePositionY);
				if (pThrowEvent)
					raise_ZoomFactorChanged(mDisplayScale, mMousePositionX, mMousePositionY);
			}
		}


		/// <summary>
		/// Sets the zoom factor
		/// </summary>
		/// <param name="pDisplayScale">
		/// Zoom Factor
		/// </param>
		public void SetZoomFactor(double pDisplayScale)
		{
			SetZoomFactor(pDisplayScale, false);
		}


		/// <summary>
		/// Applies the current scale again. It still records that scale as the last one and
		/// recentres the view.
		/// </summary>
		public void SetZoomFactor (bool pThrowEvent)
		{
			SetZoomFactor(mDisplayScale, pThrowEvent);
		}


		/// <summary>
		/// Picks the largest scale at which the whole current slot fits the visible area. The
		/// result is not clamped to the 0.25 to 32 range used by SetZoomFactor.
		/// </summary>
		public void SetZoomFit (bool pThrowEvent)
		{
			// store old value in last zoom factor

			mLastDisplayScale = mDisplayScale;
			int value = (int)(mLastDisplayScale  * 100);
			mpZoomMenuLast.Text = "Last Zoom (" + value.ToString() + "%)";

			Lock();
			// The null check only matters before the constructor fills the array.
			if (mpImageBitmap != null && mpImageBitmap[mCurrentSelection].Width > 0 && mpImageBitmap[mCurrentSelection].Height > 0)
			{
				// Example: a 640x480 visible area and a 1280x960 image give f = 0.5 and g = 0.5,
				// so the scale is 0.5.
				double f = (double)mVisibleWidth / mpImageBitmap[mCurrentSelection].Width;
				double g = (double)mVisibleHeight / mpImageBitmap[mCurrentSelection].Height;

				// An RGB slot stores 3 bytes per pixel across its width. A 1920-byte-wide slot
				// shows 640 pixels, so f = 640/1920 x 3 = 1.
				if (mpPaletteType[mCurrentSelection] == PaletteType.RGB )
					f = f * 3.0;
				
				mDisplayScale = Math.Min(f, g);
			}
			else
			{
				mDisplayScale = 1;
			}
			Unlock();
			SetOffset(mMousePositionX, mMousePositionY);
			if (pThrowEvent)
			{
				raise_ZoomFactorChanged(mDisplayScale, mMousePositionX, mMousePositionY);
			}
		}
	

		/// <summary>
		/// Gets the zoom factor
		/// </summary>
		public double GetZoomFactor()
		{
			return mDisplayScale;
		}


		/// <summary>
		/// Sets the display offset (top left hand corner of the display)
		/// </summary>
		/// <param name="pX">
		/// Pixel horizontal position.
		/// </param>
		/// <param name="pY">
		/// Pixel vertical position.
		/// </param>
		public void SetDisplayOffset (double pX, double pY)
		{
			// SetOffset centres the view on (pX, pY) by subtracting half the page, and the next
			// paint overwrites these stored offsets with the scroll values.
			mDisplayOffsetX = pX;
			mDisplayOffsetY = pY;
			SetOffset(pX, pY);
		}


		/// <summary>
		/// Gets the horizontal scroll bar value.
		/// </summary>
		public int GetHorizontalScrollValue ()
		{
			return mpHorizontalScrollBar.Value;
		}
	
	
		/// <summary>
		/// Sets the horizontal scroll bar value.
		/// </summary>
		public void SetHorizontalScrollValue (int pValue)
		{
			// Setting Value outside Minimum..Maximum throws. A programmatic change raises no
			// Scroll event and does not repaint.
			mpHorizontalScrollBar.Value = pValue;
		}
	
	
		/// <summary>
		/// Gets the Vertical Scroll Bar value.
		/// </summary>
		public int GetVerticalScrollValue ()
		{
			return mpVerticalScrollBar.Value;
		}
	
	
		/// <summary>
		/// Sets the Vertical Scroll Bar value.
		/// </summary>
		public void SetVerticalScrollValue (int pValue)
		{
			mpVerticalScrollBar.Value = pValue;
		}


		public int GetDisplayWidth()
		{
			// LargeChange is the visible width in image pixels set by SetOffset, e.g. 640 / 2.0 =
			// 320 gives 319.
			return mpHorizontalScrollBar.LargeChange - 1;
		}


		public int GetDisplayHeight()
		{
			return mpVerticalScrollBar.LargeChange - 1;
		}


		public double GetDisplayOffsetX ()
		{
			return mDisplayOffsetX;
		}


		public double GetDisplayOffsetY ()
		{
			return mDisplayOffsetY;
		}


		public double GetDisplayCenterX ()
		{
			// Integer division, so a width of 319 gives 159 plus the offset.
			return GetDisplayWidth() / 2 + GetDisplayOffsetX ();
		}


		public double GetDisplayCenterY ()
		{
			return GetDisplayHeight() / 2 + GetDisplayOffsetY ();
		}


		/// <summary>
		/// In the designer the child controls are removed and the area is filled with a dark system
		/// colour.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (DesignMode)
			{
				Controls.Clear();
				Graphics g = e.Graphics;
				g.Clear(System.Drawing.SystemColors.ControlDark);
			}
			else
				base.OnPaint(e);
		}


		/// <summary>
		/// Sets each bar's range to the image size and its page to the visible image pixels, then
		/// positions it so the given point sits mid-page. Example: width 1000, visible 640, scale 2
		/// gives a page of 320. A position of 500 gives a value of 340, and a position of 900 gives
		/// 740, clamped to 1000 - 1 - 320 = 679.
		/// </summary>
		private void SetOffset(double pHorizontalPosition, double pVerticalPosition)
		{
			Lock();
			if (mpImageBitmap[mCurrentSelection] != null)
			{
					mpHorizontalScrollBar.Minimum = 0;
					mpHorizontalScrollBar.Maximum = mpImageBitmap[mCurrentSelection].Width;
					// The cast truncates, e.g. 640 / 32 = 20 image pixels at the largest zoom.
					mpHorizontalScrollBar.LargeChange = (int)(mVisibleWidth / mDisplayScale);
					// When the whole image fits in the page, the view stays at the left edge.
					if (mpHorizontalScrollBar.LargeChange >= mpImageBitmap[mCurrentSelection].Width)
						mpHorizontalScrollBar.Value = 0;
					else
					{
						// A position near the start gives a negative value, and Math.Max pulls it
						// to 0.
						double maximum = mpHorizontalScrollBar.Maximum + -1 - mpHorizontalScrollBar.LargeChange;
						double real = pHorizontalPosition - mpHorizontalScrollBar.LargeChange * .5;
						mpHorizontalScrollBar.Value = (int)Math.Min(Math.Max(0, real), maximum);
					}

					mpVerticalScrollBar.Minimum = 0;
					mpVerticalScrollBar.Maximum = mpImageBitmap[mCurrentSelection].Height;
					mpVerticalScrollBar.LargeChange = (int)(mVisibleHeight / mDisplayScale);
					if (mpVerticalScrollBar.LargeChange >= mpImageBitmap[mCurrentSelection].Height)
						mpVerticalScrollBar.Value = 0;
					else
					{
						double maximum = mpVerticalScrollBar.Maximum + -1 - mpVerticalScrollBar.LargeChange;
						double real = pVerticalPosition - mpVerticalScrollBar.LargeChange * .5;
						mpVerticalScrollBar.Value = (int)Math.Min(Math.Max(0, real), maximum);
					}
			}
			else
			{
				mpHorizontalScrollBar.Value = 0;
				mpVerticalScrollBar.Value = 0;
			}
			Unlock();

			// Show image with new mouse position
			RefreshDisplay();
		}


		/// <summary>
		/// Adds one hidden entry per slot, named from its index (e.g. "Image 3") until
		/// RefreshDisplay renames it, and checks slot 0.
		/// </summary>
		private void CreateSelectMenu()
		{
			// Create Select Menu values
			for (int i = 0; i < mMaximumSelection; i++)
			{
				// Every entry shares one handler, which finds the slot by comparing sender with
				// each entry.
				mpSelectMenu.MenuItems.Add(i.ToString("Image 0"), new EventHandler(mpSelectMenu_Clicked));
				mpSelectMenu.MenuItems[i].Visible = false;
			}

			// set default to first
			mCurrentSelection = 0;
			mpSelectMenu.MenuItems[0].Checked = true;
		}


		#region Control Event Functions


		/// <summary>
		/// Resizes the size of the control if needed.
		/// </summary>
		private void ImageDisplayControl_Resize(object sender, System.EventArgs e)
		{
			// Reserves a fixed 20 pixels for each shown bar, while the Show...ScrollBar setters
			// use the bar's actual size. The zoom and scroll ranges are not recomputed here.
			if (!mShowVerticalScrollBar)
				mpImagePictureBox.Width = Width;
			else
				mpImagePictureBox.Width = Width - 20;

			if (!mShowHorizontalScrollBar)
				mpImagePictureBox.Height = Height;
			else
				mpImagePictureBox.Height = Height - 20;

			mpHorizontalScrollBar.Width = mpImagePictureBox.Width;
			// Bars sit 2 pixels past the picture box edge.
			mpHorizontalScrollBar.Top = mpImagePictureBox.Height + 2;
			mpVerticalScrollBar.Height = mpImagePictureBox.Height;
			mpVerticalScrollBar.Left = mpImagePictureBox.Width + 2;

			mPictureBoxWidth = mpImagePictureBox.Width;
			mPictureBoxHeight = mpImagePictureBox.Height;
			mVisibleWidth = mPictureBoxWidth - 4;
			mVisibleHeight = mPictureBoxHeight - 4;

			// Resets the zoom centre to half the picture box size until the mouse moves again.
			mMousePositionX = mpImagePictureBox.Width / 2;
			mMousePositionY = mpImagePictureBox.Height / 2;
			mMouseDownPositionX = mpImagePictureBox.Width / 2;
			mMouseDownPositionY = mpImagePictureBox.Height / 2;
		}


		private void ImageDisplayControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Digit keys have key values 48 to 57, so Alt+3 gives key 3 and selects slot 3.
			int key = e.KeyValue - 48;
			if (e.Alt && key >= 0 && key < mMaximumSelection)
			{
				e.Handled = true;
				SelectDisplay(key);
			}
		}


		#region Mouse Wheel Events


		/// <summary>
		/// Larger scales take larger steps: 1.0 goes to 1.15, 1.5 goes to 2.0 and 20 goes to 21.
		/// Going down, 0.3 goes to 0.15, which SetZoomFactor raises to 0.25. Exceptions are written
		/// to the console and not rethrown.
		/// </summary>
		private void ImageDisplayControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Mouse wheel zooms in and out
				if(e.Delta > 0)
				{
					if (mDisplayScale < 1.5)
						SetZoomFactor(mDisplayScale + 0.15, true);
					else if (mDisplayScale < 20)
						SetZoomFactor(mDisplayScale + 0.5, true);
					else
						SetZoomFactor(mDisplayScale + 1, true);
				}
				else
				{
					if (mDisplayScale > 20)
						SetZoomFactor(mDisplayScale - 1, true);
					else if (mDisplayScale > 1.5)
						SetZoomFactor(mDisplayScale - 0.5, true);
					else
						SetZoomFactor(mDisplayScale - 0.15, true);
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}

		}

		#endregion


		#region Context Menu Items' Events


		/// <summary>
		/// Compares references, so the entries must stay in slot order in mpSelectMenu.
		/// </summary>
		private void mpSelectMenu_Clicked(object sender, System.EventArgs e)
		{
			for (int i = 0; i < mMaximumSelection; ++i)
			{
				if (sender == this.mpSelectMenu.MenuItems[i])
				{
					SelectDisplay(i);
					return;
				}
			}
		}


		private void mpPaletteGrayScaleMenu_Click(object sender, System.EventArgs e)
		{
			SetPalette(mCurrentSelection, PaletteType.GrayScalePalette);
		}


		private void mpPaletteLabelMenu_Click(object sender, System.EventArgs e)
		{
			SetPalette(mCurrentSelection, PaletteType.LabelPalette);
		}


		private void mpPaletteBayerMenu_Click(object sender, System.EventArgs e)
		{
			SetPalette(mCurrentSelection, PaletteType.BayerConversion);
		}


		private void mpPaletteRgbMenu_Click(object sender, System.EventArgs e)
		{
			SetPalette(mCurrentSelection, PaletteType.RGB);
		}


		private void mpGridMenu_Clicked(object sender, System.EventArgs e)
		{
			// Inverts the current check: a checked grid turns off.
			byte value = (byte)(mpGridMenu.Checked ? 0 : 1);
			ShowGrid = (value!=0);
		}


		private void mpCenterMenu_Clicked(object sender, System.EventArgs e)
		{
			// Recentres the view on the last mouse position at the current scale.
			SetOffset(mMousePositionX, mMousePositionY);
		}


		private void mpZoomMenuLast_Click(object sender, System.EventArgs e)
		{
			// SetZoomFactor saves the current scale as last before applying the one passed in, so
			// repeated clicks toggle, e.g. between 100% and 400%.
			SetZoomFactor(mLastDisplayScale, true);
		}


		private void mpZoomMenuFit_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFit(true);
		}


		private void mpZoomMenu25_Clicked(object sender, System.EventArgs e)
		{
			// The presets 25% and 3200% equal the clamp bounds in SetZoomFactor.
			SetZoomFactor(0.25, true);
		}


		private void mpZoomMenu50_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(0.50, true);
		}


		private void mpZoomMenu100_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(1, true);
		}


		private void mpZoomMenu200_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(2, true);
		}


		private void mpZoomMenu400_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(4, true);
		}


		private void mpZoomMenu800_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(8, true);
		}


		private void mpZoomMenu1600_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(16, true);
		}


		private void mpZoomMenu3200_Clicked(object sender, System.EventArgs e)
		{
			SetZoomFactor(32, true);
		}


		#endregion


		#region ScrollBar events


		/// <summary>
		/// Refreshes the display when the users scrolls the scrollbar to position.
		/// </summary>
		private void mpHorizontalScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// The repaint copies the new scroll value into the display offset.
			RefreshDisplay();

			// Raise horizontal scroll event
			raise_HorizontalScroll();
		}


		/// <summary>
		/// Refreshes the display when the users scrolls the scrollbar to position.
		/// </summary>
		private void mpVerticalScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			RefreshDisplay();

			// Raise vertical scroll event
			raise_VerticalScroll();
		}


		#endregion


		#region Mouse events for inter form events, movement, ...


		private void mpImagePictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mMouseDown = true;
			// Example: scale 4, offset 10, e.X = 6 gives 6/4 + 10.5 = 12.0.
			mMouseDownPositionX = e.X / mDisplayScale + (mDisplayOffsetX + 0.5);
			mMouseDownPositionY = e.Y / mDisplayScale + (mDisplayOffsetY + 0.5);
		}


		private void mpImagePictureBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mMouseDown = false;
		}


		private void mpImagePictureBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stored on every move, so zooming, centring and the click readout use the latest
			// position.
			mMousePositionX = e.X / mDisplayScale + (mDisplayOffsetX + 0.5);
			mMousePositionY = e.Y / mDisplayScale + (mDisplayOffsetY + 0.5);
			// Redraws the drag box while the button is held.
			if (mMouseDown)
				RefreshDisplay();
		}


		/// <summary>
		/// Clears the readout and ends the drag box when the pointer leaves.
		/// </summary>
		private void mpImagePictureBox_MouseLeave(object sender, System.EventArgs e)
		{
			mpImageToolTip.RemoveAll();
			mMouseDown = false;
		}


		/// <summary>
		/// Click arrives after MouseUp, so the drag spans the down position to the current one. The
		/// tooltip shows an average over the dragged box, or the single pixel under the cursor. The
		/// mutex is held throughout.
		/// </summary>
		unsafe
		private void mpImagePictureBox_Click(object sender, System.EventArgs e)
		{
			Lock();

			mpImageToolTip.RemoveAll();
			int pixelCount;
			int i, k, m;

			int width = mpImageBitmap[mCurrentSelection].Width;
			int height = mpImageBitmap[mCurrentSelection].Height;

			if (mMousePositionX < width && mMousePositionY < height)
			{
				Rectangle moveRect = new Rectangle(new System.Drawing.Point(0, 0), new Size(width, height));
				BitmapData bitmapData = mpImageBitmap[mCurrentSelection].LockBits(moveRect, ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
				// Copies the whole locked buffer, stride padding included. The bits are unlocked
				// before the GetPixel calls below read the same bitmap.
				byte[] pixels = new byte[bitmapData.Stride * height];
				System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, pixels, 0, pixels.Length);
				mpImageBitmap[mCurrentSelection].UnlockBits(bitmapData);

				string info;

				// A drag counts as a box only if it moves more than 2 image pixels on both axes;
				// otherwise the single pixel is shown.
				if (mMouseDownPositionX < width && mMouseDownPositionY < height && Math.Abs(mMouseDownPositionX - mMousePositionX) > 2 && Math.Abs(mMouseDownPositionY - mMousePositionY) > 2)
				{
					// Selection deffinition
					int startX = (int)Math.Floor( Math.Min( mMouseDownPositionX, mMousePositionX ) );
					// The end values are spans: a drag from x = 2.3 to 5.7 gives startX = 2 and
					// endX = 6 - 2 = 4 columns (2 to 5).
					int startY = (int)Math.Floor( Math.Min( mMouseDownPositionY, mMousePositionY ) );
					int endX = (int)Math.Ceiling( Math.Max( mMouseDownPositionX, mMousePositionX ) ) - startX;
					int endY = (int)Math.Ceiling( Math.Max( mMouseDownPositionY, mMousePositionY ) ) - startY;

					double valueSum = 0;
					double colorSumR = 0;
					double colorSumG = 0;
					double colorSumB = 0;

					// k walks rows from startY up to the exclusive end m.
					k = startY;
					m = endY + startY;
					// Compute Average Pixel
					if (startY < m)
					{
						// i is the exclusive end column.
						i = endX + startX;
						// Row offset into the 8-bit buffer, assuming one byte per pixel and a row
						// length equal to the bitmap stride.
						int rowOffset = startY * bitmapData.Stride;
						do
						{
							int j = startX;
							if (startX < i)
							{
								do
								{
									// valueSum accumulates the raw index values, not a count.
									// The pixel count used for averaging is pixelCount below.
									valueSum += pixels[rowOffset + j];

									// GetPixel returns the palette colour of the index, so Bayer
									// and RGB slots report their stored palette colours, not the
									// converted ones.
									colorSumR += mpImageBitmap[mCurrentSelection].GetPixel(j, k).R;
									colorSumG += mpImageBitmap[mCurrentSelection].GetPixel(j, k).G;
									colorSumB += mpImageBitmap[mCurrentSelection].GetPixel(j, k).B;
								}
								while (++j < i);
							}
							++k;
							rowOffset += bitmapData.Stride;
						}
						while(k < m);
					}

					// Integer division truncates, e.g. a sum of 1030 over 16 pixels gives 64.
					pixelCount = endY * endX;
					info = "Average Value : " + (int)valueSum / pixelCount
						+ " ( R: " + (int)colorSumR / pixelCount + ", "
						+ "G: " + (int)colorSumG / pixelCount + ", "
						+ "B: " + (int)colorSumB / pixelCount + ")";
				}
				else
				{
					// Positions are truncated to the pixel the cursor is in before the buffer and
					// GetPixel are read.
					info = "X: " + mMousePositionX.ToString("0.000") + ", " + "Y: " + mMousePositionY.ToString("0.000") + ", " + "Value: " 
						+ pixels[(int)mMousePositionY * bitmapData.Stride +  (int)mMousePositionX] + " ( R: "
						+ mpImageBitmap[mCurrentSelection].GetPixel((int)mMousePositionX, (int)mMousePositionY).R + ", "
						+ "G: " + mpImageBitmap[mCurrentSelection].GetPixel((int)mMousePositionX, (int)mMousePositionY).G + ", "
						+ "B: " + mpImageBitmap[mCurrentSelection].GetPixel((int)mMousePositionX, (int)mMousePositionY).B + ")";
				}
				mpImageToolTip.SetToolTip(mpImagePictureBox, info);
			}

			Unlock();

			// Takes focus so that Alt+digit keys reach the KeyDown handler.
			this.Focus();
		}


		/// <summary>
		/// Double-click refits the current slot and raises ZoomFactorChanged.
		/// </summary>
		private void mpImagePictureBox_DoubleClick(object sender, System.EventArgs e)
		{
			SetZoomFit(true);
		}


		/// <summary>
		/// Draws the current selection at the display scale, its top left pixel at the scroll bar
		/// values; then the grid, the drag box, the host's drawing and the zoom value.
		/// </summary>
		private void mpImagePictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The lock covers reading the bitmap and drawing it, so a concurrent RefreshDisplay
			// copy cannot swap it mid-draw.
			Graphics g = e.Graphics;
			Lock();
			// The offsets are the image pixel at the top left corner, as the mouse handlers read them.
			mDisplayOffsetX = mpHorizontalScrollBar.Value;
			mDisplayOffsetY = mpVerticalScrollBar.Value;
			// Null for grayscale and label slots, which are drawn straight from their indexed
			// bitmap.
			Bitmap colorBitmap = GetColorBitmap(mpImageBitmap[mCurrentSelection], mpPaletteType[mCurrentSelection]);
			Bitmap shown = (colorBitmap != null) ? colorBitmap : mpImageBitmap[mCurrentSelection];

			// Image pixel i covers [i, i+1) in the coordinates the mouse handlers compute
			// (e.X / scale + offset + 0.5), so the image is drawn half a pixel up and left.
			g.ScaleTransform((float)mDisplayScale, (float)mDisplayScale);
			// Example: scale 4 and offset 10 put image pixel 10 at screen x = (10 - 10 - 0.5) x 4
			// = -2.
			g.TranslateTransform((float)(-mDisplayOffsetX - 0.5), (float)(-mDisplayOffsetY - 0.5));
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
			// With nearest-neighbour sampling, this keeps each image pixel a solid block of
			// scale-sized screen pixels.
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			g.DrawImage(shown, 0, 0, shown.Width, shown.Height);

			// One line on each pixel border; a pen of width 0 stays one screen pixel wide.
			if (mShowGrid)
			{
				// The lines are drawn in image coordinates through the same transform. For RGB
				// slots shown.Width counts converted pixels, not bytes.
				for (int i = 0; i <= shown.Width; i++)
					g.DrawLine(mpPenGrid, i, 0, i, shown.Height);
				for (int j = 0; j <= shown.Height; j++)
					g.DrawLine(mpPenGrid, 0, j, shown.Width, j);
			}
			// The converted copy is made anew on every paint and freed here.
			if (colorBitmap != null)
				colorBitmap.Dispose();
			Unlock();

			// The pixels a click averages over while the mouse button is held.
			if (mMouseDown)
			{
				// Uses the same floor and ceiling as the click average, so the box outlines
				// exactly the averaged pixels.
				double left = Math.Floor(Math.Min(mMouseDownPositionX, mMousePositionX));
				double top = Math.Floor(Math.Min(mMouseDownPositionY, mMousePositionY));
				double right = Math.Ceiling(Math.Max(mMouseDownPositionX, mMousePositionX));
				double bottom = Math.Ceiling(Math.Max(mMouseDownPositionY, mMousePositionY));
				g.ResetTransform();
				// Screen position after undoing the transform: (image coordinate - offset - 0.5) x
				// scale.
				g.DrawRectangle(mpPenBox, (float)((left - mDisplayOffsetX - 0.5) * mDisplayScale), (float)((top - mDisplayOffsetY - 0.5) * mDisplayScale),
					(float)((right - left) * mDisplayScale), (float)((bottom - top) * mDisplayScale));
			}

			// The host draws in image pixels less the offsets, at the display scale.
			g.ResetTransform();
			g.ScaleTransform((float)mDisplayScale, (float)mDisplayScale);
			raise_DisplayPaint(sender, e);

			g.ResetTransform();
			// Drawn last in screen coordinates at (2, 2), e.g. "150%".
			if (mShowZoomValue)
				g.DrawString((int)(mDisplayScale * 100) + "%", mpFont, mpBrush, 2, 2);
		}


		/// <summary>
		/// The colour image shown for the Bayer and RGB palette types, whose 8-bit selection holds
		/// raw bytes: RGB has R, G, B side by side (3 bytes a pixel, hence the tripled width in the
		/// fit), Bayer one byte a pixel in 2x2 cells of R G / G B. Null for the other types.
		/// </summary>
		unsafe
		private Bitmap GetColorBitmap(Bitmap pBitmap, PaletteType pPaletteType)
		{
			// The caller owns the returned bitmap and must dispose it, as the paint handler does.
			int step = (pPaletteType == PaletteType.RGB) ? 3 : 1;
			// Extra bytes are dropped: a 10-byte RGB row gives 3 pixels. Narrower than 3 bytes
			// gives 0 and no bitmap.
			int width = pBitmap.Width / step;
			int height = pBitmap.Height;
			if ((pPaletteType != PaletteType.RGB && pPaletteType != PaletteType.BayerConversion) || width == 0)
				return null;

			Bitmap colorBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			BitmapData source = pBitmap.LockBits(new Rectangle(0, 0, pBitmap.Width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
			BitmapData target = colorBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
			for (int y = 0; y < height; y++)
			{
				byte* row = (byte*)source.Scan0 + y * source.Stride;
				// row0 is the even row of the cell and row1 the odd row, clamped to the last row,
				// e.g. with height 5, y = 4 uses row 4 for both.
				byte* row0 = (byte*)source.Scan0 + (y & ~1) * source.Stride;
				byte* row1 = (byte*)source.Scan0 + Math.Min(y | 1, height - 1) * source.Stride;
				// 24-bit pixels are stored B, G, R.
				byte* pixel = (byte*)target.Scan0 + y * target.Stride;
				for (int x = 0; x < width; x++, pixel += 3)
				{
					if (step == 3)
					{
						// Swaps to the B, G, R byte order of the 24-bit bitmap.
						pixel[0] = row[3 * x + 2];
						pixel[1] = row[3 * x + 1];
						pixel[2] = row[3 * x];
					}
					else
					{
						// All four pixels of a cell get the same colour. Example: R = 200, greens
						// 100 and 50, B = 10 give the stored bytes 10, 75, 200.
						int x0 = x & ~1;
						int x1 = Math.Min(x | 1, width - 1);
						pixel[0] = row1[x1];
						pixel[1] = (byte)((row0[x1] + row1[x0]) / 2);
						pixel[2] = row0[x0];
					}
				}
			}
			// Both bitmaps are unlocked before returning so they can be drawn and disposed.
			colorBitmap.UnlockBits(target);
			pBitmap.UnlockBits(source);
			return colorBitmap;
		}


		#endregion

		#endregion


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpImagePictureBox = new System.Windows.Forms.PictureBox();
			this.mpContextMenu = new System.Windows.Forms.ContextMenu();
			this.mpSelectMenu = new System.Windows.Forms.MenuItem();
			this.mpSeparator1Menu = new System.Windows.Forms.MenuItem();
			this.mpPaletteMenu = new System.Windows.Forms.MenuItem();
			this.mpPaletteGrayScaleMenu = new System.Windows.Forms.MenuItem();
			this.mpPaletteLabelMenu = new System.Windows.Forms.MenuItem();
			this.mpPaletteBayerMenu = new System.Windows.Forms.MenuItem();
			this.mpPaletteRgbMenu = new System.Windows.Forms.MenuItem();
			this.mpSeparator2Menu = new System.Windows.Forms.MenuItem();
			this.mpGridMenu = new System.Windows.Forms.MenuItem();
			this.mpSeparator3Menu = new System.Windows.Forms.MenuItem();
			this.mpCenterMenu = new System.Windows.Forms.MenuItem();
			this.mpSeparator4Menu = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu = new System.Windows.Forms.MenuItem();
			this.mpZoomMenuLast = new System.Windows.Forms.MenuItem();
			this.mpZoomMenuFit = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu25 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu50 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu100 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu200 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu400 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu800 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu1600 = new System.Windows.Forms.MenuItem();
			this.mpZoomMenu3200 = new System.Windows.Forms.MenuItem();
			this.mpHorizontalScrollBar = new System.Windows.Forms.HScrollBar();
			this.mpVerticalScrollBar = new System.Windows.Forms.VScrollBar();
			((System.ComponentModel.ISupportInitialize)(this.mpImagePictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mpImagePictureBox
			// 
			this.mpImagePictureBox.BackColor = System.Drawing.SystemColors.Control;
			this.mpImagePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpImagePictureBox.ContextMenu = this.mpContextMenu;
			this.mpImagePictureBox.Location = new System.Drawing.Point(2, 2);
			this.mpImagePictureBox.Name = "mpImagePictureBox";
			this.mpImagePictureBox.Size = new System.Drawing.Size(644, 484);
			this.mpImagePictureBox.TabIndex = 0;
			this.mpImagePictureBox.TabStop = false;
			this.mpImagePictureBox.DoubleClick += new System.EventHandler(this.mpImagePictureBox_DoubleClick);
			this.mpImagePictureBox.MouseLeave += new System.EventHandler(this.mpImagePictureBox_MouseLeave);
			this.mpImagePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mpImagePictureBox_MouseMove);
			this.mpImagePictureBox.Click += new System.EventHandler(this.mpImagePictureBox_Click);
			this.mpImagePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mpImagePictureBox_MouseDown);
			this.mpImagePictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpImagePictureBox_Paint);
			this.mpImagePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mpImagePictureBox_MouseUp);
			// 
			// mpContextMenu
			// 
			this.mpContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mpSelectMenu,
																						  this.mpSeparator1Menu,
																						  this.mpPaletteMenu,
																						  this.mpSeparator2Menu,
																						  this.mpGridMenu,
																						  this.mpSeparator3Menu,
																						  this.mpCenterMenu,
																						  this.mpSeparator4Menu,
																						  this.mpZoomMenu});
			// 
			// mpSelectMenu
			// 
			this.mpSelectMenu.Index = 0;
			this.mpSelectMenu.Text = "Select";
			// 
			// mpSeparator1Menu
			// 
			this.mpSeparator1Menu.Index = 1;
			this.mpSeparator1Menu.Text = "-";
			// 
			// mpPaletteMenu
			// 
			this.mpPaletteMenu.Index = 2;
			this.mpPaletteMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mpPaletteGrayScaleMenu,
																						  this.mpPaletteLabelMenu,
																						  this.mpPaletteBayerMenu,
																						  this.mpPaletteRgbMenu});
			this.mpPaletteMenu.Text = "Palette";
			// 
			// mpPaletteGrayScaleMenu
			// 
			this.mpPaletteGrayScaleMenu.Checked = true;
			this.mpPaletteGrayScaleMenu.Index = 0;
			this.mpPaletteGrayScaleMenu.Text = "Gray Scale";
			this.mpPaletteGrayScaleMenu.Click += new System.EventHandler(this.mpPaletteGrayScaleMenu_Click);
			// 
			// mpPaletteLabelMenu
			// 
			this.mpPaletteLabelMenu.Index = 1;
			this.mpPaletteLabelMenu.Text = "Label";
			this.mpPaletteLabelMenu.Click += new System.EventHandler(this.mpPaletteLabelMenu_Click);
			// 
			// mpPaletteBayerMenu
			// 
			this.mpPaletteBayerMenu.Index = 2;
			this.mpPaletteBayerMenu.Text = "Bayer";
			this.mpPaletteBayerMenu.Click += new System.EventHandler(this.mpPaletteBayerMenu_Click);
			// 
			// mpPaletteRgbMenu
			// 
			this.mpPaletteRgbMenu.Index = 3;
			this.mpPaletteRgbMenu.Text = "RGB";
			this.mpPaletteRgbMenu.Click += new System.EventHandler(this.mpPaletteRgbMenu_Click);
			// 
			// mpSeparator2Menu
			// 
			this.mpSeparator2Menu.Index = 3;
			this.mpSeparator2Menu.Text = "-";
			// 
			// mpGridMenu
			// 
			this.mpGridMenu.Index = 4;
			this.mpGridMenu.Text = "Grid";
			this.mpGridMenu.Click += new System.EventHandler(this.mpGridMenu_Clicked);
			// 
			// mpSeparator3Menu
			// 
			this.mpSeparator3Menu.Index = 5;
			this.mpSeparator3Menu.Text = "-";
			// 
			// mpCenterMenu
			// 
			this.mpCenterMenu.Index = 6;
			this.mpCenterMenu.Text = "Center";
			this.mpCenterMenu.Click += new System.EventHandler(this.mpCenterMenu_Clicked);
			// 
			// mpSeparator4Menu
			// 
			this.mpSeparator4Menu.Index = 7;
			this.mpSeparator4Menu.Text = "-";
			// 
			// mpZoomMenu
			// 
			this.mpZoomMenu.Index = 8;
			this.mpZoomMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mpZoomMenuLast,
																					   this.mpZoomMenuFit,
																					   this.mpZoomMenu25,
																					   this.mpZoomMenu50,
																					   this.mpZoomMenu100,
																					   this.mpZoomMenu200,
																					   this.mpZoomMenu400,
																					   this.mpZoomMenu800,
																					   this.mpZoomMenu1600,
																					   this.mpZoomMenu3200});
			this.mpZoomMenu.Text = "Zoom";
			// 
			// mpZoomMenuLast
			// 
			this.mpZoomMenuLast.Index = 0;
			this.mpZoomMenuLast.Text = "Last Zoom";
			this.mpZoomMenuLast.Click += new System.EventHandler(this.mpZoomMenuLast_Click);
			// 
			// mpZoomMenuFit
			// 
			this.mpZoomMenuFit.Index = 1;
			this.mpZoomMenuFit.Text = "Fit";
			this.mpZoomMenuFit.Click += new System.EventHandler(this.mpZoomMenuFit_Clicked);
			// 
			// mpZoomMenu25
			// 
			this.mpZoomMenu25.Index = 2;
			this.mpZoomMenu25.Text = "25%";
			this.mpZoomMenu25.Click += new System.EventHandler(this.mpZoomMenu25_Clicked);
			// 
			// mpZoomMenu50
			// 
			this.mpZoomMenu50.Index = 3;
			this.mpZoomMenu50.Text = "50%";
			this.mpZoomMenu50.Click += new System.EventHandler(this.mpZoomMenu50_Clicked);
			// 
			// mpZoomMenu100
			// 
			this.mpZoomMenu100.Index = 4;
			this.mpZoomMenu100.Text = "100%";
			this.mpZoomMenu100.Click += new System.EventHandler(this.mpZoomMenu100_Clicked);
			// 
			// mpZoomMenu200
			// 
			this.mpZoomMenu200.Index = 5;
			this.mpZoomMenu200.Text = "200%";
			this.mpZoomMenu200.Click += new System.EventHandler(this.mpZoomMenu200_Clicked);
			// 
			// mpZoomMenu400
			// 
			this.mpZoomMenu400.Index = 6;
			this.mpZoomMenu400.Text = "400%";
			this.mpZoomMenu400.Click += new System.EventHandler(this.mpZoomMenu400_Clicked);
			// 
			// mpZoomMenu800
			// 
			this.mpZoomMenu800.Index = 7;
			this.mpZoomMenu800.Text = "800%";
			this.mpZoomMenu800.Click += new System.EventHandler(this.mpZoomMenu800_Clicked);
			// 
			// mpZoomMenu1600
			// 
			this.mpZoomMenu1600.Index = 8;
			this.mpZoomMenu1600.Text = "1600%";
			this.mpZoomMenu1600.Click += new System.EventHandler(this.mpZoomMenu1600_Clicked);
			// 
			// mpZoomMenu3200
			// 
			this.mpZoomMenu3200.Index = 9;
			this.mpZoomMenu3200.Text = "3200%";
			this.mpZoomMenu3200.Click += new System.EventHandler(this.mpZoomMenu3200_Clicked);
			// 
			// mpHorizontalScrollBar
			// 
			this.mpHorizontalScrollBar.LargeChange = 101;
			this.mpHorizontalScrollBar.Location = new System.Drawing.Point(2, 486);
			this.mpHorizontalScrollBar.Name = "mpHorizontalScrollBar";
			this.mpHorizontalScrollBar.Size = new System.Drawing.Size(644, 16);
			this.mpHorizontalScrollBar.TabIndex = 1;
			this.mpHorizontalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.mpHorizontalScrollBar_Scroll);
			// 
			// mpVerticalScrollBar
			// 
			this.mpVerticalScrollBar.LargeChange = 101;
			this.mpVerticalScrollBar.Location = new System.Drawing.Point(646, 2);
			this.mpVerticalScrollBar.Name = "mpVerticalScrollBar";
			this.mpVerticalScrollBar.Size = new System.Drawing.Size(16, 484);
			this.mpVerticalScrollBar.TabIndex = 2;
			this.mpVerticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.mpVerticalScrollBar_Scroll);
			// 
			// ImageDisplayControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.mpVerticalScrollBar);
			this.Controls.Add(this.mpHorizontalScrollBar);
			this.Controls.Add(this.mpImagePictureBox);
			this.Name = "ImageDisplayControl";
			this.Size = new System.Drawing.Size(664, 504);
			this.Resize += new System.EventHandler(this.ImageDisplayControl_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImageDisplayControl_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.mpImagePictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

	}
}
