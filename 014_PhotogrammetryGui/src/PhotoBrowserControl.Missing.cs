using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
	/// <summary>
	/// The members of the photo browser that the part calls and its files did not hold: filling it
	/// from the session, the thumbnail worker and its overlays, and deleting photos.
	/// </summary>
	public partial class PhotoBrowserControl
	{
		/// <summary>
		/// One item per photo of the session, keyed by pose id; photos already listed keep their
		/// item. New photos are queued for the thumbnail worker. Calls from other threads collapse
		/// into one queued call, like FeaturesTable.Populate.
		/// </summary>
		public unsafe void PopulateBrowserWithPhotogrammetry()
		{
			if (InvokeRequired)
			{
				if (!mPopulateRequested)
				{
					mPopulateRequested = true;
					BeginInvoke(new MethodInvoker(PopulateBrowserWithPhotogrammetry));
				}
				return;
			}
			mPopulateRequested = false;
			if (!mpPhotogrammetryManagerGui.IsSessionValid())
			{
				return;
			}

			cpe.database* lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();
			cpe.pose_t* lpPose;
			mpImageListView.BeginUpdate();
			for (int i = 0; (lpPose = cpe.database_get_pose(lpDatabase, i)) != null; i++)
			{
				string lKey = lpPose->mId.ToString();
				if (!mpImageListView.Items.ContainsKey(lKey))
				{
					ListViewItem lpItem = new ListViewItem(lKey, lKey);
					lpItem.Name = lKey;
					lpItem.Tag = new ListViewItemTag(lpPose);
					mpImageListView.Items.Add(lpItem);

					mpPoseIdThatNeedThumbnailMutex.WaitOne();
					mpPoseIdThatNeedThumbnail.Add(lpPose->mId);
					mpPoseIdThatNeedThumbnailMutex.ReleaseMutex();
				}
			}
			mpImageListView.EndUpdate();

			SelectImage(PhotogrammetryNative.GetSelectedPose(PhotogrammetryNative.GetPoseController(mpPhotogrammetryManagerGui.GetPhotogrammetryManager())));
			// The worker hands its thumbnails to the UI thread through the control's handle.
			if (IsHandleCreated)
			{
				RestartThumbnailWorker();
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RestartThumbnailWorker();
		}

		/// <summary>
		/// Photos that see the selected entities get a light blue background.
		/// </summary>
		public unsafe void SelectEntity()
		{
			if (InvokeRequired)
			{
				if (!mSelectEntityRequested)
				{
					mSelectEntityRequested = true;
					BeginInvoke(new MethodInvoker(SelectEntity));
				}
				return;
			}
			mSelectEntityRequested = false;
			mpPoseObservingSelectedEntityList.Clear();
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				cpe.database* lpDatabase = mpPhotogrammetryManagerGui.GetDatabase();
				cpe.selection_t* lpSelection = NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager());
				for (cpe.entity_t* lpEntity = NativeMethods.GetFirstSelectedEntity(lpSelection); lpEntity != null; lpEntity = NativeMethods.GetNextSelectedEntity(lpSelection))
				{
					foreach (ListViewItem lpItem in mpImageListView.Items)
					{
						cpe.pose_t* lpPose = ((ListViewItemTag)lpItem.Tag).mpPose;
						PointF lPoint;
						if (!mpPoseObservingSelectedEntityList.Contains(lpPose->mId) && FeatureOverlay.FindObservation(lpDatabase, lpPose, lpEntity->id, out lPoint))
						{
							mpPoseObservingSelectedEntityList.Add(lpPose->mId);
						}
					}
				}
			}
			mpImageListView.Invalidate();
		}

		/// <summary>
		/// Removes several poses: the ids run until cpg.ENTITY_INVALID_ID.
		/// </summary>
		public unsafe void RemovePose(cpe.id_t* prPoseId)
		{
			for (cpe.id_t* lpId = prPoseId; lpId->value != cpg.ENTITY_INVALID_ID; lpId++)
			{
				RemovePose((int)lpId->value);
			}
		}

		/// <summary>
		/// Loads the queued photos' thumbnails, first in first out, until the queue is empty. The
		/// thumbnail height is fixed; the first photo sets the width and the scale used by the overlays.
		/// </summary>
		private unsafe void mpThumbnailWorker_LoadImages_DoWork(object sender, DoWorkEventArgs e)
		{
			while (true)
			{
				int lPoseId;
				mpPoseIdThatNeedThumbnailMutex.WaitOne();
				if (mpPoseIdThatNeedThumbnail.Count == 0)
				{
					mpPoseIdThatNeedThumbnailMutex.ReleaseMutex();
					return;
				}
				lPoseId = (int)mpPoseIdThatNeedThumbnail[0];
				mpPoseIdThatNeedThumbnail.RemoveAt(0);
				mpPoseIdThatNeedThumbnailMutex.ReleaseMutex();

				if (Disposing || IsDisposed || !mpPhotogrammetryManagerGui.IsSessionValid())
				{
					return;
				}
				cpe.pose_t* lpPose = cpe.database_find_pose(mpPhotogrammetryManagerGui.GetDatabase(), lPoseId);
				if (lpPose == null || lpPose->image == null)
				{
					continue;
				}

				if (!mThumbnailWidthValid)
				{
					mThumbnailScale = (float)mThumbnailHeight / lpPose->image_height;
					mThumbnailWidth = Math.Max(1, Math.Min(256, (int)(lpPose->image_width * mThumbnailScale)));
					mThumbnailWidthValid = true;
					Invoke(new MethodInvoker(delegate { mpImageList.ImageSize = new Size(mThumbnailWidth, mThumbnailHeight); }));
				}

				Bitmap lpImage = new Bitmap(lpPose->image_width, lpPose->image_height, PixelFormat.Format8bppIndexed);
				BitmapData lpData = lpImage.LockBits(new Rectangle(0, 0, lpImage.Width, lpImage.Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
				for (int lRow = 0; lRow < lpImage.Height; lRow++)
				{
					Buffer.MemoryCopy(lpPose->image + (long)lRow * lpImage.Width, (byte*)lpData.Scan0 + (long)lRow * lpData.Stride, lpData.Stride, lpImage.Width);
				}
				lpImage.UnlockBits(lpData);
				lpImage.Palette = mpGrayScalePalette;

				Bitmap lpThumbnail = new Bitmap(lpImage, mThumbnailWidth, mThumbnailHeight);
				lpImage.Dispose();
				AddThumbnail(lPoseId, lpThumbnail);
			}
		}

		private unsafe void DrawThumbnailFeatures(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics)
		{
			FeatureOverlay.DrawFeatures(ppDatabase, ppPose, ppGraphics, 3 / mThumbnailScale, null, null);
		}

		private unsafe void DrawThumbnailRedundantFeatures(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics)
		{
			FeatureOverlay.DrawRedundantFeatures(ppDatabase, ppPose, ppGraphics, 3 / mThumbnailScale);
		}

		private unsafe void DrawThumbnailScaleBars(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics)
		{
			FeatureOverlay.DrawScaleBars(ppDatabase, ppPose, ppGraphics, true, 1 / mThumbnailScale, null);
			FeatureOverlay.DrawScaleBars(ppDatabase, ppPose, ppGraphics, false, 1 / mThumbnailScale, null);
		}

		/// <summary>
		/// Delete removes the selected photos, as the context menu does, and only when it would be
		/// offered (a session, no acquisition running).
		/// </summary>
		private void mpImageListView_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && mpPhotogrammetryManagerGui.IsSessionValid() && !mpPhotogrammetryManagerGui.IsPhotogrammetryAcquisitionStarted())
			{
				if (mpImageListView.SelectedItems.Count > 1)
				{
					mpDeleteSelectedToolStripMenuItem_Click(sender, e);
				}
				else
				{
					mpDeleteToolStripMenuItem_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// Hands every selected photo's id to the manager at once, ended by cpg.ENTITY_INVALID_ID.
		/// </summary>
		private unsafe void mpDeleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (mpPhotogrammetryManagerGui.IsSessionValid() && mpImageListView.SelectedItems.Count > 0)
			{
				cpe.id_t* lpIds = stackalloc cpe.id_t[mpImageListView.SelectedItems.Count + 1];
				int lIndex = 0;
				foreach (ListViewItem lpItem in mpImageListView.SelectedItems)
				{
					lpIds[lIndex++].value = (uint)((ListViewItemTag)lpItem.Tag).mpPose->mId;
				}
				lpIds[lIndex].value = cpg.ENTITY_INVALID_ID;
				mpPhotogrammetryManagerGui.DeletePose(lpIds);
				mpImageListView.SelectedItems.Clear();
			}
		}
	}
}
