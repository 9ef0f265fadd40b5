/*
 * Controls the optimize texture button. It is shown only while texturing is enabled in the texture
 * parameters. It is enabled only in the Running or Stopped state with a valid surface and while no
 * texture projection primitive is being moved. It is placed at the panel's height offset, or
 * pushed far down when hidden.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using UtilitiesGui;
using ProcessGui;
using PhotoDisplay;
using PhotogrammetryGui;
using BuildEntityGui;
using ConfigurationGui;
using Viewer3d;
using TrackerGui;
using TrackingGui;

using XPExplorerBar;

namespace IxviMex
{
   internal class TextureOptimizeTextureButtonsUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      private Button mpOptimizeButton;

      public TextureOptimizeTextureButtonsUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppOptimizeButton, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;
         this.mpExpandoHeight = ppExpandoHeight;

         this.mpOptimizeButton = ppOptimizeButton;

         this.mpOptimizeButton.Enabled = true;
         this.mpOptimizeButton.Visible = true;
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;

         lState = lState || (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
         // The non-short-circuit & calls IsSurfaceValid even when the state check has already
         // failed; either false result disables the button.
         lState = ((this.GetConfigurationGuiForm ().IsSurfaceValid () & lState) == true) && (this.IsMovingTextureProjectionPrimitive () == false);
         
         Button lButton = this.mpOptimizeButton;
         if (lButton.Enabled != lState)
         {
            lButton.Enabled = lState;
         }
      }

      public override void SetLocation ()
      {
         // SetLocation reads the button's current Visible value, so its result depends on whether
         // SetVisible has run before it.
         if (this.mpOptimizeButton.Visible == true)
         {
            // Unboxes the shared height, so with the parent's value of 32 the button's top edge
            // lands at 32; the cast throws unless the boxed value is an int.
            this.mpOptimizeButton.Top = (int) this.mpExpandoHeight;
         }
         else
         {
            this.mpOptimizeButton.Top = 9999;
         }
      }

      public override void SetVisible ()
      {
         bool lState = this.GetTextureParameters ().GetEnableTexture ();

         Button lButton = this.mpOptimizeButton;
         if (lButton.Visible != lState)
         {
            lButton.Visible = lState;
         }
      }
   }
}
