/*
 * Keeps the photogrammetry display-mode toolbar button enabled only in the Photogrammetry or
 * Stopped GUI states. The constructor stores the toolbar, the button and the boxed panel size
 * values it is handed, then leaves the button visible but disabled; SetEnabled later recomputes
 * the enabled state from GetGuiState.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;
using ProcessGui;

namespace IxviMex
{
    class PhotogrammetryDisplayModeButtonUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      #region "Panel position and size"
      private System.ValueType mpPanelWidth;
      private System.ValueType mpPanelHeight;
      #endregion

      public PhotogrammetryDisplayModeButtonUpdate(VxScanForm ppVxScanForm,
                                                   VxScanToolBar ppToolBar,
                                                   VxScanToolBarButton ppButton,
                                                   System.ValueType ppPanelWidth,
                                                   System.ValueType ppPanelHeight) : base(ppVxScanForm)
      {
        mpToolBar = ppToolBar;
        mpButton  = ppButton;

        // Set the current panel
        #region "Panel position and size"
        mpPanelWidth  = ppPanelWidth;
        mpPanelHeight = ppPanelHeight;
        #endregion

        // Starting disabled keeps the button unusable until the first SetEnabled call has
        // evaluated the GUI state.
        mpButton.Enabled = false;
        mpButton.Visible = true;
      }

      public override void SetEnabled()
      {
        bool lnEnable = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry || GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;
        // Writes only on change, so repeated calls with an unchanged state leave the button
        // untouched.
        if (mpButton.Enabled != lnEnable) mpButton.Enabled = lnEnable;
      }
    }
}
