/*
 * Integer codes for kinds of display items. Each value is set explicitly, so the order of the
 * lines has no effect. The 28 members use each number from 0 to 27 exactly once.
 */
namespace ConfigurationGui
{
 	public enum DisplayType : int
 	{
 		/// <summary>
 		/// TrackingModel is listed first but holds 6. Casts to and from int go by these numbers, so
 		/// changing a number changes what stored values mean.
 		/// </summary>
 		TrackingModel           =  6,
 		Photogrammetry          = 19,
 		CorrosionFeature        = 21,
 		CorrosionFeatures       = 20,
 		DeletedFacets           = 18,
 		RecycleBin              = 17,
 		Texture                 = 16,
 		Boundary                = 15,
 		Facets                  = 14,
 		Surface                 = 13,
 		Points                  = 12,
 		TrackingSequenceModelFeature  = 11,
 		TrackingSequenceModel   = 10,
 		TrackingSequence        =  9,
 		TrackingSequences       =  8,
 		TrackingModelFeature    =  7,
 		TrackingModels          =  5,
 		Entity                  =  4,
 		Entities                =  3,
 		Feature                 =  2,
 		Features                =  1,
 		Project                 =  0,
		Facet                   = 22,
		Splat                   = 23,
		TrackingFrame           = 24,
		SubSensor               = 25,
		Pose                    = 26,
		PointMark               = 27,
 	}
}
