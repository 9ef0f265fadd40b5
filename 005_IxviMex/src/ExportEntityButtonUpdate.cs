/*
 * Controls the toolbar's export-entity button. SetState mirrors the toolbar text-label setting,
 * and SetEnabled requires a valid scan while the GUI is Stopped or Tracking. SetVisible follows
 * entity-creation support, the same test the add-entity button uses. Each setter writes only when
 * the value changed.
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
   /// Summary description for ExportEntityButtonUpdate.
   /// </summary>
   class ExportEntityButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public ExportEntityButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         // The button stays hidden and disabled until SetVisible and SetEnabled set the real
         // values.
         mpButton.Enabled = false;
         mpButton.Visible = false;

         mpButton.AttachButtonImage("mpExportToIges32", GetImageManager());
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

         // Unlike the add-entity button, the EntityCreation state is not accepted here. For
         // example, EntityCreation with a valid scan gives true & (false | false) = false.
         pEnabled = GetConfigurationGuiForm().IsScanValid() & (pEnabled |
            ((GetGuiState() == ConfigurationGuiForm.GuiState.Tracking) ?
            true : false));

         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }

      public override void SetVisible()
      {
         bool pVisible = GetConfigurationGuiForm().IsEntityCreationSupported();

         if (mpButton.Visible != pVisible)
         {
            mpButton.Visible = pVisible;
         }
      }
   }
}
