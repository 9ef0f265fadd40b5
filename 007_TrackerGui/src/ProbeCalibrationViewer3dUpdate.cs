using System.Windows.Forms;

using Viewer3d;

namespace TrackerGui
{
  internal class ProbeCalibrationViewer3dUpdate : ProbeCalibrationControlUpdateBase
  {
    /// <summary>
    /// The viewer keeps its designer position; nothing is moved here.
    /// </summary>
    public override void SetLocation()
    {
    }

    Viewer3dControl mpViewer3dControl;
  }
}
