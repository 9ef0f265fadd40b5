/*
 * Named graph display layout choices, each pinned to a fixed integer.
 */
namespace TrackingGui
{
	// graph display layout
	public enum GraphDisplayLayout
	{
		Graph_XY = 0,
		Graph_X  = 1,
		Graph_Y  = 2,
		X        = 3,
		X_Y      = 4
	}
}
