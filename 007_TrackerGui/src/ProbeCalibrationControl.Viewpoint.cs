using Viewer3d;

namespace TrackerGui
{
	public partial class ProbeCalibrationControl
	{
		/// <summary>
		/// The viewer follows the probe while a calibration is shown; a cleared viewer keeps its
		/// viewpoint.
		/// </summary>
		unsafe private void UpdateViewer3dViewpoint( bool pClearViewer )
		{
			if ( !pClearViewer && ( mpProbeCalibration != null ) )
			{
				mpViewer3dControl.ChangeViewpointCommand( new SetProbingViewpointCommand( mpTrackerManagerGui, true, false, ResetViewpoint.ToSensorViewpoint ) );
			}
		}
	}
}
