// using ControlUpdate;
using ProcessGui;
using System.Windows.Forms;
using Viewer3d;
// using Utilities;

namespace SurfaceReconstructionHandyScanGui
{
/// <summary>
/// Keeps the viewer's view and selection menus in step with the viewer's state: each class here
/// wraps one ToolStripMenuItem or ToolStripSeparator and, in its SetState, SetEnabled or
/// SetAvailable overrides, works out Checked, Enabled or Available from that state. The inputs are
/// the display mode from GetDisplayMode, IsRunning, the curve and facet primitive fields, the
/// smooth-shading flag, the inner viewer's quick-rendering flag and the selection mode. The
/// DisplayPointAs, DisplayFacetsAs, Shading and BrushSelection updaters build their submenu
/// updaters in their constructors and hand them to AddChild, so one parent object carries its whole
/// submenu. Every override compares the new value with the control's current one and assigns only
/// when the two differ. When these overrides run, and how children are visited, is up to
/// ControlUpdateBase.
/// </summary>
class ToolStripSeparator1Update : ControlUpdateBase
{
  /// <summary>
  /// The separator this updater shows or hides; it is set once in the constructor.
  /// </summary>
  private ToolStripSeparator mpMenuItem;

  public ToolStripSeparator1Update(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripSeparator ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    // The separator is forced enabled and hidden here, so it stays out of the menu until the first
    // SetAvailable call decides otherwise.
    mpMenuItem.Enabled = true;
    mpMenuItem.Available = false;
  }

  /// <summary>
  /// Shows the separator in nine display modes, covering both point and facet views; for example
  /// Points gives true, while PositioningFeatures is not listed and hides it.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    // GetDisplayMode is called again for each comparison, so a mode that matches none of the nine
    // costs nine calls.
    Available = ((Viewer.GetDisplayMode() == DisplayMode.Points) ||
        (Viewer.GetDisplayMode() == DisplayMode.PointsAndFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Facets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection) ||
        (Viewer.GetDisplayMode() == DisplayMode.DeletedFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Texture) ||
        (Viewer.GetDisplayMode() == DisplayMode.ProtectFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Entities));
    ToolStripSeparator TheMenuItem = mpMenuItem;
    // Assigning only on change leaves the property alone when it already holds the computed value.
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // ToolStripSeparator1Update

/// <summary>
/// Check-mark updater for the submenu item that picks curves as the drawn curve primitive;
/// DisplayPointAsMenuItemUpdate creates it.
/// </summary>
class CurvesMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public CurvesMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// The item is checked exactly when mCurvePrimitive equals Curves; the local Checked is fixed at
  /// true, so the first branch can only set the mark and the else branch only clears it.
  /// </summary>
  public override void SetState()
  {
    bool Checked = true;
    if (mpViewer.mCurvePrimitive == DrawCurvesCommand.CurvesPrimitive.Curves)
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked != Checked)
      {
        TheMenuItem.Checked = true;
      }
    }
    else
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked == true)
      {
        TheMenuItem.Checked = false;
      }
    }
  }

}; // CurvesMenuItemUpdate

/// <summary>
/// Check-mark updater for the vertices item under the same submenu as the curves item.
/// </summary>
class VerticesMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public VerticesMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// Checked exactly when mCurvePrimitive equals Points; with Points set, this item gets the mark
  /// and CurvesMenuItemUpdate clears its own, so the two act like a radio pair.
  /// </summary>
  public override void SetState()
  {
    bool Checked = true;
    if (mpViewer.mCurvePrimitive == DrawCurvesCommand.CurvesPrimitive.Points)
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked != Checked)
      {
        TheMenuItem.Checked = true;
      }
    }
    else
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked == true)
      {
        TheMenuItem.Checked = false;
      }
    }
  }

}; // VerticesMenuItemUpdate

