using System;
using System.Drawing;
using System.Drawing.Imaging;
using Viewer3d;

namespace SensorParametersHandyScanGui
{
  /// <summary>
  /// Draws, in one view plane, the sensor where it is (gray, red while it has to move) and where
  /// the recalibration wants it next (green), with arrows telling which way to move or turn it:
  /// yellow when it is close, red when it is far.
  /// </summary>
  internal partial class ViewerCommand
  {
    /// <summary>
    /// Distances (in the scan's units) and angles (in degrees) under which the sensor counts as in
    /// place, and above which it counts as far.
    /// </summary>
    private const double sInPlace = 1.0;
    private const double sFar = 10.0;

    public unsafe ViewerCommand( SensorParametersHandyScanGuiCalibrationControl ppControl, ViewpointType pViewpointType )
      : base( false )
    {
      mpControl = ppControl;
      mViewpointType = pViewpointType;
      mpFeatureColor = new Color3d( "SensorFeatureColor", Color.White );
      mpRedColor = new Color3d( "SensorRedColor", Color.Red );
      mpGreenColor = new Color3d( "SensorGreenColor", Color.Lime );
      mpGrayColor = new Color3d( "SensorGrayColor", Color.Gray );

      byte* lpRed = stackalloc byte[3];
      lpRed[0] = 255; lpRed[1] = 0; lpRed[2] = 0;
      byte* lpYellow = stackalloc byte[3];
      lpYellow[0] = 255; lpYellow[1] = 255; lpYellow[2] = 0;
      mpRotateClockRedBitmap = ChangeBitmapColor( GetBitmap( "RotateClock" ), lpRed );
      mpRotateCClockRedBitmap = ChangeBitmapColor( GetBitmap( "RotateCClock" ), lpRed );
      mpHelperUpRedBitmap = ChangeBitmapColor( GetBitmap( "HelperUp" ), lpRed );
      mpHelperDownRedBitmap = ChangeBitmapColor( GetBitmap( "HelperDown" ), lpRed );
      mpHelperLeftRedBitmap = ChangeBitmapColor( GetBitmap( "HelperLeft" ), lpRed );
      mpHelperRightRedBitmap = ChangeBitmapColor( GetBitmap( "HelperRight" ), lpRed );
      mpRotateClockYellowBitmap = ChangeBitmapColor( GetBitmap( "RotateClock" ), lpYellow );
      mpRotateCClockYellowBitmap = ChangeBitmapColor( GetBitmap( "RotateCClock" ), lpYellow );
      mpHelperUpYellowBitmap = ChangeBitmapColor( GetBitmap( "HelperUp" ), lpYellow );
      mpHelperDownYellowBitmap = ChangeBitmapColor( GetBitmap( "HelperDown" ), lpYellow );
      mpHelperLeftYellowBitmap = ChangeBitmapColor( GetBitmap( "HelperLeft" ), lpYellow );
      mpHelperRightYellowBitmap = ChangeBitmapColor( GetBitmap( "HelperRight" ), lpYellow );
    }

    private Bitmap GetBitmap( string ppName )
    {
      return (Bitmap)mpControl.mpResourceManager.GetObject( ppName );
    }

    /// <summary>
    /// The recoloured bitmaps are this command's own; the sensor models belong to the engine.
    /// </summary>
    private void ReleaseUnmanagedResources()
    {
      foreach( Bitmap lpBitmap in new Bitmap[] { mpRotateClockRedBitmap, mpRotateCClockRedBitmap, mpHelperUpRedBitmap, mpHelperDownRedBitmap, mpHelperLeftRedBitmap, mpHelperRightRedBitmap,
                                                 mpRotateClockYellowBitmap, mpRotateCClockYellowBitmap, mpHelperUpYellowBitmap, mpHelperDownYellowBitmap, mpHelperLeftYellowBitmap, mpHelperRightYellowBitmap } )
      {
        if( lpBitmap != null )
          lpBitmap.Dispose();
      }
    }

