/*
 * Runs as a viewer command that, while the attached sensor calibration is calibrating, tests
 * whether the helper box centre lies inside the current view. The test converts the viewpoint's
 * field of view, its look distance and the viewport size into world-unit bounds around the origin.
 * When the point falls outside those bounds, it stores a target clamped inside them in mX and mY.
 * These fields persist between executions, so an axis the point stays within keeps whatever value
 * was stored earlier.
 */
using System;
using System.Runtime.InteropServices;

using Viewer3d;

namespace TrackerGui
{
   public class DrawHelperArrowCommand : Viewer3dCommandBase
   {
      /// <summary>
      /// Stores the raw calibration pointer, which Dispose here never frees. A null pointer makes
      /// ExecuteCommand skip the visibility test, and mX and mY start at the origin.
      /// </summary>
      unsafe public DrawHelperArrowCommand(
         InternalSensorCalibration * ppSensorCalibration, 
         Color3d ppHelperArrowColor) : base( false )
      {
         mX = 0.0f;
         mY = 0.0f;
         mpHelperArrowColor = ppHelperArrowColor;
         mpSensorCalibration = ppSensorCalibration;
      }

      /// <summary>
      /// Every path returns true, and the visibility result is not passed back. Lighting is set
      /// before the calibration checks, so it applies even when the test is skipped.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool ExecuteCommand(ViewpointManager
         ppViewpointManager, Viewer3dPainter ppPainter, 
         Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
      {
         ppPainter.EnableLights(mEnableLight);

         if (mpSensorCalibration != null)
         {
            // In any state other than STATE_CALIB, the stored arrow target is left as it was.
            if (mpSensorCalibration->GetState() != 
               cts.PublicSensorCalib.State.STATE_CALIB)
            {
               return true;
            }

            IsHelperBoxVisible(ppViewpointManager, ppPainter);
         }

         return true;
      }

      /// <summary>
      /// Returns true when the point lies inside the visible area. Otherwise mX and mY are clamped
      /// to 150 units inside the crossed edge, and an axis not crossed keeps its previous value.
      /// </summary>
      /// <summary>
      /// Whether the helper box centre, where the scale bar must go, is in view; when it is not,
      /// mX and mY hold where the arrow points.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      unsafe private bool IsHelperBoxVisible(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
      {
         // Only the first two components of the returned centre are used, and they are widened
         // from float to double for the test.
         float* lpCenter = mpSensorCalibration->GetHelperBoxCenter();
         return IsPoint3DVisible(lpCenter[0], lpCenter[1], ppViewpointManager, ppPainter);
      }

      /// <summary>
      /// a is tan of the field of view converted to radians, and look distance times a gives a
      /// world extent. Dividing that extent by half of viewport[3] yields world units per pixel,
      /// and viewport[2] and viewport[3] times that scale give vp_width_2 and vp_height_2. Example:
      /// a 45 degree view gives a = 1; with a look distance of 1000, viewport[2] = 800 and
      /// viewport[3] = 500, the scale is 4, vp_width_2 = 3200 and vp_height_2 = 2000.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      unsafe private bool IsPoint3DVisible(
         double pX,
         double pY,
         ViewpointManager ppViewpointManager, 
         Viewer3dPainter ppPainter)
      {
         double viewport_wwidth;
         double a, vp_width_2, vp_height_2;

         bool retVal = false;

         a = Math.Tan(ppViewpointManager.GetFovAngle() * System.Math.PI / 
            180.0);

         viewport_wwidth = ppViewpointManager.GetLookDistance() * a;

         viewport_wwidth /= (ppPainter.GetViewport()[3] / 2);

         vp_width_2 = ppPainter.GetViewport()[2] * viewport_wwidth;
         vp_height_2 = ppPainter.GetViewport()[3] * viewport_wwidth;

         double p_vp_height_0_5 = vp_height_2 * 0.5;
         double n_vp_height_0_5 = vp_height_2 * -0.5;
         double p_vp_width_0_5 = vp_width_2 * 0.5;
         double n_vp_width_0_5 = vp_width_2 * -0.5;

         // pX is bounded by the half-height extent and pY by the half-width extent, with strict
         // comparisons, so a point exactly on an edge counts as visible. Continuing the example,
         // pX = 1200 with pY = 0 sets mX to 850, leaves mY unchanged and returns false.
         if (pX > p_vp_height_0_5)
         {
            if (pY < n_vp_width_0_5)
            {
               mX = (float)(p_vp_height_0_5 - 150.0);
               mY = (float)(n_vp_width_0_5 + 150.0);
            }
            else if (pY > p_vp_width_0_5)
            {
               mX = (float)(p_vp_height_0_5 - 150.0);
               mY = (float)(p_vp_width_0_5 - 150.0);
            }
            else
            {
               mX = (float)(p_vp_height_0_5 - 150.0);
            }
         }
         else if (pX < n_vp_height_0_5)
         {
            if (pY < n_vp_width_0_5)
            {
               mX = (float)(n_vp_height_0_5 + 150.0);
               mY = (float)(n_vp_width_0_5 + 150.0);
            }
            else if (pY > p_vp_width_0_5)
            {
               mX = (float)(n_vp_height_0_5 + 150.0);
               mY = (float)(p_vp_width_0_5 - 150.0);
            }
            else
            {
               mX = (float)(n_vp_height_0_5 + 150.0);
            }
         }
         else if (pY < n_vp_width_0_5)
         {
            mY = (float)(n_vp_width_0_5 + 150.0);
         }
         else if (pY > p_vp_width_0_5)
         {
            mY = (float)(p_vp_width_0_5 - 150.0);
         }
         else
         {
            retVal = true;
         }

         return retVal;
      }

      /// <summary>
      /// The disposing branch has nothing of its own to release, so both branches only forward to
      /// the base class.
      /// </summary>
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
      {
         if (e) 
         {
            try 
            {
            }
            finally 
            {
               base.Dispose(true);
            }
         }
         else 
         {
            base.Dispose(false);
         }
      }

      private float mX;
      private float mY;
      private Viewer3d.Color3d mpHelperArrowColor;
      private static float sMargin = 10.0f;
      private unsafe InternalSensorCalibration* mpSensorCalibration;
   }
}
