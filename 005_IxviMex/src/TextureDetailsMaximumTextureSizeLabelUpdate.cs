/*
 * Fills a label with the maximum texture projection size read from the texture parameters, written
 * as a square size, and makes the label visible when built. SetState rebuilds the whole text from
 * a localized caption on every call.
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
   internal class TextureDetailsMaximumTextureSizeLabelUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Label mpLabel;

      private ValueType mpExpandoHeight;

      public TextureDetailsMaximumTextureSizeLabelUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpLabel = ppLabel;

         this.mpExpandoHeight = ppExpandoHeight;

         this.mpLabel.Visible = true;
      }

      public override void SetState ()
      {
         int lSizeMaximum = this.GetTextureParameters ().GetTextureProjectionSizeMaximum ();

         // A maximum of zero or less leaves only the caption and the separator, with no
         // dimensions.
         if (lSizeMaximum > 0)
         {
            // Both sides use the same value and the current culture, since no provider is given; a
            // maximum of 4096 yields the caption followed by " : 4096 x 4096".
            this.mpLabel.Text = this.GetResourceManager ().GetString ("VxScanExpandoTextureMaximumSize") + " : " + Convert.ToString (lSizeMaximum, (IFormatProvider)null) + " x " +
                                                                                                                   Convert.ToString (lSizeMaximum, (IFormatProvider)null);
         }
         else
         {
            this.mpLabel.Text = this.GetResourceManager ().GetString ("VxScanExpandoTextureMaximumSize") + " : ";
         }
      }
   }
}