    /// <summary>
    /// The horizontal and vertical world axes of the view, and the axis it looks along.
    /// </summary>
    private void GetAxes( out int pHorizontal, out int pVertical, out int pLook )
    {
      switch( mViewpointType )
      {
        case ViewpointType.XY: pHorizontal = 0; pVertical = 1; pLook = 2; break;
        case ViewpointType.XZ: pHorizontal = 0; pVertical = 2; pLook = 1; break;
        default: pHorizontal = 1; pVertical = 2; pLook = 0; break;
      }
    }

    public override unsafe bool ExecuteCommand( ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache )
    {
      Pose3d* lpCurrent = mpControl.mpCurrentSensorPose;
      Pose3d* lpNext = mpControl.mpNextSensorPose;
      Pose3d* lpCenter = lpCurrent != null ? lpCurrent : lpNext;
      if( lpCenter == null )
        return true;

      int lHorizontal, lVertical, lLook;
      GetAxes( out lHorizontal, out lVertical, out lLook );
      // Looks at the sensor along the view's axis, the vertical axis up.
      Pose3d lViewpoint;
      Pose3d.Construct( &lViewpoint );
      for( int i = 0; i < 3; i++ )
      {
        lViewpoint.mMatrix[4 * i] = i == lVertical ? 1.0 : 0.0;
        lViewpoint.mMatrix[4 * i + 1] = i == lHorizontal ? -1.0 : 0.0;
        lViewpoint.mMatrix[4 * i + 2] = i == lLook ? 1.0 : 0.0;
        lViewpoint.mMatrix[4 * i + 3] = lpCenter->mMatrix[4 * i + 3];
      }
      ppViewpointManager.SetViewpointPose( &lViewpoint );

      if( lpNext != null )
        DrawSensor( ppPainter, lpNext, mpControl.mpNextCamera2Position, mpControl.mpNextLaserPosition, mpGreenColor );
      if( lpCurrent != null )
        DrawSensor( ppPainter, lpCurrent, mpControl.mpCurrentCamera2Position, mpControl.mpCurrentLaserPosition, lpNext != null ? mpRedColor : mpGrayColor );
      if( lpCurrent != null && lpNext != null )
        DrawHelpers( ppPainter, lpCurrent, lpNext, lHorizontal, lVertical );
      return true;
    }

    /// <summary>
    /// Camera 1 at the pose's origin, camera 2 and the laser where they are, joined by lines.
    /// </summary>
    private unsafe void DrawSensor( Viewer3dPainter ppPainter, Pose3d* prPose, tvmet.m* prCamera2Position, tvmet.m* prLaserPosition, Color3d ppColor )
    {
      tvmet.Vector3f lCamera1;
      tvmet.Vector3f lOffset;
      float* lpCamera1 = (float*)&lCamera1;
      float* lpOffset = (float*)&lOffset;
      for( int i = 0; i < 3; i++ )
      {
        lpCamera1[i] = (float)prPose->mMatrix[4 * i + 3];
        lpOffset[i] = 0.0f;
      }
      ppPainter.DrawSphere( &lCamera1, 5.0f, mpFeatureColor, true, false, &lOffset );
      if( prCamera2Position != null )
      {
        ppPainter.DrawSphere( (tvmet.Vector3f*)prCamera2Position, 5.0f, mpFeatureColor, true, false, &lOffset );
        ppPainter.DrawLine( &lCamera1, (tvmet.Vector3f*)prCamera2Position, ppColor, &lOffset );
      }
      if( prLaserPosition != null )
      {
        ppPainter.DrawSphere( (tvmet.Vector3f*)prLaserPosition, 3.0f, ppColor, true, false, &lOffset );
        ppPainter.DrawLine( &lCamera1, (tvmet.Vector3f*)prLaserPosition, ppColor, &lOffset );
      }
    }

