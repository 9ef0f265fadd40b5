/*
 * Controls the toolbar's align button. Its text label follows the toolbar text setting, it is
 * enabled only for a valid surface while the GUI is Stopped or Tracking, and it is shown only
 * where alignment is supported. It starts hidden and disabled, and each setter writes only when
 * the computed value differs from the button's current value.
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
   /// Summary description for AlignButtonUpdate.
   /// </summary>
   class AlignButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public AlignButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         mpButton.Enabled = false;
         mpButton.Visible = false;

         mpButton.AttachButtonImage("mpReferenceAlignment32",
            GetImageManager());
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
         bool pEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ?
            true : false;

         // Surface validity, not scan validity, gates this button. For example, Stopped without a
         // valid surface gives false & (true | false) = false, and EntityCreation or any other
         // state gives false whatever the surface.
         pEnabled = GetConfigurationGuiForm().IsSurfaceValid() & (pEnabled |
            ((GetGuiState() == ConfigurationGuiForm.GuiState.Tracking) ?
            true : false));

         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }

      public override void SetVisible()
      {
         bool pVisible = GetConfigurationGuiForm().IsAlignSupported();

         if (mpButton.Visible != pVisible)
         {
            mpButton.Visible = pVisible;
         }
      }
   }
}