/// <summary>
/// Parent updater for the point-display submenu: it controls the parent item's visibility and
/// enablement, and owns the curves and vertices check-mark updaters.
/// </summary>
class DisplayPointAsMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public DisplayPointAsMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    // The child reads the menu item from the viewer's field at construction, so that field must
    // already be assigned; a null stored here would make the child's SetState fail when it reads
    // Checked.
    AddChild(new CurvesMenuItemUpdate(
          ppViewer, ppViewer.mpCurvesToolStripMenuItem));
    AddChild(new VerticesMenuItemUpdate(
          ppViewer, ppViewer.mpVerticesToolStripMenuItem));	
  }

  /// <summary>
  /// The submenu is greyed out while IsRunning returns true, and enabled again once it returns
  /// false.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible only in the two display modes that draw points, Points and PointsAndFacets; Facets
  /// alone hides it.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.Points) ||
        (Viewer.GetDisplayMode() == DisplayMode.PointsAndFacets));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // DisplayPointAsMenuItemUpdate

/// <summary>
/// Check-mark updater for the item that draws the triangle model as filled facets.
/// </summary>
class FacetsMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public FacetsMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// Checked exactly when mPrimitiveType equals Facets; any other primitive type clears the mark.
  /// </summary>
  public override void SetState()
  {
    bool Checked = true;
    if (mpViewer.mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets) 
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked != Checked)
      {
        TheMenuItem.Checked = true;
      }
    }
    else
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked == true)
      {
        TheMenuItem.Checked = false;
      }
    }

  }

}; // FacetsMenuItemUpdate

/// <summary>
/// Check-mark updater for the wireframe item in the same submenu.
/// </summary>
class WireFrameMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public WireFrameMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// Checked exactly when mPrimitiveType equals Wireframe; Facets or FacetsAndWireFrame clears it.
  /// </summary>
  public override void SetState()
  {
    bool Checked = true;
    if (mpViewer.mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.Wireframe)
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked != Checked)
      {
        TheMenuItem.Checked = true;
      }
    }
    else
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked == true)
      {
        TheMenuItem.Checked = false;
      }
    }

  }

}; // WireFrameMenuItemUpdate

/// <summary>
/// Check-mark updater for the combined facets-plus-wireframe item.
/// </summary>
class FacetsAndWireFrameMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public FacetsAndWireFrameMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// Checked exactly when mPrimitiveType equals FacetsAndWireFrame, so at most one of the three
  /// facet-style items carries a mark at a time.
  /// </summary>
  public override void SetState()
  {
    bool Checked = true;
    if (mpViewer.mPrimitiveType == DrawFacetsBaseCommand.TriangleModelPrimitiveType.FacetsAndWireFrame)
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked != Checked)
      {
        TheMenuItem.Checked = true;
      }
    }
    else
    {
      ToolStripMenuItem TheMenuItem = mpMenuItem;
      if (TheMenuItem.Checked == true)
      {
        TheMenuItem.Checked = false;
      }
    }
  }

}; // FacetsAndWireFrameMenuItemUpdate

/// <summary>
/// Parent updater for the facet-display submenu; it owns the facets, wireframe and combined
/// check-mark updaters.
/// </summary>
class DisplayFacetsAsMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public DisplayFacetsAsMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    // As with the point submenu, the viewer's three menu item fields must be assigned before this
    // constructor runs.
    AddChild(new FacetsMenuItemUpdate(
          ppViewer, ppViewer.mpFacetsToolStripMenuItem));
    AddChild(new WireFrameMenuItemUpdate(
          ppViewer, ppViewer.mpWireFrameToolStripMenuItem));
    AddChild(new FacetsAndWireFrameMenuItemUpdate(
          ppViewer, ppViewer.mpFacetsWireFrameToolStripMenuItem));	
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in the eight display modes that draw facets; the list matches
  /// ToolStripSeparator1Update's except that Points alone is left out.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.Facets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection) ||
        (Viewer.GetDisplayMode() == DisplayMode.DeletedFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Texture) ||
        (Viewer.GetDisplayMode() == DisplayMode.ProtectFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.PointsAndFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Entities));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // DisplayFacetsAsMenuItemUpdate

/// <summary>
/// Check-mark updater for the smooth-shading item, driven by the viewer's mSmoothShading flag.
/// </summary>
class SmoothShadingMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public SmoothShadingMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// The mark copies mSmoothShading directly.
  /// </summary>
  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    bool Checked = mpViewer.mSmoothShading;
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }

  }

}; // SmoothShadingMenuItemUpdate

