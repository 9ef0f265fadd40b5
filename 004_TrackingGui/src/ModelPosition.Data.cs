using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TrackingGui
{
	partial class ModelPosition
	{
		// true once a time has been read (mLastTime is then valid)
		bool mLastTimeValid = false;

		/// <summary>
		/// Reads the times after the last one read: the position of the model (or feature) and
		/// whether it was seen; an unseen time keeps a zero position. The bounds cover the seen
		/// positions.
		/// </summary>
		unsafe private void FillData(TrackingSequence ppSequence)
		{
			float* lpPosition = stackalloc float[3];
			float* lpRotation = stackalloc float[3];
			int lCount = ppSequence.GetTimeCount();
			for (int i = 0; i < lCount; i++)
			{
				uint lTime = ppSequence.GetTime(i);
				if (mLastTimeValid && lTime <= mLastTime)
					continue;

				bool lVisible;
				lpPosition[0] = lpPosition[1] = lpPosition[2] = 0.0f;
				if (mFeatureIndex < 0)
					lVisible = ppSequence.GetModelPose(mModelIndex, i, lpPosition, lpRotation) && ppSequence.IsModelDetected(mModelIndex, i);
				else
					lVisible = ppSequence.GetFeaturePosition(mModelIndex, i, mFeatureIndex, mIsCoded, lpPosition);

				mpPosition.AddFeatureData(lTime, lpPosition[0], lpPosition[1], lpPosition[2]);
				mpTimeValid.AddVisibilityData(lVisible);
				mLastTime = lTime;
				mLastTimeValid = true;
			}

			mMinMaxValid = false;
			for (int i = 0; i < mpPosition.Count; i++)
			{
				if (!mpTimeValid.IsVisible(i))
					continue;
				float lX = mpPosition.GetPosition(i, 0);
				float lY = mpPosition.GetPosition(i, 1);
				float lZ = mpPosition.GetPosition(i, 2);
				if (!mMinMaxValid)
				{
					mMinimumX = mMaximumX = lX;
					mMinimumY = mMaximumY = lY;
					mMinimumZ = mMaximumZ = lZ;
					mMinMaxValid = true;
				}
				mMinimumX = Math.Min(mMinimumX, lX); mMaximumX = Math.Max(mMaximumX, lX);
				mMinimumY = Math.Min(mMinimumY, lY); mMaximumY = Math.Max(mMaximumY, lY);
				mMinimumZ = Math.Min(mMinimumZ, lZ); mMaximumZ = Math.Max(mMaximumZ, lZ);
			}
		}

		/// <summary>
		/// Draws the seen positions as a line in the model's colour on the axes pHorizontalAxis and
		/// pVerticalAxis (0 X, 1 Y, 2 Z) through the world transform already set (in pixels, so
		/// that the pen keeps its width), and marks the entry at pSelectedIndex with a square of
		/// pMarkerSize pixels.
		/// </summary>
		public void Draw(Graphics ppGraphics, int pHorizontalAxis, int pVerticalAxis, int pSelectedIndex, float pMarkerSize)
		{
			Color lColor = TrackingUtilities.GetTrackingModelColor((uint)mModelIndex);
			Matrix lpTransform = ppGraphics.Transform;
			ppGraphics.ResetTransform();
			PointF[] lpPoint = new PointF[1];
			using (Pen lpPen = new Pen(lColor, 1.0f))
			{
				bool lLastVisible = false;
				PointF lLast = PointF.Empty;
				for (int i = 0; i < mpPosition.Count; i++)
				{
					if (!mpTimeValid.IsVisible(i))
					{
						lLastVisible = false;
						continue;
					}
					lpPoint[0] = new PointF(mpPosition.GetPosition(i, pHorizontalAxis), mpPosition.GetPosition(i, pVerticalAxis));
					lpTransform.TransformPoints(lpPoint);
					if (lLastVisible)
						ppGraphics.DrawLine(lpPen, lLast, lpPoint[0]);
					if (i == pSelectedIndex)
					{
						using (Brush lpBrush = new SolidBrush(lColor))
							ppGraphics.FillRectangle(lpBrush, lpPoint[0].X - pMarkerSize / 2, lpPoint[0].Y - pMarkerSize / 2, pMarkerSize, pMarkerSize);
					}
					lLast = lpPoint[0];
					lLastVisible = true;
				}
			}
			ppGraphics.Transform = lpTransform;
		}
	}
}
