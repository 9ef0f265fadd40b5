/*
 * Keeps the fit-all-curves menu item checked exactly while the surface parameters' fit-volume mode
 * is FitAllCurves; the item is enabled and available from construction on.
 */
using ConfigurationGui;
using TrackingGui;
using PhotogrammetryGui;
using UtilitiesGui;
using ProcessGui;
using System.Windows.Forms;

namespace IxviMex
{
    /// <summary>
    /// Summary description for SurfaceFitVolumeFitAllCurveMenuUpdate.
    /// </summary>
    class SurfaceFitVolumeFitAllCurveMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceFitVolumeFitAllCurveMenuUpdate(VxScanForm ppVxScanForm,
           ToolStripMenuItem ppMenu) : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // Paired with the fit-selection updater under the fit-volume button. Each checks a
            // different mode, so at most one of the two items is checked.
            bool pChecked = GetSurfaceParameters().GetFitVolumeMode() ==
                ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves;

            if (mpMenu.Checked != pChecked)
            {
                mpMenu.Checked = pChecked;
            }
        }
    }
}
