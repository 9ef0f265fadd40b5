/*
 * Keeps one label of the facets details panel shown or hidden depending on whether the
 * configuration form reports large hole filling as supported. The constructor stores the controls
 * and shows the label, and SetVisible later replaces that with the support flag.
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
   internal class BoundariesCountLabelUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private Label mpLabel;

      private ValueType mpExpandoHeight;

      public BoundariesCountLabelUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, ValueType ppExpandoHeight) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         this.mpLabel = ppLabel;

         this.mpExpandoHeight = ppExpandoHeight;

         this.mpLabel.Visible = true;
      }

      public override void SetVisible ()
      {
         bool lState = this.GetConfigurationGuiForm ().IsLargeHoleFillingSupported ();

         Label lLabel = this.mpLabel;
         // Assigns only when the flag differs from the current visibility, so a repeated refresh
         // with no change writes nothing.
         if (lLabel.Visible != lState)
         {
            lLabel.Visible = lState;
         }
      }
   }
}
