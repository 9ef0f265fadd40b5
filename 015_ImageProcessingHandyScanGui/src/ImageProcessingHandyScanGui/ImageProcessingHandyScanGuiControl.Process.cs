using System;
using System.Drawing;
using System.Windows.Forms;
using ImageDisplay;

namespace ImageProcessingHandyScanGui
{
	public partial class ImageProcessingHandyScanGuiControl
	{
		/// <summary>
		/// Builds the controls, the pens and brushes of the overlays and the native objects that
		/// receive each camera's results (released in Dispose).
		/// </summary>
		public unsafe ImageProcessingHandyScanGuiControl()
		{
			InitializeComponent();

			mpPenCurve2d = new Pen(Color.Lime, 0);
			mpPenSet2d = new Pen(Color.Red, 0);
			mpPenHighlight = new Pen(Color.Yellow, 0);
			mpPenActive = new Pen(Color.Green, 0);
			mpPenInactive = new Pen(Color.Blue, 0);
			mpSolidBrushSet2d = new SolidBrush(Color.Red);
			mpSolidBrushHighlight = new SolidBrush(Color.Yellow);

			mpCurve1 = NonreflectiveCurve.Construct((NonreflectiveCurve*)NativeHeap.New((uint)sizeof(NonreflectiveCurve)));
			mpSet1 = ReflectiveSet.Construct((ReflectiveSet*)NativeHeap.New((uint)sizeof(ReflectiveSet)));
			mpEdges1 = ReflectiveSetDetector.Construct((ReflectiveSetDetector*)NativeHeap.New((uint)sizeof(ReflectiveSetDetector)));
			mpEllipses1 = ReflectiveSetEllipseFitter.Construct((ReflectiveSetEllipseFitter*)NativeHeap.New((uint)sizeof(ReflectiveSetEllipseFitter)));
			mpCurve2 = NonreflectiveCurve.Construct((NonreflectiveCurve*)NativeHeap.New((uint)sizeof(NonreflectiveCurve)));
			mpSet2 = ReflectiveSet.Construct((ReflectiveSet*)NativeHeap.New((uint)sizeof(ReflectiveSet)));
			mpEdges2 = ReflectiveSetDetector.Construct((ReflectiveSetDetector*)NativeHeap.New((uint)sizeof(ReflectiveSetDetector)));
			mpEllipses2 = ReflectiveSetEllipseFitter.Construct((ReflectiveSetEllipseFitter*)NativeHeap.New((uint)sizeof(ReflectiveSetEllipseFitter)));
		}

		/// <summary>
		/// Copies the controls into the attached process's parameters. A thickness or diameter
		/// that is not a number leaves the process's value as it is.
		/// </summary>
		unsafe public void UpdateParameters()
		{
			if (mpProcess == null) return;

			double value;
			mpProcess->detectionParameters.detectionThreshold = Convert.ToUInt32(mpDetectionThresholdUpDown.Value);
			if (double.TryParse(mpCurveThicknessTextBox.Text, out value)) mpProcess->curveSurfaceWidth = value;
			if (double.TryParse(mpPointDiameterTextBox.Text, out value)) mpProcess->detectionParameters.pointDiameter = value;

			mpProcess->activeRegion = (ImageProcessingHandyScan.ActiveZoneType.Type)mpActiveRegionComboBox.SelectedIndex;
			mpProcess->activeRegionLeft = Convert.ToUInt32(mpActiveLeftUpDown.Value);
			mpProcess->activeRegionRight = Convert.ToUInt32(mpActiveRightUpDown.Value);
			mpProcess->inactiveRegion = (ImageProcessingHandyScan.InactiveZoneType.Type)mpInactiveRegionComboBox.SelectedIndex;
			mpProcess->inactiveRegionTop = Convert.ToUInt32(mpInactiveTopUpDown.Value);
			mpProcess->inactiveRegionBottom = Convert.ToUInt32(mpInactiveBottomUpDown.Value);

			mpProcess->saveSequence = mpSaveSequenceCheckBox.Checked;
			mpProcess->fileEmulationMode = mpFileEmulationCheckBox.Checked;
			mpProcess->sourceFilename = mpImageProcessingPathTextBox.Text;
		}

