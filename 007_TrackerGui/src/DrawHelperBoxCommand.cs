/*
 * Holds the fill colours and calibration pointer for a helper-box command and derives fully opaque
 * contour colours from the two fill colours. Once the command has stayed active past its timeout,
 * it asks for a single redraw.
 */
using System;
using Viewer3d;
using System.Runtime.InteropServices;

namespace TrackerGui
{
  public class DrawHelperBoxCommand : Viewer3dCommandBase
  {
    unsafe public DrawHelperBoxCommand(
      InternalSensorCalibration * ppSensorCalibration, 
      Color3d ppInsideColor,
      Color3d ppOutsideColor) : base( true )
    {
      mpInsideColor = ppInsideColor;
      mpOutsideColor = ppOutsideColor;
      mpSensorCalibration = ppSensorCalibration;

      try
      {
        // FromArgb with alpha 255 keeps each fill colour's red, green and blue but drops its
        // transparency. For example, a fill of (128, 0, 200, 0) gives a contour of (255, 0, 200,
        // 0).
        mpContourInsideColor = new Color3d( System.Drawing.Color.FromArgb( 
          255,
          mpInsideColor.GetColor().R,
          mpInsideColor.GetColor().G,
          mpInsideColor.GetColor().B ));

        mpContourOutsideColor = new Color3d( System.Drawing.Color.FromArgb( 
          255,
          mpOutsideColor.GetColor().R,
          mpOutsideColor.GetColor().G,
          mpOutsideColor.GetColor().B ));
      }
      catch(Exception)
      {
        // Releases the base command before the exception propagates, so a half-built instance is
        // not left undisposed.
        Dispose();
        throw;
      }
    }

    public override unsafe void NeedRefresh(TimeSpan pEllapsedTime, bool* prNeedRefresh)
    {
      // Fires only once, because clearing mActiveCommand stops later calls from requesting
      // refreshes. When the condition is false, the caller's flag is left untouched rather than
      // set to false.
      if ( ( mActiveCommand ) && ( pEllapsedTime.TotalMilliseconds > 
            mTimeout ) )
      {
        mActiveCommand = false;
        *prNeedRefresh = true;
      }
    }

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

    Color3d mpInsideColor;
    Color3d mpOutsideColor;
    Color3d mpContourInsideColor;
    Color3d mpContourOutsideColor;
    unsafe InternalSensorCalibration* mpSensorCalibration;
  }
}
