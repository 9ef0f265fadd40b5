/*
 * Keeps the viewer's menu items in step with the viewer. Every updater here is built with the
 * viewer constructor. Checked marks mirror viewer flags, and Available depends on the current
 * display mode. The lock items only receive an icon, and the reset item gets no refresh at all.
 * Properties are written only when they differ from the current value.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Viewer3d;
using XPExplorerBar;
using UtilitiesGui;

namespace SurfaceReconstructionHandyScanGui
{
	#region Viewer
	
	#region ResetViewpointMenuItemUpdate

	/// <summary>
	/// Stores the item but overrides nothing, and does not tag it, so Update leaves this item
	/// untouched.
	/// </summary>
	internal class ResetViewpointMenuItemUpdate : ControlUpdateBase 
	{	
		ToolStripMenuItem mpMenuItem;
		//
		// Konstructoren
		//
		public ResetViewpointMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}
	}
	#endregion

	#region LockViewpointMenuItemUpdate

	internal class LockViewpointMenuItemUpdate : ControlUpdateBase 
	{	
		ToolStripMenuItem mpMenuItem;
		//
		// Konstructoren
		//
		public LockViewpointMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
			// The lock icon is loaded from the resources of the executing assembly.
			mpMenuItem.Image = Utilities.GetBitmapFromRessource("mpLock.png", Assembly.GetExecutingAssembly());
		}
	}
	#endregion

	#region LockZoomMenuItemUpdate

	internal class LockZoomMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public LockZoomMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
			mpMenuItem.Image = Utilities.GetBitmapFromRessource("mpLock.png", Assembly.GetExecutingAssembly());
		}
	}
	#endregion

	#region ShowVolumeBoundingBoxMenuItemUpdate

	internal class ShowVolumeBoundingBoxMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public ShowVolumeBoundingBoxMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			bool lChecked;
			// Mirrors the viewer's bounding box flag in the item's check mark.
			lChecked = mpViewer.mShowVolumeBoundingBox;
			if (mpMenuItem.Checked != lChecked)
				mpMenuItem.Checked = lChecked;
		}
	}	
	#endregion

	#region ShowTextureMenuItemUpdate

	internal class ShowTextureMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public ShowTextureMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			bool lChecked;
			lChecked = mpViewer.mShowTexture;
			if (mpMenuItem.Checked != lChecked)
				mpMenuItem.Checked = lChecked;
		}
		
		/// <summary>
		/// Available only when texture is supported and the mode is Surface, Facets, EditFacets,
		/// EditFacetsWithSelection, DeletedFacets, PointsAndFacets or Texture. Example: Points mode
		/// gives false, and Texture mode with no texture support also gives false.
		/// </summary>
		public override void SetAvailable()
		{
			bool lAvailable;
			lAvailable = (mpViewer.GetDisplayMode() == DisplayMode.Surface ? true : false); 
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.Facets ? true : false);
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.EditFacets ? true : false);
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection ? true : false);
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.DeletedFacets ? true : false);
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.PointsAndFacets ? true : false);
			// The texture support flag is ANDed last, so it overrides every mode match above.
			lAvailable = mpViewer.mTextureSupported && (lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.Texture ? true : false));
			if (mpMenuItem.Available != lAvailable)
				mpMenuItem.Available = lAvailable;
		}
	}	
	#endregion

	#region ShowProjectionPrimitiveToolStripMenuItemUpdate

	internal class ShowProjectionPrimitiveToolStripMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public ShowProjectionPrimitiveToolStripMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			bool lChecked;
			lChecked = mpViewer.mShowProjectionPrimitive;
			if (mpMenuItem.Checked != lChecked)
				mpMenuItem.Checked = lChecked;
		}
		
		public override void SetAvailable()
		{
			bool lAvailable;
			// Shown only in Entities mode.
			lAvailable = (mpViewer.GetDisplayMode() == DisplayMode.Entities ?true : false); 
			if (mpMenuItem.Available != lAvailable)
				mpMenuItem.Available = lAvailable;
		}
	}	
	#endregion

	#region ChangeDisplayColorsMenuItemUpdate

	internal class ChangeDisplayColorsMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public ChangeDisplayColorsMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetEnabled()
		{
			bool lEnabled;
			// Disabled while the process is running.
			lEnabled = !mpViewer.IsRunning();
			if (mpMenuItem.Enabled != lEnabled)
				mpMenuItem.Enabled = lEnabled;
		}
	}	
	#endregion

	#region DebugBoundingBoxVolumePointsOnlyMenuItemUpdate
	
	internal class ViewPointsOnlyInDebugVolumeBoundingBoxMenuItemUpdate : ControlUpdateBase 
	{	
		private ToolStripMenuItem mpMenuItem;

		//
		// Konstructoren
		//
		public ViewPointsOnlyInDebugVolumeBoundingBoxMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
		{
			mpMenuItem = ppMenuItem;
		}

		public override void SetState()
		{
			bool lChecked;
			lChecked = mpViewer.mViewPointsOnlyInDebugBoundingBox;
			if (mpMenuItem.Checked != lChecked)
				mpMenuItem.Checked = lChecked;
		}
		
		public override void SetAvailable()
		{
			bool lAvailable;
			// Shown in Points and PointsAndFacets modes only.
			lAvailable = (mpViewer.GetDisplayMode() == DisplayMode.Points ?true : false); 
			lAvailable = lAvailable || (mpViewer.GetDisplayMode() == DisplayMode.PointsAndFacets ?true : false); 
			if (mpMenuItem.Available != lAvailable)
				mpMenuItem.Available = lAvailable;
		}
	}	
	
	#endregion
	
	#endregion Viewer

} //End namespace
