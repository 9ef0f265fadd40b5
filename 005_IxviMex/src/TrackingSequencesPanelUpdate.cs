/*
 * Controls the tracking-sequences toolbar panel and builds the updaters for its add, copy and
 * export sequence buttons. The constructor hides and places the panel, stores the toolbar size
 * values and registers the three button updaters through AddChild with boxed zero panel sizes.
 * SetVisible shows the panel only for the four tracking-sequence display types, and only when the
 * scan is valid and tracking is supported.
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
    class TrackingSequencesPanelUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private Panel         mpPanel;
      #region "Panel position and size"
      private System.ValueType mpToolBarWidth;
      private System.ValueType mpToolBarHeight;
      private System.ValueType mpPanelWidth;
      private System.ValueType mpPanelHeight;
      #endregion

      public TrackingSequencesPanelUpdate(VxScanForm ppVxScanForm,
                                          VxScanToolBar ppToolBar,
                                          Panel      ppPanel,
                                          System.ValueType ppToolBarWidth,
                                          System.ValueType ppToolBarHeight) : base(ppVxScanForm)
      {
        mpToolBar = ppToolBar;
        mpPanel   = ppPanel;

        // Set the main Panel
        #region "Panel position and size"
        mpPanel.Visible = false;
        mpPanel.Enabled = true;
        // Same placement as the photogrammetry panel: the left edge, 4 pixels down.
        mpPanel.Location    = new Point(0, 4);
        mpToolBarWidth      = ppToolBarWidth;
        mpToolBarHeight     = ppToolBarHeight;

        // These boxed zeros are what the children receive; assigning new values here later would
        // not update them.
        mpPanelWidth  = 0;
        mpPanelHeight = 0;
        #endregion

        // Set its childred
        AddChild(new AddSequenceButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpAddSequenceButton, mpPanelWidth, mpPanelHeight));
        AddChild(new CopySequenceButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpCopySequenceButton, mpPanelWidth, mpPanelHeight));
        AddChild(new ExportSequenceButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpExportSequenceButton, mpPanelWidth, mpPanelHeight));
      }

      public override void SetVisible()
      {
        // All three conditions must hold; for example, the TrackingSequence display type with an
        // invalid scan keeps the panel hidden.
        bool lnEnable = (GetDisplayType() == DisplayType.TrackingSequences ||
                         GetDisplayType() == DisplayType.TrackingSequence ||
                         GetDisplayType() == DisplayType.TrackingSequenceModel ||
                         GetDisplayType() == DisplayType.TrackingSequenceModelFeature) && GetConfigurationGuiForm().IsScanValid() && GetConfigurationGuiForm().IsTrackingSupported();
        // Writes Visible only on change, so an unchanged state leaves the panel untouched.
        if (mpPanel.Visible != lnEnable) mpPanel.Visible = lnEnable;
      }
    }
}
