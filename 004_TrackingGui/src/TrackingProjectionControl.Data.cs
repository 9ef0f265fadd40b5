using System;
using System.Drawing;

namespace TrackingGui
{
	// room kept for the axis values: mIHoriz pixels left of a projection, mIVert below it
	static class GraphMargins
	{
		internal const int mIHoriz = 50;
		internal const int mIVert = 15;
	}

	public partial class TrackingProjectionControl
	{
		/// <summary>
		/// Adds a model (pFeatureIndex -1) or a feature of the sequence to the projections.
		/// </summary>
		public unsafe void AddNewObject(TrackingSequence* ppSequence, int pModelIndex, int pFeatureIndex, bool pIsCoded)
		{
			mpModelPositionArray.Add(new ModelPosition(*ppSequence, pModelIndex, pFeatureIndex, pIsCoded));
			UpdateMinimumMaximum();
			Invalidate();
		}

		public void RemoveAllObject()
		{
			foreach (ModelPosition lpModelPosition in mpModelPositionArray)
				lpModelPosition.Dispose();
			mpModelPositionArray.Clear();
			UpdateMinimumMaximum();
			Invalidate();
		}

		/// <summary>
		/// Reads the times the sequence recorded since the last update.
		/// </summary>
		public unsafe void UpdateObjectData(TrackingSequence* ppSequence)
		{
			if (ppSequence == null)
				return;
			foreach (ModelPosition lpModelPosition in mpModelPositionArray)
				lpModelPosition.UpdateSequence(*ppSequence);
			UpdateMinimumMaximum();
			Invalidate();
		}

		/// <summary>
		/// Bounds of all objects, widened by 5% of the largest range (1 when every object stays
		/// at one point) so that each axis has a range to draw.
		/// </summary>
		private void UpdateMinimumMaximum()
		{
			float lMinimumX = 0, lMaximumX = 0, lMinimumY = 0, lMaximumY = 0, lMinimumZ = 0, lMaximumZ = 0;
			mMinMaxValid = false;
			foreach (ModelPosition lpModelPosition in mpModelPositionArray)
			{
				if (!lpModelPosition.GetMinimumMaximum(ref lMinimumX, ref lMaximumX, ref lMinimumY, ref lMaximumY, ref lMinimumZ, ref lMaximumZ))
					continue;
				if (!mMinMaxValid)
				{
					mMinimumX = lMinimumX; mMaximumX = lMaximumX;
					mMinimumY = lMinimumY; mMaximumY = lMaximumY;
					mMinimumZ = lMinimumZ; mMaximumZ = lMaximumZ;
					mMinMaxValid = true;
				}
				mMinimumX = Math.Min(mMinimumX, lMinimumX); mMaximumX = Math.Max(mMaximumX, lMaximumX);
				mMinimumY = Math.Min(mMinimumY, lMinimumY); mMaximumY = Math.Max(mMaximumY, lMaximumY);
				mMinimumZ = Math.Min(mMinimumZ, lMinimumZ); mMaximumZ = Math.Max(mMaximumZ, lMaximumZ);
			}

			if (!mMinMaxValid)
			{
				mMinimumX = mMaximumX = mMinimumY = mMaximumY = mMinimumZ = mMaximumZ = 0;
				mMaximumRange = 0;
				return;
			}
			mMaximumRange = Math.Max(mMaximumX - mMinimumX, Math.Max(mMaximumY - mMinimumY, mMaximumZ - mMinimumZ));
			float lMargin = mMaximumRange > 0 ? mMaximumRange * 0.05f : 1.0f;
			mMinimumX -= lMargin; mMaximumX += lMargin;
			mMinimumY -= lMargin; mMaximumY += lMargin;
			mMinimumZ -= lMargin; mMaximumZ += lMargin;
			mMaximumRange += 2 * lMargin;
		}

		// X to the right, Y up
		void DrawXYGraph(Graphics ppGraphics)
		{
			DrawProjection(ppGraphics, 0, 1, (mMinimumX + mMaximumX) / 2, (mMinimumY + mMaximumY) / 2, Color.Red, Color.Green);
		}

		// Z to the right, Y up
		void DrawZYGraph(Graphics ppGraphics)
		{
			DrawProjection(ppGraphics, 2, 1, (mMinimumZ + mMaximumZ) / 2, (mMinimumY + mMaximumY) / 2, Color.Blue, Color.Green);
		}

		// X to the right, Z up
		void DrawXZGraph(Graphics ppGraphics)
		{
			DrawProjection(ppGraphics, 0, 2, (mMinimumX + mMaximumX) / 2, (mMinimumZ + mMaximumZ) / 2, Color.Red, Color.Blue);
		}

		/// <summary>
		/// Draws the axes of one projection around the centre values, then every object's path
		/// with its selected position.
		/// </summary>
		void DrawProjection(Graphics ppGraphics, int pHorizontalAxis, int pVerticalAxis, float pHCenter, float pVCenter, Color pHAxisColor, Color pVAxisColor)
		{
			// The scale that UpdateGraphicTransformation will take (the largest range fits the
			// smaller side), so that the ranges shown on both sides are centred.
			float lWidth = mGraphicRectangle.Width - GraphMargins.mIHoriz - 1;
			float lHeight = mGraphicRectangle.Height - GraphMargins.mIVert - 1;
			float lScale = Math.Min(lWidth, lHeight) / mMaximumRange;
			float lHMinimum = pHCenter - lWidth / lScale / 2;
			float lVMinimum = pVCenter - lHeight / lScale / 2;
			DrawEmptyGraph(ppGraphics, lHMinimum, lHMinimum + lWidth / lScale, lVMinimum, lVMinimum + lHeight / lScale, pHAxisColor, pVAxisColor);

			foreach (ModelPosition lpModelPosition in mpModelPositionArray)
				lpModelPosition.Draw(ppGraphics, pHorizontalAxis, pVerticalAxis, mSelectedTimeIndex, 6.0f);

			ppGraphics.ResetTransform();
			ppGraphics.ResetClip();
		}

		// Draw value on the vertical axis, beside the grid lines of DrawVerticalAxis
		void DrawVerticalAxisValue(Graphics ppGraphics, float pMinimumV, Color pColor)
		{
			ppGraphics.ResetTransform();
			using (Brush lpBrush = new SolidBrush(pColor))
			{
				for (int itY = mGraphicRectangle.Bottom - 26; itY >= mGraphicRectangle.Y; itY -= 25)
				{
					float lValue = (float)(itY - mGraphicRectangle.Bottom) / mVScaleRatio + pMinimumV;
					String lpText = UtilitiesGui.UnitsManager.MillimeterToLengthUnit((double)lValue).ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat());
					SizeF lTextSize = ppGraphics.MeasureString(lpText, this.Font);
					ppGraphics.DrawString(lpText, this.Font, lpBrush, mVerticalRectangle.Right - lTextSize.Width - 2, Math.Max(mVerticalRectangle.Y, itY - lTextSize.Height / 2));
				}
			}
		}
	}
}
