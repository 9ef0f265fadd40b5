/*
 * Root updater for the toolbar: it builds one updater for each of eleven toolbar panels and
 * controls the visibility of the panel that holds the toolbar. The constructor registers the
 * static, CTrack, tracking models, tracking sequences, photogrammetry, features, entities, points,
 * surface, facets and texture panel updaters through AddChild. Each panel updater receives the
 * same toolbar and a pair of boxed zero toolbar sizes. SetVisible shows the toolbar panel only for
 * a fixed list of display modes.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;
using ProcessGui;

namespace IxviMex
{
    class VxScanToolBarUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private Panel         mpToolBarPanel;
      #region "Panel position and size"
      private System.ValueType mpToolBarWidth;
      private System.ValueType mpToolBarHeight;
      #endregion

      public VxScanToolBarUpdate(VxScanForm ppVxScanForm,
                                 VxScanToolBar ppToolBar,
                                 Panel      ppToolBarPanel) : base(ppVxScanForm)
      {
        // Unlike the panel updaters, this one takes no size arguments and creates its own.
        mpToolBar      = ppToolBar;
        mpToolBarPanel = ppToolBarPanel;

        #region "Panel position and size"
        // Boxed zeros shared by every child below; a later assignment here would box a new object
        // and not reach them.
        mpToolBarWidth  = 0;
        mpToolBarHeight = 0;
        #endregion

        // Set its childred
        AddChild(new StaticPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpStaticPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new CTrackPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpCTrackPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new TrackingModelsPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpTrackingModelsPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new TrackingSequencesPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpTrackingSequencePanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new PhotogrammetryPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPhotogrammetryPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new FeaturesPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFeaturesPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new EntitiesPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpEntitiesPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new PointsPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPointsPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new SurfacePanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSurfacePanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new FacetsPanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFacetsPanel, mpToolBarWidth, mpToolBarHeight));
        AddChild(new TexturePanelUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpTexturePanel, mpToolBarWidth, mpToolBarHeight));
      }

      public override void SetVisible()
      {
        // Twenty-two display modes show the toolbar: Full, Simple, each editing, moving,
        // protecting, clipping-plane and texture mode in both its plain and WithParameters form,
        // ScanWithParameters and Photogrammetry. Any other mode hides it.
        bool lnEnable = GetDisplayMode() == DisplayMode.Full || GetDisplayMode() == DisplayMode.Simple || GetDisplayMode() == DisplayMode.EditVolume || GetDisplayMode() == DisplayMode.EditVolumeWithParameters || GetDisplayMode() == DisplayMode.MoveVolume || GetDisplayMode() == DisplayMode.MoveVolumeWithParameters || GetDisplayMode() == DisplayMode.EditFacets || GetDisplayMode() == DisplayMode.EditFacetsWithParameters  || GetDisplayMode() == DisplayMode.EditFeatures || GetDisplayMode() == DisplayMode.EditFeaturesWithParameters || GetDisplayMode() == DisplayMode.EditReference || GetDisplayMode() == DisplayMode.EditReferenceWithParameters || GetDisplayMode() == DisplayMode.ProtectFacets || GetDisplayMode() == DisplayMode.ProtectFacetsWithParameters || GetDisplayMode() == DisplayMode.AdjustClippingPlane || GetDisplayMode() == DisplayMode.AdjustClippingPlaneWithParameters || GetDisplayMode() == DisplayMode.Texture || GetDisplayMode() == DisplayMode.TextureWithParameters || GetDisplayMode() == DisplayMode.MoveTextureProjection || GetDisplayMode() == DisplayMode.MoveTextureProjectionWithParameters || GetDisplayMode() == DisplayMode.ScanWithParameters || GetDisplayMode() == DisplayMode.Photogrammetry;
        // Assigns only on change, so repeated calls with the same display mode do not touch the
        // panel.
        if (mpToolBarPanel.Visible != lnEnable) mpToolBarPanel.Visible = lnEnable;
      }
    }
}
