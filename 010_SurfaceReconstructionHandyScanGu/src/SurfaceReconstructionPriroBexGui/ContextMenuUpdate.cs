/*
 * Builds the update tree for the viewer's context menu. The constructor registers one child
 * updater for each menu entry or separator, and every child is bound to the same viewer and to one
 * of the viewer's menu controls. Each child works out its own item's enabled state and
 * availability from the viewer. Apart from its empty availability override, this class adds no
 * rules of its own.
 */
using System.Windows.Forms;
namespace SurfaceReconstructionHandyScanGui {
	class ContextMenuUpdate: ControlUpdateBase {
		public ContextMenuUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ContextMenuStrip ppMenu): base(ppViewer) {
			mpContextMenu = ppMenu;
			// Children are added in the order listed here, with a separator updater between each
			// group. Each control field read from ppViewer is passed straight to a child, so those
			// controls must already exist before this constructor runs. The separator updaters set
			// properties inside their own constructors, so a null separator throws here.
			AddChild(new ResetViewpointMenuItemUpdate(ppViewer, ppViewer.mpResetViewpointToolStripMenuItem));
			AddChild(new LockViewpointMenuItemUpdate(ppViewer, ppViewer.mpLockViewpointToolStripMenuItem));
			AddChild(new LockZoomMenuItemUpdate(ppViewer, ppViewer.mpLockZoomToolStripMenuItem));
			AddChild(new ShowVolumeBoundingBoxMenuItemUpdate(ppViewer, ppViewer.mpShowVolumeBoundingBoxToolStripMenuItem));
			AddChild(new ShowTextureMenuItemUpdate(ppViewer, ppViewer.mpShowTextureMenuItem));
			AddChild(new ShowProjectionPrimitiveToolStripMenuItemUpdate(ppViewer, ppViewer.mpShowProjectionPrimitiveToolStripMenuItem));
			AddChild(new ChangeDisplayColorsMenuItemUpdate(ppViewer, ppViewer.mpChangeDisplayColorsMenuItem));
			AddChild(new ViewPointsOnlyInDebugVolumeBoundingBoxMenuItemUpdate(ppViewer, ppViewer.mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem));
			AddChild(new ToolStripSeparator1Update(ppViewer, ppViewer.mpToolStripSeparator1));
			AddChild(new DisplayPointAsMenuItemUpdate(ppViewer, ppViewer.mpDisplayPointToolStripMenuItem));
			AddChild(new DisplayFacetsAsMenuItemUpdate(ppViewer, ppViewer.mpDisplayFacetsToolStripMenuItem));
			AddChild(new ShadingMenuItemUpdate(ppViewer, ppViewer.mpShadingToolStripMenuItem));
			AddChild(new QuickRenderingMenuItemUpdate(ppViewer, ppViewer.mpQuickRenderToolStripMenuItem));
			AddChild(new ToolStripSeparator2Update(ppViewer, ppViewer.mpToolStripSeparator2));
			AddChild(new MoveObjectMenuItemUpdate(ppViewer, ppViewer.mpMoveObjectToolStripMenuItem));
			AddChild(new RectangleSelectionMenuItemUpdate(ppViewer, ppViewer.mpRectangleSelectionToolStripMenuItem));
			AddChild(new FreeFormSelectionMenuItemUpdate(ppViewer, ppViewer.mpFreeFormSelectionToolStripMenuItem));
			AddChild(new BrushSelectionMenuItemUpdate(ppViewer, ppViewer.mpBrushSelectionToolStripMenuItem));
			AddChild(new ToolStripSeparator3Update(ppViewer, ppViewer.mpToolStripSeparator3));
			AddChild(new SelectThroughMenuItemUpdate(ppViewer, ppViewer.mpSelectThroughToolStripMenuItem));
			AddChild(new SelectVisibleMenuItemUpdate(ppViewer, ppViewer.mpSelectVisibleToolStripMenuItem));
			AddChild(new ClearSelectionMenuItemUpdate(ppViewer, ppViewer.mpClearSelectionToolStripMenuItem));
			AddChild(new ReverseSelectionMenuItemUpdate(ppViewer, ppViewer.mpReverseSelectionToolStripMenuItem));
			AddChild(new ToolStripSeparator4Update(ppViewer, ppViewer.mpToolStripSeparator4));
			AddChild(new LoadForegroundImageMenuItemUpdate(ppViewer, ppViewer.mpLoadForegroundMenuItem));
			AddChild(new RemoveForegroundImageMenuItemUpdate(ppViewer, ppViewer.mpRemoveForegroundMenuItem));
		}
		/// <summary>
		/// This override is empty, so this updater never shows or hides the context menu strip
		/// itself; only the children change availability.
		/// </summary>
		public override void SetAvailable() {
		}
		ContextMenuStrip mpContextMenu = null;
	}
}
