/*
 * Draws a progress bar overlay in the 3D viewer for one calibration, either a sensor calibration
 * or a probe calibration, chosen by which constructor built the command. Each constructor sets one
 * calibration pointer and nulls the other, and picks either caller-supplied colours or built-in
 * defaults. On each draw, ExecuteCommand reads the live state of whichever calibration is set and
 * draws the bar only while that calibration is in its progress-reporting state.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Viewer3d;
using UtilitiesGui;


namespace TrackerGui
{
	public class DrawCalibrationProgressCommand : Viewer3dCommandBase
	{
        /// <summary>
        /// Read on every draw; null when the command was built for a probe calibration.
        /// </summary>
        unsafe private InternalSensorCalibration* mpSensorCalibration;
        unsafe private InternalProbeCalibration* mpProbeCalibration;
		private Viewer3d.Color3d mpBackColor;
		private Viewer3d.Color3d mpProgressColor;

        #region Initialization / Destruction

        /// <summary>
        /// Caller-supplied colours; the probe pointer stays null so only the sensor branch of
        /// ExecuteCommand can run.
        /// </summary>
        unsafe public DrawCalibrationProgressCommand( InternalSensorCalibration* ppSensorCalibration, Viewer3d.Color3d ppBackColor, Viewer3d.Color3d ppProgressColor ) : base ( false )
        {
            mpSensorCalibration = ppSensorCalibration;
            mpProbeCalibration = null;
            mpBackColor = ppBackColor;
            mpProgressColor = ppProgressColor;
        }

        unsafe public DrawCalibrationProgressCommand( InternalSensorCalibration* ppSensorCalibration ) : base ( false )
        {
            mpSensorCalibration = ppSensorCalibration;
            mpProbeCalibration = null;
            // Defaults: the grey background has alpha 128 (half transparent) and the green fill
            // has alpha 192, so the scene stays partly visible behind the bar.
            mpBackColor = new Viewer3d.Color3d( Color.FromArgb( 128, 092, 092, 092 ) );
			mpProgressColor = new Viewer3d.Color3d( Color.FromArgb( 192, 000, 224, 000 ) );
        }

        unsafe public DrawCalibrationProgressCommand( InternalProbeCalibration* ppProbeCalibration, Viewer3d.Color3d ppBackColor, Viewer3d.Color3d ppProgressColor ) : base ( false )
        {
            mpSensorCalibration = null;
            mpProbeCalibration = ppProbeCalibration;
            mpBackColor = ppBackColor;
            mpProgressColor = ppProgressColor;
        }

        unsafe public DrawCalibrationProgressCommand( InternalProbeCalibration* ppProbeCalibration ) : base ( false )
        {
            mpSensorCalibration = null;
            mpProbeCalibration = ppProbeCalibration;
            mpBackColor = new Viewer3d.Color3d( Color.FromArgb( 128, 092, 092, 092 ) );
			mpProgressColor = new Viewer3d.Color3d( Color.FromArgb( 192, 000, 224, 000 ) );
        }
        #endregion Initialization / Destruction

        #region Command functions

        unsafe public override bool ExecuteCommand( ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache )
        {
            // enable the light
            ppPainter.EnableLights( mEnableLight );
            // Since only one pointer is ever set, at most one bar is drawn per call.
            if ( mpSensorCalibration != null )
            {
                // Any other tracker state draws nothing, which hides the bar outside data
                // collection.
                if( mpSensorCalibration->GetTrackerState() == cts.PublicSensorCalib.State.COLLECT_DATA )
                {
                    ppPainter.DrawProgressBar( (double)mpSensorCalibration->GetCollectDataRun().mPercentComplete, mpBackColor, mpProgressColor );
                }
            }

            if ( mpProbeCalibration != null )
            {
                // The probe bar shows only while waiting for the bend to start, filled by the
                // running completed-sample ratio.
                if( mpProbeCalibration->GetStatus() == InternalProbeCalibration.CalibrationStatus.Status.WAITING_FOR_BEND_START )
                {
                    ppPainter.DrawProgressBar( (double)mpProbeCalibration->GetRunningCompletedSampleRatio(), mpBackColor, mpProgressColor );
                }
            }

            // Returns true whether or not a bar was drawn.
            return true;
        }

        #endregion Command functions
	}
}
