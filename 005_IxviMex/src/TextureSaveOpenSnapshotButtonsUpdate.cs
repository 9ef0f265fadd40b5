/*
 * Keeps the save snapshot and open snapshot buttons in step, with one enabled flag and one
 * visibility flag for both. They are visible whenever texturing is enabled in the texture
 * parameters. They are enabled only with a valid surface in the Running or Stopped state, while no
 * projection primitive is moving and facet editing mode is off. The constructor enables and shows
 * both first.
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
   internal class TextureSaveOpenSnapshotButtonsUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      private Button mpSaveButton;
      private Button mpOpenButton;

      public TextureSaveOpenSnapshotButtonsUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppSaveButton, Button ppOpenButton, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;
         this.mpExpandoHeight = ppExpandoHeight;

         this.mpSaveButton = ppSaveButton;
         this.mpOpenButton = ppOpenButton;

         this.mpSaveButton.Enabled = true;
         this.mpSaveButton.Visible = true;

         this.mpOpenButton.Enabled = true;
         this.mpOpenButton.Visible = true;
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;

         // The non-short-circuit & evaluates IsSurfaceValid every time, and the state part is true
         // if the first test passed or GetGuiState reports Stopped.
         lState = (this.GetConfigurationGuiForm ().IsSurfaceValid () & (lState == true || this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) == true;

         lState = lState && (this.IsMovingTextureProjectionPrimitive () == false);
         // Example: Running with a valid surface but with facet editing on disables both buttons.
         lState = lState && (this.IsFacetsEditionModeEnabled () == false);

         Button lButton = this.mpSaveButton;
         if (lButton.Enabled != lState)
         {
            lButton.Enabled = lState;
         }

         lButton = this.mpOpenButton;
         if (lButton.Enabled != lState)
         {
            lButton.Enabled = lState;
         }
      }

      public override void SetVisible ()
      {
         // The same flag feeds both buttons, so this method never shows one without the other.
         bool lState = this.GetTextureParameters ().GetEnableTexture ();

         Button lButton = this.mpSaveButton;
         if (lButton.Visible != lState)
         {
            lButton.Visible = lState;
         }

         lButton = this.mpOpenButton;
         if (lButton.Visible != lState)
         {
            lButton.Visible = lState;
         }
      }
   }
}
