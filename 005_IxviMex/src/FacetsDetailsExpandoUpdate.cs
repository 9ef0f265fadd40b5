/*
 * Drives the facets details panel: it creates one updater for each of its three labels and sets
 * the panel's own enabled and visible state. The panel is enabled in the Running or Stopped GUI
 * state. It is visible only for a valid scan that is shown either as photogrammetry or in facet
 * editing with parameters, and never in scan-with-parameters mode.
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
   internal class FacetsDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
   {
      private Expando mpExpando;

      private ValueType mpExpandoHeight;

      public FacetsDetailsExpandoUpdate (VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando) : base (ppVxScanForm, ppVxScanExpando)
      {
         this.mpExpando = ppExpando;

         // 32 is boxed once, and every child receives a reference to this same boxed object,
         // whether it is passed as the local or through the field.
         ValueType lExpandoHeight = 32;
         this.mpExpandoHeight = lExpandoHeight;

         this.AddChild (new FacetsDetailsTrianglesLabelUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFacetsDetailsTrianglesLabel, lExpandoHeight));
         this.AddChild (new FacetsDetailsVerticesLabelUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpFacetsDetailsVerticesLabel, this.mpExpandoHeight));
         this.AddChild (new BoundariesCountLabelUpdate (ppVxScanForm, ppVxScanExpando, ppExpando, ppVxScanExpando.mpBoundariesCountLabel, this.mpExpandoHeight));
      }

      public override void SetEnabled ()
      {
         bool lState = (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Running) ? true : false;
         lState = lState || (this.GetGuiState () == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped);

         Expando lExpando = this.mpExpando;
         if (lExpando.Enabled != lState)
         {
            lExpando.Enabled = lState;
         }
      }

      public override void SetVisible ()
      {
         bool lState = ((this.GetDisplayType () == DisplayType.Photogrammetry) || (this.GetDisplayMode () == DisplayMode.EditFacetsWithParameters));
         // Example: display type Photogrammetry with mode ScanWithParameters gives true on the
         // line above but false here, so the panel hides even for a valid scan.
         lState = ((this.GetConfigurationGuiForm ().IsScanValid () && lState) == true) && (this.GetDisplayMode () != DisplayMode.ScanWithParameters);

         Expando lExpando = this.mpExpando;
         if (lExpando.Visible != lState)
         {
            lExpando.Visible = lState;
         }
      }
   }
}
