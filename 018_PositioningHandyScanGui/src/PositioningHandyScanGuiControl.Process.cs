using System;
using System.Windows.Forms;

namespace PositioningHandyScanGui
{
	public partial class PositioningHandyScanGuiControl
	{
		#region process exchange

		/// <summary>
		/// Copies the attached process's parameters into the controls. With no process attached
		/// the controls keep what they show.
		/// </summary>
		public unsafe void UpdateInterface()
		{
			if (mpProcess != (PositioningHandyScan *) 0) {

				PositioningHandyScan.Parameters lpParameters = mpProcess->state.mpParameters;

				mpTargetRadiusToleranceTextBox.Text = lpParameters.targetRadiusTolerance.ToString();
				mpTargetEccentricityToleranceTextBox.Text = lpParameters.targetEccentricityTolerance.ToString();

				// The target types are the engine's, in its order: the index is the type.
				mpFeatureTypeComboBox.Items.Clear();
				mpFeatureTypeComboBox.Items.AddRange(mpProcess->state.mpFeatureTypeNames.ToArray());
				// Clearing the items leaves no selection, and the stored index is applied only
				// when it names one of the listed types. For example, type 3 with three names
				// stays unselected, and UpdateParameters then keeps the process's type as it was.
				if (lpParameters.featureType < mpFeatureTypeComboBox.Items.Count) {
					mpFeatureTypeComboBox.SelectedIndex = lpParameters.featureType;
				}

				// The enum values are the combo indices.
				mpTrackingModeComboBox.SelectedIndex = (int) lpParameters.trackingMode;
				mpTrackingSearchRadiusTextBox.Text = lpParameters.trackingSearchRadius.ToString();
				// A NumericUpDown throws ArgumentOutOfRangeException for a value outside its
				// Minimum to Maximum range, so each integer parameter must lie within the range
				// its control allows.
				mpMaxTrackingDurationUpDown.Value = lpParameters.maxTrackingDuration;
				mpPretrackingToleranceTextBox.Text = lpParameters.pretrackingTolerance.ToString();
				mpTrackingToleranceTextBox.Text = lpParameters.trackingTolerance.ToString();
				mpMinimumMatchedPointsUpDown.Value = lpParameters.minimumMatchedPoints;
				mpMatchingDistanceToleranceTextBox.Text = lpParameters.matchingDistanceTolerance.ToString();

				mpMaximalRegistrationErrorTextBox.Text = lpParameters.maximalRegistrationError.ToString();
				mpMaximal2dRegistrationErrorTextBox.Text = lpParameters.maximal2dRegistrationError.ToString();

				mpMaximalNuberOfModelsUpDown.Value = lpParameters.maximalNumberOfModels;
				mpMinimumForNewModelUpDown.Value = lpParameters.minimumForNewModel;
				mpMatchExpandToleranceTextBox.Text = lpParameters.matchExpandTolerance.ToString();
				mpModelValidationPeriodUpDown.Value = lpParameters.modelValidationPeriod;
				mpObservationErrorToleranceTextBox.Text = lpParameters.observationErrorTolerance.ToString();
				mpFeatureRefinerTypeComboBox.SelectedIndex = (int) lpParameters.featureRefinerType;
				mpMinimalDistanceBetweenModelFeaturesTextBox.Text = lpParameters.minimalDistanceBetweenModelFeatures.ToString();
				mpQuarantineDurationUpDown.Value = lpParameters.quarantineDuration;
				mpQuarantineDurationInitialUpDown.Value = lpParameters.quarantineDurationInitial;
				mpMaximalValidationTimeUpDown.Value = lpParameters.maximalValidationTime;
				mpDynamicModelCheckBox.Checked = lpParameters.dynamicModel;

				mpWorkingFolderNameTextBox.Text = lpParameters.workingFolderName;
				mpPhotoFolderNameTextBox.Text = lpParameters.photoFolderName;
				mpAiconImagesFolderTextBox.Text = lpParameters.aiconImagesFolder;
				mpAiconTemplateNameTextBox.Text = lpParameters.aiconTemplateName;
			}

			// Runs whether or not a process is attached, so the viewer is refreshed even when the
			// controls are left as they were.
			mpPositioningHandyScanGuiViewer.UpdateInterface();
		}

