/*
 * Builds the updater for the viewer's context menu by creating one child updater per menu item or
 * separator and passing each to AddChild. The items come from fields of the viewer returned by
 * GetVxScanViewer. Separators split them into view actions, selection modes, selection depth and
 * commands, and foreground image. This class's own SetAvailable does nothing, so the visibility of
 * each entry rests with its child updater.
 */
using System.Windows.Forms;

namespace IxviMex
{
	//------------------------------------------------------------------------------
	//!	\class	ContextMenuUpdate 
	//! \date	07-24-2012
	//------------------------------------------------------------------------------
	class ContextMenuUpdate :ControlUpdateBase
	{
		ContextMenuStrip mpContextMenu;

		//--------------------------------------------------------------------------
		//!		\fn		public ContextMenuUpdate( VxScanForm ppVxScanForm, ContextMenuStrip ppMenu )
		//!		\brief	ContextMenuUpdate constructor
		//!		\param	void
		//! \return	void
		//--------------------------------------------------------------------------
		public ContextMenuUpdate( VxScanForm ppVxScanForm, ContextMenuStrip ppMenu )
			: base( ppVxScanForm )
		{
			// The base constructor has already run with the form by this point, so GetVxScanViewer
			// can be called for every child below. Each viewer field must hold a menu item,
			// because the child updaters shown read their item's properties directly.
			mpContextMenu = ppMenu;

			// Actions
			AddChild( new ResetViewpointMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpResetViewpointToolStripMenuItem ) );
			AddChild( new CenterViewpointMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpCenterViewpointToolStripMenuItem ) );
			AddChild( new FitToScreenMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFitToScreenToolStripMenuItem ) );
			AddChild( new LockViewpointMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpLockViewpointToolStripMenuItem ) );
			AddChild( new LockZoomMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpLockZoomToolStripMenuItem ) );
			AddChild( new ShowVolumeBoundingBoxMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpShowVolumeBoundingBoxToolStripMenuItem ) );
			AddChild( new ShowTextureMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpShowTextureMenuItem ) );
			AddChild( new ShowProjectionPrimitiveToolStripMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpShowProjectionPrimitiveToolStripMenuItem ) );
			AddChild( new ChangeDisplayColorsMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpChangeDisplayColorsMenuItem ) );
			AddChild( new DisplayPointAsMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpDisplayPointToolStripMenuItem ) );
			AddChild( new DisplayFacetsAsMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpDisplayFacetsToolStripMenuItem ) );
			AddChild( new ShadingMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpShadingToolStripMenuItem ) );
			AddChild( new QuickRenderingMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpQuickRenderToolStripMenuItem ) );
			// Separators get updaters of their own, just like menu items. A separator's state
			// therefore depends on its own updater, not on the items next to it.
			AddChild( new ToolStripSeparator1Update( ppVxScanForm, GetVxScanViewer().mpToolStripSeparator1 ) );

			//Selection mode
			AddChild( new FeaturesMoveObjectMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFeaturesMoveObjectToolStripMenuItem ) );
			AddChild( new FeaturesRectangleSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFeaturesRectangleSelectionToolStripMenuItem ) );
			AddChild( new FeaturesFreeFormSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFeaturesFreeFormSelectionToolStripMenuItem ) );
			AddChild( new SurfaceMoveObjectMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSurfaceMoveObjectToolStripMenuItem ) );
			AddChild( new SurfaceRectangleSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSurfaceRectangleSelectionToolStripMenuItem ) );
			AddChild( new SurfaceFreeFormSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSurfaceFreeFormSelectionToolStripMenuItem ) );
			AddChild( new SurfaceBrushSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSurfaceBrushSelectionToolStripMenuItem ) );
			AddChild( new FacetsMoveObjectMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFacetsMoveObjectToolStripMenuItem ) );
			AddChild( new FacetsRectangleSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFacetsRectangleSelectionToolStripMenuItem ) );
			AddChild( new FacetsFreeFormSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFacetsFreeFormSelectionToolStripMenuItem ) );
			AddChild( new FacetsBrushSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpFacetsBrushSelectionToolStripMenuItem ) );
			AddChild( new ToolStripSeparator2Update( ppVxScanForm, GetVxScanViewer().mpToolStripSeparator2 ) );

			// Selection
			AddChild( new SelectThroughMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSelectThroughToolStripMenuItem ) );
			// This item is shown only for a Surface display with FitSelection fitting, or for a
			// Facets display in edition or triangle-only selection mode.
			AddChild( new SelectVisibleMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpSelectVisibleToolStripMenuItem ) );
			// This item is also shown for Points and Features displays and while rigid body
			// creation is under way. It shares these rules with the reverse-selection child on the
			// next line.
			AddChild( new ClearSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpClearSelectionToolStripMenuItem ) );
			AddChild( new ReverseSelectionMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpReverseSelectionToolStripMenuItem ) );
			AddChild( new ToolStripSeparator3Update( ppVxScanForm, GetVxScanViewer().mpToolStripSeparator3 ) );

			// Forground image
			AddChild( new LoadForegroundImageMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpLoadForegroundMenuItem ) );
			AddChild( new RemoveForegroundImageMenuItemUpdate( ppVxScanForm, GetVxScanViewer().mpRemoveForegroundMenuItem ) );
			AddChild( new ToolStripSeparator4Update( ppVxScanForm, GetVxScanViewer().mpToolStripSeparator4 ) );
		}

		/// <summary>
		/// Left empty, so this updater never changes the availability of the context menu strip
		/// itself.
		/// </summary>
		public override void SetAvailable()
		{

		}
	};
}
