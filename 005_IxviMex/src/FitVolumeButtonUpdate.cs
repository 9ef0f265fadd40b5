/*
 * Controls the toolbar's fit-volume button and, through two child updaters, the check marks of its
 * fit-all-curves and fit-selection menu items. The button starts visible and disabled. SetState
 * mirrors the text-label setting and switches the button between drop-down and push style
 * depending on whether fitting to a selection is supported. SetEnabled allows the button only when
 * the GUI is Stopped or Tracking, curves are present, and no volume or clipping-plane move is
 * under way.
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
   /// Summary description for FitVolumeButtonUpdate.
   /// </summary>
   class FitVolumeButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public FitVolumeButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         mpButton.Enabled = false;
         mpButton.Visible = true;

         mpButton.AttachButtonImage("mpFitVolume32", GetImageManager());

         AddChild(new SurfaceFitVolumeFitAllCurveMenuUpdate(ppVxScanForm,
            ppToolBar.mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem));
         AddChild(new SurfaceFitVolumeFitSelectionMenuUpdate(ppVxScanForm,
            ppToolBar.mpSurfaceFitVolumeFitSelectionToolStripMenuItem));
      }

      public override void SetState()
      {
         if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
         {
            mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
         }

         // The style is written on every call, whereas the text label is written only when it
         // changes.
         if (GetConfigurationGuiForm().IsFitVolumeToSelectionSupported())
         {
            mpButton.VxScanToolBarButtonStyle =
               VxScanToolBarButton.ButtonStyle.DropDown;
         }
         else
         {
            mpButton.VxScanToolBarButtonStyle =
               VxScanToolBarButton.ButtonStyle.Push;
         }
      }

      public override void SetEnabled()
      {
         bool pEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) 
            ? true : false;
         pEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.
            Tracking) ? true : false;
         // Unlike the center and move buttons, an empty curve array disables this button even when
         // automatic volume positioning is off.
         pEnabled &= !GetConfigurationGuiForm().IsCurveArrayEmpty();
         pEnabled &= !GetSurfaceParameters().IsMovingVolume();
         pEnabled &= !GetSurfaceParameters().IsMovingClippingPlanes();
         
         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }
   }
}
