/*
 * Fills the camera-model tab's list views from the native camera model. UpdateInterface clears the
 * four lists, keeps the calibration box in step with the model's calibration count, and then shows
 * the selected calibration. It lists five intrinsics through AddIntrinsic, the initial and current
 * pose through DisplayPoseInListView, and the distortion model for the distance and order held by
 * the selected distortion item. Every number is shown with six decimals.
 */
using System.Windows.Forms;

namespace SensorParametersHandyScanGui
{
    public unsafe partial class CameraModelGuiControl
    {
        /// <summary>
        /// Rows 0..3 of the pose matrix, each value with six decimals, as in the sensor transform
        /// tables.
        /// </summary>
        private unsafe static void DisplayPoseInListView(ListView ppListView, Pose3d* prPose)
        {
            ppListView.Items.Clear();
            // Each of the four rows becomes an item captioned with its row index, and its four
            // values follow as subitems, so every row has five cells.
            for (int lRow = 0; lRow < 4; lRow++)
            {
                ListViewItem lItem = ppListView.Items.Add(lRow.ToString());
                for (int lColumn = 0; lColumn < 4; lColumn++)
                {
                    double lValue = *Module1.mg(prPose, lRow, lColumn);
                    lItem.SubItems.Add(lValue.ToString("0.000000"));
                }
            }
        } // DisplayPoseInListView

        private static void AddIntrinsic(ListView ppListView, string ppName, double pValue)
        {
            // The name is the item's caption and the formatted value is its only subitem.
            ppListView.Items.Add(ppName).SubItems.Add(pValue.ToString("0.000000"));
        } // AddIntrinsic

        /// <summary>
        /// Shows the calibration chosen in the calibration box, with the distortion model of the
        /// distance and order chosen in the distortion box. The calibration box is filled from the
        /// model the first time; choosing its first item shows it.
        /// </summary>
        public unsafe void UpdateInterface()
        {
            mpIntrinsicListView.Items.Clear();
            mpInitialPoseListView.Items.Clear();
            mpPoseListView.Items.Clear();
            mpDistortionModelListView.Items.Clear();
            // Emptying the box when there is no model means a later model is compared against zero
            // items.
            if (mpCameraModel == null)
            {
                mpCameraCalibrationComboBox.Items.Clear();
                return;
            }

            int lCount = mpCameraModel->GetCalibrationCount();
            // Refills only when the counts differ. For example, 3 calibrations against 0 items
            // gives "Calibration 0" to "Calibration 2" with index 0 selected, and this call then
            // returns with the lists left empty.
            if (mpCameraCalibrationComboBox.Items.Count != lCount)
            {
                mpCameraCalibrationComboBox.Items.Clear();
                for (int i = 0; i < lCount; i++)
                {
                    mpCameraCalibrationComboBox.Items.Add("Calibration " + i.ToString());
                }
                if (lCount > 0)
                {
                    mpCameraCalibrationComboBox.SelectedIndex = 0;
                }
                return;
            }
            int lCalibration = mpCameraCalibrationComboBox.SelectedIndex;
            // With 0 calibrations and an empty box the counts match, so the index is -1 and
            // nothing is shown.
            if (lCalibration < 0)
            {
                return;
            }

            // The box index is used directly as the calibration number, which holds because the
            // items were added in model order from 0.
            CameraModel.CameraCalibration lpCalibration = mpCameraModel->GetCalibration(lCalibration);
            AddIntrinsic(mpIntrinsicListView, "Focal Length X", lpCalibration.focalLengthX);
            AddIntrinsic(mpIntrinsicListView, "Focal Length Y", lpCalibration.focalLengthY);
            AddIntrinsic(mpIntrinsicListView, "Principal Point X", lpCalibration.principalPointX);
            AddIntrinsic(mpIntrinsicListView, "Principal Point Y", lpCalibration.principalPointY);
            AddIntrinsic(mpIntrinsicListView, "Skew", lpCalibration.skew);
            DisplayPoseInListView(mpInitialPoseListView, lpCalibration.initialPose);
            DisplayPoseInListView(mpPoseListView, lpCalibration.pose);

            DistortionModelComboBoxItem lpItem = (DistortionModelComboBoxItem)mpDistortionModelComboBox.SelectedItem;
            DisplayDistortionInListView(mpDistortionModelListView, mpCameraModel->GetDistortionModel(lCalibration, lpItem.Distance, lpItem.Order));
        } // UpdateInterface
    } // CameraModelGuiControl
} // SensorParametersHandyScanGui
