/*
 * Sets up and drives the texture parameters panel. The constructor boxes a height of 32 once and
 * creates a child updater for each group of texture controls on the expando, from the
 * enable-texture check box through the projection settings to the optimize, view, save, open and
 * apply/cancel buttons, all receiving that same boxed height. The panel itself is enabled in the
 * Running or Stopped state unless facet editing mode is on. It is visible only for a valid scan
 * displayed as texture on a configuration that supports texturing.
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
   internal class TextureParametersExpandoUpdate : VxScanExpandoControlUpdateBase
   {
      /// <summary>
      /// The panel whose Enabled and Visible properties this class sets; every child receives this
      /// same reference.
      /// </summary>
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      public TextureParametersExpandoUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         // Boxed once, so the local and the field refer to one object; the first child gets the
         // local and the later ones the field, which is the same reference.
         ValueType lExpandoHeight = 32;
         this.mpExpandoHeight = lExpandoHeight;

         // Each child gets the form, the expando wrapper, this panel, the controls it manages
         // taken from fields of the wrapper, and the height; AddChild is called in the sequence
         // written here.
         this.AddChild (new SurfaceParametersEnableTextureUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureEnableTextureCheckBox, lExpandoHeight));
         this.AddChild (new TextureResolutionUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureResolutionLabel, ppVxScanExpando.mpTextureResolutionValueTextBox, ppVxScanExpando.mpTextureResolutionDpiLabel, this.mpExpandoHeight));
         // One updater can own several controls, here a label, three colour text boxes and a unit
         // label.
         this.AddChild (new TextureDefaultColorUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureDefaultColorLabel, ppVxScanExpando.mpTextureDefaultColorRedTextBox, ppVxScanExpando.mpTextureDefaultColorGreenTextBox, ppVxScanExpando.mpTextureDefaultColorBlueTextBox, ppVxScanExpando.mpTextureDefaultColorRgbLabel, this.mpExpandoHeight));
         this.AddChild (new TextureContrastTrackbarUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureContrastTrackBar, ppVxScanExpando.mpTextureContrastLabel, ppVxScanExpando.mpTextureContrastMinLabel, this.mpExpandoHeight));
         this.AddChild (new TextureContrastTextBoxUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureContrastMaxLabel, ppVxScanExpando.mpTextureContrastTextBox, this.mpExpandoHeight));
         this.AddChild (new TextureBrightnessTrackbarUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureBrightnessTrackBar, ppVxScanExpando.mpTextureBrightnessLabel, ppVxScanExpando.mpTextureBrightnessMinLabel, this.mpExpandoHeight));
         this.AddChild (new TextureBrightnessTextBoxUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureBrightnessMaxLabel, ppVxScanExpando.mpTextureBrightnessTextBox, this.mpExpandoHeight));
         this.AddChild (new TexturePaintPositioningFeaturesUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpPaintPositioningFeaturesCheckBox, this.mpExpandoHeight));
         this.AddChild (new TextureProjectionUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionLabel, ppVxScanExpando.mpTextureProjectionComboBox, this.mpExpandoHeight));
         // This child in turn creates its own children for the texture size, lengths, position,
         // angle and move and reset buttons, and gives them a separate height of 16.
         this.AddChild (new TextureProjectionParametersUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersGroupBox, this.mpExpandoHeight));
         this.AddChild (new TextureOptimizeTextureButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureOptimizeTextureButton, this.mpExpandoHeight));
         this.AddChild (new TextureViewTextureButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureViewTextureButton, this.mpExpandoHeight));
         this.AddChild (new TextureSaveOpenTextureButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureSaveTextureButton, ppVxScanExpando.mpTextureOpenTextureButton, this.mpExpandoHeight));
         this.AddChild (new TextureSaveOpenSnapshotButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureSaveSnapshotButton, ppVxScanExpando.mpTextureOpenSnapshotButton, this.mpExpandoHeight));
         this.AddChild (new TextureParametersApplyCancelButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureApplyButton, ppVxScanExpando.mpTextureCancelButton, this.mpExpandoHeight));
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;
         lState = lState || (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);
         // Facet editing mode disables the whole panel, even while Running or Stopped.
         lState = lState && (this.IsFacetsEditionModeEnabled () == false);

         Expando lExpando = this.mpExpando;
         if (lExpando.Enabled != lState)
         {
            lExpando.Enabled = lState;
         }
      }

      public override void SetVisible ()
      {
         // Example: a valid scan in Texture display on a configuration where IsTextureSupported
         // returns false leaves the panel hidden.
         bool lState = ((this.GetConfigurationGuiForm ().IsScanValid () == true) && (this.GetDisplayType () == DisplayType.Texture));
         lState = this.GetConfigurationGuiForm ().IsTextureSupported () && lState;

         Expando lExpando = this.mpExpando;
         if (lExpando.Visible != lState)
         {
            lExpando.Visible = lState;
         }
      }
   }
}
