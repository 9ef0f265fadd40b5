using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;

using Motion;

namespace TrackingGui
{
	public partial class TrackingPane
	{
		/// <summary>
		/// Starts with all three axes, both value scales shown and a visible range of 0 to 5.
		/// </summary>
		public TrackingPane()
		{
			mpHVisibleRange = new float[] { 0.0f, 5.0f };
			mpVRange = new float[] { 0.0f, 1.0f };
			mHGridStartValue = mpHVisibleRange[0];
			mHGridEndValue = mpHVisibleRange[1];
			mMode = ModelInformation.AxisType.Type.All;
			mShowHorizontalValue = true;
			mShowVerticalValue = true;
			mHTickLenght = 5.0f;
			mVTickLenght = 5.0f;

			mGraphXColor = Color.Red;
			mGraphYColor = Color.Green;
			mGraphZColor = Color.Blue;
			mBorderColor = Color.FromArgb(255, 93, 140, 201);
			mDisableBorderColor = Color.Gray;

			mpTXPath = new GraphicsPath();
			mpTYPath = new GraphicsPath();
			mpTZPath = new GraphicsPath();

			mpStringManager = new ResourceManager("TrackingGui.StringTable", Assembly.GetExecutingAssembly());

			InitializeComponent();
			ChangeDrawingRectangle();
		}

		/// <summary>
		/// Rebuilds the curve of each axis the mode shows (time against value) and the undetected
		/// time ranges. An invalid entry breaks the curve.
		/// </summary>
		unsafe private void InitializeGraphicPath()
		{
			if (mpTXPath == null)
				return;

			mpTXPath.Reset();
			mpTYPath.Reset();
			mpTZPath.Reset();

			if (mpUndectedTime == null)
				mpUndectedTime = NativeAllocator.NewTime();
			mpUndectedTime->Clear();

			if (mpPoints == null || mpTime == null)
				return;

			bool lX, lY, lZ;
			TrackingReference.GetCoordinateFromAxisType(mMode, out lX, out lY, out lZ);
			if (lX) AddAxisPath(mpTXPath, 0);
			if (lY) AddAxisPath(mpTYPath, 1);
			if (lZ) AddAxisPath(mpTZPath, 2);

			// Undetected entries are kept as [start, end] time pairs.
			int lCount = GetPointCount();
			int lFirstUndetected = -1;
			for (int i = 0; i <= lCount; i++)
			{
				bool lDetected = (i == lCount) || mpDetected == null || mpDetected->Get(i) != 0;
				if (!lDetected && lFirstUndetected < 0)
					lFirstUndetected = i;
				else if (lDetected && lFirstUndetected >= 0)
				{
					mpUndectedTime->Add(mpTime->Get(lFirstUndetected));
					mpUndectedTime->Add(mpTime->Get(i - 1));
					lFirstUndetected = -1;
				}
			}
		}

		unsafe private int GetPointCount()
		{
			return Math.Min(mpPoints->mLength, mpTime->mLength);
		}

		unsafe private bool IsValidPoint(int pIndex)
		{
			return mpValid == null || mpValid->Get(pIndex) != 0;
		}

		unsafe private void AddAxisPath(GraphicsPath ppPath, int pAxis)
		{
			bool lInFigure = false;
			PointF lLast = PointF.Empty;
			int lCount = GetPointCount();
			for (int i = 0; i < lCount; i++)
			{
				if (!IsValidPoint(i))
				{
					lInFigure = false;
					continue;
				}
				PointF lPoint = new PointF((float)mpTime->Get(i), mpPoints->Get(i, pAxis));
				if (!lInFigure)
					ppPath.StartFigure();
				ppPath.AddLine(lInFigure ? lLast : lPoint, lPoint);
				lLast = lPoint;
				lInFigure = true;
			}
		}

