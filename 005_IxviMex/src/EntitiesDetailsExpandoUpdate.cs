/*
 * Shows, hides and enables the entities details panel. At construction it registers an
 * EntitiesDetailsLabelUpdate child through AddChild for the panel's entity count label. The panel
 * is enabled only in the Running or Stopped GUI states, and it is visible only with a valid scan,
 * in the cases SetVisible tests.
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
    class EntitiesDetailsExpandoUpdate : VxScanExpandoControlUpdateBase
    {
        private XPExplorerBar.Expando mpExpando;
        private ValueType mpExpandoHeight;

        public EntitiesDetailsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, XPExplorerBar.Expando ppExpando)
            : base(ppVxScanForm, ppVxScanExpando)
        {
            mpExpando = ppExpando;
            // Boxed height of 32, kept in the field and passed to the child label updater.
            ValueType leExpandoHeight = 32;

            mpExpandoHeight = leExpandoHeight;

            AddChild(new EntitiesDetailsLabelUpdate(ppVxScanForm, ppVxScanExpando,
                ppExpando, ppVxScanExpando.mpEntitiesDetailsLabel, leExpandoHeight));
        }

        public override void SetEnabled()
        {
            Boolean leExpandoEnabled = (Boolean)(GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            leExpandoEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            // Enabled is written only when it differs, so any state other than Running or Stopped
            // disables the panel.
            if (mpExpando.Enabled != leExpandoEnabled)
                mpExpando.Enabled = leExpandoEnabled;
        }

        public override void SetVisible()
        {
            Boolean leExpandoVisible = (Boolean)(GetDisplayType() == ConfigurationGui.DisplayType.Entities) ||
                (GetDisplayMode() == DisplayMode.EditReferenceWithParameters);

            // A valid scan is required in every case. An Entities display type or the
            // EditReferenceWithParameters mode shows the panel, and so does a Project display type
            // when scans are not supported.
            leExpandoVisible = (Boolean)((GetConfigurationGuiForm().IsScanValid()) &&
                (leExpandoVisible || (!GetConfigurationGuiForm().IsScanSupported() && GetDisplayType() == ConfigurationGui.DisplayType.Project)));

            if (mpExpando.Visible != leExpandoVisible)
                mpExpando.Visible = leExpandoVisible;
        }
    }
}
