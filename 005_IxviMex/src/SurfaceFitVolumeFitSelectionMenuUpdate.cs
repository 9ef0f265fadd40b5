/*
 * Keeps the fit-selection menu item checked exactly while the surface parameters' fit-volume mode
 * is FitSelection; the item is enabled and available from construction on.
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
    /// Summary description for SurfaceFitVolumeFitSelectionMenuUpdate.
    /// </summary>
    class SurfaceFitVolumeFitSelectionMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        public SurfaceFitVolumeFitSelectionMenuUpdate(VxScanForm ppVxScanForm,
           ToolStripMenuItem ppMenu) : base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        public override void SetState()
        {
            // Reads the same GetFitVolumeMode value as the fit-all-curves updater but tests
            // FitSelection, so the two items never both show checked.
            bool pChecked = GetSurfaceParameters().GetFitVolumeMode() ==
                ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection;

            if (mpMenu.Checked != pChecked)
            {
                mpMenu.Checked = pChecked;
            }
        }
    }
}
