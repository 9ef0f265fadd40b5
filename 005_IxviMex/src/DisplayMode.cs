/*
 * Numbers the display modes from 0 for Full up to 32 for Photogrammetry, using each value once
 * with no gaps. The trailing comments give a Display-prefixed name for each member. Because every
 * value is explicit, moving a member within the list changes nothing, but changing a number
 * changes what a cast to or from int produces.
 */
namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	DisplayMode
	//! \date	05/15/2012
	//------------------------------------------------------------------------------
	public enum DisplayMode
	{
		OpticalProbingOnly				= 31, // DisplayOpticalProbingOnly
		DetectModelOnly					= 30, // DisplayDetectModelOnly
		DetectFeaturesOnly				= 29, // DisplayDetectFeaturesOnly
		ProbeCalibrationOnly			= 28, // DisplayProbeCalibrationOnly
		TrackerCalibrationOnly			= 27, // DisplayTrackerCalibrationOnly
		ScanWithParameters				= 26, // DisplayScanWithParameters
		MoveTextureProjectionWithParameters = 25, // DisplayMoveTextureProjectionWithParameters
		MoveTextureProjection			= 24, // DisplayMoveTextureProjection
		ViewerTextureOnly				= 23, // DisplayTextureOnly
		TextureWithParameters			= 22, // DisplayTextureWithParameters
		Texture							= 21, // DisplayTexture
		ViewerReferencesOnly			= 20, // DisplayReferencesOnly
		ViewerSurfaceOnly				= 19, // DisplaySurfaceOnly
		ViewerFeaturesOnly				= 18, // DisplayFeaturesOnly
		ViewerFacetsOnly				= 17, // DisplayFacetsOnly
		AdjustClippingPlaneWithParameters = 16, // DisplayAdjustClippingPlaneWithParameters
		AdjustClippingPlane				= 15, // DisplayAdjustClippingPlane
		EditReferenceWithParameters		= 14, // DisplayEditReferenceWithParameters
		EditReference					= 13, // DisplayEditReference
		EditFeaturesWithParameters		= 12, // DisplayEditFeaturesWithParameters
		EditFeatures					= 11, // DisplayEditFeatures
		ProtectFacetsWithParameters		= 10, // DisplayProtectFacetsWithParameters
		ProtectFacets					= 9, // DisplayProtectFacets
		EditFacetsWithParameters		= 8, // DisplayEditFacetsWithParameters
		EditFacets						= 7, // DisplayEditFacets
		/// <summary>
		/// Each WithParameters member is one above its plain partner, as with MoveVolume 5 and
		/// MoveVolumeWithParameters 6, or Texture 21 and TextureWithParameters 22.
		/// </summary>
		MoveVolumeWithParameters		= 6, // DisplayMoveVolumeWithParameters
		MoveVolume						= 5, // DisplayMoveVolume
		EditVolumeWithParameters		= 4, // DisplayEditVolumeWithParameters
		EditVolume						= 3, // DisplayEditVolume
		ViewerOnly						= 2, // DisplayViewerOnly
		Simple							= 1, // DisplaySimple
		/// <summary>
		/// Full is 0, so default(DisplayMode) and an unassigned field of this type both read as
		/// Full.
		/// </summary>
		Full							= 0, // DisplayFull
		/// <summary>
		/// Listed last but numbered 32, one above OpticalProbingOnly.
		/// </summary>
		Photogrammetry					= 32// DisplayPhotogrammetry
	}
}