		/// <summary>
		/// Empties the results shown: status values, point lists and the overlays (the images stay
		/// until the next results).
		/// </summary>
		unsafe public void ResetResults()
		{
			mpDataTagTextBox.Text = "";
			mpElapsedTimeTextBox.Text = "";

			mpCurve1->mCount = 0;
			mpSet1->mCount = 0;
			mpEdges1->mCount = 0;
			mpEllipses1->mCount = 0;
			mpCurve2->mCount = 0;
			mpSet2->mCount = 0;
			mpEdges2->mCount = 0;
			mpEllipses2->mCount = 0;
			UpdatePointLists();

			mpCamera1ImageDisplay.RefreshDisplay();
			mpCamera2ImageDisplay.RefreshDisplay();
		}

		/// <summary>
		/// Takes the process's last results: data tag and time, each camera's laser curve, target
		/// set, edges and ellipses, then the point lists and the images with their overlays.
		/// </summary>
		unsafe public void UpdateResults()
		{
			if (mpProcess == null) return;

			mpDataTagTextBox.Text = mpProcess->dataTag.ToString();
			mpElapsedTimeTextBox.Text = mpProcess->elapsedTime.ToString("0.00");

			bool resized = (mImageWidth != mpProcess->imageWidth || mImageHeight != mpProcess->imageHeight);
			mImageWidth = mpProcess->imageWidth;
			mImageHeight = mpProcess->imageHeight;
			mImageOffsetX = mpProcess->imageOffsetX;
			mImageOffsetY = mpProcess->imageOffsetY;

			mpProcess->GetCurve(0, mpCurve1);
			mpProcess->GetSet(0, mpSet1);
			mpProcess->GetEdges(0, mpEdges1);
			mpProcess->GetEllipses(0, mpEllipses1);
			mpProcess->GetCurve(1, mpCurve2);
			mpProcess->GetSet(1, mpSet2);
			mpProcess->GetEdges(1, mpEdges2);
			mpProcess->GetEllipses(1, mpEllipses2);
			UpdatePointLists();

			UpdateImageDisplays();
			// a new image size is shown whole
			if (resized)
			{
				mpCamera1ImageDisplay.SetZoomFit(false);
				mpCamera2ImageDisplay.SetZoomFit(false);
			}
		}

		unsafe private void UpdatePointLists()
		{
			UpdatePointList(mpCurve1ListView, mpPointsCurve1TextBox, (p*)mpCurve1->mpPoints, mpCurve1->mCount);
			UpdatePointList(mpSet1ListView, mpPointsSet1TextBox, (p*)mpSet1->mpPoints, mpSet1->mCount);
			UpdatePointList(mpCurve2ListView, mpPointsCurve2TextBox, (p*)mpCurve2->mpPoints, mpCurve2->mCount);
			UpdatePointList(mpSet2ListView, mpPointsSet2TextBox, (p*)mpSet2->mpPoints, mpSet2->mCount);
		}

		// One row per point: index, x and y
		unsafe private void UpdatePointList(ListView ppListView, TextBox ppCountTextBox, p* ppPoints, uint pCount)
		{
			ppCountTextBox.Text = pCount.ToString();
			ppListView.BeginUpdate();
			ppListView.Items.Clear();
			for (uint i = 0; i < pCount; i++)
			{
				ppListView.Items.Add(new ListViewItem(new string[] { i.ToString(), ppPoints[i].x.ToString("0.00"), ppPoints[i].y.ToString("0.00") }));
			}
			ppListView.EndUpdate();
		}

		/// <summary>
		/// Shows each camera's last image, or its filtered image when Filtered is checked.
		/// </summary>
		unsafe private void UpdateImageDisplays()
		{
			if (mpProcess == null || mImageWidth <= 0 || mImageHeight <= 0) return;

			UpdateImageDisplay(mpCamera1ImageDisplay, mpProcess->GetImage(0, mpFilteredCheckBox.Checked));
			UpdateImageDisplay(mpCamera2ImageDisplay, mpProcess->GetImage(1, mpFilteredCheckBox.Checked));
		}

