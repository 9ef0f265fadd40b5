/*
 * Writes the texture resolution from the texture parameters into a label as a caption, a value and
 * a localized unit, and shows the label when built.
 */
using System;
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
   internal class TextureDetailsResolutionLabelUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Label mpLabel;

      private ValueType mpExpandoHeight;

      public TextureDetailsResolutionLabelUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpLabel = ppLabel;

         this.mpExpandoHeight = ppExpandoHeight;

         this.mpLabel.Visible = true;
      }

      public override void SetState ()
      {
         string lText;

         // The pieces are appended in this order: caption, " : ", the value with exactly two
         // decimals in the current culture, a space, then the unit string. A resolution of 2.5
         // gives the caption, " : 2.50 " and the unit.
         lText = this.GetResourceManager ().GetString ("VxScanExpandoResolution");
         lText = lText + " : ";
         lText = lText + this.GetTextureParameters ().GetTextureResolution ().ToString ("0.00");
         lText = lText + " ";
         lText = lText + this.GetResourceManager ().GetString ("VxScanExpandoTextureResolutionUnit");

         this.mpLabel.Text = lText;
      }
   }
}
