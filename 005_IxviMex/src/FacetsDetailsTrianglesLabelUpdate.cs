/*
 * Holds the triangles label of the facets details panel and makes it visible when constructed; it
 * overrides no refresh method of its base class.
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
   internal class FacetsDetailsTrianglesLabelUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Label mpLabel;

      private ValueType mpExpandoHeight;

      public FacetsDetailsTrianglesLabelUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpLabel = ppLabel;

         this.mpExpandoHeight = ppExpandoHeight;

         // The label is shown here once, and nothing in this class hides it again or changes its
         // text.
         this.mpLabel.Visible = true;
      }
   }
}
