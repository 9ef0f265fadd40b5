/*
 * Drives the photogrammetry finalize toolbar button. The constructor stores its arguments, leaves
 * the button visible but disabled and attaches its image. SetState keeps the text-label setting in
 * step with the toolbar. SetEnabled allows finalizing in the Photogrammetry or Stopped GUI states,
 * but not while an acquisition is running.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;
using ProcessGui;
using PhotogrammetryGui;

namespace IxviMex
{
    class PhotogrammetryFinalizeButtonUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      #region "Panel position and size"
      private System.ValueType mpPanelWidth;
      private System.ValueType mpPanelHeight;
      #endregion

      public PhotogrammetryFinalizeButtonUpdate(VxScanForm ppVxScanForm,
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

        mpButton.Enabled = false;
        mpButton.Visible = true;
        // The image is attached once here; SetState in this class never changes it.
        mpButton.AttachButtonImage("mpFinalizeModel32", mpToolBar.mpImageManager);
      }

      public override void SetState()
      {
        // Copies the toolbar's show-text setting to the button only when it differs.
        if (mpButton.VxScanButtonShowText !=  GetShowToolBarTextLabel()) mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
      }

      public override void SetEnabled()
      {
        // For example, Photogrammetry state with acquisition running gives false, and Stopped
        // state with no acquisition gives true.
        bool lnEnable = (GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry || GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped) && !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted();
        if (mpButton.Enabled != lnEnable) mpButton.Enabled = lnEnable;
      }
    }
}
