/*
 * Copies values between the control's widgets and the native reconstruction process.
 * UpdateInterface reads the process's volume size, octree level and parameters into the controls,
 * and UpdateParameters writes the controls back. UpdateResults and ResetResults show or clear the
 * last results. The three buttons send named operation requests to the process. The debug bounding
 * box text handlers parse what the user types, pass it to the box parameters and redraw the
 * viewer. Every method that touches the process skips that part when mpProcess is null.
 */
using System;

namespace SurfaceReconstructionHandyScanGui
{
    /// <summary>
    /// What the plug-in asks of its control (interface, parameters, results) and the handlers
    /// InitializeComponent names.
    /// </summary>
    public partial class SurfaceReconstructionHandyScanGuiControl
    {
        /// <summary>
        /// Shows the process's parameters: its volume size, octree levels and other parameters, and
        /// its debug bounding box (unapplied edits are dropped).
        /// </summary>
        unsafe public void UpdateInterface()
        {
            if (mpProcess != null)
            {
                // Setting NumericUpDown.Value outside its range throws
                // ArgumentOutOfRangeException, so the size and level are clamped first. For
                // example, with a range of 10 to 500, a volume size of 800 shows as 500.
                mpVolumeSizeUpDown.Value = Math.Max(mpVolumeSizeUpDown.Minimum, Math.Min(mpVolumeSizeUpDown.Maximum, (decimal)SurfaceReconstructionHandyScan.GetVolumeSize(mpProcess)));
                mpNumberOfOctreeLevelsUpDown.Value = Math.Max(mpNumberOfOctreeLevelsUpDown.Minimum, Math.Min(mpNumberOfOctreeLevelsUpDown.Maximum, SurfaceReconstructionHandyScan.GetResolutionLevel(mpProcess)));
                SurfaceReconstructionBase.Parameters lpParameters = SurfaceReconstructionHandyScan.GetParameters(mpProcess);
                // These six values and the track bar are assigned without clamping, so each must
                // already lie within its control's range.
                mpEnvelopeSizeVoxelsUpDown.Value = lpParameters.mEnvelopeSizeVoxels;
                mpSegmentationThresholdUpDown.Value = lpParameters.mSegmentationThreshold;
                mpTangentFilterSizeUpDown.Value = lpParameters.mTangentFilterSize;
                mpTangentFilteringLevelUpDown.Value = lpParameters.mTangentFilteringLevel;
                mpCurveRegistrationCheckBox.Checked = lpParameters.mCurveRegistration;
                mpFacetsSpikeFilterTrackBar.Value = lpParameters.mFacetsSpikeFilter;
                mpFacetsFillPositioningFeaturesCheckBox.Checked = lpParameters.mFacetsFillPositioningFeatures;
            }

            if (mpDebugBoundingBoxParameters != null)
            {
                // The pending box parameters are reset before the viewer and the group box updater
                // refresh, so both read the reset values.
                mpDebugBoundingBoxParameters.ResetParameters();
            }

            // The viewer and the group box refresh even when there is no process.
            mpSurfaceReconstructionHandyScanGuiViewer.UpdateInterface();

            if (mpDebugBoundingBoxGroupBoxUpdate != null)
            {
                mpDebugBoundingBoxGroupBoxUpdate.Update();
            }
        }

        /// <summary>
        /// Writes the volume size, octree levels and other parameters shown into the process.
        /// </summary>
        unsafe public void UpdateParameters()
        {
            if (mpProcess != null)
            {
                // The decimal control values are cast to the process's types. The (int) casts
                // below drop any fractional part; for example, 3.7 becomes 3.
                SurfaceReconstructionHandyScan.SetVolumeSize(mpProcess, (double)mpVolumeSizeUpDown.Value);
                SurfaceReconstructionHandyScan.SetResolutionLevel(mpProcess, (int)mpNumberOfOctreeLevelsUpDown.Value);
                SurfaceReconstructionBase.Parameters lpParameters = SurfaceReconstructionHandyScan.GetParameters(mpProcess);
                lpParameters.mEnvelopeSizeVoxels = (int)mpEnvelopeSizeVoxelsUpDown.Value;
                lpParameters.mSegmentationThreshold = (int)mpSegmentationThresholdUpDown.Value;
                lpParameters.mTangentFilterSize = (int)mpTangentFilterSizeUpDown.Value;
                lpParameters.mTangentFilteringLevel = (int)mpTangentFilteringLevelUpDown.Value;
                lpParameters.mCurveRegistration = mpCurveRegistrationCheckBox.Checked;
                lpParameters.mFacetsSpikeFilter = mpFacetsSpikeFilterTrackBar.Value;
                lpParameters.mFacetsFillPositioningFeatures = mpFacetsFillPositioningFeaturesCheckBox.Checked;
            }
        }

        public void ResetResults()
        {
            // The results are cleared whether or not a process is attached.
            mpDataTagTextBox.Text = "";
            mpElapsedTimeTextBox.Text = "";
            mpSurfaceReconstructionHandyScanGuiViewer.ClearViewer3d();
        }

