/*
 * Splits the viewer panel into side-by-side front and top panels each time SetLocation is called.
 */
namespace TrackerGui
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class TrackerCalibrationPanelUpdate : TrackerCalibrationUpdateBase
    {
        public TrackerCalibrationPanelUpdate(TrackerManagerGui ppTrackerGui, TrackerCalibrationControl ppControl, Panel ppViewerPanel, Panel ppTopViewerPanel, Panel ppFrontViewerPanel)
            : base(ppTrackerGui, ppControl)
        {
            this.mpViewerPanel = ppViewerPanel;
            this.mpTopViewerPanel = ppTopViewerPanel;
            this.mpFrontViewerPanel = ppFrontViewerPanel;
        }

        private Panel mpViewerPanel;
        private Panel mpTopViewerPanel;
        private Panel mpFrontViewerPanel;

        public override void SetLocation()
        {
            this.mpFrontViewerPanel.Location = new Point(0, 0);
            // Each half loses 2 pixels, leaving a 4-pixel gap between them, and the height loses
            // 4. With a 400 by 300 viewer, front is 198 by 296 at x 0 and top is 198 by 296 at x
            // 202. An odd width such as 401 still gives 200 as the half.
            this.mpFrontViewerPanel.Width = (this.mpViewerPanel.Width / 2) - 2;
            this.mpFrontViewerPanel.Height = this.mpViewerPanel.Height - 4;
            this.mpTopViewerPanel.Location = new Point((this.mpViewerPanel.Width / 2) + 2, 0);
            this.mpTopViewerPanel.Width = (this.mpViewerPanel.Width / 2) - 2;
            this.mpTopViewerPanel.Height = this.mpViewerPanel.Height - 4;
        }
    }
}
