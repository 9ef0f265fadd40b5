/*
 * Manages the group box that holds the texture projection settings. It creates child updaters for
 * the texture size, the X, Y and Z lengths, axis labels, position, angle and the move and reset
 * buttons, and it sets the box's enabled and visible state. Enabling follows only the GUI state,
 * Running or Stopped. Visibility needs texturing supported and enabled, a current scan that is not
 * empty, and a projection primitive of sphere, cylinder or box type; the class is declared unsafe
 * because it reads that type through a raw pointer.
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
   internal unsafe class TextureProjectionParametersUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      /// <summary>
      /// Height received from the parent panel, 32 when built by the texture parameters panel; the
      /// children built here get their own value instead.
      /// </summary>
      private ValueType mpExpandoHeight;
      /// <summary>
      /// Boxed 16, shared by every child built here as an offset separate from the panel height.
      /// </summary>
      private ValueType mpGroupBoxHeight;

      private GroupBox mpGroupBox;

      public TextureProjectionParametersUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, GroupBox ppGroupBox, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;
         this.mpExpandoHeight = ppExpandoHeight;

         this.mpGroupBox = ppGroupBox;

         // The first child gets the local and the rest the field; both refer to the same boxed
         // object, so all nine children receive 16.
         ValueType lGroupBoxHeight = 16;
         this.mpGroupBoxHeight = lGroupBoxHeight;

         this.AddChild (new TextureSizeUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureSizeLabel, ppVxScanExpando.mpTextureSizeComboBox, lGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersLengthXUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersLengthXLabel, ppVxScanExpando.mpTextureProjectionParametersLengthXTextBox, ppVxScanExpando.mpTextureProjectionParametersLengthXUnitLabel, this.mpGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersLengthYUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersLengthYLabel, ppVxScanExpando.mpTextureProjectionParametersLengthYTextBox, ppVxScanExpando.mpTextureProjectionParametersLengthYUnitLabel, this.mpGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersLengthZUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersLengthZLabel, ppVxScanExpando.mpTextureProjectionParametersLengthZTextBox, ppVxScanExpando.mpTextureProjectionParametersLengthZUnitLabel, this.mpGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersXYZLabelUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersXLabel, ppVxScanExpando.mpTextureProjectionParametersYLabel, ppVxScanExpando.mpTextureProjectionParametersZLabel, this.mpGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersPositionUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersPositionLabel, ppVxScanExpando.mpTextureProjectionParametersPositionXTextBox, ppVxScanExpando.mpTextureProjectionParametersPositionYTextBox, ppVxScanExpando.mpTextureProjectionParametersPositionZTextBox, ppVxScanExpando.mpTextureProjectionParametersPositionUnitLabel, this.mpGroupBoxHeight));
         this.AddChild (new TextureProjectionParametersAngleUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersAngleLabel, ppVxScanExpando.mpTextureProjectionParametersAngleXTextBox, ppVxScanExpando.mpTextureProjectionParametersAngleYTextBox, ppVxScanExpando.mpTextureProjectionParametersAngleZTextBox, this.mpGroupBoxHeight));
         this.AddChild (new TextureMoveTextureProjectionButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersMoveProjectionButton, this.mpGroupBoxHeight));
         this.AddChild (new TextureResetTextureProjectionButtonsUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpTextureProjectionParametersResetProjectionButton, this.mpGroupBoxHeight));

      }

      public override void SetEnabled ()
      {
         // Unlike the sibling buttons, this check ignores surface validity and moving primitives,
         // so only the GUI state counts.
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;

         lState = lState || (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);

         GroupBox lGroupBox = this.mpGroupBox;
         if (lGroupBox.Enabled != lState)
         {
            lGroupBox.Enabled = lState;
         }
      }

      public override void SetVisible ()
      {
         bool lState;

         // The getter's result is cast to a TextureProjectionPrimitive pointer and dereferenced to
         // read the projection type. Because || stops at the first match, the getter is called
         // once for a sphere, twice for a cylinder and three times for a box, and the pointer must
         // stay valid across those calls.
         lState = (((TextureProjectionPrimitive*)this.GetTextureParameters ().GetTextureProjectionPrimitive ())->GetProjectionType () == TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE ||
                   ((TextureProjectionPrimitive*)this.GetTextureParameters ().GetTextureProjectionPrimitive ())->GetProjectionType () == TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER ||
                   ((TextureProjectionPrimitive*)this.GetTextureParameters ().GetTextureProjectionPrimitive ())->GetProjectionType () == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX ||
                   ((TextureProjectionPrimitive*)this.GetTextureParameters ().GetTextureProjectionPrimitive ())->GetProjectionType () == TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX) ? true : false;

         // All four conditions must hold; for example, a box projection with texturing enabled
         // still hides the group box when the current scan is empty.
         lState = ((this.GetConfigurationGuiForm ().IsTextureSupported () == true) && lState &&
                   (this.GetTextureParameters ().GetEnableTexture () == true) &&
                   (this.GetConfigurationGuiForm ().IsCurrentScanEmpty () == false)) ? true : false;

         GroupBox lGroupBox = this.mpGroupBox;
         if (lGroupBox.Visible != lState)
         {
            lGroupBox.Visible = lState;
         }
      }
   }
}
