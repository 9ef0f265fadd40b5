/*
 * Sets the enabled state of the texture parameter Apply and Cancel buttons together, from one
 * flag. That flag needs a pending texture parameter change, a GUI state other than AllDisabled,
 * and no texture projection primitive being moved. Both buttons are made visible when built, and
 * nothing here hides them.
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
   internal class TextureParametersApplyCancelButtonsUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Button mpApplyButton;
      private Button mpCancelButton;

      private ValueType mpExpandoHeight;

      public TextureParametersApplyCancelButtonsUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Button ppApplyButton, Button ppCancelButton, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpApplyButton = ppApplyButton;
         this.mpCancelButton = ppCancelButton;

         this.mpExpandoHeight = ppExpandoHeight;

         this.mpApplyButton.Visible = true;
         this.mpCancelButton.Visible = true;
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetTextureParametersChange () == true) && 
                       ((this.GetGuiState () != ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled) == true);
         // Example: a pending change in the Stopped state passes the first test, but moving a
         // projection primitive turns the flag false, so both buttons are disabled.
         lState = lState && (this.IsMovingTextureProjectionPrimitive () == false);

         Button lButton = this.mpApplyButton;
         if (lButton.Enabled != lState)
         {
            lButton.Enabled = lState;
         }

         lButton = this.mpCancelButton;
         if (lButton.Enabled != lState)
         {
            lButton.Enabled = lState;
         }
      }
   }
}