/// <summary>
/// Check-mark updater for the flat-shading item, driven by the same flag as smooth shading.
/// </summary>
class FlatShadingMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public FlatShadingMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// The mark is the inverse of mSmoothShading, so after a refresh of both items exactly one of
  /// smooth and flat is checked; for example, false gives flat checked and smooth cleared.
  /// </summary>
  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    bool Checked = !mpViewer.mSmoothShading;
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

}; // FlatShadingMenuItemUpdate

/// <summary>
/// Parent updater for the shading submenu; it owns the smooth and flat check-mark updaters.
/// </summary>
class ShadingMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public ShadingMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    AddChild(new SmoothShadingMenuItemUpdate(
          ppViewer, ppViewer.mpSmoothShadingToolStripMenuItem));
    AddChild(new FlatShadingMenuItemUpdate(
          ppViewer, ppViewer.mpFlatShadingToolStripMenuItem));	
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in the same eight facet-drawing modes as the facet-display submenu.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.Facets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection) ||
        (Viewer.GetDisplayMode() == DisplayMode.DeletedFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Texture) ||
        (Viewer.GetDisplayMode() == DisplayMode.ProtectFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.PointsAndFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Entities));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // ShadingMenuItemUpdate

/// <summary>
/// Updater for the quick-rendering toggle, which has a check mark, an enabled state and a
/// visibility, and no children.
/// </summary>
class QuickRenderingMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public QuickRenderingMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // The flag is read from the viewer object held in mpViewer's own mpViewer field, not from the
    // outer viewer.
    bool Checked = mpViewer.mpViewer.QuickRenderingEnable;
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }

  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in the same eight facet-drawing modes as the shading and facet-display items.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.Facets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection) ||
        (Viewer.GetDisplayMode() == DisplayMode.DeletedFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Texture) ||
        (Viewer.GetDisplayMode() == DisplayMode.ProtectFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.PointsAndFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.Entities));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // QuickRenderingMenuItemUpdate

/// <summary>
/// Separator ahead of the selection-tool items; like the first separator, it starts hidden and
/// enabled.
/// </summary>
class ToolStripSeparator2Update : ControlUpdateBase
{
  private ToolStripSeparator mpMenuItem;

  public ToolStripSeparator2Update(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripSeparator ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    mpMenuItem.Enabled = true;
    mpMenuItem.Available = false;
  }

  /// <summary>
  /// Visible in PositioningFeatures, EditFacets and EditFacetsWithSelection, the same three modes
  /// that show the move, rectangle and free-form items.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.PositioningFeatures) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripSeparator TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // ToolStripSeparator2Update

/// <summary>
/// Updater for the move-object item, which is checked when no selection tool is active.
/// </summary>
class MoveObjectMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public MoveObjectMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // GetSelectionMode is called without a receiver, so it is a member inherited by this class;
    // NoSelection gives the mark here.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.NoSelection);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in the same three modes as ToolStripSeparator2Update.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.PositioningFeatures) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // MoveObjectMenuItemUpdate

/// <summary>
/// Updater for the rectangle-selection tool item.
/// </summary>
class RectangleSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public RectangleSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // Checked only when the selection mode is Rectangle; together with the move and free-form
    // items, at most one of them is checked per refresh.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.Rectangle);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in PositioningFeatures and in both edit-facets modes.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.PositioningFeatures) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // RectangleSelectionMenuItemUpdate

/// <summary>
/// Updater for the free-form selection tool item.
/// </summary>
class FreeFormSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public FreeFormSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // Free-form is matched against FreeForm exactly as the enum names it.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.FreeForm);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible in the same three modes as the rectangle item.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.PositioningFeatures) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // FreeFormSelectionMenuItemUpdate

/// <summary>
/// Updater for the small-brush item in the brush submenu; it has no SetAvailable override, so its
/// own Available flag is never set here and it can be reached only when its parent brush item is
/// visible.
/// </summary>
class SmallBrushSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public SmallBrushSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // Checked only when the selection mode is SmallBrush.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.SmallBrush);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true, on its own as well as through its parent.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

}; // SmallBrushSelectionMenuItemUpdate

