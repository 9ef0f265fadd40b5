/*
 * Controls the toolbar's center-volume button, which starts visible but disabled; this class never
 * changes its visibility. SetState mirrors the toolbar text-label setting. SetEnabled allows the
 * button only when the GUI is Stopped or Tracking, when curves exist or automatic volume
 * positioning is off, and when neither the volume nor the clipping planes are being moved.
 */
using ConfigurationGui;
using TrackingGui;
using PhotogrammetryGui;
using UtilitiesGui;
using ProcessGui;
using System;
using System.Windows.Forms;

namespace IxviMex
{
   /// <summary>
   /// Summary description for CenterVolumeButtonUpdate.
   /// </summary>
   class CenterVolumeButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public CenterVolumeButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         mpButton.Enabled = false;
         mpButton.Visible = true;

         mpButton.AttachButtonImage("mpCenterVolume32", GetImageManager());
      }

      public override void SetState()
      {
         if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
         {
            mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
         }
      }

      public override void SetEnabled()
      {
         bool pEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) 
            ? true : false;
         pEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.
            Tracking) ? true : false;
         // The compound assignment ANDs the whole right side: pEnabled = pEnabled & (!empty ||
         // !auto). For example, Stopped with an empty curve array and automatic positioning on
         // gives true & (false || false) = false.
         pEnabled &= !GetConfigurationGuiForm().IsCurveArrayEmpty() ||
            !GetAutomaticVolumePositioningUsed();
         pEnabled &= !GetSurfaceParameters().IsMovingVolume();
         pEnabled &= !GetSurfaceParameters().IsMovingClippingPlanes();
        
         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }
   }
}