		unsafe private void UpdateImageDisplay(ImageDisplayControl ppDisplay, byte[] pImage)
		{
			fixed (byte* lpPixels = pImage)
			{
				ppDisplay.RefreshDisplay(lpPixels, mImageWidth, mImageHeight);
			}
		}

		unsafe private void mpCamera1ImageDisplay_DisplayPaint(object sender, PaintEventArgs e)
		{
			DrawResults(e.Graphics, mpCamera1ImageDisplay, mpCurve1, mpSet1, mpEdges1, mpEllipses1, mCurve1Selection, mSet1Selection);
		}

		unsafe private void mpCamera2ImageDisplay_DisplayPaint(object sender, PaintEventArgs e)
		{
			DrawResults(e.Graphics, mpCamera2ImageDisplay, mpCurve2, mpSet2, mpEdges2, mpEllipses2, mCurve2Selection, mSet2Selection);
		}

		/// <summary>
		/// Draws over a camera image (the display has set its scale; the offsets are subtracted
		/// here): the active region's left and right bounds (unless it is inactive), the inactive
		/// region's top and bottom bounds, the targets' edge pixels, ellipses and centres, the
		/// laser curve's points, and the points selected in the lists.
		/// </summary>
		unsafe private void DrawResults(Graphics ppGraphics, ImageDisplayControl ppDisplay, NonreflectiveCurve* ppCurve, ReflectiveSet* ppSet,
			ReflectiveSetDetector* ppEdges, ReflectiveSetEllipseFitter* ppEllipses, int pCurveSelection, int pSetSelection)
		{
			int offsetX = mImageOffsetX + (int)ppDisplay.GetDisplayOffsetX();
			int offsetY = mImageOffsetY + (int)ppDisplay.GetDisplayOffsetY();

			if (mpActiveRegionComboBox.SelectedIndex != 1)
			{
				float left = (float)mpActiveLeftUpDown.Value - offsetX - 0.5f;
				float right = (float)mpActiveRightUpDown.Value - offsetX - 0.5f;
				ppGraphics.DrawLine(mpPenActive, left, -offsetY, left, mImageHeight - offsetY);
				ppGraphics.DrawLine(mpPenActive, right, -offsetY, right, mImageHeight - offsetY);
			}
			float top = (float)mpInactiveTopUpDown.Value - offsetY - 0.5f;
			float bottom = (float)mpInactiveBottomUpDown.Value - offsetY - 0.5f;
			ppGraphics.DrawLine(mpPenInactive, -offsetX, top, mImageWidth - offsetX, top);
			ppGraphics.DrawLine(mpPenInactive, -offsetX, bottom, mImageWidth - offsetX, bottom);

			p* edges = (p*)ppEdges->mpPoints;
			for (uint i = 0; i < ppEdges->mCount; i++)
			{
				ImageProcessingHandyScanGuiControlHelper.DrawSet2dPointFill(ppGraphics, &edges[i], offsetX, offsetY, mpSolidBrushSet2d);
			}
			for (uint i = 0; i < ppEllipses->mCount; i++)
			{
				ImageProcessingHandyScanGuiControlHelper.DrawEllipse(ppGraphics, &ppEllipses->mpEllipses[i], offsetX, offsetY, mpPenSet2d);
			}
			p* set = (p*)ppSet->mpPoints;
			for (uint i = 0; i < ppSet->mCount; i++)
			{
				ImageProcessingHandyScanGuiControlHelper.DrawSet2dPoint(ppGraphics, &set[i], offsetX, offsetY, (i == pSetSelection) ? mpPenHighlight : mpPenSet2d);
			}
			p* curve = (p*)ppCurve->mpPoints;
			for (uint i = 0; i < ppCurve->mCount; i++)
			{
				ImageProcessingHandyScanGuiControlHelper.DrawCurve2dPoint(ppGraphics, &curve[i], offsetX, offsetY, mpPenCurve2d);
			}
			if (pCurveSelection < ppCurve->mCount)
			{
				ImageProcessingHandyScanGuiControlHelper.FillEllipse(ppGraphics, &curve[pCurveSelection], offsetX, offsetY, mpSolidBrushHighlight);
			}
		}
	}
}