		/// <summary>
		/// Sets the vertical range to the values of the shown axes inside the visible time range
		/// (with a 5% margin) and the scaling ratios the axes and the labels use.
		/// </summary>
		unsafe private void UpdateDataBeforeRendering()
		{
			if (mpPoints != null && mpTime != null)
			{
				bool lX, lY, lZ;
				TrackingReference.GetCoordinateFromAxisType(mMode, out lX, out lY, out lZ);
				bool[] lpShown = { lX, lY, lZ };
				float lMinimum = float.MaxValue;
				float lMaximum = float.MinValue;
				int lCount = GetPointCount();
				for (int i = 0; i < lCount; i++)
				{
					float lTime = (float)mpTime->Get(i);
					if (!IsValidPoint(i) || lTime < mpHVisibleRange[0] || lTime > mpHVisibleRange[1])
						continue;
					for (int lAxis = 0; lAxis < 3; lAxis++)
					{
						if (lpShown[lAxis])
						{
							lMinimum = Math.Min(lMinimum, mpPoints->Get(i, lAxis));
							lMaximum = Math.Max(lMaximum, mpPoints->Get(i, lAxis));
						}
					}
				}
				if (lMinimum <= lMaximum)
				{
					float lMargin = (lMaximum - lMinimum) * 0.05f;
					if (lMargin == 0.0f)
						lMargin = 1.0f;
					mpVRange[0] = lMinimum - lMargin;
					mpVRange[1] = lMaximum + lMargin;
				}
			}

			if (mpHVisibleRange[1] != mpHVisibleRange[0])
				mHScaleRatio = Math.Abs((mGraphicRectangle.Width - 1) / (mpHVisibleRange[1] - mpHVisibleRange[0]));
			if (mpVRange[1] != mpVRange[0])
				mVScaleRatio = -Math.Abs((mGraphicRectangle.Height - 1) / (mpVRange[1] - mpVRange[0]));
		}

		/// <summary>
		/// Shades the time ranges where the object was not detected.
		/// </summary>
		unsafe private void DrawUndetectedBox(Graphics ppGraphics)
		{
			if (mShowHorizontalValueOnly || mpPoints == null || mpUndectedTime == null || mpUndectedTime->mLength == 0)
				return;

			ScaleTransformGraphics(ppGraphics);
			using (Brush lpBrush = new SolidBrush(Color.FromArgb(255, 230, 230)))
			{
				for (int i = 0; i + 1 < mpUndectedTime->mLength; i += 2)
				{
					float lStart = (float)mpUndectedTime->Get(i);
					float lEnd = (float)mpUndectedTime->Get(i + 1);
					// a single undetected entry still gets one pixel
					float lWidth = Math.Max(lEnd - lStart, 1.0f / mHScaleRatio);
					ppGraphics.FillRectangle(lpBrush, lStart, mpVRange[0], lWidth, mpVRange[1] - mpVRange[0]);
				}
			}
			ppGraphics.ResetTransform();
			ppGraphics.ResetClip();
		}

		// Draws the path through the transform in pixels, so that the pen keeps its width.
		private static void DrawPathInPixels(Graphics ppGraphics, Pen ppPen, GraphicsPath ppPath, Matrix ppTransform)
		{
			using (GraphicsPath lpPath = (GraphicsPath)ppPath.Clone())
			{
				lpPath.Transform(ppTransform);
				ppGraphics.DrawPath(ppPen, lpPath);
			}
		}

		/// <summary>
		/// Writes the values beside the horizontal grid lines (every 25 pixels from the bottom).
		/// </summary>
		private void DrawVerticalAxisValue(Graphics ppGraphics, Color pColor)
		{
			if (mShowHorizontalValueOnly || !mShowVerticalValue || mVScaleRatio == 0.0f)
				return;

			ppGraphics.ResetTransform();
			using (Brush lpBrush = new SolidBrush(pColor))
			{
				for (int i = mGraphicRectangle.Height - 1; i >= 0; i -= 25)
				{
					float lValue = (float)(i - (mGraphicRectangle.Height - 1)) / mVScaleRatio + mpVRange[0];
					String lpText = lValue.ToString("0.0");
					SizeF lTextSize = ppGraphics.MeasureString(lpText, this.Font);
					float lY = Math.Max(0.0f, Math.Min(i + mGraphicRectangle.Y - lTextSize.Height / 2, mVerticalRectangle.Bottom - lTextSize.Height));
					ppGraphics.DrawString(lpText, this.Font, lpBrush, mVerticalRectangle.Right - lTextSize.Width - 2, lY);
				}
			}
		}
	}
}
