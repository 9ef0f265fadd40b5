/*
 * Holds the current texture size label of the texture details panel and shows it at construction.
 * No refresh method of the base is overridden here, so this class never changes the label's text
 * or visibility afterwards.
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
   internal class TextureDetailsCurrentTextureSizeLabelUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Label mpLabel;

      private ValueType mpExpandoHeight;

      public TextureDetailsCurrentTextureSizeLabelUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpLabel = ppLabel;

         this.mpExpandoHeight = ppExpandoHeight;

         this.mpLabel.Visible = true;
      }
   }
}
