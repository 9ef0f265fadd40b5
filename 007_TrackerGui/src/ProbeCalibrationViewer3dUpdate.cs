/*
 * Gives the probe calibration's 3D viewer control its own updater, whose SetLocation override does
 * nothing.
 */
using System.Windows.Forms;

using Viewer3d;

namespace TrackerGui
{
  internal class ProbeCalibrationViewer3dUpdate : ProbeCalibrationControlUpdateBase
  {
    public ProbeCalibrationViewer3dUpdate(TrackerManagerGui ppTrackerGui, ProbeCalibrationControl ppControl)
      : base(ppTrackerGui, ppControl)
    {
      mpViewer3dControl = ppControl.mpViewer3dControl;
    }

    public override void SetLocation()
    {
    }

    Viewer3dControl mpViewer3dControl;
  }
}
