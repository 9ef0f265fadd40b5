/*
 * Shows, hides and enables the points details panel. At construction it registers two child
 * updaters through AddChild, one for the primary curves label and one for the primary points
 * label. Enabling follows the GUI state alone. Visibility combines the display type, the
 * points-in-tree setting, and the scan's validity and support.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using XPExplorerBar;
using TrackerGui;
using TrackingGui;
using PhotogrammetryGui;
using BuildEntityGui;

namespace IxviMex
{
    class PointsDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private ValueType mpExpandoHeight;

        public PointsDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, XPExplorerBar.Expando ppExpando)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            ValueType leExpandoHeight = 32;

            mpExpandoHeight = leExpandoHeight;

            // Both children receive the same boxed height of 32, once through the local and once
            // through the field that holds it.
            AddChild(new PointsDetailsPrimaryCurvesLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpPointsDetailsPrimaryCurvesLabel, leExpandoHeight));
            AddChild(new PointsDetailsPrimaryPointsLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpPointsDetailsPrimaryPointsLabel, mpExpandoHeight));
        }

        public override void SetEnabled()
        {
            Boolean leExpandoEnabled = (Boolean)(GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            leExpandoEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpExpando.Enabled != leExpandoEnabled)
                mpExpando.Enabled = leExpandoEnabled;
        }

        public override void SetVisible()
        {
            // Starts true for a Project display type with a named scan, or for a Points display
            // type. The next three ANDs then require the points-in-tree setting, a valid scan and
            // a supported scan. For example, a Project display type with a null scan name stays
            // hidden whatever the later tests give.
            Boolean leExpandoVisible = (Boolean)(GetDisplayType() == ConfigurationGui.DisplayType.Project) &&
                (GetConfigurationGuiForm().GetScanName() != null);

            leExpandoVisible = (Boolean)(leExpandoVisible || (GetDisplayType() == ConfigurationGui.DisplayType.Points));

            leExpandoVisible = (Boolean)((GetShowPointsInTree()) &&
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