		/// <summary>
		/// Writes the controls into the attached process. A tolerance that is not a number keeps
		/// the process's previous value.
		/// </summary>
		public unsafe void UpdateParameters()
		{
			if (mpProcess != (PositioningHandyScan *) 0) {

				PositioningHandyScan.Parameters lpParameters = mpProcess->state.mpParameters;

				// Each tolerance falls back to its current value when its text does not parse, so
				// one bad box does not stop the other fields from being written.
				lpParameters.targetRadiusTolerance = ToDouble(mpTargetRadiusToleranceTextBox, lpParameters.targetRadiusTolerance);
				lpParameters.targetEccentricityTolerance = ToDouble(mpTargetEccentricityToleranceTextBox, lpParameters.targetEccentricityTolerance);
				// An index of -1 means no type is selected (see UpdateInterface), and the
				// process's feature type then stays unchanged.
				if (mpFeatureTypeComboBox.SelectedIndex >= 0) {
					lpParameters.featureType = mpFeatureTypeComboBox.SelectedIndex;
				}

				// The combo index becomes the enum value directly, mirroring the cast in
				// UpdateInterface.
				lpParameters.trackingMode = (PositioningHandyScan.TrackingMode) mpTrackingModeComboBox.SelectedIndex;
				lpParameters.trackingSearchRadius = ToDouble(mpTrackingSearchRadiusTextBox, lpParameters.trackingSearchRadius);
				// The decimal from the up-down control is cast to int, which drops any fraction;
				// for example, 2.7 gives 2.
				lpParameters.maxTrackingDuration = (int) mpMaxTrackingDurationUpDown.Value;
				lpParameters.pretrackingTolerance = ToDouble(mpPretrackingToleranceTextBox, lpParameters.pretrackingTolerance);
				lpParameters.trackingTolerance = ToDouble(mpTrackingToleranceTextBox, lpParameters.trackingTolerance);
				lpParameters.minimumMatchedPoints = (int) mpMinimumMatchedPointsUpDown.Value;
				lpParameters.matchingDistanceTolerance = ToDouble(mpMatchingDistanceToleranceTextBox, lpParameters.matchingDistanceTolerance);

				lpParameters.maximalRegistrationError = ToDouble(mpMaximalRegistrationErrorTextBox, lpParameters.maximalRegistrationError);
				lpParameters.maximal2dRegistrationError = ToDouble(mpMaximal2dRegistrationErrorTextBox, lpParameters.maximal2dRegistrationError);

				lpParameters.maximalNumberOfModels = (int) mpMaximalNuberOfModelsUpDown.Value;
				lpParameters.minimumForNewModel = (int) mpMinimumForNewModelUpDown.Value;
				lpParameters.matchExpandTolerance = ToDouble(mpMatchExpandToleranceTextBox, lpParameters.matchExpandTolerance);
				lpParameters.modelValidationPeriod = (int) mpModelValidationPeriodUpDown.Value;
				lpParameters.observationErrorTolerance = ToDouble(mpObservationErrorToleranceTextBox, lpParameters.observationErrorTolerance);
				lpParameters.featureRefinerType = (PositioningHandyScan.FeatureRefinerType) mpFeatureRefinerTypeComboBox.SelectedIndex;
				lpParameters.minimalDistanceBetweenModelFeatures = ToDouble(mpMinimalDistanceBetweenModelFeaturesTextBox, lpParameters.minimalDistanceBetweenModelFeatures);
				lpParameters.quarantineDuration = (int) mpQuarantineDurationUpDown.Value;
				lpParameters.quarantineDurationInitial = (int) mpQuarantineDurationInitialUpDown.Value;
				lpParameters.maximalValidationTime = (int) mpMaximalValidationTimeUpDown.Value;
				lpParameters.dynamicModel = mpDynamicModelCheckBox.Checked;

				lpParameters.workingFolderName = mpWorkingFolderNameTextBox.Text;
				lpParameters.photoFolderName = mpPhotoFolderNameTextBox.Text;
				lpParameters.aiconImagesFolder = mpAiconImagesFolderTextBox.Text;
				lpParameters.aiconTemplateName = mpAiconTemplateNameTextBox.Text;
			}
		}

		/// <summary>
		/// Clears the results shown and takes the model and the travel out of the viewer.
		/// </summary>
		public void ResetResults()
		{
			mpDataTagTextBox.Text = "";
			mpElapsedTimeTextBox.Text = "";
			mpModelTextBox.Text = "";
			mpModelListView.Items.Clear();

			unsafe {
				// Null pointers for both arguments hand the viewer no model and no travel.
				mpPositioningHandyScanGuiViewer.AttachData((j *) 0, (y *) 0);
			}
		}

		/// <summary>
		/// Parses with Double.TryParse in the current culture: "0.25" returns 0.25, while "" or
		/// "abc" returns pPrevious unchanged.
		/// </summary>
		private static double ToDouble(TextBox ppTextBox, double pPrevious)
		{
			double lValue;
			return Double.TryParse(ppTextBox.Text, out lValue) ? lValue : pPrevious;
		}

		#endregion
	}
}