    /// <summary>
    /// An arrow for each in-plane direction the sensor has to move in, and one for the way it has
    /// to turn about the view's axis, drawn in the view's corners.
    /// </summary>
    private unsafe void DrawHelpers( Viewer3dPainter ppPainter, Pose3d* prCurrent, Pose3d* prNext, int pHorizontal, int pVertical )
    {
      int* lpViewport = ppPainter.GetViewport();
      int lWidth = lpViewport[2];
      int lHeight = lpViewport[3];

      double lHorizontalMove = prNext->mMatrix[4 * pHorizontal + 3] - prCurrent->mMatrix[4 * pHorizontal + 3];
      double lVerticalMove = prNext->mMatrix[4 * pVertical + 3] - prCurrent->mMatrix[4 * pVertical + 3];
      if( Math.Abs( lHorizontalMove ) > sInPlace )
      {
        bool lFar = Math.Abs( lHorizontalMove ) > sFar;
        if( lHorizontalMove > 0 )
          DrawBitmap( ppPainter, lFar ? mpHelperRightRedBitmap : mpHelperRightYellowBitmap, lWidth, lHeight, 1, 0 );
        else
          DrawBitmap( ppPainter, lFar ? mpHelperLeftRedBitmap : mpHelperLeftYellowBitmap, lWidth, lHeight, -1, 0 );
      }
      if( Math.Abs( lVerticalMove ) > sInPlace )
      {
        bool lFar = Math.Abs( lVerticalMove ) > sFar;
        if( lVerticalMove > 0 )
          DrawBitmap( ppPainter, lFar ? mpHelperUpRedBitmap : mpHelperUpYellowBitmap, lWidth, lHeight, 0, 1 );
        else
          DrawBitmap( ppPainter, lFar ? mpHelperDownRedBitmap : mpHelperDownYellowBitmap, lWidth, lHeight, 0, -1 );
      }

      // The angle of camera 1's first axis in the view plane, before and after.
      double lCurrentAngle = Math.Atan2( prCurrent->mMatrix[4 * pVertical], prCurrent->mMatrix[4 * pHorizontal] );
      double lNextAngle = Math.Atan2( prNext->mMatrix[4 * pVertical], prNext->mMatrix[4 * pHorizontal] );
      double lTurn = Math.IEEERemainder( lNextAngle - lCurrentAngle, 2.0 * Math.PI ) * 180.0 / Math.PI;
      if( Math.Abs( lTurn ) > sInPlace )
      {
        bool lFar = Math.Abs( lTurn ) > sFar;
        if( lTurn > 0 )
          DrawBitmap( ppPainter, lFar ? mpRotateCClockRedBitmap : mpRotateCClockYellowBitmap, lWidth, lHeight, 1, 1 );
        else
          DrawBitmap( ppPainter, lFar ? mpRotateClockRedBitmap : mpRotateClockYellowBitmap, lWidth, lHeight, -1, 1 );
      }
    }

    /// <summary>
    /// Draws the bitmap at the view's edge given by the side (-1 left or bottom, 0 centre, 1 right
    /// or top).
    /// </summary>
    private unsafe void DrawBitmap( Viewer3dPainter ppPainter, Bitmap ppBitmap, int pWidth, int pHeight, int pHorizontalSide, int pVerticalSide )
    {
      int lX = ( pWidth - ppBitmap.Width ) * ( pHorizontalSide + 1 ) / 2;
      int lY = ( pHeight - ppBitmap.Height ) * ( pVerticalSide + 1 ) / 2;
      Rectangle lRect = new Rectangle( 0, 0, ppBitmap.Width, ppBitmap.Height );
      BitmapData lpData = ppBitmap.LockBits( lRect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb );
      ppPainter.DrawBitmap( (byte*)lpData.Scan0.ToPointer(), lX, lY, ppBitmap.Width, ppBitmap.Height );
      ppBitmap.UnlockBits( lpData );
    }
  }
} //SensorParametersHandyScanGui
