/*
 * Lists the viewer's display modes. Each value is set explicitly and does not follow declaration
 * order, so moving a member never changes its number.
 */
using System.Windows.Forms;
using Viewer3d;
namespace SurfaceReconstructionHandyScanGui {
	public enum DisplayMode {
		Scan = 0,
		Points = 3,
		PositioningFeatures = 1,
		Surface = 4,
		Texture = 5,
		Facets = 6,
		EditFacets = 7,
		EditFacetsWithSelection = 8,
		ProtectFacets = 9,
		RecycleBin = 10,
		DeletedFacets = 11,
		PointsAndFacets = 12,
		Entities = 2
	}
}
