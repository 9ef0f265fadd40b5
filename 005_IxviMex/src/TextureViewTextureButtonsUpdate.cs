/*
 * Drives the view texture toggle, a check box. Its checked state mirrors IsViewTextureVisible, and
 * it is visible while texturing is enabled in the texture parameters. It is enabled with a valid
 * surface in the Running or Stopped state while no projection primitive is moving. Unlike the save
 * and open buttons, it is not disabled by facet editing mode.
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
   internal class TextureViewTextureButtonsUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      private CheckBox mpButton;

      public TextureViewTextureButtonsUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppButton, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;
         this.mpExpandoHeight = ppExpandoHeight;

         this.mpButton = ppButton;

         this.mpButton.Enabled = true;
         this.mpButton.Visible = true;
      }

      public override void SetState ()
      {
         bool lState;

         lState = this.IsViewTextureVisible ();

         CheckBox lCheckBox = this.mpButton;
         // Assigns only when the values differ, so a refresh that finds the same state leaves
         // Checked untouched.
         if (lCheckBox.Checked != lState)
         {
            lCheckBox.Checked = lState;
         }
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;

         lState = lState || (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
         // Example: Running with a valid surface but with a projection primitive being moved gives
         // false, which disables the toggle.
         lState = ((this.GetConfigurationGuiForm ().IsSurfaceValid () & lState) == true) && (this.IsMovingTextureProjectionPrimitive () == false);

         CheckBox lCheckBox = this.mpButton;
         if (lCheckBox.Enabled != lState)
         {
            lCheckBox.Enabled = lState;
         }
      }

      public override void SetVisible ()
      {
         bool lState = this.GetTextureParameters ().GetEnableTexture ();

         CheckBox lCheckBox = this.mpButton;
         if (lCheckBox.Visible != lState)
         {
            lCheckBox.Visible = lState;
         }
      }
   }
}
