/*
 * Lists the ways an entity can be created, numbered 0 to 23 with each value used once.
 * FacetsSelection is 0 and is therefore the default value.
 */
namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\enum	EntityCreationMethod
	//! \date	06/11/2012
	//------------------------------------------------------------------------------
	public enum EntityCreationMethod
	{
		PointPlane					= 23,
		PointLine					= 22,
		TwoPoints					= 21,
		LinePlaneIntersection		= 20,
		LineIntersection			= 19,
		PointMedian					= 18,
		PointProjectedOnPlane		= 17,
		PointProjectedOnLine		= 16,
		ThreePlanesIntersection		= 15,
		PlanePoint					= 14,
		ProjectLineOnPlane			= 13,
		TwoPlanesIntersection		= 12,
		PlaneOffsetWithPoint		= 11,
		PlaneOffset					= 10,
		PLPProjectedOrigin			= 7,
		PLPFixedOrigin				= 6,
		OpticalProbing				= 4,
		TouchProbing				= 3,
		PointsSelection				= 2,
		FeaturesSelection			= 1,
		FacetsSelection				= 0,
		/// <summary>
		/// Duplicate, CodedFeature and Vertex sit out of numeric order at the end and fill the gaps
		/// at 8, 9 and 5.
		/// </summary>
		Duplicate					= 8,
		CodedFeature				= 9,
		Vertex						= 5
	};
}