/// <summary>
/// Updater for the medium-brush item; it has no SetAvailable override, like the small-brush
/// updater.
/// </summary>
class MediumBrushSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public MediumBrushSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // Checked only when the selection mode is MediumBrush.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.MediumBrush);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

}; // MediumBrushSelectionMenuItemUpdate

/// <summary>
/// Updater for the large-brush item; it has no SetAvailable override either.
/// </summary>
class LargeBrushSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public LargeBrushSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  public override void SetState()
  {
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    // Checked only when the selection mode is LargeBrush; for example, SmallBrush leaves all but
    // the small item unchecked.
    bool Checked = (GetSelectionMode() == Viewer3d.SelectionMode.LargeBrush);
    if (TheMenuItem.Checked != Checked)
    {
      TheMenuItem.Checked = Checked;
    }
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

}; // LargeBrushSelectionMenuItemUpdate

/// <summary>
/// Parent updater for the brush-selection submenu; it owns the small, medium and large brush
/// updaters and sets no check mark of its own.
/// </summary>
class BrushSelectionMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public BrushSelectionMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    // The viewer's three brush menu item fields must be assigned before this constructor runs.
    AddChild(new SmallBrushSelectionMenuItemUpdate(
          ppViewer, ppViewer.mpSmallBrushToolStripMenuItem));
    AddChild(new MediumBrushSelectionMenuItemUpdate(
          ppViewer, ppViewer.mpMediumBrushToolStripMenuItem));
    AddChild(new LargeBrushSelectionMenuItemUpdate(
          ppViewer, ppViewer.mpLargeBrushToolStripMenuItem));	
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible only in EditFacets and EditFacetsWithSelection; this is narrower than the rectangle
  /// and free-form items, which also show in PositioningFeatures.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // BrushSelectionMenuItemUpdate

/// <summary>
/// Third separator in the menu; it starts hidden and enabled, like the other two.
/// </summary>
class ToolStripSeparator3Update : ControlUpdateBase
{
  private ToolStripSeparator mpMenuItem;

  public ToolStripSeparator3Update(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripSeparator ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
    mpMenuItem.Enabled = true;
    mpMenuItem.Available = false;
  }

  /// <summary>
  /// Visible in the same three modes as ToolStripSeparator2Update and the move, rectangle and
  /// free-form items.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.PositioningFeatures) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripSeparator TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // ToolStripSeparator3Update

/// <summary>
/// Updater for the select-through item; it has no SetState override, so its check mark is not
/// driven from viewer state by this class.
/// </summary>
class SelectThroughMenuItemUpdate : ControlUpdateBase
{
  private ToolStripMenuItem mpMenuItem;

  public SelectThroughMenuItemUpdate(SurfaceReconstructionHandyScanGuiViewer ppViewer, ToolStripMenuItem ppMenuItem) : base(ppViewer)
  {
    mpMenuItem = ppMenuItem;
  }

  /// <summary>
  /// Disabled while IsRunning returns true.
  /// </summary>
  public override void SetEnabled()
  {
    bool Enabled = !mpViewer.IsRunning();
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Enabled != Enabled)
    {
      TheMenuItem.Enabled = Enabled;
    }
  }

  /// <summary>
  /// Visible only in the two edit-facets modes, matching the brush submenu.
  /// </summary>
  public override void SetAvailable()
  {
    bool Available;
    SurfaceReconstructionHandyScanGuiViewer Viewer = mpViewer;
    Available = ((Viewer.GetDisplayMode() == DisplayMode.EditFacets) ||
        (Viewer.GetDisplayMode() == DisplayMode.EditFacetsWithSelection));
    ToolStripMenuItem TheMenuItem = mpMenuItem;
    if (TheMenuItem.Available != Available)
    {
      TheMenuItem.Available = Available;
    }
  }

}; // SelectThroughMenuItemUpdate

}; // SurfaceReconstructionHandyScanGui
