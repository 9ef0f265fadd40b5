using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
	/// <summary>
	/// The members of the photo display that the part calls and its files did not hold: the image
	/// loading worker, the clicks on the photo and the overlays drawn after each paint.
	/// </summary>
	public partial class PhotoDisplayPhotogrammetry
	{
		// Radius, in image pixels, of a drawn target and of the click tolerance around it.
		private const float sFeatureRadius = 6.0f;

		/// <summary>
		/// Takes the pending pose until none is left and shows its image on the UI thread; the
		/// pose shown is kept in mpPose for the overlays.
		/// </summary>
		private unsafe void mpLoadImageWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			while (true)
			{
				mpNextPoseMutex.WaitOne();
				cpe.pose_t* lpPose = mpNextPose;
				mpNextPose = null;
				mpNextPoseMutex.ReleaseMutex();

				if (lpPose == null || IsDisposed)
				{
					return;
				}
				Invoke(new MethodInvoker(delegate { ShowPose(lpPose); }));
			}
		}

		private unsafe void ShowPose(cpe.pose_t* ppPose)
		{
			mpPose = ppPose;
			if (ppPose->image != null)
			{
				mpPhotoDisplayControl.DisplayImage(ppPose->image, ppPose->image_width, ppPose->image_height, ppPose->mId.ToString());
			}
			else
			{
				mpPhotoDisplayControl.RemoveDisplayedImage();
			}
		}

		/// <summary>
		/// A left click on a target of the photo selects it alone.
		/// </summary>
		private unsafe void mpPhotoDisplayControl_PictureClick(int pX, int pY, MouseButtons pButtons)
		{
			SelectEntityAt(pX, pY, pButtons, false);
		}

		/// <summary>
		/// A double click also asks the viewer to centre on it, as in the features table.
		/// </summary>
		private unsafe void mpPhotoDisplayControl_PictureDoubleClick(int pX, int pY, MouseButtons pButtons)
		{
			SelectEntityAt(pX, pY, pButtons, true);
		}

		private unsafe void SelectEntityAt(int pX, int pY, MouseButtons pButtons, bool pCenter)
		{
			if (pButtons == MouseButtons.Left && mpPose != null && mpPhotogrammetryManagerGui.IsSessionValid())
			{
				cpe.entity_t* lpEntity = FeatureOverlay.FindEntityAt(mpPhotogrammetryManagerGui.GetDatabase(), mpPose, pX, pY, 2 * sFeatureRadius);
				if (lpEntity != null)
				{
					NativeMethods.SelectEntity(NativeMethods.GetSelection(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()), lpEntity, pCenter);
				}
			}
		}

		private unsafe void DrawFeatures(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			FeatureOverlay.DrawFeatures(ppDatabase, mpPose, ppGraphics, sFeatureRadius,
				mDrawLabelOnCodedFeature ? mpTextFont : null, mDrawLabelOnFeature ? mpTextFont : null);
		}

		private unsafe void DrawRedundantFeatures(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			FeatureOverlay.DrawRedundantFeatures(ppDatabase, mpPose, ppGraphics, sFeatureRadius);
		}

		private unsafe void DrawUncodedScaleBar(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			FeatureOverlay.DrawScaleBars(ppDatabase, mpPose, ppGraphics, false, 2, null);
		}

		private unsafe void DrawCodedScaleBar(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			FeatureOverlay.DrawScaleBars(ppDatabase, mpPose, ppGraphics, true, 2, null);
		}

		/// <summary>
		/// The nominal length of each scale bar the photo sees, at the bar's middle.
		/// </summary>
		private unsafe void DrawScaleBarMeasurement(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			FeatureOverlay.DrawScaleBars(ppDatabase, mpPose, ppGraphics, true, 2, mpTextFont);
			FeatureOverlay.DrawScaleBars(ppDatabase, mpPose, ppGraphics, false, 2, mpTextFont);
		}

		/// <summary>
		/// The dots of a coded target's bars are not in the engine stand-in's observations (only
		/// target centres are), so there is nothing to draw.
		/// </summary>
		private unsafe void DrawTargetRods(cpe.database* ppDatabase, Graphics ppGraphics)
		{
		}

		private unsafe void DrawSecondaryTargetRods(cpe.database* ppDatabase, Graphics ppGraphics)
		{
		}

		/// <summary>
		/// In diagnostic mode, each observation's image coordinates beside it.
		/// </summary>
		private unsafe void DrawDebugMarkup(cpe.database* ppDatabase, Graphics ppGraphics)
		{
			if (!mpPhotogrammetryManagerGui.GetConfiguration()->diagnostic)
			{
				return;
			}
			float lX, lY;
			int lCount = cpe.pose_get_observation_count(ppDatabase, mpPose);
			for (int i = 0; i < lCount; i++)
			{
				if (cpe.pose_get_observation(ppDatabase, mpPose, i, &lX, &lY) != null)
				{
					ppGraphics.DrawString(lX.ToString("0.0") + ", " + lY.ToString("0.0"), mpTextFont, Brushes.Magenta, lX + sFeatureRadius, lY - 2 * sFeatureRadius);
				}
			}
		}
	}
}
