/*
 * Shows pose images as thumbnails in an owner-drawn list view and keeps its selection in step with
 * the native pose controller. Each item and its image are keyed by the pose id string, so adding,
 * replacing and removing a thumbnail all go through that key. A BackgroundWorker is set up to run
 * mpThumbnailWorker_LoadImages_DoWork, and AddThumbnail accepts calls from any thread by
 * marshalling them to the UI thread and holding the image list mutex. The first time a loaded
 * thumbnail is drawn, DrawItem copies it, paints the overlays and state icon into the copy and
 * swaps it back in, using the item's tag so this happens only once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Summary description for PhotoBrowserControl.
    /// </summary>
    public partial class PhotoBrowserControl : UserControl 
	{
		private PhotogrammetryManagerGui mpPhotogrammetryManagerGui;

		/// <summary>
		/// Grayscale lookup built in the constructor, 256 entries for an 8-bit indexed image.
		/// </summary>
		private System.Drawing.Imaging.ColorPalette mpGrayScalePalette;

		private ArrayList mpPoseIdThatNeedThumbnail;
		/// <summary>
		/// Guards mpPoseIdThatNeedThumbnail, which can be touched from both the UI thread and the
		/// worker thread.
		/// </summary>
		private Mutex mpPoseIdThatNeedThumbnailMutex;

		/// <summary>
		/// Ids of poses whose items DrawItem fills light blue when they are not selected.
		/// </summary>
		private ArrayList mpPoseObservingSelectedEntityList;
		private bool mPopulateRequested;
		private bool mSelectEntityRequested;

		/// <summary>
		/// Held while AddThumbnail swaps an image, so image list changes do not interleave across
		/// threads; a Mutex is reentrant for the thread that owns it.
		/// </summary>
		private Mutex mpImageListMutex;

		private int mThumbnailWidth;
		private int mThumbnailHeight;
		/// <summary>
		/// Uniform scale applied while overlays are painted into a thumbnail copy in DrawItem.
		/// </summary>
		private float mThumbnailScale;

		/// <summary>
		/// Cleared by ClearAllFromBrowser, so the thumbnail width has to be set up again once the
		/// browser is emptied.
		/// </summary>
		private bool mThumbnailWidthValid;

		/// <summary>
		/// Static, so the error icon offset is computed once and shared by every browser instance.
		/// </summary>
		private static bool sThumbnailErrorIconOffsetInitialized;
		private static int sThumbnailErrorIconOffset;

		[Description("Number of items in the browser")]
		[Category("Photo Browser")]
		[DefaultValue(0)]
		public int Count
		{
			get { return mpImageListView.Items.Count;}
		}
		private BackgroundWorker mpThumbnailWorker;
		private DoubleBufferListView mpImageListView;
		private ContextMenuStrip mpContextMenuStrip;
		private ToolStripMenuItem mpDeleteToolStripMenuItem;
		private ToolStripMenuItem mpDeleteSelectedToolStripMenuItem;
		private ImageList mpImageList;
        private IContainer components;

        public PhotoBrowserControl(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;

			mpPoseIdThatNeedThumbnail = new ArrayList();
			mpPoseIdThatNeedThumbnailMutex = new Mutex();

			mpPoseObservingSelectedEntityList = new ArrayList();
			mPopulateRequested = false;
			mSelectEntityRequested = false;
			
			mpImageListMutex = new Mutex();

			mThumbnailWidth = 1;
			mThumbnailHeight = 90;

			mThumbnailWidthValid = false;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Setup the background worker
			mpThumbnailWorker = new BackgroundWorker();
			// Adding the worker to components lets Dispose release it together with the
			// designer-created parts.
			components.Add(mpThumbnailWorker);
			mpThumbnailWorker.WorkerSupportsCancellation = false;
			mpThumbnailWorker.DoWork += new DoWorkEventHandler(mpThumbnailWorker_LoadImages_DoWork);

			//Setup the list view
			System.Drawing.Size IconSize = new System.Drawing.Size(mThumbnailWidth, mThumbnailHeight);
			// Width starts at 1 and height at 90, which is why mThumbnailWidthValid starts false.
			mpImageList.ImageSize = IconSize;
			mpImageList.ColorDepth = ColorDepth.Depth16Bit;
			mpImageListView.LargeImageList = mpImageList;
		
			// With OwnerDraw on, the list view raises DrawItem for every item, and that handler
			// paints the frame, background and state icon.
			mpImageListView.OwnerDraw = true;
			mpImageListView.DrawItem += new DrawListViewItemEventHandler(mpImageListView_DrawItem);

			//Create Gray scale color palette
			Bitmap lDummimage = new Bitmap(1,1,PixelFormat.Format8bppIndexed);
			// An 8bpp indexed bitmap comes with a 256-entry palette; it is borrowed here and every
			// entry is overwritten below.
			mpGrayScalePalette = lDummimage.Palette;
			lDummimage.Dispose();


			double lBlackPointAngle = Math.Atan(-37.5);
			double lWhitePointAngle = Math.Atan(37.20703125);
			double lColorAngleStep = lBlackPointAngle - lWhitePointAngle;
			for(int lColorIndex = 0; lColorIndex <= 255; lColorIndex++)
			{
				double lSensedAngle = (double)lColorIndex;
				// 255 / 2 and 256 / 2 are integer divisions, giving 127 and 128. At index 0 the
				// angle is the white-point angle, the tangent gives back 37.20703125, and 127 -
				// 37.20703125 * 128 / 37.5 = 127 - 127 = 0. At index 255 the angle is the
				// black-point angle, the tangent gives -37.5, and 127 + 128 = 255. Between those
				// ends the values follow the tangent curve.
				lSensedAngle = (255 / 2) - (Math.Tan(lSensedAngle*lColorAngleStep/255.0 + lWhitePointAngle)*(256 / 2) / 37.5);
				int lColorValue = (int)(lSensedAngle);

				mpGrayScalePalette.Entries[lColorIndex] = Color.FromArgb(lColorValue, lColorValue, lColorValue);

			}

			
			

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
					// This runs in finally so the base control is disposed even if disposing
					// components throws.
					base.Dispose(true);

				}
			}
			else
			{
				base.Dispose(false);
			}
		}


		public void ClearAllFromBrowser()
		{
			// BeginUpdate and EndUpdate keep the list view from repainting between clearing the
			// images and clearing the items.
			mpImageListView.BeginUpdate();
			mpImageList.Images.Clear();
			mpImageListView.Clear();
			mThumbnailWidthValid = false;
			mpImageListView.EndUpdate();
		}

		/// <summary>
		/// Remove a pose from the browser.
		/// </summary>
		/// <param name="pId">Pose ID</param>
		public void RemovePose(int pId)
		{
			// Items and images share the same key, so both have to be removed to keep the two
			// lists in step.
			mpImageListView.Items.RemoveByKey(pId.ToString());
			mpImageList.Images.RemoveByKey(pId.ToString());
		}

		public unsafe void SelectImage(cpe.pose_t *ppPose)
		{
			if( ppPose != null ) 
			{
				// The id is cast to uint before it is turned into the key string.
				int lIndex = (int) mpImageListView.Items.IndexOfKey(((uint)ppPose->mId).ToString());

				if(lIndex >= 0)
				{
					// Changing SelectedIndices raises ItemSelectionChanged, which pushes the
					// selection back to the native pose controller. This check skips that round
					// trip when the pose is already selected.
					if(!mpImageListView.SelectedIndices.Contains(lIndex))
					{
						mpImageListView.SelectedIndices.Clear();
						mpImageListView.SelectedIndices.Add(lIndex);
						mpImageListView.Items[lIndex].EnsureVisible();
					}
				}
			}
		}
		
		/// <summary>
		/// Draw this control.  If designing this control, then clear it
		/// and gray it out first.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Clean up from base.designTimeBox
			if (this.DesignMode)
			{
				// Gray out list
				Controls.Clear();

				// Clear window and set gray color
				e.Graphics.Clear(System.Drawing.SystemColors.ControlDark);

			}
			else
			{
				base.OnPaint(e);
			}
		}

		/// <summary>
		/// Restart the thumbnail loading worker thread if necessary
		/// </summary>
		private void RestartThumbnailWorker()
		{
			if(mpThumbnailWorker != null)
			{
				if(!mpThumbnailWorker.IsBusy)
				{
					// RunWorkerAsync throws if the worker is already running, so it is started
					// only when idle.
					mpThumbnailWorker.RunWorkerAsync();
				}
			}
		}

		private delegate void AddThumbnailDelegate(int pPoseId, Image ppImage);
		private void AddThumbnail(int pPoseId, Image ppImage)
		{
			// Once the control is being disposed, late thumbnails are dropped and nothing is
			// invoked on it.
			if(!Disposing)
			{
				if (this.InvokeRequired)
				{
					AddThumbnailDelegate d = new AddThumbnailDelegate(AddThumbnail);
					// Invoke blocks the calling worker thread until the UI thread has stored the
					// image.
					this.Invoke(d, new object[] { pPoseId, ppImage });
				}
				else
				{
					mpImageListMutex.WaitOne();
					mpImageListView.BeginUpdate();

                    try
                    {
                        // An existing image under this key is removed first so the new image
                        // replaces it. Any exception here or in the add below is ignored.
                        if( mpImageList.Images.ContainsKey(pPoseId.ToString()) ) 
                        {
                            mpImageList.Images.RemoveByKey(pPoseId.ToString());
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        mpImageList.Images.Add(pPoseId.ToString(), ppImage);
                    }
                    catch (Exception)
                    {

                    }

					mpImageListView.EndUpdate();
					mpImageListMutex.ReleaseMutex();
				}
			}
		}


		#region Event_Handlers

		/// <summary>
		/// If the right mouse button is clicked, then attach a context menu 
		/// to the picture box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mpImageListView_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mpPhotogrammetryManagerGui.IsSessionValid() && e.Button == MouseButtons.Right)
			{
				if(!mpPhotogrammetryManagerGui.IsPhotogrammetryAcquisitionStarted())
				{
					// Delete selected is enabled only when more than one item is selected.
					mpDeleteSelectedToolStripMenuItem.Enabled = (mpImageListView.SelectedItems.Count > 1);

					// The menu is shown only when the session is valid, the right button was used
					// and acquisition has not started.
					mpContextMenuStrip.Show(this, e.X, e.Y);
				}
			}
			
		}

		/// <summary>
		/// Setting the displayer it to the selected item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private unsafe void mpImageListView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mpPhotogrammetryManagerGui.IsSessionValid())
			{
				ListViewHitTestInfo lpHitInfo = mpImageListView.HitTest(e.X, e.Y);    
				ListViewItem lpItem = lpHitInfo.Item;
				if( lpItem != null )
				{
					if( lpItem.Tag != null) 
					{
						// Only an item hit at the click point is used, and its Tag must hold a
						// ListViewItemTag. A double click passes true as the third SelectPose
						// argument, where a plain selection change passes false.
						PhotogrammetryNative.SelectPose(PhotogrammetryNative.GetPoseController(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), ((ListViewItemTag)(lpItem.Tag)).mpPose, true, false);
					}
				}
			}
		}

		private unsafe void mpImageListView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{

			// Only newly selected items are forwarded; deselection events are ignored.
			if(mpPhotogrammetryManagerGui.IsSessionValid() && e.IsSelected) 
			{
				PhotogrammetryNative.SelectPose(PhotogrammetryNative.GetPoseController(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), ((ListViewItemTag)(e.Item.Tag)).mpPose, false, false);
			}
		}

		/// <summary>
		/// Draw a thumbnail with a frame colored after the pose state.
		/// The overlays are drawn once into the thumbnail image.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private unsafe void mpImageListView_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			// DrawDefault leaves the item's image and label to the list view's own drawing, on top
			// of what this handler paints.
			e.DrawDefault = true;

			Image lpThumbnail = mpImageList.Images[e.Item.ImageKey];

			if(lpThumbnail == null)
			{
				// Thumbnail not loaded yet, show a wait cursor in its place
				Rectangle lWaitBounds = new Rectangle(e.Bounds.X + e.Bounds.Width / 2 - 16, mThumbnailHeight / 2 + e.Bounds.Y - 16, 32, 32);
				Cursors.WaitCursor.Draw(e.Graphics, lWaitBounds);
			}
			else
			{
				ListViewItemTag lpTag = (ListViewItemTag)e.Item.Tag;

				// Background
				if(e.Item.Selected)
				{
					// The fill covers the thumbnail height plus 5 pixels, so 95 at the default
					// height.
					e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, mThumbnailHeight + 5);
				}
				else if(mpPoseObservingSelectedEntityList.Contains(lpTag.mpPose->mId))
				{
					e.Graphics.FillRectangle(Brushes.LightBlue, e.Bounds.X, e.Bounds.Y, e.Bounds.Width, mThumbnailHeight + 5);
				}

				// Frame colors derived from the pose state
				Color lStateColor = PhotogrammetryManagerGui.GetColorFromState((cpe.status_t)lpTag.mpPose->mStatus, false).GetColor();
				// Each channel is raised to a floor to get three shades. Pure red (255,0,0) gives
				// light (255,227,227), mid (255,160,160) and dark (255,50,50).
				Color lLightColor = Color.FromArgb(Math.Max((int)lStateColor.R, 227), Math.Max((int)lStateColor.G, 227), Math.Max((int)lStateColor.B, 227));
				Color lMidColor = Color.FromArgb(Math.Max((int)lStateColor.R, 160), Math.Max((int)lStateColor.G, 160), Math.Max((int)lStateColor.B, 160));
				Color lDarkColor = Color.FromArgb(Math.Max((int)lStateColor.R, 50), Math.Max((int)lStateColor.G, 50), Math.Max((int)lStateColor.B, 50));

				Pen lpStatePen = new Pen(lStateColor, 2f);
				Pen lpLightPen = new Pen(lLightColor, 1f);
				Pen lpMidPen = new Pen(lMidColor, 2f);
				Pen lpDarkPen = new Pen(lDarkColor, 1f);

				// Centers the thumbnail in the item. With an item width of 120 and a thumbnail
				// width of 80, the offset is 40 / 2 - 1 = 19, so the left edge is at X + 19 and
				// the right edge at X + 100.
				int lOffsetX = (e.Bounds.Width - mThumbnailWidth) / 2 - 1;
				float lLeft = e.Bounds.X + lOffsetX;
				float lRight = mThumbnailWidth + lLeft + 1f;
				float lTop = e.Bounds.Y + 1;
				float lBottom = mThumbnailHeight + lTop + 1f;

				// Frame
				e.Graphics.DrawLine(lpStatePen, lLeft - 2f, lBottom + 2f, lRight + 3f, lBottom + 2f);
				e.Graphics.DrawLine(lpStatePen, lRight + 2f, lTop - 1f, lRight + 2f, lBottom + 1f);
				e.Graphics.DrawLine(lpLightPen, lLeft, lBottom, lRight, lBottom);
				e.Graphics.DrawLine(lpLightPen, lRight, lTop, lRight, lBottom);
				e.Graphics.DrawLine(lpMidPen, lLeft - 1f, lTop - 1f, lLeft - 1f, lBottom + 1f);
				e.Graphics.DrawLine(lpMidPen, lLeft - 1f, lTop - 1f, lRight + 1f, lTop - 1f);
				e.Graphics.DrawLine(lpDarkPen, lLeft, lTop, lLeft, lBottom);
				e.Graphics.DrawLine(lpDarkPen, lLeft, lTop, lRight, lTop);

				// State icon
				Bitmap lpStateImage = mpPhotogrammetryManagerGui.GetImageFromState((cpe.status_t)lpTag.mpPose->mStatus);
				if(lpStateImage != null)
				{
					e.Graphics.DrawImage(lpStateImage, e.Bounds.Right - lpStateImage.Width, e.Bounds.Bottom - 6 - lpStateImage.Height);

					if(e.Item.Selected)
					{
						Color lSelectionColor;
						if(mpImageListView.Focused)
						{
							// The highlight tint over the state icon is stronger when the list
							// view has focus: alpha 128 with focus, 64 without.
							lSelectionColor = Color.FromArgb(128, SystemColors.Highlight);
						}
						else
						{
							lSelectionColor = Color.FromArgb(64, SystemColors.Highlight);
						}
						e.Graphics.FillRectangle(new SolidBrush(lSelectionColor), e.Bounds.Right - lpStateImage.Width, e.Bounds.Bottom - 6 - lpStateImage.Height, lpStateImage.Width, lpStateImage.Height);
					}
				}

				// Draw the overlays into the thumbnail once
				if(!lpTag.mThumbnailValid)
				{
					// The flag is set before painting so later DrawItem calls for this item skip
					// this block. The flag lives on the item's tag, so a new tag means the
					// overlays are painted again.
					lpTag.mThumbnailValid = true;

					cpe.database *lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();

					// The overlays are painted onto a copy, and AddThumbnail below swaps that copy
					// into the image list under the same key.
					Bitmap lpBitmap = new Bitmap(lpThumbnail);
					Graphics lpGraphics = Graphics.FromImage(lpBitmap);
					lpGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					lpGraphics.ScaleTransform(mThumbnailScale, mThumbnailScale);

					DrawThumbnailFeatures(lpDatabase, lpTag.mpPose, lpGraphics);
					DrawThumbnailRedundantFeatures(lpDatabase, lpTag.mpPose, lpGraphics);
					DrawThumbnailScaleBars(lpDatabase, lpTag.mpPose, lpGraphics);

					if(lpTag.mpPose->mWarnFeatureCountMismatch != 0)
					{
						if(!sThumbnailErrorIconOffsetInitialized)
						{
							sThumbnailErrorIconOffsetInitialized = true;

							sThumbnailErrorIconOffset = System.Drawing.SystemIcons.Error.Height + 5;
						}

						// The transform is reset so the error icon is placed in unscaled thumbnail
						// pixels near the bottom-right corner.
						lpGraphics.ResetTransform();
						lpGraphics.DrawIcon(System.Drawing.SystemIcons.Error, mThumbnailWidth - sThumbnailErrorIconOffset, mThumbnailHeight - sThumbnailErrorIconOffset);
					}

					if(lpStateImage != null)
					{
						lpGraphics.ResetTransform();
						// Translating by -lLeft and -lTop turns list item coordinates into bitmap
						// coordinates, so the baked icon lands where the live icon is drawn,
						// shifted one pixel up and left.
						lpGraphics.TranslateTransform(-lLeft, -lTop);
						lpGraphics.DrawImage(lpStateImage, e.Bounds.Right - 1 - lpStateImage.Width, e.Bounds.Bottom - 7 - lpStateImage.Height);
					}

					AddThumbnail(lpTag.mpPose->mId, lpBitmap);
				}
			}
		}

		#endregion
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoBrowserControl));
			this.mpImageListView = new PhotogrammetryGui.DoubleBufferListView();
			this.mpImageList = new System.Windows.Forms.ImageList(this.components);
			this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mpDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpDeleteSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpContextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpImageListView
			// 
			resources.ApplyResources(this.mpImageListView, "mpImageListView");
			this.mpImageListView.HideSelection = false;
			this.mpImageListView.LargeImageList = this.mpImageList;
			this.mpImageListView.MinimumSize = new System.Drawing.Size(100, 100);
			this.mpImageListView.Name = "mpImageListView";
			this.mpImageListView.UseCompatibleStateImageBehavior = false;
			this.mpImageListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.mpImageListView_MouseDoubleClick);
			this.mpImageListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mpImageListView_MouseClick);
			this.mpImageListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.mpImageListView_ItemSelectionChanged);
			this.mpImageListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mpImageListView_KeyUp);
			// 
			// mpImageList
			// 
			this.mpImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			resources.ApplyResources(this.mpImageList, "mpImageList");
			this.mpImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mpContextMenuStrip
			// 
			this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpDeleteToolStripMenuItem,
            this.mpDeleteSelectedToolStripMenuItem});
			this.mpContextMenuStrip.Name = "mpContextMenuStrip";
			resources.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
			// 
			// mpDeleteToolStripMenuItem
			// 
			this.mpDeleteToolStripMenuItem.Name = "mpDeleteToolStripMenuItem";
			resources.ApplyResources(this.mpDeleteToolStripMenuItem, "mpDeleteToolStripMenuItem");
			this.mpDeleteToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteToolStripMenuItem_Click);
			// 
			// mpDeleteSelectedToolStripMenuItem
			// 
			this.mpDeleteSelectedToolStripMenuItem.Name = "mpDeleteSelectedToolStripMenuItem";
			resources.ApplyResources(this.mpDeleteSelectedToolStripMenuItem, "mpDeleteSelectedToolStripMenuItem");
			this.mpDeleteSelectedToolStripMenuItem.Click += new System.EventHandler(this.mpDeleteSelectedToolStripMenuItem_Click);
			// 
			// PhotoBrowserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.mpImageListView);
			this.Name = "PhotoBrowserControl";
			this.mpContextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

	
		private unsafe void mpDeleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if(this.mpPhotogrammetryManagerGui.IsSessionValid()) 
			{
				// The delete acts on the pose the native pose controller has selected, not on the
				// list view's selection.
				if( PhotogrammetryNative.GetSelectedPose(PhotogrammetryNative.GetPoseController(this.mpPhotogrammetryManagerGui.GetPhotogrammetryManager()))!= null)
				{
					mpPhotogrammetryManagerGui.DeletePose(PhotogrammetryNative.GetSelectedPose(PhotogrammetryNative.GetPoseController(this.mpPhotogrammetryManagerGui.GetPhotogrammetryManager()))->mId);
					mpImageListView.SelectedItems.Clear();
				}
			}
		}

	}

	/// <summary>
	/// Stored in each item's Tag: the native pose behind the item, and whether its overlays have
	/// already been painted into its thumbnail.
	/// </summary>
	internal class ListViewItemTag
	{
		public unsafe cpe.pose_t *mpPose;
		public bool mThumbnailValid;

		public unsafe ListViewItemTag(cpe.pose_t *ppPose)
		{
			mpPose = ppPose;
			mThumbnailValid = false;
		}
	}

}
