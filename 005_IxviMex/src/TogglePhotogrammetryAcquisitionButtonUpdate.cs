/*
 * Drives the button that starts and stops photogrammetry acquisition. The constructor leaves the
 * button visible but disabled and shows the play image. SetState reflects whether acquisition is
 * running by switching the pushed flag, image, tooltip and text together. SetEnabled allows the
 * button in the Photogrammetry or Stopped GUI states.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;
using ProcessGui;
using PhotogrammetryGui;

namespace IxviMex
{
    class TogglePhotogrammetryAcquisitionButtonUpdate : ControlUpdateBase
    {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      #region "Panel position and size"
      private System.ValueType mpPanelWidth;
      private System.ValueType mpPanelHeight;
      #endregion

      public TogglePhotogrammetryAcquisitionButtonUpdate(VxScanForm ppVxScanForm,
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
        // The play image matches the not-running branch of SetState, which is the state expected
        // before any acquisition.
        mpButton.AttachButtonImage("mpPlayPhoto32", mpToolBar.mpImageManager);
      }

      public override void SetState()
      {
        if (  mpButton.VxScanButtonShowText != GetShowToolBarTextLabel()) mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();

        // The four button properties are set as a group in each branch, so the pushed flag, image,
        // tooltip and text always describe the same state.
        if (GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
        {
          mpButton.VxScanButtonPushed = true;
          mpButton.AttachButtonImage("mpStopPhoto32", mpToolBar.mpImageManager);
          // The tooltip comes from the resource manager by key, so it follows the localized
          // resources.
          mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanToolBarStopPhotoAcquisitionButtonToolTip");
          mpButton.SetCurrentTextWithPossibleText(ProcessGui.VxScanToolBarButton.SelectableTextElement.ElementType.Running);
        }
        else
        {
          mpButton.VxScanButtonPushed = false;
          mpButton.AttachButtonImage("mpPlayPhoto32", mpToolBar.mpImageManager);
          mpButton.VxScanButtonToolTip = GetResourceManager().GetString("VxScanToolBarStartPhotoAcquisitionButtonToolTip");
          // The Stopped text element pairs with the play image and the start tooltip.
          mpButton.SetCurrentTextWithPossibleText(ProcessGui.VxScanToolBarButton.SelectableTextElement.ElementType.Stopped);
        }
      }

      public override void SetEnabled()
      {
        bool lnEnable = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Photogrammetry || GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;
        // Assigns only on change, like the other button updaters.
        if (mpButton.Enabled != lnEnable) mpButton.Enabled = lnEnable;
      }
    }
}
