using System;

// The bridge's members that its other files call and that it does not hold: the tracker manager's
// handlers, which pass each event on to the host's callbacks, and hiding the scan window.
partial class VxTrackingLegacyApiBridge
{
	private unsafe void mpTrackerManagerGui_UpdateRequestedEvent()
	{
		VxTrackingLegacyApiImplementation.OnEvent(mpVxTrackingLegacyApiImplementation, VxTrackingLegacyApi.Event.UpdateRequested);
	}

	private unsafe void mpTrackerManagerGui_RigidBodyAcceptedEvent()
	{
		VxTrackingLegacyApiImplementation.OnEvent(mpVxTrackingLegacyApiImplementation, VxTrackingLegacyApi.Event.RigidBodyAccepted);
	}

	private unsafe void mpTrackerManagerGui_TrackerCalibrationStoppedEvent()
	{
		VxTrackingLegacyApiImplementation.OnEvent(mpVxTrackingLegacyApiImplementation, VxTrackingLegacyApi.Event.TrackerCalibrationStopped);
	}

	private unsafe void mpTrackerManagerGui_TrackingDataReadyEvent()
	{
		VxTrackingLegacyApiImplementation.OnEvent(mpVxTrackingLegacyApiImplementation, VxTrackingLegacyApi.Event.TrackingDataReady);
	}

	internal void HideGui()
	{
		if ( mpVxScanForm != null ) mpVxScanForm.Hide( );
	}
}
