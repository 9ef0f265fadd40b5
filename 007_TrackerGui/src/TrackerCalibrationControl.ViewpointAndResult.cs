using System;
using System.Windows.Forms;
using UtilitiesGui;
using Viewer3d;

namespace TrackerGui
{
    public partial class TrackerCalibrationControl
    {
        /// <summary>
        /// Both viewers look at the calibration's scene while a calibration is shown; a cleared
        /// viewer keeps its viewpoint.
        /// </summary>
        private unsafe void UpdateViewer3dViewpoint(bool pClearViewer)
        {
            if ((pClearViewer == false) && (mpSensorCalibration != (InternalSensorCalibration*)0))
            {
                mpFrontViewer3dControl.ChangeViewpointCommand(new SetInternalSensorCalibrationViewpointCommand(mpSensorCalibration));
                mpTopViewer3dControl.ChangeViewpointCommand(new SetInternalSensorCalibrationViewpointCommand(mpSensorCalibration));
            }
        }

        /// <summary>
        /// Queued on the UI thread when the calibration finished: Yes keeps the result, No drops it
        /// the same way as the cancel button.
        /// </summary>
        private unsafe void AskToSaveResult()
        {
            if (mpSensorCalibration == (InternalSensorCalibration*)0)
                return;

            if (MessageBox.Show(this, mpStringManager.GetString("TrackerCalibrationSaveQuestion"),
                GlobalDefinitionsBase.Instance().GetSoftwareName() + mpStringManager.GetString("TrackerCalibrationTitle"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                mpSensorCalibration->Accept();
            }
            else
            {
                mpCancelButton_Click(this, EventArgs.Empty);
            }
        }
    }
}
