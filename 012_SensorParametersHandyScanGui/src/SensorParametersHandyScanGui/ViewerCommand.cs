/*
 * Part of a 3D viewer command that holds a calibration control, display colours, unmanaged
 * sensor-model and camera-pose pointers, the current viewpoint plane, and matching red and yellow
 * arrow bitmaps. ChangeBitmapColor makes a recoloured copy of an image. It keeps each pixel's
 * alpha and replaces the colour of every pixel that is not fully transparent. When disposed
 * explicitly, unmanaged resources are released before the base class disposes.
 */
namespace SensorParametersHandyScanGui
{
  internal enum ViewpointType
  {
    XY,
    XZ,
    YZ
  }

  internal partial class ViewerCommand : Viewer3d.Viewer3dCommandBase
  {
    private SensorParametersHandyScanGuiCalibrationControl mpControl;

    private Viewer3d.Color3d mpFeatureColor;
    private Viewer3d.Color3d mpRedColor;
    private Viewer3d.Color3d mpGreenColor;
    private Viewer3d.Color3d mpGrayColor;

    private unsafe TriangleModelHeapAllocator* mpSensorModel;
    private unsafe TriangleModelHeapAllocator* mpSensorModelFlat;
    private unsafe Pose3d* mpCamera1PoseInSensorModel;

    private ViewpointType mViewpointType;

    private System.Drawing.Bitmap mpRotateClockRedBitmap;
    private System.Drawing.Bitmap mpRotateCClockRedBitmap;
    private System.Drawing.Bitmap mpHelperUpRedBitmap;
    private System.Drawing.Bitmap mpHelperDownRedBitmap;
    private System.Drawing.Bitmap mpHelperLeftRedBitmap;
    private System.Drawing.Bitmap mpHelperRightRedBitmap;
    private System.Drawing.Bitmap mpRotateClockYellowBitmap;
    private System.Drawing.Bitmap mpRotateCClockYellowBitmap;
    private System.Drawing.Bitmap mpHelperUpYellowBitmap;
    private System.Drawing.Bitmap mpHelperDownYellowBitmap;
    private System.Drawing.Bitmap mpHelperLeftYellowBitmap;
    private System.Drawing.Bitmap mpHelperRightYellowBitmap;

    private unsafe System.Drawing.Bitmap ChangeBitmapColor
      ( System.Drawing.Bitmap ppOriginalBitmap,
        byte* ppNewColor )
    {
      // Work on a copy so the source bitmap stays unchanged.
      System.Drawing.Bitmap lpNewBitmap = new System.Drawing.Bitmap( ppOriginalBitmap );

      // Lock NewBitmap and recolour every pixel that is not fully transparent.
      System.Drawing.Rectangle lRect = new System.Drawing.Rectangle( 0, 0, lpNewBitmap.Width, lpNewBitmap.Height );
      // In Format32bppArgb each pixel is stored as bytes B, G, R, A, and each row is exactly
      // Width*4 bytes, so the index needs no extra stride term.
      System.Drawing.Imaging.BitmapData lpData = lpNewBitmap.LockBits( lRect, System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
      byte* lprgbaData = (byte*)lpData.Scan0.ToPointer();

      for( int ly = 0;ly < lpNewBitmap.Height;ly++ )
      {
        for( int lx = 0;lx < lpNewBitmap.Width;lx++ )
        {
          // For example, pixel lx=2, ly=1 in a 10-wide image starts at byte 10*1*4+2*4=48, and its
          // alpha is at byte 51. The new colour is read as R, G, B and written to bytes 2, 1, 0.
          if( *(lprgbaData + lpNewBitmap.Width * ly * 4 + lx * 4 + 3) > 0)
          {
            *( lprgbaData + lpNewBitmap.Width * ly * 4 + lx * 4 + 2) = *ppNewColor;
            *( lprgbaData + lpNewBitmap.Width * ly * 4 + lx * 4 + 1) = *(ppNewColor + 1);
            *( lprgbaData + lpNewBitmap.Width * ly * 4 + lx * 4 + 0) = *(ppNewColor + 2);
          }
        }
      }
      // Unlocking commits the edited pixels to the bitmap.
      lpNewBitmap.UnlockBits( lpData );
      return lpNewBitmap;
    } //ChangeBitmapColor

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        // The finally block lets base disposal run even if releasing unmanaged resources throws.
        try
        {
          ReleaseUnmanagedResources();
        }
        finally
        {
          base.Dispose( true );
        }
      }
      else
      {
        // On the finalizer path, only the base class is disposed.
        base.Dispose( false );
      }
    }
  }
} //SensorParametersHandyScanGui
