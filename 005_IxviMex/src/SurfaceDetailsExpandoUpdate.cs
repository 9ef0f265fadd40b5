/*
 * Shows, hides and enables the surface details panel. At construction it registers three child
 * updaters through AddChild, for the volume size, resolution and estimated facet count labels.
 * Enabling follows the GUI state alone. Visibility combines the display type, the surface-in-tree
 * setting, and the scan's validity and support, in the same order of tests as
 * PointsDetailsExpandoUpdate.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using XPExplorerBar;
using TrackerGui;
using TrackingGui;
using PhotogrammetryGui;
using BuildEntityGui;
using UtilitiesGui;

namespace IxviMex
{
    class SurfaceDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private ValueType mpExpandoHeight;

        public SurfaceDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, XPExplorerBar.Expando ppExpando)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // One boxed 32 is shared by the three children: the first gets it through the local
            // and the others through the field.
            ValueType leExpandoHeight = 32;

            mpExpandoHeight = leExpandoHeight;

            AddChild(new SurfaceDetailsPrimaryVolumeSizeLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpSurfaceDetailsPrimaryVolumeSizeLabel, leExpandoHeight));
            AddChild(new SurfaceDetailsPrimaryResolutionLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpSurfaceDetailsPrimaryResolutionLabel, mpExpandoHeight));
            AddChild(new SurfaceDetailsEstimatedFacetCountLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpSurfaceDetailsEstimatedFacetCountLabel, mpExpandoHeight));
        }

        public override void SetEnabled()
        {
            // Running or Stopped enables the panel; every other GUI state disables it.
            Boolean leExpandoEnabled = (Boolean)(GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            leExpandoEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpExpando.Enabled != leExpandoEnabled)
                mpExpando.Enabled = leExpandoEnabled;
        }

        public override void SetVisible()
        {
            // A Project display type counts only with a named scan, while a Surface display type
            // counts on its own. The surface-in-tree setting, a valid scan and a supported scan
            // are then all required, so a Surface display type stays hidden when scans are
            // unsupported.
            Boolean leExpandoVisible = (Boolean)(GetDisplayType() == ConfigurationGui.DisplayType.Project) &&
                (GetConfigurationGuiForm().GetScanName() != null);

            leExpandoVisible = (Boolean)(leExpandoVisible || (GetDisplayType() == ConfigurationGui.DisplayType.Surface));

            leExpandoVisible = (Boolean)((GetShowSurfaceInTree()) &&
                (leExpandoVisible));

            leExpandoVisible = (Boolean)( GetConfigurationGuiForm().IsScanValid() &&
                (leExpandoVisible) );

            leExpandoVisible = (Boolean)( GetConfigurationGuiForm().IsScanSupported() &&
                (leExpandoVisible) );

            if (mpExpando.Visible != leExpandoVisible)
                mpExpando.Visible = leExpandoVisible;
        }
    }
}
