/*
 * Base for probe calibration control updaters, passing the tracker GUI to its own base and keeping
 * the calibration control whose members they update.
 */
using System.Windows.Forms;

namespace TrackerGui
{
  internal class ProbeCalibrationControlUpdateBase : ControlUpdateBase
  {
    public ProbeCalibrationControlUpdateBase(
      TrackerManagerGui ppTrackerGui, 
      ProbeCalibrationControl ppControl) : base(ppTrackerGui)
    {
      mpCalibrationControl = ppControl;
    }

    internal ProbeCalibrationControl mpCalibrationControl;
  }
}
