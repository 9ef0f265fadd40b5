using System;
using System.Drawing;

namespace PhotogrammetryGui
{
	/// <summary>
	/// What the photo display and the photo browser draw over a photo, in image coordinates: the
	/// targets it sees, the ones other photos see too, and the scale bars between seen targets.
	/// </summary>
	internal static unsafe class FeatureOverlay
	{
		/// <summary>
		/// One circle per observation in its target's state colour (selected targets in the
		/// selection colour); labels for coded and uncoded targets when their font is given.
		/// </summary>
		public static void DrawFeatures(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics, float pRadius, Font ppCodedFont, Font ppUncodedFont)
		{
			float lX, lY;
			int lCount = cpe.pose_get_observation_count(ppDatabase, ppPose);
			for (int i = 0; i < lCount; i++)
			{
				cpe.entity_t* lpEntity = cpe.pose_get_observation(ppDatabase, ppPose, i, &lX, &lY);
				if (lpEntity == null || lpEntity->status == cpe.status_t.Measure_Removed)
				{
					continue;
				}
				Color lColor = lpEntity->is_selected ? PhotogrammetryManagerGui.GetSelectedColor().GetColor() : PhotogrammetryManagerGui.GetColorFromState(lpEntity->status, lpEntity->is_deactivated != 0).GetColor();
				using (Pen lpPen = new Pen(lColor, pRadius / 3))
				{
					ppGraphics.DrawEllipse(lpPen, lX - pRadius, lY - pRadius, 2 * pRadius, 2 * pRadius);
				}
				Font lpFont = (lpEntity->type == cpe.entity_type_t.Uncoded) ? ppUncodedFont : ppCodedFont;
				if (lpFont != null)
				{
					using (Brush lpBrush = new SolidBrush(lColor))
					{
						ppGraphics.DrawString(lpEntity->id.ToString(), lpFont, lpBrush, lX + pRadius, lY + pRadius);
					}
				}
			}
		}

		/// <summary>
		/// A second, wider circle around the targets that more than one photo sees.
		/// </summary>
		public static void DrawRedundantFeatures(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics, float pRadius)
		{
			float lX, lY;
			int lCount = cpe.pose_get_observation_count(ppDatabase, ppPose);
			for (int i = 0; i < lCount; i++)
			{
				cpe.entity_t* lpEntity = cpe.pose_get_observation(ppDatabase, ppPose, i, &lX, &lY);
				if (lpEntity != null && lpEntity->status != cpe.status_t.Measure_Removed && lpEntity->observation_count > 1)
				{
					using (Pen lpPen = new Pen(Color.DeepSkyBlue, pRadius / 4))
					{
						ppGraphics.DrawEllipse(lpPen, lX - 2 * pRadius, lY - 2 * pRadius, 4 * pRadius, 4 * pRadius);
					}
				}
			}
		}

		/// <summary>
		/// A line for each coded (or uncoded) scale bar whose two targets the photo sees, with the
		/// bar's length at its middle when a font is given.
		/// </summary>
		public static void DrawScaleBars(cpe.database* ppDatabase, cpe.pose_t* ppPose, Graphics ppGraphics, bool pCoded, float pWidth, Font ppLengthFont)
		{
			cpe.ab* lpFeature;
			for (int i = 0; (lpFeature = cpe.database_get_feature3d(ppDatabase, i)) != null; i++)
			{
				cpe.entity_t* lpBar = &lpFeature->entity;
				PointF lFirst, lSecond;
				if (lpBar->status == cpe.status_t.Measure_Removed || lpBar->is_coded != pCoded
					|| !FindObservation(ppDatabase, ppPose, lpBar->first_id, out lFirst)
					|| !FindObservation(ppDatabase, ppPose, lpBar->second_id, out lSecond))
				{
					continue;
				}
				Color lColor = lpBar->is_selected ? PhotogrammetryManagerGui.GetSelectedColor().GetColor() : Color.Orange;
				if (ppLengthFont == null)
				{
					using (Pen lpPen = new Pen(lColor, pWidth))
					{
						ppGraphics.DrawLine(lpPen, lFirst, lSecond);
					}
				}
				else
				{
					using (Brush lpBrush = new SolidBrush(lColor))
					{
						ppGraphics.DrawString(lpBar->length.ToString("0.000"), ppLengthFont, lpBrush, (lFirst.X + lSecond.X) / 2, (lFirst.Y + lSecond.Y) / 2);
					}
				}
			}
		}

		public static bool FindObservation(cpe.database* ppDatabase, cpe.pose_t* ppPose, int pEntityId, out PointF prPoint)
		{
			float lX, lY;
			int lCount = cpe.pose_get_observation_count(ppDatabase, ppPose);
			for (int i = 0; i < lCount; i++)
			{
				cpe.entity_t* lpEntity = cpe.pose_get_observation(ppDatabase, ppPose, i, &lX, &lY);
				if (lpEntity != null && lpEntity->id == pEntityId)
				{
					prPoint = new PointF(lX, lY);
					return true;
				}
			}
			prPoint = PointF.Empty;
			return false;
		}

		/// <summary>
		/// The observed target nearest to an image point, within pTolerance pixels; null if none.
		/// </summary>
		public static cpe.entity_t* FindEntityAt(cpe.database* ppDatabase, cpe.pose_t* ppPose, float pX, float pY, float pTolerance)
		{
			float lX, lY;
			cpe.entity_t* lpNearest = null;
			float lBest = pTolerance * pTolerance;
			int lCount = cpe.pose_get_observation_count(ppDatabase, ppPose);
			for (int i = 0; i < lCount; i++)
			{
				cpe.entity_t* lpEntity = cpe.pose_get_observation(ppDatabase, ppPose, i, &lX, &lY);
				float lDistance = (lX - pX) * (lX - pX) + (lY - pY) * (lY - pY);
				if (lpEntity != null && lpEntity->status != cpe.status_t.Measure_Removed && lDistance <= lBest)
				{
					lBest = lDistance;
					lpNearest = lpEntity;
				}
			}
			return lpNearest;
		}
	}
}
