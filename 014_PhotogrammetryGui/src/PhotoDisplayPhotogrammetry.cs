/*
 * Shows the image of one pose in a PhotoDisplayControl and paints photogrammetry overlays after
 * each display paint. DisplayImage stores the requested pose in mpNextPose under a mutex and
 * starts the load worker only when it is idle, so a request made while the worker is busy replaces
 * any earlier one still waiting. The paint handler draws only while mpPose is set and the session
 * is valid, then draws features, scale bars, target rods and a mismatch warning icon. Two context
 * menu items flip label flags and force a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using PhotoDisplay;
using UtilitiesGui;

namespace PhotogrammetryGui {
	/// <summary>
	/// Summary description for PhotoDisplayControlPhotogrammetry.
	/// </summary>
	public partial class PhotoDisplayPhotogrammetry: UserControl {

		private PhotogrammetryManagerGui mpPhotogrammetryManagerGui;

		/// <summary>
		/// Only the latest request is kept here, so a burst of selections does not queue up one
		/// image load for each.
		/// </summary>
		private unsafe cpe.pose_t *mpNextPose;		// Next pose in the queue to be ready to process
		private Mutex mpNextPoseMutex;

		private BackgroundWorker mpLoadImageWorker;


		internal PhotoDisplayControl mpPhotoDisplayControl;

		/// <summary>
		/// The pose whose overlays are painted; a null value turns overlay painting off.
		/// </summary>
		private unsafe cpe.pose_t *mpPose;

		private Font mpTextFont;

		private bool mDrawLabelOnFeature;
		private bool mDrawLabelOnCodedFeature;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Static, so the error icon offset is computed once and shared by all instances.
		/// </summary>
		private static bool sErrorIconOffsetInitialized;
		private static int sErrorIconOffset;


		public unsafe PhotoDisplayPhotogrammetry(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;

			mpNextPose = null;
			mpNextPoseMutex = new Mutex();

			mpPose = null;

			mDrawLabelOnFeature = false; // default draw feature label off.
			mDrawLabelOnCodedFeature = true; // default to draw coded feature lable on.

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// Default font
			mpTextFont = new Font(this.Font.FontFamily, this.Font.Size*3);

			// Configure the photo display control
			mpPhotoDisplayControl.ShowContrastMenu = true;
			// AutoZoomFit is set along with these options, so new images open zoomed to fit.
			mpPhotoDisplayControl.ShowZoomValue = false;
			mpPhotoDisplayControl.ShowImageName = false;
			mpPhotoDisplayControl.AutoZoomFit = true;

			// Add custom event handlers
			mpPhotoDisplayControl.DisplayPaintCompleted += new PhotoDisplayControl.DisplayPaintCompletedDelegate(mpPhotoDisplayControl_DisplayPaintCompleted);
			mpPhotoDisplayControl.PictureClick += new PhotoDisplayControl.PictureClickDelegate(mpPhotoDisplayControl_PictureClick);
			mpPhotoDisplayControl.PictureDoubleClick += new PhotoDisplayControl.PictureDoubleClickDelegate(mpPhotoDisplayControl_PictureDoubleClick);
			
			// Add custom context menu for photogrammetry
			mpPhotoDisplayControl.AddAdditionalMenuItem(new ToolStripMenuItem(this.mpPhotogrammetryManagerGui.GetStringManager().GetString(@"PhotoDisplayShowFeatureLabel"), null, new EventHandler(ShowFeatureLabelMenuItem_OnClick)));
			ToolStripMenuItem lpShowLabelMenuItemCodedFeatures = new ToolStripMenuItem(this.mpPhotogrammetryManagerGui.GetStringManager().GetString(@"PhotoDisplayShowCodedFeatureLabel"), null , new EventHandler(ShowCodedFeatureLabelMenuItem_OnClick));
			// Starts checked to match the default of mDrawLabelOnCodedFeature being true. The
			// feature label item starts unchecked to match its false default.
			lpShowLabelMenuItemCodedFeatures.Checked = true;
			mpPhotoDisplayControl.AddAdditionalMenuItem(lpShowLabelMenuItemCodedFeatures);


			// Set up the worker for loading images
			mpLoadImageWorker = new BackgroundWorker();
			mpLoadImageWorker.WorkerSupportsCancellation = false;
			mpLoadImageWorker.DoWork += new DoWorkEventHandler(mpLoadImageWorker_DoWork);
		}

		/// <summary>
		/// A Dispose method that releases unmanaged resources and 
		/// disposes of managed resources that this Form uses.
		/// </summary>
		private void UnloadPage()
		{
			// UnsubScribe from event handlers
			mpPhotoDisplayControl.DisplayPaintCompleted -= new PhotoDisplayControl.DisplayPaintCompletedDelegate(mpPhotoDisplayControl_DisplayPaintCompleted);
			mpPhotoDisplayControl.PictureClick -= new PhotoDisplayControl.PictureClickDelegate(mpPhotoDisplayControl_PictureClick);
			mpPhotoDisplayControl.PictureDoubleClick -= new PhotoDisplayControl.PictureDoubleClickDelegate(mpPhotoDisplayControl_PictureDoubleClick);
			if (components != null) 
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Load and display the thresholded image
		/// </summary>
		/// <param name="ppPose">Pose representing the thresholded image</param>
		public unsafe void DisplayImage(cpe.pose_t *ppPose)
		{
			// Requests made while hidden are dropped; VisibleChanged shows the selected pose again
			// when the control comes into view.
			if(Visible)
			{
				// A null pose clears both the current and the pending pose, so the paint handler
				// stops drawing overlays, and then removes the image.
				if( ppPose == null) 
				{
					mpNextPoseMutex.WaitOne();
					mpPose = null;
					mpNextPose = null;
					mpNextPoseMutex.ReleaseMutex();

					mpPhotoDisplayControl.RemoveDisplayedImage();


				}
				else 
				{

					// Set the next image in the queue in case the worker is busy
					mpNextPoseMutex.WaitOne();
					mpNextPose= ppPose;
					mpNextPoseMutex.ReleaseMutex();

					BackgroundWorker lpLoadImageWorker = this.mpLoadImageWorker;
					if ( lpLoadImageWorker != null) 
					{
						if(!lpLoadImageWorker.IsBusy)
						{
							mpLoadImageWorker.RunWorkerAsync();
						}
					}

				}
			}
		}

		public void ZoomFit()
		{
			mpPhotoDisplayControl.SetZoomFit();
		}

		#region Event_Handlers


		private void ShowFeatureLabelMenuItem_OnClick(object sender, System.EventArgs e)
		{

			this.mDrawLabelOnFeature = !this.mDrawLabelOnFeature;
			((ToolStripMenuItem)sender).Checked = this.mDrawLabelOnFeature;

			// Invalidate(true) repaints the child controls too, which raises DisplayPaintCompleted
			// and redraws the labels.
			this.mpPhotoDisplayControl.Invalidate(true);

		}

		private void ShowCodedFeatureLabelMenuItem_OnClick(object sender, System.EventArgs e)
		{

			this.mDrawLabelOnCodedFeature = !this.mDrawLabelOnCodedFeature;
			((ToolStripMenuItem)sender).Checked = this.mDrawLabelOnCodedFeature;

			this.mpPhotoDisplayControl.Invalidate(true);

		}

		private unsafe void PhotoDisplayPhotogrammetry_VisibleChanged(object sender, System.EventArgs e)
		{
			// Update the display if we just came into view
			if(Visible)
			{
				if(mpPhotogrammetryManagerGui.IsPhotogrammetryStarted() && mpPhotogrammetryManagerGui.IsSessionValid())
				{
					// Display the selected pose
					if( PhotogrammetryNative.GetPoseController(mpPhotogrammetryManagerGui.GetPhotogrammetryManager())!= null)
					{
						DisplayImage(PhotogrammetryNative.GetSelectedPose(PhotogrammetryNative.GetPoseController(mpPhotogrammetryManagerGui.GetPhotogrammetryManager())));
					}
				}
			}
		}


		#endregion

		private unsafe void mpPhotoDisplayControl_DisplayPaintCompleted(Object sender, PaintEventArgs e, bool pUsingSubSampling)
		{

			if(mpPose != null && this.mpPhotogrammetryManagerGui.IsSessionValid())
			{

				// Subsampling scaling
				if(pUsingSubSampling)
				{
					// Scales overlay coordinates down to the subsampled image. With a ratio of 4,
					// the scale is 0.25.
					e.Graphics.ScaleTransform((float)(1.0/(float)mpPhotoDisplayControl.SubSamplingRatio), (float)(1.0/(float)mpPhotoDisplayControl.SubSamplingRatio)); 
				}

				cpe.database *lpDatabase;

				// Get the database
				lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();


				Graphics gr = e.Graphics;
				gr.SmoothingMode = SmoothingMode.AntiAlias;

				
				// Point size that scales with zoom factor
				// Empirically this font size scales well with zoom
				double lTempFontSize = this.Font.Size;
				// A new font is built on every paint with its size divided by zoom / 100. A base
				// size of 8 gives 4 at 200% zoom and 16 at 50%.
				mpTextFont = new Font(this.Font.FontFamily, (float)(lTempFontSize/(mpPhotoDisplayControl.GetZoomFactor()/100.0)));

				
				// Drawing order sets the layering: features first, then scale bars, then rods and
				// debug markup on top.
				DrawFeatures(lpDatabase, gr);
				DrawRedundantFeatures(lpDatabase, gr);

				this.DrawUncodedScaleBar(lpDatabase, gr);
                DrawScaleBarMeasurement(lpDatabase, gr);
				DrawCodedScaleBar(lpDatabase, gr);

				DrawTargetRods(lpDatabase, gr);
				DrawSecondaryTargetRods(lpDatabase, gr);
                DrawDebugMarkup(lpDatabase, gr);

				if( mpPose->mWarnFeatureCountMismatch != 0) 
				{
					// The transform is reset so the warning icon is placed in display pixels, one
					// icon height plus 10 pixels in from the bottom-right of DisplayBounds.
					gr.ResetTransform();

					if( !sErrorIconOffsetInitialized)
					{
						sErrorIconOffsetInitialized=true;

						sErrorIconOffset = System.Drawing.SystemIcons.Error.Height+10;
					
					}

					Rectangle lDisplayBounds = mpPhotoDisplayControl.DisplayBounds;
					gr.DrawIcon(System.Drawing.SystemIcons.Error, lDisplayBounds.Width-sErrorIconOffset, lDisplayBounds.Height-sErrorIconOffset);
                }
            }
		}


		#region WindowsUIDesigner
		private void InitializeComponent()
		{
			this.mpPhotoDisplayControl = new PhotoDisplay.PhotoDisplayControl();
			this.SuspendLayout();
			// 
			// mpPhotoDisplayControl
			// 
			this.mpPhotoDisplayControl.Brightness = 0F;
			this.mpPhotoDisplayControl.Contrast = 0F;
			this.mpPhotoDisplayControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpPhotoDisplayControl.Location = new System.Drawing.Point(0, 0);
			this.mpPhotoDisplayControl.Name = "mpPhotoDisplayControl";
			this.mpPhotoDisplayControl.ShowZoomValue = true;
			this.mpPhotoDisplayControl.Size = new System.Drawing.Size(150, 150);
			this.mpPhotoDisplayControl.TabIndex = 0;
			// 
			// PhotoDisplayPhotogrammetry
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpPhotoDisplayControl);
			this.Name = "PhotoDisplayPhotogrammetry";
			this.VisibleChanged += new System.EventHandler(this.PhotoDisplayPhotogrammetry_VisibleChanged);
			this.ResumeLayout(false);

		}
	    protected override void Dispose( bool disposing )
	    {
	        if( disposing ) {
	            try {
	                // UnloadPage runs inside try so base.Dispose still runs if unsubscribing or
	                // disposing components throws.
	                this.UnloadPage();
	            }
	            finally {
	                base.Dispose(disposing);
	            }
	        }
	        else {
	            base.Dispose(disposing);
	        }
	    }
        #endregion
    }
}
