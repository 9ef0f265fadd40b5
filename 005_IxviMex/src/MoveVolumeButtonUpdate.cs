/*
 * Controls the toolbar's move-volume button, which starts visible and disabled. SetState mirrors
 * the text-label setting and shows the button pushed while the volume is being moved. SetEnabled
 * allows the button when the GUI is Stopped or Tracking, when curves exist or automatic
 * positioning is off, and when the clipping planes are not being moved.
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
   /// Summary description for MoveVolumeButtonUpdate.
   /// </summary>
   class MoveVolumeButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public MoveVolumeButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         mpButton.Enabled = false;
         mpButton.Visible = true;

         mpButton.AttachButtonImage("mpMoveVolume32", GetImageManager());
      }

      public override void SetState()
      {
         if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
         {
            mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
         }

         // The pushed look follows IsMovingVolume, which is read twice: once to compare and once
         // to assign.
         if (mpButton.VxScanButtonPushed != GetSurfaceParameters().
             IsMovingVolume())
         {
            mpButton.VxScanButtonPushed = GetSurfaceParameters().
                IsMovingVolume();
         }
      }

      public override void SetEnabled()
      {
         bool pEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) 
            ? true : false;
         pEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.
            Tracking) ? true : false;
         pEnabled &= !GetConfigurationGuiForm().IsCurveArrayEmpty() ||
            !GetAutomaticVolumePositioningUsed();
         // Unlike the center and fit buttons, a volume move is not tested here, so the button
         // stays enabled during a move.
         pEnabled &= !GetSurfaceParameters().IsMovingClippingPlanes();
        
         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }
   }
}
