/*
 * Sets the enabled and visible state of the save texture and open texture buttons as a pair. Both
 * are shown only while texturing is enabled in the texture parameters. Both are enabled only when
 * the surface is valid, the GUI is Running or Stopped, no texture projection primitive is being
 * moved and facet editing is off. Construction enables and shows them before any refresh.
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
   internal class TextureSaveOpenTextureButtonsUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      private Button mpSaveButton;
      private Button mpOpenButton;

      public TextureSaveOpenTextureButtonsUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppSaveButton, Button ppOpenButton, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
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

         // IsSurfaceValid is always called because & does not short-circuit, and GetGuiState is
         // queried a second time only when the state was not Running.
         lState = (this.GetConfigurationGuiForm ().IsSurfaceValid () & (lState == true || this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped)) == true;

         lState = lState && (this.IsMovingTextureProjectionPrimitive () == false);
         // Example: Stopped, a valid surface, no moving primitive and facet editing off give true
         // for both buttons.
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
         // One flag serves both buttons, so the pair are hidden or shown together.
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
