/*
 * Controls the photogrammetry toolbar panel and builds the updaters for its acquisition, finalize
 * and display-mode buttons. The constructor hides the panel, places it, stores the toolbar size
 * values and registers the three button updaters through AddChild, passing them boxed zero panel
 * sizes. SetVisible shows the panel only in the Full or Photogrammetry display modes and only
 * while photogrammetry has started.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;
using ProcessGui;
using PhotogrammetryGui;

namespace IxviMex
{
    class PhotogrammetryPanelUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private Panel         mpPanel;
      #region "Panel position and size"
      private System.ValueType mpToolBarWidth;
      private System.ValueType mpToolBarHeight;
      private System.ValueType mpPanelWidth;
      private System.ValueType mpPanelHeight;
      #endregion

      public PhotogrammetryPanelUpdate(VxScanForm ppVxScanForm,
                                       VxScanToolBar ppToolBar,
                                       Panel      ppPanel,
                                       System.ValueType ppToolBarWidth,
                                       System.ValueType ppToolBarHeight) : base(ppVxScanForm)
      {
        mpToolBar = ppToolBar;
        mpPanel   = ppPanel;
        #region "Panel position and size"
        // Hidden at construction, so the panel appears only once SetVisible finds its conditions
        // met.
        mpPanel.Visible = false;
        mpPanel.Enabled = true;
        // Placed at the panel's left edge, 4 pixels down.
        mpPanel.Location = new Point(0, 4);
        mpToolBarWidth   = ppToolBarWidth;
        mpToolBarHeight  = ppToolBarHeight;

        // Boxes zero into each field; the children below receive these boxed objects, so a later
        // assignment of a new value to these fields would not reach them.
        mpPanelWidth     = 0;
        mpPanelHeight    = 0;
        #endregion

        // Set its childred
        AddChild(new TogglePhotogrammetryAcquisitionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPhotogrammetryAcquisitionButton, mpPanelWidth, mpPanelHeight));
        AddChild(new PhotogrammetryFinalizeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPhotogrammetryFinalizeButton, mpPanelWidth, mpPanelHeight));
        AddChild(new PhotogrammetryDisplayModeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpPhotogrammetryDisplayModeButton, mpPanelWidth, mpPanelHeight));
      }

      public override void SetVisible()
      {
        // Both parts must hold: the Full display mode with photogrammetry not started still hides
        // the panel.
        bool lnEnable = (   GetDisplayMode() == DisplayMode.Full
                         || GetDisplayMode() == DisplayMode.Photogrammetry) && GetPhotogrammetryManagerGui().IsPhotogrammetryStarted();
        if (mpPanel.Visible != lnEnable) mpPanel.Visible = lnEnable;
      }
    }
}
