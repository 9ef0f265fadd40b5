namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	ShortcutManagerFunctions
	//! \date	05/17/2012
	//------------------------------------------------------------------------------
	public enum ShortcutManagerFunctions
	{
		/// <summary>
		/// Value 15 is last and out of sequence; 0 to 15 are each used once, so a new function
		/// should start at 16.
		/// </summary>
		TooglePhotogrammetryAcquisition		= 15, // PhotogrammetryAcquisitionFct
		OpenSensorConfigurationForm			= 13, // OpenSensorConfigurationForm
		ToggleEditFacets					= 12, // ToggleEditFacets
		ClearSelection						= 11, // ClearSelection
		ToogleLockZoom						= 10, // ToogleLockZoom
		ToogleLockViewpoint					= 9, // ToogleLockViewpoint
		ResetScan							= 8, // ResetScan
		RemoveScan							= 7, // RemoveScan
		AddScan								= 6, // AddScan
		SaveFacets							= 5, // SaveFacets
		Stop								= 4, // Stop
		SaveSession							= 2, // SaveSession
		OpenSession							= 1, // OpenSession
		NewSession							= 0, // NewSession
		/// <summary>
		/// ResetViewpoint = 14 and Start = 3 sit out of order but fill the gaps left in the
		/// sequence.
		/// </summary>
		ResetViewpoint						= 14, // ResetViewpoint
		Start								= 3 // Start
	}
}