        /// <summary>
        /// Shows the process's last results: its data tag, the time it took, and the scan in the
        /// viewer.
        /// </summary>
        unsafe public void UpdateResults()
        {
            if (mpProcess != null)
            {
                // Tag and time are read only with a process, but the viewer is redrawn either way.
                mpDataTagTextBox.Text = SurfaceReconstructionHandyScan.GetTag(mpProcess).ToString();
                mpElapsedTimeTextBox.Text = SurfaceReconstructionHandyScan.GetElapsedTime(mpProcess).ToString();
            }

            mpSurfaceReconstructionHandyScanGuiViewer.Update();
        }

        unsafe private void RequestOperation(string ppOperation)
        {
            if (mpProcess != null)
            {
                // Without a process, the request is dropped silently.
                SurfaceReconstructionHandyScan.Request(mpProcess, ppOperation);
            }
        }

        /// <summary>
        /// The three buttons differ only in the operation name they send.
        /// </summary>
        private void mpUpdateScanButton_Click(object sender, System.EventArgs e)
        {
            RequestOperation("UpdateScan");
        }

        private void mpOptimizeSurfaceButton_Click(object sender, System.EventArgs e)
        {
            RequestOperation("OptimizeSurface");
        }

        private void mpOptimizeTextureButton_Click(object sender, System.EventArgs e)
        {
            RequestOperation("OptimizeTexture");
        }

        /// <summary>
        /// A text edit reaches the debug box parameters only when the user typed it (not while an
        /// updater writes the box) and it reads as numbers; the updater then keeps the typed text.
        /// </summary>
        private bool IsUserEdit(System.Windows.Forms.TextBox ppTextBox)
        {
            // A box with no updater, or an updater that is currently writing the box, gives false.
            // That keeps the updater's own writes from feeding back into the parameters.
            return (mpDebugBoundingBoxParameters != null) && (ControlUpdateBase.GetUpdater(ppTextBox) != null) && !ControlUpdateBase.GetUpdater(ppTextBox).IsCurrentlyUpdating();
        }

        private static bool ReadValues(float[] prValues, params System.Windows.Forms.TextBox[] ppTextBoxes)
        {
            // Each box is parsed into the slot with the same index, so prValues must be at least
            // as long as the box list. Parsing stops at the first failure: for "12.5" then "abc",
            // slot 0 holds 12.5 and the result is false. TryParse uses the current culture.
            for (int i = 0; i < ppTextBoxes.Length; i++)
            {
                if (!float.TryParse(ppTextBoxes[i].Text, out prValues[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private void mpDebugBoundingBoxSizeTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float[] lValues = new float[1];
            if (IsUserEdit(mpDebugBoundingBoxSizeTextBox) && ReadValues(lValues, mpDebugBoundingBoxSizeTextBox))
            {
                // Marking the updater as editing keeps the typed text in place. Setting the box
                // length goes through the parameters object, not the box pointer.
                ControlUpdateBase.GetUpdater(mpDebugBoundingBoxSizeTextBox).SetCurrentlyEditing(true);
                mpDebugBoundingBoxParameters.SetBoundingBoxLength(lValues[0]);
                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }

        unsafe private void mpDebugBoundingBoxPositionTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float[] lValues = new float[3];
            // Only the X box's updater decides whether this is a user edit, but all three boxes
            // must parse. A half-typed value such as "-" in any of them holds back the whole
            // update.
            if (IsUserEdit(mpDebugBoundingBoxPositionXTextBox) && ReadValues(lValues, mpDebugBoundingBoxPositionXTextBox, mpDebugBoundingBoxPositionYTextBox, mpDebugBoundingBoxPositionZTextBox))
            {
                mpDebugBoundingBoxParameters.GetBoundingBox()->SetBoundingBoxPosition(lValues[0], lValues[1], lValues[2]);
                // Flagging the parameters as changed makes the viewer draw the edited box over the
                // one in force.
                mpDebugBoundingBoxParameters.SetParametersChanged(true);
                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }

        unsafe private void mpDebugBoundingBoxAngleTextBox_TextChanged(object sender, System.EventArgs e)
        {
            float[] lValues = new float[3];
            if (IsUserEdit(mpDebugBoundingBoxAngleXTextBox) && ReadValues(lValues, mpDebugBoundingBoxAngleXTextBox, mpDebugBoundingBoxAngleYTextBox, mpDebugBoundingBoxAngleZTextBox))
            {
                // This works like the position handler, but the three values are angles.
                mpDebugBoundingBoxParameters.GetBoundingBox()->SetBoundingBoxAngleValue(lValues[0], lValues[1], lValues[2]);
                mpDebugBoundingBoxParameters.SetParametersChanged(true);
                mpSurfaceReconstructionHandyScanGuiViewer.Update();
            }
        }
    }
}
