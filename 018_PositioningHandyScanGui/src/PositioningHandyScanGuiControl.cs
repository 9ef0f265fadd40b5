/*
 * Hosts a WinForms control that shows results from a native PositioningHandyScan process and
 * gathers tuning parameters for it. The host passes the process in as a raw pointer through
 * AttachProcess, which shares it with a PositioningHandyScanGuiViewer that draws into the embedded
 * Viewer3dControl. UpdateResults copies the model and the sensor travel into native buffers owned
 * by this control, lists the model points and hands both buffers to the viewer. The two camera
 * picture boxes paint through UpdateCameraPictureBox under a mutex. The handlers of the parameter
 * widgets only raise ParametersChanged and leave reading the values to the host. The constructor
 * allocates the native buffers and Cleanup frees them, running from Dispose(true).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using Viewer3d;
using UtilitiesGui;
using XPExplorerBar;
using PhotoDisplay;

using PositioningHandyScanGui;
using ProcessGui;

namespace PositioningHandyScanGui
{
	/// <summary>
	/// Summary description for PositioningHandyScanGuiControl.
	/// </summary>
	public partial class PositioningHandyScanGuiControl : UserControl
	{
		#region common "events"

		/// <summary>
		/// Raised with no arguments after any feature, matching, pose, model or folder setting
		/// changes, and from mpLogGui_ParametersChanged. Subscribers must read the control values
		/// themselves because nothing is passed.
		/// </summary>
		public event ParametersChangedDelegate ParametersChanged;
		/// <summary>
		/// Invoking a field-like event that has no subscribers throws NullReferenceException, so
		/// each raise_ method checks for null first.
		/// </summary>
		protected void raise_ParametersChanged()             // This is how you raise an event
		{
			if (ParametersChanged != null) {
				ParametersChanged();
			}
		}
			
		/// <summary>
		/// Raised only from mpAiconDetailsForm_AiconParametersChanged, which passes a change in the
		/// details form on to the host.
		/// </summary>
		public event AiconParametersChangedDelegate AiconParametersChanged;
		protected void raise_AiconParametersChanged()             // This is how you raise an event
		{
			if (AiconParametersChanged != null) {
				AiconParametersChanged();
			}
		}

		/// <summary>
		/// Raised by the Create Model button. This control does no model work itself and leaves
		/// that to the subscriber.
		/// </summary>
		public event CreateAiconModelRequestedDelegate CreateAiconModelRequested;
		protected void raise_CreateAiconModelRequested()             // This is how you raise an event
		{
			if (CreateAiconModelRequested != null) {
				CreateAiconModelRequested();
			}
		}

		/// <summary>
		/// Raised by the Edit Model button, with nothing else done locally.
		/// </summary>
		public event EditAiconModelRequestedDelegate EditAiconModelRequested;
		protected void raise_EditAiconModelRequested()             // This is how you raise an event
		{
			if (EditAiconModelRequested != null) {
				EditAiconModelRequested();
			}
		}

		/// <summary>
		/// Raised by the Reset Model button, with nothing else done locally.
		/// </summary>
		public event ResetAiconModelRequestedDelegate ResetAiconModelRequested;
		protected void raise_ResetAiconModelRequested()             // This is how you raise an event
		{
			if (ResetAiconModelRequested != null) {
				ResetAiconModelRequested();
			}
		}

		/// <summary>
		/// The save, reset, apply and cancel events use delegate types declared on
		/// PositioningGuiBase, so a handler with that signature can subscribe to either class.
		/// </summary>
		public event PositioningGuiBase.SaveAiconParametersRequestedDelegate SaveAiconParametersRequested;
		protected void raise_SaveAiconParametersRequested()
		{
			if (SaveAiconParametersRequested != null) {
				SaveAiconParametersRequested();
			}
		}

		public event PositioningGuiBase.ResetAiconParametersRequestedDelegate ResetAiconParametersRequested;
		protected void raise_ResetAiconParametersRequested()
		{
			if (ResetAiconParametersRequested != null) {
				ResetAiconParametersRequested();
			}
		}

		public event PositioningGuiBase.ApplyAiconParametersRequestedDelegate ApplyAiconParametersRequested;
		protected void raise_ApplyAiconParametersRequested()
		{
			if (ApplyAiconParametersRequested != null) {
				ApplyAiconParametersRequested();
			}
		}

		public event PositioningGuiBase.CancelAiconParametersRequestedDelegate CancelAiconParametersRequested;
		protected void raise_CancelAiconParametersRequested()
		{
			if (CancelAiconParametersRequested != null) {
				CancelAiconParametersRequested();
			}
		}

		#endregion

		#region data members

		/// <summary>
		/// Raw pointer to the process this control reads from. It stays null until AttachProcess
		/// gets a non-null pointer. Cleanup only clears it and never deletes it, so the caller must
		/// keep the process alive while it is attached.
		/// </summary>
		unsafe PositioningHandyScan * mpProcess;

		// viewer

		PositioningHandyScanGuiViewer mpPositioningHandyScanGuiViewer;

		// aicon details form

		AiconDetailsForm mpAiconDetailsForm;

		// flags

		bool mUpdatingInterface;
		/// <summary>
		/// Set while UpdateResults runs. It stops mpModelKeyComboBox_SelectedIndexChanged from
		/// starting a nested UpdateResults if a selection event fires during a refresh.
		/// </summary>
		bool mUpdatingResults;

		/// <summary>
		/// Mirrors whether the details form is showing. The form's opened and closed handlers
		/// toggle it together with the Enabled state of the View Details button.
		/// </summary>
		bool mAiconDetailsFormOpen;

		/// <summary>
		/// Model key picked in the combo box. It holds -1 until the user makes a selection.
		/// </summary>
		int mSelectedModelKey;
		/// <summary>
		/// True only while UpdateResults runs because the model key changed. It is reset to false
		/// as soon as that refresh returns.
		/// </summary>
		bool mSelectedModelKeyChanged;

		// point sets

		unsafe tsai.Points* mpSet1;
		/// <summary>
		/// Together with mpSet1, holds the 2D points per camera. UpdateCameraPictureBox reads
		/// mpSet1 for camera index 0 and this set for any other index. It also indexes the matching
		/// list view row by point index, so that list needs at least as many rows as the set has
		/// points.
		/// </summary>
		unsafe tsai.Points* mpSet2;

		/// <summary>
		/// Native buffer that UpdateResults overwrites from the process and then reads by casting
		/// it to Set3d. The viewer receives the same pointer.
		/// </summary>
		unsafe PositioningModel* mpPositioningModel;
		unsafe Array2d<float>* mpDetectedPoints;
		unsafe Array2d<float>* mpTransformedPoints;

		unsafe Pose3d * mpPose;

		/// <summary>
		/// Each row j pairs a point index from camera 0's set in column 0 with one from camera 1's
		/// set in column 1. The painter uses the camera index as the column, and mSize1 as the
		/// number of pairs.
		/// </summary>
		unsafe Array2d<int>* mpStereoPairs;
		/// <summary>
		/// Model point index matched to each stereo pair, or -1 for none. It is read only when it
		/// has exactly one entry per pair.
		/// </summary>
		unsafe Vector<int>* mpMatchedModelIndex;
		/// <summary>
		/// Per detected point of camera 0, the index of the projected model point, or -1 for none.
		/// Camera 1 uses the next field. Each is read only when its size equals that camera's point
		/// count.
		/// </summary>
		unsafe Vector<int>*	mpProjectedModelIndex1;
		unsafe Vector<int>*	mpProjectedModelIndex2;

		/// <summary>
		/// Filled by UpdateResults through PositioningHandyScan_GetSensorTravel and passed to the
		/// viewer together with the model.
		/// </summary>
		unsafe Vector<slamBase.SensorTravel3d<double> > * mpSensorTravel;

		bool mListSelectionUpdating;

		/// <summary>
		/// Model points projected into camera 0. The next field holds those for camera 1. Both are
		/// drawn as red crosses labelled with their own index, with no circle.
		/// </summary>
		unsafe tsai.Points* mpProjectedModel1;
		unsafe tsai.Points* mpProjectedModel2;

		/// <summary>
		/// Guards the drawing in UpdateCameraPictureBox against another thread. A Mutex can be
		/// re-entered by the thread that owns it, so two paints on the UI thread do not block each
		/// other.
		/// </summary>
		private Mutex mpPictureBoxRefreshMutex;

		#endregion

		#region controls

		private System.Windows.Forms.TabControl mpResultsTabControl;
		private System.Windows.Forms.TabPage mpModelDisplayTabPage;
		private Viewer3d.Viewer3dControl mpViewer3dControl;
		private System.Windows.Forms.TabPage mpModelPointsTabPage;
		private System.Windows.Forms.GroupBox mpModelGroupBox;
		private System.Windows.Forms.Label mpModelLabel;
		private System.Windows.Forms.TextBox mpModelTextBox;
		private System.Windows.Forms.ListView mpModelListView;
		private System.Windows.Forms.ColumnHeader mpModelIndexHeader;
		private System.Windows.Forms.ColumnHeader mpModelPositionXHeader;
		private System.Windows.Forms.ColumnHeader mpModelPositionYHeader;
		private System.Windows.Forms.ColumnHeader mpModelPositionZHeader;
		private System.Windows.Forms.TabPage mpPositioningPointsTabPage;
		private System.Windows.Forms.GroupBox mpPositioningPointsGroupBox;
		private System.Windows.Forms.TextBox mpPositioningPointsTextBox;
		private System.Windows.Forms.Label mpPositioningPointsLabel;
		private System.Windows.Forms.ListView mpPositioningPointsListView;
		private System.Windows.Forms.ColumnHeader mpPositioningPointsIndexHeader;
		private System.Windows.Forms.ColumnHeader mpDetectedPointsXHeader;
		private System.Windows.Forms.ColumnHeader mpDetectedPointsYHeader;
		private System.Windows.Forms.ColumnHeader mpDetectedPointsZHeader;
		private System.Windows.Forms.ColumnHeader mpTransformedPointsXHeader;
		private System.Windows.Forms.ColumnHeader mpTransformedPointsYHeader;
		private System.Windows.Forms.ColumnHeader mpTransformedPointsZHeader;
		private System.Windows.Forms.TabPage mStereoMatchingTabPage;
		private System.Windows.Forms.PictureBox mpCamera1PictureBox;
		private System.Windows.Forms.PictureBox mpCamera2PictureBox;
		private System.Windows.Forms.GroupBox mpSet1GroupBox;
		/// <summary>
		/// Index 0 selects a 640x480 drawing space and any other index selects 1024x768. The
		/// constructor sets index 1, and the camera 2 combo box works the same way.
		/// </summary>
		private System.Windows.Forms.ComboBox mpCamera1ResolutionComboBox;
		private System.Windows.Forms.Label mpPointsSet1Label;
		private System.Windows.Forms.TextBox mpPointsSet1TextBox;
		private System.Windows.Forms.ListView mpSet1ListView;
		private System.Windows.Forms.ColumnHeader mpSet1IndexHeader;
		private System.Windows.Forms.ColumnHeader mpSet1PositionXHeader;
		private System.Windows.Forms.ColumnHeader mpSet1PositionYHeader;
		private System.Windows.Forms.GroupBox mpSet2GroupBox;
		private System.Windows.Forms.ComboBox mpCamera2ResolutionComboBox;
		private System.Windows.Forms.Label mpPointsSet2Label;
		private System.Windows.Forms.TextBox mpPointsSet2TextBox;
		private System.Windows.Forms.ListView mpSet2ListView;
		private System.Windows.Forms.ColumnHeader mpSet2IndexHeader;
		private System.Windows.Forms.ColumnHeader mpSet2PositionXHeader;
		private System.Windows.Forms.ColumnHeader mpSet2PositionYHeader;
		private System.Windows.Forms.TabPage mpPoseTabPage;
		private System.Windows.Forms.ListView mpPoseListView;
		private System.Windows.Forms.ColumnHeader mpPoseIndexHeader;
		private System.Windows.Forms.ColumnHeader mpPoseColumn0Header;
		private System.Windows.Forms.ColumnHeader mpPoseColumn1Header;
		private System.Windows.Forms.ColumnHeader mpPoseColumn2Header;
		private System.Windows.Forms.ColumnHeader mpPoseColumn3Header;
		private System.Windows.Forms.TabPage mpStaticticsTabPage;
		private System.Windows.Forms.ListView mpStatisticsListView;
		private System.Windows.Forms.ColumnHeader mpStatisticsNameHeader;
		private System.Windows.Forms.ColumnHeader mpStatisticsValueHeader;
		private System.Windows.Forms.ColumnHeader mpStatisticsPercentageHeader;
		private System.Windows.Forms.TabPage mpAiconTabPage;
		private System.Windows.Forms.Label mpAiconImagesFolderLabel;
		private System.Windows.Forms.TextBox mpAiconImagesFolderTextBox;
		private System.Windows.Forms.Label mpAiconTemplateNameLabel;
		private System.Windows.Forms.TextBox mpAiconTemplateNameTextBox;
		private System.Windows.Forms.Button mpAiconCreateModelButton;
		private System.Windows.Forms.Button mpAiconViewDetailsButton;
		private System.Windows.Forms.Button mpAiconEditModelButton;
		private System.Windows.Forms.Button mpAiconResetModelButton;
		private System.Windows.Forms.Button mpCalibrateCameraButton;
		private System.Windows.Forms.Label mpModelKeyLabel;
		/// <summary>
		/// Lists keys "0" to "3". Changing the selection stores the key and reruns UpdateResults.
		/// </summary>
		private System.Windows.Forms.ComboBox mpModelKeyComboBox;
		private XPExplorerBar.TaskPane mpTaskPane;
		private XPExplorerBar.Expando mpStatusExpando;
		private System.Windows.Forms.Label mpStatusLabel;
		private System.Windows.Forms.TextBox mpStatusTextBox;
		private System.Windows.Forms.Label mpDataTagLabel;
		private System.Windows.Forms.TextBox mpDataTagTextBox;
		private System.Windows.Forms.Label mpElapsedTimeLabel;
		private System.Windows.Forms.TextBox mpElapsedTimeTextBox;
		private System.Windows.Forms.Label mpFrameStateLabel;
		private System.Windows.Forms.TextBox mpFrameStateTextBox;
		private XPExplorerBar.Expando mpFeaturesExpando;
		private System.Windows.Forms.Label mpTargetRadiusToleranceLabel;
		private System.Windows.Forms.TextBox mpTargetRadiusToleranceTextBox;
		private System.Windows.Forms.Label mpTargetEccentricityToleranceLabel;
		private System.Windows.Forms.TextBox mpTargetEccentricityToleranceTextBox;
		private System.Windows.Forms.Label mpFeatureTypeLabel;
		private System.Windows.Forms.ComboBox mpFeatureTypeComboBox;
		private XPExplorerBar.Expando mpMatchingExpando;
		private System.Windows.Forms.GroupBox mpTrackingGroupBox;
		private System.Windows.Forms.ComboBox mpTrackingModeComboBox;
		private System.Windows.Forms.Label mpTrackingModeLabel;
		private System.Windows.Forms.Label mpTrackingSearchRadiusLabel;
		private System.Windows.Forms.TextBox mpTrackingSearchRadiusTextBox;
		private System.Windows.Forms.Label mpMaxTrackingDurationLabel;
		private System.Windows.Forms.NumericUpDown mpMaxTrackingDurationUpDown;
		private System.Windows.Forms.Label mpPretrackingToleranceLabel;
		private System.Windows.Forms.TextBox mpPretrackingToleranceTextBox;
		private System.Windows.Forms.Label mpTrackingToleranceLabel;
		private System.Windows.Forms.TextBox mpTrackingToleranceTextBox;
		private System.Windows.Forms.GroupBox mpDistanceMatchingGroupBox;
		private System.Windows.Forms.Label mpMinimumMatchedPointsLabel;
		private System.Windows.Forms.NumericUpDown mpMinimumMatchedPointsUpDown;
		private System.Windows.Forms.Label mpMatchingDistanceToleranceLabel;
		private System.Windows.Forms.TextBox mpMatchingDistanceToleranceTextBox;
		private XPExplorerBar.Expando mpPoseExpando;
		private System.Windows.Forms.Label mpMaximalRegistrationErrorLabel;
		private System.Windows.Forms.TextBox mpMaximalRegistrationErrorTextBox;
		private System.Windows.Forms.Label mpMaximal2dRegistrationErrorLabel;
		private System.Windows.Forms.TextBox mpMaximal2dRegistrationErrorTextBox;
		private XPExplorerBar.Expando mpModelExpando;
		private System.Windows.Forms.Label mpMaximalNuberOfModelsLabel;
		private System.Windows.Forms.NumericUpDown mpMaximalNuberOfModelsUpDown;
		private System.Windows.Forms.Label mpMinimumForNewModelLabel;
		private System.Windows.Forms.NumericUpDown mpMinimumForNewModelUpDown;
		private System.Windows.Forms.Label mpMatchExpandToleranceLabel;
		private System.Windows.Forms.TextBox mpMatchExpandToleranceTextBox;
		private System.Windows.Forms.Label mpModelValidationPeriodLabel;
		private System.Windows.Forms.NumericUpDown mpModelValidationPeriodUpDown;
		private System.Windows.Forms.Label mpObservationErrorToleranceLabel;
		private System.Windows.Forms.TextBox mpObservationErrorToleranceTextBox;
		private System.Windows.Forms.Label mpFeatureRefinerTypeLabel;
		private System.Windows.Forms.ComboBox mpFeatureRefinerTypeComboBox;
		private System.Windows.Forms.Label mpMinimalDistanceBetweenModelFeaturesLabel;
		private System.Windows.Forms.TextBox mpMinimalDistanceBetweenModelFeaturesTextBox;
		private System.Windows.Forms.Label mpQuarantineDurationLabel;
		private System.Windows.Forms.NumericUpDown mpQuarantineDurationUpDown;
		private System.Windows.Forms.Label mpQuarantineDurationInitialLabel;
		private System.Windows.Forms.NumericUpDown mpQuarantineDurationInitialUpDown;
		private System.Windows.Forms.Label mpMaximalValidationTimeLabel;
		private System.Windows.Forms.NumericUpDown mpMaximalValidationTimeUpDown;
		private System.Windows.Forms.CheckBox mpDynamicModelCheckBox;
		private System.Windows.Forms.Button mpUpdateCalibrationTargetButton;
		private System.Windows.Forms.OpenFileDialog mpFeaturesOpenDialog;
		private System.Windows.Forms.SaveFileDialog mpFeaturesSaveDialog;
		/// <summary>
		/// The constructor hides this section after InitializeComponent. Its folder text boxes
		/// still raise ParametersChanged if their text changes.
		/// </summary>
		private XPExplorerBar.Expando mpAiconExpando;
		private System.Windows.Forms.Label mpWorkingFolderNameLabel;
		private System.Windows.Forms.TextBox mpWorkingFolderNameTextBox;
		private System.Windows.Forms.TextBox mpPhotoFolderNameTextBox;
		private System.Windows.Forms.Label mpPhotoFolderNameLabel;

		#endregion

		#region constructor/destructor

		/// <summary>
		/// Nulls the pointer fields first, then builds the designer controls, creates the mutex,
		/// allocates the native buffers and attaches a new viewer to mpViewer3dControl. If anything
		/// throws before the last step, the finally block disposes the base control and the
		/// exception still reaches the caller.
		/// </summary>
		public unsafe PositioningHandyScanGuiControl()
		{
			#region set defaults

			mpProcess = (PositioningHandyScan *) 0;
			mpPositioningHandyScanGuiViewer = (PositioningHandyScanGuiViewer) null;

			mpAiconDetailsForm = (AiconDetailsForm) null;

			mAiconDetailsFormOpen = false;

			// -1 means no model key has been chosen yet.
			mSelectedModelKey = -1;
			mSelectedModelKeyChanged = false;

			mpSet1 = (tsai.Points *) 0;
			mpSet2 = (tsai.Points *) 0;

			mpPositioningModel = (PositioningModel *) 0;
			mpDetectedPoints = (Array2d<float>*) 0;
			mpTransformedPoints = (Array2d<float>*) 0;

			mpPose = (Pose3d*) 0;

			mpStereoPairs = (Array2d<int>*) 0;
			mpMatchedModelIndex = (Vector<int>*) 0;

			mpSensorTravel = (Vector<slamBase.SensorTravel3d<double> >*) 0;

			mListSelectionUpdating = false;

			mpProjectedModel1 = (tsai.Points*) 0;
			mpProjectedModel2 = (tsai.Points*) 0;

			mpPictureBoxRefreshMutex =	(Mutex) null;

			#endregion

			// Becomes true only after the final step. The finally block uses it to tell a
			// completed construction from one cut short by an exception.
			bool lConstructed = false;

			try {

				// Must come first because it creates every control. The combo box indexes and the
				// viewer attach below would otherwise work on null references.
				InitializeComponent();

				// Must exist before the first paint because UpdateCameraPictureBox calls WaitOne
				// on it without a null check.
				mpPictureBoxRefreshMutex =	new Mutex();

				mUpdatingInterface = false;
				mUpdatingResults = false;

				#region configure GUI

				mpAiconExpando.Visible = false;

				#endregion

				#region allocate point sets

				// Each buffer comes from a Module1 factory and is released through the matching
				// Module1 delete call. Cleanup does this for both sets, the model and the pose.
				mpSet1 = Module1.new_Points();
				mpSet2 = Module1.new_Points();

				mpPositioningModel = Module1.new_PositioningModel();
				mpDetectedPoints = Module1.new_Array2d_float();
				mpTransformedPoints = Module1.new_Array2d_float();

				mpPose = Module1.new_Pose3d();

				mpStereoPairs = Module1.new_Array2d_int();
				mpMatchedModelIndex = Module1.new_Vector_int();
				mpProjectedModelIndex1 = Module1.new_Vector_int();
				mpProjectedModelIndex2 = Module1.new_Vector_int();

				mpSensorTravel = Module1.new_SensorTravelVector();

				#endregion

				#region allocate projected point sets

				// Kept separate from mpSet1 and mpSet2. These hold model points projected into
				// each camera and are drawn as plain crosses.
				mpProjectedModel1 = Module1.new_Points();
				mpProjectedModel2 = Module1.new_Points();

				#endregion

				// Both cameras start in the 1024x768 drawing space. This must happen after
				// InitializeComponent has filled the two items.
				mpCamera1ResolutionComboBox.SelectedIndex = 1;
				mpCamera2ResolutionComboBox.SelectedIndex = 1;

				// create and configure viewer

				PositioningHandyScanGuiViewer lpPositioningHandyScanGuiViewer =
					new PositioningHandyScanGuiViewer();

				// Stored in the field before attaching, so that AttachProcess, UpdateStatus and
				// Cleanup can reach the viewer.
				mpPositioningHandyScanGuiViewer = lpPositioningHandyScanGuiViewer;

				// The viewer renders through this control's 3D view. Cleanup detaches the viewer
				// again before disposing the view.
				lpPositioningHandyScanGuiViewer.AttachViewer3d(
					mpViewer3dControl);

				lConstructed = true;

			} finally {

				// Runs only on failure. After a successful construction, disposal happens through
				// the normal Dispose path.
				if (!lConstructed) {

					// Clean up any resources being used.

					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Runs from Dispose(true). Detaches the viewer before disposing the 3D view, then frees
		/// the two point sets, the model and the pose through Module1. Each freed pointer is set to
		/// null, so a second call skips it. The process pointer is only forgotten, because it came
		/// from AttachProcess.
		/// </summary>
		unsafe void Cleanup()
		{
			#region viewer3d

			// Because the field is set to null afterwards, this block runs at most once even if
			// Cleanup is called twice.
			if (mpViewer3dControl != (Viewer3d.Viewer3dControl) null) {

				mpPositioningHandyScanGuiViewer.AttachViewer3d(
					(Viewer3d.Viewer3dControl) null);

				((System.IDisposable) mpViewer3dControl).Dispose();
				mpViewer3dControl = (Viewer3d.Viewer3dControl) null;
			}

			#endregion

			#region point sets

			// The pointer is copied to a local and the field is cleared right after delete_Points,
			// so the field is null from then on and a second Cleanup skips the delete.
			tsai.Points* lpSet1 = mpSet1;

			if (lpSet1 != (tsai.Points*) 0) {

				Module1.delete_Points(lpSet1);

				mpSet1 = (tsai.Points*) 0;
			}

			tsai.Points* lpSet2 = mpSet2;

			if (lpSet2 != (tsai.Points*) 0) {

				Module1.delete_Points(lpSet2);

				mpSet2 = (tsai.Points*) 0;
			}

			PositioningModel* lpModel = mpPositioningModel;

			if (lpModel != (PositioningModel*) 0) {

				Module1.delete_PositioningModel(lpModel);

				mpPositioningModel = (PositioningModel*) 0;
			}

			Pose3d* lpPose = mpPose;

			if (lpPose != (Pose3d*) 0) {

				Module1.delete_Pose3d(lpPose);

				mpPose = (Pose3d*) 0;
			}

			#endregion

			// Dropped without deleting, because the process was supplied by the caller.
			mpProcess = (PositioningHandyScan *) 0;

			// components stays null unless the designer assigns it. When it is set, the members of
			// the container are disposed as well.
			System.ComponentModel.IContainer lpComponents = components;

			if (lpComponents != (System.ComponentModel.IContainer) null) {

				lpComponents.Dispose();
			}
		}

		#endregion

		#region accessors

		/// <summary>
		/// Stores the pointer and forwards it to the viewer. A null pointer detaches both, after
		/// which UpdateResults and the calibration button do nothing. Call this only after
		/// construction, because the viewer is created there.
		/// </summary>
		public unsafe void AttachProcess(PositioningHandyScan * ppProcess)
		{
			mpProcess = ppProcess;

			if (ppProcess != (PositioningHandyScan *) 0) {

				mpPositioningHandyScanGuiViewer.AttachProcess(ppProcess);

			} else {

				mpPositioningHandyScanGuiViewer.AttachProcess(
					(PositioningHandyScan *) 0);
			}
		}

		/// <summary>
		/// Shows the status text and switches the viewer's running mode only for the exact strings
		/// "Running" and "Stopped". Any other text leaves the mode unchanged. A null status is
		/// written to the text box first and then throws at Equals.
		/// </summary>
		public void UpdateStatus(string ppStatus)
		{
			mpStatusTextBox.Text = ppStatus;

			#region trigger continuous update on first target 

			if (mpPositioningHandyScanGuiViewer != null) {

				if (ppStatus.Equals("Running")) {

					mpPositioningHandyScanGuiViewer.SetRunning(true);

				} else if (ppStatus.Equals("Stopped")) {

					mpPositioningHandyScanGuiViewer.SetRunning(false);
				}
			}

			#endregion
		}

		public bool IsAiconDetailsFormOpen()
		{
			return mAiconDetailsFormOpen;
		}

		public void ApplyAiconParameters(bool pXMLSaved)
		{
		}

		public void CancelAiconParameters(bool pXMLSaved)
		{
		}

		#endregion

		#region private methods

		/// <summary>
		/// Refreshes the status fields and the model list from the attached process, and changes
		/// nothing if no process is attached. The model and the sensor travel are copied into this
		/// control's buffers first. The model is then listed row by row and both buffers go to the
		/// viewer. mpModelKeyComboBox_SelectedIndexChanged also calls this.
		/// </summary>
		public unsafe void UpdateResults()
		{
			mUpdatingResults = true;

			// The process's frame counters, then its model (listed, and handed to the viewer with
			// the sensor's travel).
			if (mpProcess != (PositioningHandyScan *) 0) {

				// Supplies dataTag, elapsedTime and frameState for the three status boxes. It is
				// read fresh from the process state on each call.
				PositioningHandyScan.Results lpResults = mpProcess->state.mpResults;

				mpDataTagTextBox.Text = lpResults.dataTag.ToString();
				mpElapsedTimeTextBox.Text = lpResults.elapsedTime.ToString();
				mpFrameStateTextBox.Text = lpResults.frameState;

				// Overwrites the control's model buffer with the process's current model. The
				// count is taken afterwards, so the list matches this copy.
				Module1.PositioningHandyScan_GetPositioningModel(mpProcess, mpPositioningModel);
				Module1.PositioningHandyScan_GetSensorTravel(mpProcess, mpSensorTravel);

				// The model is read through its Set3d view by a pointer cast. The count and each
				// GetPoint call refer to the same buffer.
				int lCount = Set3d.GetCount((Set3d*) mpPositioningModel);
				// Three stack floats receive x, y and z on each GetPoint call. They can be reused
				// for every row because each row's values are turned into strings before the next
				// call overwrites them.
				float* lpPoint = stackalloc float[3];

				mpModelTextBox.Text = lCount.ToString();
				// BeginUpdate and EndUpdate suspend redraw while the list is cleared and refilled.
				// A 500-point model then repaints once instead of once per row.
				mpModelListView.BeginUpdate();
				mpModelListView.Items.Clear();
				for (int i = 0; i < lCount; i++) {
					Set3d.GetPoint((Set3d*) mpPositioningModel, i, lpPoint);
					ListViewItem lpItem = new ListViewItem(i.ToString());
					// Three decimals are shown, so 12.34567 appears as 12.346.
					lpItem.SubItems.Add(lpPoint[0].ToString("0.000"));
					lpItem.SubItems.Add(lpPoint[1].ToString("0.000"));
					lpItem.SubItems.Add(lpPoint[2].ToString("0.000"));
					mpModelListView.Items.Add(lpItem);
				}
				mpModelListView.EndUpdate();

				// Hands both freshly filled buffers to the viewer, reinterpreting the pointers as
				// the viewer's parameter types.
				mpPositioningHandyScanGuiViewer.AttachData((j*) mpPositioningModel, (y*) mpSensorTravel);
			}

			mUpdatingResults = false;
		}

		/// <summary>
		/// Paints one camera. Index 0 uses mpSet1, mpProjectedModel1, mpProjectedModelIndex1 and
		/// mpSet1ListView, and any other value uses the camera 2 counterparts. It clears to black
		/// and scales the drawing space onto the box. Each in-range detected point is drawn as a
		/// circle, cross and label, and each projected model point as a red cross with its index.
		/// </summary>
		private unsafe void UpdateCameraPictureBox(Graphics ppGraphics, int pCameraIndex)
		{
			// Waits at most 66 ms. On timeout nothing is drawn and no release is needed.
			if (mpPictureBoxRefreshMutex.WaitOne(66)) {

				#region configure resolutiion dependent variables

				tsai.Points* lpPoints;

				tsai.Points* lpProjectedModel;

				Vector<int>* lpProjectedModelIndex;

				ListView.ListViewItemCollection lpListViewItems;

				float lResolutionX;
				float lResolutionY;

				System.Drawing.Font lFont;

				float lRadius;

				if (pCameraIndex == 0) {

					lpPoints = mpSet1;

					lpProjectedModel = mpProjectedModel1;

					lpProjectedModelIndex = mpProjectedModelIndex1;

					lpListViewItems = mpSet1ListView.Items;

					// Index 0 gives 640x480 with a 16 pt font and a radius of 10, otherwise
					// 1024x768 with 26 pt and 16. The markers stay in proportion to the drawing
					// space, since 10/640 and 16/1024 both come to about 0.0156.
					if (mpCamera1ResolutionComboBox.SelectedIndex == 0) {

						lResolutionX = 640.0f;
						lResolutionY = 480.0f;

						lFont = new System.Drawing.Font("Arial", 16.0f);

						lRadius = 10.0f;

					} else {

						lResolutionX = 1024.0f;
						lResolutionY = 768.0f;

						lFont = new System.Drawing.Font("Arial", 26.0f);

						lRadius = 16.0f;
					}

				} else {

					lpPoints = mpSet2;

					lpProjectedModel = mpProjectedModel2;

					lpProjectedModelIndex = mpProjectedModelIndex2;

					lpListViewItems = mpSet2ListView.Items;

					if (mpCamera2ResolutionComboBox.SelectedIndex == 0) {

						lResolutionX = 640.0f;
						lResolutionY = 480.0f;

						lFont = new System.Drawing.Font("Arial", 16.0f);

						lRadius = 10.0f;

					} else {

						lResolutionX = 1024.0f;
						lResolutionY = 768.0f;

						lFont = new System.Drawing.Font("Arial", 26.0f);

						lRadius = 16.0f;
					}
				}

				#endregion

				#region initialize drawing objects

				// Blue marks a point in no stereo pair, green one that appears in a pair, and red
				// a selected point or a projected model point. A pen width of 0 draws one device
				// pixel wide whatever the scale transform.
				Pen lArcPen1 = new Pen(Color.FromArgb(0, 0, 255), 0.0f);
				Pen lArcPen2 = new Pen(Color.FromArgb(0, 255, 0), 0.0f);

				Pen lLinePen = new Pen(Color.FromArgb(255, 0, 0), 0.0f);

				SolidBrush lBrushForSet1 = new SolidBrush(Color.FromArgb(0, 0, 255));
				SolidBrush lBrushForSet2 = new SolidBrush(Color.FromArgb(0, 255, 0));
				SolidBrush lBrushForModel = new SolidBrush(Color.FromArgb(255, 0, 0));

				#endregion

				#region configure graphics

				// Maps the drawing space onto the box. With 1024x768 on the 320x240 box both
				// factors are 0.3125, so the point (512, 384) lands at (160, 120).
				ppGraphics.ScaleTransform(
					(float) ((double) mpCamera1PictureBox.Width / (double) lResolutionX), 
					(float) ((double) mpCamera1PictureBox.Height / (double) lResolutionY)); 

				#endregion

				#region draw background

				Color lColor = Color.FromArgb(0, 0, 0);

				// Clear fills the whole surface whatever transform is set, so running it after
				// ScaleTransform still blanks the full box.
				ppGraphics.Clear(lColor);

				#endregion

				#region draw detected points

				uint i = 0;

				// Read once for the loop. The list view rows are indexed with the same i, so every
				// point needs a matching row.
				uint lpPointsSize = lpPoints->Size();

				while (i < lpPointsSize) {

					uint lCounter = i;

					string lPositioningPointLabel = lCounter.ToString();

					#region draw stereo match

					// Scans every stereo pair. A point found in pair j turns green and gains "
					// Dj", plus " Mk" if that pair matched model point k. For example, point 4 in
					// pair 2 matched to model point 7 is labelled "4 D2 M7".
					uint j = 0;

					Pen lArcPen = lArcPen1;

					SolidBrush lLabelBrush = lBrushForSet1;

					Array2d<int>* lpStereoPairs = mpStereoPairs;

					while (j < lpStereoPairs->mSize1) {

						if (i == (*lpStereoPairs)[j][pCameraIndex]) {

							lArcPen = lArcPen2;

							lLabelBrush = lBrushForSet2;

							lPositioningPointLabel = lPositioningPointLabel + " D" + j;

							#region draw model match text

							// The match vector is read only when it has one entry per pair.
							// Otherwise the model tags are left out, because j could run past its
							// end.
							if (mpMatchedModelIndex->Size() == mpStereoPairs->mSize1 &&
								(*mpMatchedModelIndex)[j] != -1) {

								int lModelIndex = (*mpMatchedModelIndex)[j];

								lPositioningPointLabel = lPositioningPointLabel + " M" + lModelIndex;
							}

							#endregion
						}

						j ++;
					}

					#region draw projected positioning point text

					// The projection index is likewise read only when it has one entry per
					// detected point. An entry k other than -1 appends " Pk".
					if (lpProjectedModelIndex->Size() == lpPointsSize &&
						(*lpProjectedModelIndex)[i] != -1) {

						int lProjectedModelIndex = (*lpProjectedModelIndex)[i];

						lPositioningPointLabel = lPositioningPointLabel + " P" + lProjectedModelIndex;
					}

					#endregion

					#endregion

					#region configure color for selected point

					// Selection in the list view overrides the pair colouring with red, for both
					// the marker and the label.
					if (lpListViewItems[(int) i].Selected == true) {

						lArcPen = lLinePen;

						lLabelBrush = lBrushForModel;
					}

					#endregion

					#region draw

					// These coordinates are in the chosen drawing space, before the scale
					// transform is applied.
					float lCoordinateX = (float) (*lpPoints)[i][0];
					float lCoordinateY = (float) (*lpPoints)[i][1];

					// Points on or beyond the border are skipped entirely, label included. That
					// covers x <= 0, x >= width and the same for y.
					if (lCoordinateX > 0.0 && 
						lCoordinateX < (double) lResolutionX) {

						if (lCoordinateY > 0.0 && 
							lCoordinateY < (double) lResolutionY) {

							float lDiameter = (float) (lRadius * 2.0f);

							// The circle box is offset by radius + 0.5 and is 2 x radius wide.
							// With radius 10, a point at (100, 100) gets a 20x20 circle spanning
							// from (89.5, 89.5) to (109.5, 109.5).
							double lRadiusError = lRadius + 0.5f;

							ppGraphics.DrawEllipse(lArcPen, 
								(float) (lCoordinateX - lRadiusError), 
								(float) (lCoordinateY - lRadiusError), 
								lDiameter, 
								lDiameter);

							// Each cross arm is half the radius. With radius 10 the vertical
							// stroke runs at x - 0.5 from y + 5.5 to y - 6.5.
							double lLongRadius = lRadius * 0.5f;

							double lLongRadiusError = lLongRadius + 0.5f;
							double lLongRadiusErrorInverse = lLongRadius + 1.5f;

							ppGraphics.DrawLine(
								lArcPen,
								(float) lCoordinateX - 0.5f,
								(float) (lCoordinateY + lLongRadiusError),
								(float) lCoordinateX - 0.5f,
								(float) (lCoordinateY - lLongRadiusErrorInverse));

							ppGraphics.DrawLine(
								lArcPen,
								(float) (lCoordinateX + lLongRadiusError),
								(float) (lCoordinateY - 0.5f),
								(float) (lCoordinateX - lLongRadiusErrorInverse),
								(float) (lCoordinateY - 0.5f));

							// The label sits above and to the right of the point, offset by radius
							// + 2 in x and y, which is 12 units at radius 10.
							double lRadiusOffset = lRadius + 2.0;

							ppGraphics.DrawString(
								lPositioningPointLabel, 
								lFont, 
								lLabelBrush,
								(float) (lCoordinateX + lRadiusOffset), 
								(float) (lCoordinateY - lRadiusOffset));
						}
					}

					#endregion

					i ++;
				}
				#endregion

				#region draw projected positioning points

				// Second pass over the projected model points. No pairing or list selection
				// affects these markers.
				i = 0;

				uint lpProjectedModelSize = lpProjectedModel->Size();

				while (i < lpProjectedModelSize) {

					uint lCounter = i;

					string lProjectedModelPointLabel = lCounter.ToString();

					float lCoordinateX = (float) (*lpProjectedModel)[i][0];
					float lCoordinateY = (float) (*lpProjectedModel)[i][1];

					if (lCoordinateX > 0.0 && 
						lCoordinateX < (double) lResolutionX) {

						if (lCoordinateY > 0.0 && 
							lCoordinateY < (double) lResolutionY) {

							double lLongRadius = lRadius * 0.5f;

							double lLongRadiusError = lLongRadius + 0.5f;
							double lLongRadiusErrorInverse = lLongRadius + 1.5f;

							ppGraphics.DrawLine(
								lLinePen,
								(float) lCoordinateX - 0.5f,
								(float) (lCoordinateY + lLongRadiusError),
								(float) lCoordinateX - 0.5f,
								(float) (lCoordinateY - lLongRadiusErrorInverse));

							ppGraphics.DrawLine(
								lLinePen,
								(float) (lCoordinateX + lLongRadiusError),
								(float) (lCoordinateY - 0.5f),
								(float) (lCoordinateX - lLongRadiusErrorInverse),
								(float) (lCoordinateY - 0.5f));

							double lRadiusOffset = lRadius + 2.0;

							// The label is placed to the left by three times (radius + 2), which
							// is 36 units at radius 10. Detected-point labels sit on the right.
							ppGraphics.DrawString(
								lProjectedModelPointLabel, 
								lFont, 
								lBrushForModel,
								(float) (lCoordinateX - lRadiusOffset * 3.0), 
								(float) (lCoordinateY - lRadiusOffset));
						}
					}

					i ++;
				}

				#endregion

				#region deallocate drawing objects

				// The pens, brushes and font are created on every paint and hold GDI handles, so
				// they are disposed on every paint as well.
				if (lArcPen1 != null)			((System.IDisposable) lArcPen1).Dispose();
				if (lArcPen2 != null)			((System.IDisposable) lArcPen2).Dispose();

				if (lLinePen != null)			((System.IDisposable) lLinePen).Dispose();

				if (lFont != null)				((System.IDisposable) lFont).Dispose();
				if (lBrushForSet1 != null)		((System.IDisposable) lBrushForSet1).Dispose();
				if (lBrushForSet2 != null)		((System.IDisposable) lBrushForSet2).Dispose();
				if (lBrushForModel != null)	((System.IDisposable) lBrushForModel).Dispose();

				#endregion

				// Released only on the path that acquired the mutex.
				mpPictureBoxRefreshMutex.ReleaseMutex();
			}
		}

		#endregion

		#region events

		private void mpModelListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A new resolution changes both the scale and the marker size, so the box repaints
		/// immediately.
		/// </summary>
		private void mpCamera1ResolutionComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			mpCamera1PictureBox.Refresh();
		}

		private void mpCamera2ResolutionComboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			mpCamera2PictureBox.Refresh();
		}

		/// <summary>
		/// Camera index 0 selects mpSet1 and the first set of projection buffers.
		/// </summary>
		private void mpCamera1PictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			UpdateCameraPictureBox(e.Graphics, 0);
		}

		private void mpCamera2PictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			UpdateCameraPictureBox(e.Graphics, 1);
		}

		/// <summary>
		/// Ignored while UpdateResults runs. Otherwise it stores the key and raises the changed
		/// flag only for the length of the refresh. SelectedItem is one of "0" to "3", and
		/// Convert.ToInt32 turns a null selection into 0.
		/// </summary>
		private void mpModelKeyComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!mUpdatingResults) {

				mSelectedModelKeyChanged = true;

				mSelectedModelKey = System.Convert.ToInt32(mpModelKeyComboBox.SelectedItem);

				UpdateResults();

				mSelectedModelKeyChanged = false;
			}
		}

		/// <summary>
		/// This and each parameter handler below only raise ParametersChanged. The host reads the
		/// new value from the control.
		/// </summary>
		private void mpTargetRadiusToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpTargetEccentricityToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpFeatureTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpTrackingModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpTrackingSearchRadiusTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMaxTrackingDurationUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpPretrackingToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpTrackingToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMinimumMatchedPointsUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMatchingDistanceToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMaximalRegistrationErrorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMaximal2dRegistrationErrorTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMaximalNuberOfModelsUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMinimumForNewModelUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMatchExpandToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpModelValidationPeriodUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpObservationErrorToleranceTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpFeatureRefinerTypeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMinimalDistanceBetweenModelFeaturesTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpQuarantineDurationUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpQuarantineDurationInitialUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpMaximalValidationTimeUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpDynamicModelCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		/// <summary>
		/// Starts the process's calibration directly instead of raising an event. Does nothing when
		/// no process is attached.
		/// </summary>
		private unsafe void mpUpdateCalibrationTargetButton_Click(object sender, System.EventArgs e)
		{
			if (mpProcess != (PositioningHandyScan *) 0) {

				Module1.PositioningHandyScan_RunCalibration(mpProcess);
			}
		}

		private void mpWorkingFolderNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpPhotoFolderNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpAiconDetailsForm_AiconParametersChanged()
		{
			raise_AiconParametersChanged();
		}

		private void mpAiconDetailsForm_SaveAiconParametersRequested()
		{
			raise_SaveAiconParametersRequested();
		}

		private void mpAiconDetailsForm_ResetAiconParametersRequested()
		{
			raise_CancelAiconParametersRequested();
		}

		private void mpAiconDetailsForm_ApplyAiconParametersRequested()
		{
			raise_ApplyAiconParametersRequested();
		}

		private void mpAiconDetailsForm_CancelAiconParametersRequested()
		{
			raise_CancelAiconParametersRequested();
		}

		private void mpAiconDetailsForm_AiconDetailsFormOpened()
		{
			// The View Details button stays disabled until the closed handler below enables it
			// again.
			mAiconDetailsFormOpen = true;
			mpAiconViewDetailsButton.Enabled = false;
		}

		private void mpAiconDetailsForm_AiconDetailsFormClosed()
		{
			mAiconDetailsFormOpen = false;
			mpAiconViewDetailsButton.Enabled = true;
		}

		private void mpLogGui_ParametersChanged()
		{
			raise_ParametersChanged();
		}

		private void mpAiconTemplateNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void mpAiconCreateModelButton_Click(object sender, System.EventArgs e)
		{
				raise_CreateAiconModelRequested();
		}

		private void mpAiconViewDetailsButton_Click(object sender, System.EventArgs e)
		{
		}

		private void mpAiconEditModelButton_Click(object sender, System.EventArgs e)
		{
			raise_EditAiconModelRequested();
		}

		private void mpAiconResetModelButton_Click(object sender, System.EventArgs e)
		{
			raise_ResetAiconModelRequested();
		}

		private void mpCalibrateCameraButton_Click(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Designer-generated code that creates and lays out the controls and wires their events.
		/// The up-down ranges set here are 1 to 99, except minimum matched points, which is 3 to
		/// 99. The constructor's later settings rely on the objects built here.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpDataTagLabel = new System.Windows.Forms.Label();
			this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusLabel = new System.Windows.Forms.Label();
			this.mpResultsTabControl = new System.Windows.Forms.TabControl();
			this.mpModelDisplayTabPage = new System.Windows.Forms.TabPage();
			this.mpViewer3dControl = new Viewer3d.Viewer3dControl();
			this.mpModelPointsTabPage = new System.Windows.Forms.TabPage();
			this.mpModelGroupBox = new System.Windows.Forms.GroupBox();
			this.mpModelTextBox = new System.Windows.Forms.TextBox();
			this.mpModelLabel = new System.Windows.Forms.Label();
			this.mpModelListView = new System.Windows.Forms.ListView();
			this.mpModelIndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpModelPositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpModelPositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpModelPositionZHeader = new System.Windows.Forms.ColumnHeader();
			this.mpPositioningPointsTabPage = new System.Windows.Forms.TabPage();
			this.mpPositioningPointsGroupBox = new System.Windows.Forms.GroupBox();
			this.mpPositioningPointsTextBox = new System.Windows.Forms.TextBox();
			this.mpPositioningPointsLabel = new System.Windows.Forms.Label();
			this.mpPositioningPointsListView = new System.Windows.Forms.ListView();
			this.mpPositioningPointsIndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpDetectedPointsXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpDetectedPointsYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpDetectedPointsZHeader = new System.Windows.Forms.ColumnHeader();
			this.mpTransformedPointsXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpTransformedPointsYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpTransformedPointsZHeader = new System.Windows.Forms.ColumnHeader();
			this.mStereoMatchingTabPage = new System.Windows.Forms.TabPage();
			this.mpCamera2PictureBox = new System.Windows.Forms.PictureBox();
			this.mpCamera1PictureBox = new System.Windows.Forms.PictureBox();
			this.mpSet2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCamera2ResolutionComboBox = new System.Windows.Forms.ComboBox();
			this.mpPointsSet2TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsSet2Label = new System.Windows.Forms.Label();
			this.mpSet2ListView = new System.Windows.Forms.ListView();
			this.mpSet2IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet2PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet2PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCamera1ResolutionComboBox = new System.Windows.Forms.ComboBox();
			this.mpPointsSet1TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsSet1Label = new System.Windows.Forms.Label();
			this.mpSet1ListView = new System.Windows.Forms.ListView();
			this.mpSet1IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet1PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet1PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpPoseTabPage = new System.Windows.Forms.TabPage();
			this.mpPoseListView = new System.Windows.Forms.ListView();
			this.mpPoseIndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpPoseColumn0Header = new System.Windows.Forms.ColumnHeader();
			this.mpPoseColumn1Header = new System.Windows.Forms.ColumnHeader();
			this.mpPoseColumn2Header = new System.Windows.Forms.ColumnHeader();
			this.mpPoseColumn3Header = new System.Windows.Forms.ColumnHeader();
			this.mpStaticticsTabPage = new System.Windows.Forms.TabPage();
			this.mpStatisticsListView = new System.Windows.Forms.ListView();
			this.mpStatisticsNameHeader = new System.Windows.Forms.ColumnHeader();
			this.mpStatisticsValueHeader = new System.Windows.Forms.ColumnHeader();
			this.mpStatisticsPercentageHeader = new System.Windows.Forms.ColumnHeader();
			this.mpAiconTabPage = new System.Windows.Forms.TabPage();
			this.mpAiconResetModelButton = new System.Windows.Forms.Button();
			this.mpAiconViewDetailsButton = new System.Windows.Forms.Button();
			this.mpAiconEditModelButton = new System.Windows.Forms.Button();
			this.mpCalibrateCameraButton = new System.Windows.Forms.Button();
			this.mpAiconCreateModelButton = new System.Windows.Forms.Button();
			this.mpAiconTemplateNameTextBox = new System.Windows.Forms.TextBox();
			this.mpAiconTemplateNameLabel = new System.Windows.Forms.Label();
			this.mpAiconImagesFolderTextBox = new System.Windows.Forms.TextBox();
			this.mpAiconImagesFolderLabel = new System.Windows.Forms.Label();
			this.mpModelKeyLabel = new System.Windows.Forms.Label();
			this.mpElapsedTimeTextBox = new System.Windows.Forms.TextBox();
			this.mpElapsedTimeLabel = new System.Windows.Forms.Label();
			this.mpMatchingDistanceToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpMatchingDistanceToleranceLabel = new System.Windows.Forms.Label();
			this.mpMaximalRegistrationErrorTextBox = new System.Windows.Forms.TextBox();
			this.mpMaximal2dRegistrationErrorLabel = new System.Windows.Forms.Label();
			this.mpMinimumMatchedPointsUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpMinimumMatchedPointsLabel = new System.Windows.Forms.Label();
			this.mpDynamicModelCheckBox = new System.Windows.Forms.CheckBox();
			this.mpFrameStateTextBox = new System.Windows.Forms.TextBox();
			this.mpFrameStateLabel = new System.Windows.Forms.Label();
			this.mpMaximalRegistrationErrorLabel = new System.Windows.Forms.Label();
			this.mpQuarantineDurationUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpQuarantineDurationLabel = new System.Windows.Forms.Label();
			this.mpQuarantineDurationInitialUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpQuarantineDurationInitialLabel = new System.Windows.Forms.Label();
			this.mpMaximalNuberOfModelsUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpMaximalNuberOfModelsLabel = new System.Windows.Forms.Label();
			this.mpObservationErrorToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpObservationErrorToleranceLabel = new System.Windows.Forms.Label();
			this.mpTaskPane = new XPExplorerBar.TaskPane();
			this.mpStatusExpando = new XPExplorerBar.Expando();
			this.mpFeaturesExpando = new XPExplorerBar.Expando();
			this.mpTargetRadiusToleranceLabel = new System.Windows.Forms.Label();
			this.mpTargetRadiusToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpTargetEccentricityToleranceLabel = new System.Windows.Forms.Label();
			this.mpTargetEccentricityToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpFeatureTypeLabel = new System.Windows.Forms.Label();
			this.mpFeatureTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mpMatchingExpando = new XPExplorerBar.Expando();
			this.mpTrackingGroupBox = new System.Windows.Forms.GroupBox();
			this.mpMaxTrackingDurationUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpTrackingToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpTrackingToleranceLabel = new System.Windows.Forms.Label();
			this.mpPretrackingToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpPretrackingToleranceLabel = new System.Windows.Forms.Label();
			this.mpMaxTrackingDurationLabel = new System.Windows.Forms.Label();
			this.mpTrackingSearchRadiusTextBox = new System.Windows.Forms.TextBox();
			this.mpTrackingSearchRadiusLabel = new System.Windows.Forms.Label();
			this.mpTrackingModeLabel = new System.Windows.Forms.Label();
			this.mpTrackingModeComboBox = new System.Windows.Forms.ComboBox();
			this.mpDistanceMatchingGroupBox = new System.Windows.Forms.GroupBox();
			this.mpPoseExpando = new XPExplorerBar.Expando();
			this.mpMaximal2dRegistrationErrorTextBox = new System.Windows.Forms.TextBox();
			this.mpModelExpando = new XPExplorerBar.Expando();
			this.mpMinimumForNewModelUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpMinimumForNewModelLabel = new System.Windows.Forms.Label();
			this.mpMatchExpandToleranceLabel = new System.Windows.Forms.Label();
			this.mpMatchExpandToleranceTextBox = new System.Windows.Forms.TextBox();
			this.mpModelValidationPeriodUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpModelValidationPeriodLabel = new System.Windows.Forms.Label();
			this.mpFeatureRefinerTypeLabel = new System.Windows.Forms.Label();
			this.mpFeatureRefinerTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mpMinimalDistanceBetweenModelFeaturesLabel = new System.Windows.Forms.Label();
			this.mpMinimalDistanceBetweenModelFeaturesTextBox = new System.Windows.Forms.TextBox();
			this.mpMaximalValidationTimeUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpMaximalValidationTimeLabel = new System.Windows.Forms.Label();
			this.mpUpdateCalibrationTargetButton = new System.Windows.Forms.Button();
			this.mpAiconExpando = new XPExplorerBar.Expando();
			this.mpWorkingFolderNameLabel = new System.Windows.Forms.Label();
			this.mpWorkingFolderNameTextBox = new System.Windows.Forms.TextBox();
			this.mpPhotoFolderNameTextBox = new System.Windows.Forms.TextBox();
			this.mpPhotoFolderNameLabel = new System.Windows.Forms.Label();
			this.mpModelKeyComboBox = new System.Windows.Forms.ComboBox();
			this.mpFeaturesOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpFeaturesSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.mpResultsTabControl.SuspendLayout();
			this.mpModelDisplayTabPage.SuspendLayout();
			this.mpModelPointsTabPage.SuspendLayout();
			this.mpModelGroupBox.SuspendLayout();
			this.mpPositioningPointsTabPage.SuspendLayout();
			this.mpPositioningPointsGroupBox.SuspendLayout();
			this.mStereoMatchingTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpCamera2PictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpCamera1PictureBox)).BeginInit();
			this.mpSet2GroupBox.SuspendLayout();
			this.mpSet1GroupBox.SuspendLayout();
			this.mpPoseTabPage.SuspendLayout();
			this.mpStaticticsTabPage.SuspendLayout();
			this.mpAiconTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMinimumMatchedPointsUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpQuarantineDurationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpQuarantineDurationInitialUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpMaximalNuberOfModelsUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
			this.mpTaskPane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).BeginInit();
			this.mpStatusExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFeaturesExpando)).BeginInit();
			this.mpFeaturesExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMatchingExpando)).BeginInit();
			this.mpMatchingExpando.SuspendLayout();
			this.mpTrackingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMaxTrackingDurationUpDown)).BeginInit();
			this.mpDistanceMatchingGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPoseExpando)).BeginInit();
			this.mpPoseExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpModelExpando)).BeginInit();
			this.mpModelExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMinimumForNewModelUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpModelValidationPeriodUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpMaximalValidationTimeUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpAiconExpando)).BeginInit();
			this.mpAiconExpando.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpDataTagLabel
			// 
			this.mpDataTagLabel.Location = new System.Drawing.Point(16, 68);
			this.mpDataTagLabel.Name = "mpDataTagLabel";
			this.mpDataTagLabel.Size = new System.Drawing.Size(72, 16);
			this.mpDataTagLabel.TabIndex = 1;
			this.mpDataTagLabel.Text = "Data Tag";
			// 
			// mpDataTagTextBox
			// 
			this.mpDataTagTextBox.Location = new System.Drawing.Point(96, 64);
			this.mpDataTagTextBox.Name = "mpDataTagTextBox";
			this.mpDataTagTextBox.ReadOnly = true;
			this.mpDataTagTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpDataTagTextBox.TabIndex = 6;
			// 
			// mpStatusTextBox
			// 
			this.mpStatusTextBox.Location = new System.Drawing.Point(96, 33);
			this.mpStatusTextBox.Name = "mpStatusTextBox";
			this.mpStatusTextBox.ReadOnly = true;
			this.mpStatusTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpStatusTextBox.TabIndex = 13;
			// 
			// mpStatusLabel
			// 
			this.mpStatusLabel.Location = new System.Drawing.Point(16, 36);
			this.mpStatusLabel.Name = "mpStatusLabel";
			this.mpStatusLabel.Size = new System.Drawing.Size(72, 16);
			this.mpStatusLabel.TabIndex = 12;
			this.mpStatusLabel.Text = "Status";
			// 
			// mpResultsTabControl
			// 
			this.mpResultsTabControl.Controls.Add(this.mpModelDisplayTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpModelPointsTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpPositioningPointsTabPage);
			this.mpResultsTabControl.Controls.Add(this.mStereoMatchingTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpPoseTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpStaticticsTabPage);
			this.mpResultsTabControl.Location = new System.Drawing.Point(248, 8);
			this.mpResultsTabControl.Multiline = true;
			this.mpResultsTabControl.Name = "mpResultsTabControl";
			this.mpResultsTabControl.SelectedIndex = 0;
			this.mpResultsTabControl.Size = new System.Drawing.Size(680, 528);
			this.mpResultsTabControl.TabIndex = 58;
			// 
			// mpModelDisplayTabPage
			// 
			this.mpModelDisplayTabPage.Controls.Add(this.mpViewer3dControl);
			this.mpModelDisplayTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpModelDisplayTabPage.Name = "mpModelDisplayTabPage";
			this.mpModelDisplayTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpModelDisplayTabPage.TabIndex = 3;
			this.mpModelDisplayTabPage.Text = "Model Display";
			// 
			// mpViewer3dControl
			// 
			this.mpViewer3dControl.BackColor = System.Drawing.SystemColors.ControlDark;
			this.mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
			this.mpViewer3dControl.Location = new System.Drawing.Point(3, 3);
			this.mpViewer3dControl.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
			this.mpViewer3dControl.Name = "mpViewer3dControl";
			this.mpViewer3dControl.Size = new System.Drawing.Size(666, 496);
			this.mpViewer3dControl.TabIndex = 1;
			// 
			// mpModelPointsTabPage
			// 
			this.mpModelPointsTabPage.Controls.Add(this.mpModelGroupBox);
			this.mpModelPointsTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpModelPointsTabPage.Name = "mpModelPointsTabPage";
			this.mpModelPointsTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpModelPointsTabPage.TabIndex = 1;
			this.mpModelPointsTabPage.Text = "Model Points";
			// 
			// mpModelGroupBox
			// 
			this.mpModelGroupBox.Controls.Add(this.mpModelTextBox);
			this.mpModelGroupBox.Controls.Add(this.mpModelLabel);
			this.mpModelGroupBox.Controls.Add(this.mpModelListView);
			this.mpModelGroupBox.Location = new System.Drawing.Point(152, 7);
			this.mpModelGroupBox.Name = "mpModelGroupBox";
			this.mpModelGroupBox.Size = new System.Drawing.Size(368, 489);
			this.mpModelGroupBox.TabIndex = 20;
			this.mpModelGroupBox.TabStop = false;
			this.mpModelGroupBox.Text = "Positioning Model";
			// 
			// mpModelTextBox
			// 
			this.mpModelTextBox.Location = new System.Drawing.Point(280, 16);
			this.mpModelTextBox.Name = "mpModelTextBox";
			this.mpModelTextBox.ReadOnly = true;
			this.mpModelTextBox.Size = new System.Drawing.Size(80, 20);
			this.mpModelTextBox.TabIndex = 19;
			// 
			// mpModelLabel
			// 
			this.mpModelLabel.Location = new System.Drawing.Point(184, 20);
			this.mpModelLabel.Name = "mpModelLabel";
			this.mpModelLabel.Size = new System.Drawing.Size(88, 16);
			this.mpModelLabel.TabIndex = 18;
			this.mpModelLabel.Text = "Points in Model";
			// 
			// mpModelListView
			// 
			this.mpModelListView.AutoArrange = false;
			this.mpModelListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.mpModelIndexHeader,
																							   this.mpModelPositionXHeader,
																							   this.mpModelPositionYHeader,
																							   this.mpModelPositionZHeader});
			this.mpModelListView.FullRowSelect = true;
			this.mpModelListView.GridLines = true;
			this.mpModelListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpModelListView.HideSelection = false;
			this.mpModelListView.Location = new System.Drawing.Point(8, 48);
			this.mpModelListView.MultiSelect = false;
			this.mpModelListView.Name = "mpModelListView";
			this.mpModelListView.Size = new System.Drawing.Size(352, 432);
			this.mpModelListView.TabIndex = 16;
			this.mpModelListView.UseCompatibleStateImageBehavior = false;
			this.mpModelListView.View = System.Windows.Forms.View.Details;
			this.mpModelListView.SelectedIndexChanged += new System.EventHandler(this.mpModelListView_SelectedIndexChanged);
			// 
			// mpModelIndexHeader
			// 
			this.mpModelIndexHeader.Text = "Index";
			this.mpModelIndexHeader.Width = 50;
			// 
			// mpModelPositionXHeader
			// 
			this.mpModelPositionXHeader.Text = "X Coordinate";
			this.mpModelPositionXHeader.Width = 90;
			// 
			// mpModelPositionYHeader
			// 
			this.mpModelPositionYHeader.Text = "Y Coordinate";
			this.mpModelPositionYHeader.Width = 90;
			// 
			// mpModelPositionZHeader
			// 
			this.mpModelPositionZHeader.Text = "Z Coordinate";
			this.mpModelPositionZHeader.Width = 90;
			// 
			// mpPositioningPointsTabPage
			// 
			this.mpPositioningPointsTabPage.Controls.Add(this.mpPositioningPointsGroupBox);
			this.mpPositioningPointsTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpPositioningPointsTabPage.Name = "mpPositioningPointsTabPage";
			this.mpPositioningPointsTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpPositioningPointsTabPage.TabIndex = 5;
			this.mpPositioningPointsTabPage.Text = "Positioning Points";
			// 
			// mpPositioningPointsGroupBox
			// 
			this.mpPositioningPointsGroupBox.Controls.Add(this.mpPositioningPointsTextBox);
			this.mpPositioningPointsGroupBox.Controls.Add(this.mpPositioningPointsLabel);
			this.mpPositioningPointsGroupBox.Controls.Add(this.mpPositioningPointsListView);
			this.mpPositioningPointsGroupBox.Location = new System.Drawing.Point(16, 8);
			this.mpPositioningPointsGroupBox.Name = "mpPositioningPointsGroupBox";
			this.mpPositioningPointsGroupBox.Size = new System.Drawing.Size(640, 488);
			this.mpPositioningPointsGroupBox.TabIndex = 22;
			this.mpPositioningPointsGroupBox.TabStop = false;
			this.mpPositioningPointsGroupBox.Text = "Positioning Points";
			// 
			// mpPositioningPointsTextBox
			// 
			this.mpPositioningPointsTextBox.Location = new System.Drawing.Point(552, 16);
			this.mpPositioningPointsTextBox.Name = "mpPositioningPointsTextBox";
			this.mpPositioningPointsTextBox.ReadOnly = true;
			this.mpPositioningPointsTextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPositioningPointsTextBox.TabIndex = 19;
			// 
			// mpPositioningPointsLabel
			// 
			this.mpPositioningPointsLabel.Location = new System.Drawing.Point(472, 20);
			this.mpPositioningPointsLabel.Name = "mpPositioningPointsLabel";
			this.mpPositioningPointsLabel.Size = new System.Drawing.Size(72, 16);
			this.mpPositioningPointsLabel.TabIndex = 18;
			this.mpPositioningPointsLabel.Text = "Points in Set";
			// 
			// mpPositioningPointsListView
			// 
			this.mpPositioningPointsListView.AutoArrange = false;
			this.mpPositioningPointsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																										   this.mpPositioningPointsIndexHeader,
																										   this.mpDetectedPointsXHeader,
																										   this.mpDetectedPointsYHeader,
																										   this.mpDetectedPointsZHeader,
																										   this.mpTransformedPointsXHeader,
																										   this.mpTransformedPointsYHeader,
																										   this.mpTransformedPointsZHeader});
			this.mpPositioningPointsListView.FullRowSelect = true;
			this.mpPositioningPointsListView.GridLines = true;
			this.mpPositioningPointsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpPositioningPointsListView.HideSelection = false;
			this.mpPositioningPointsListView.Location = new System.Drawing.Point(8, 48);
			this.mpPositioningPointsListView.MultiSelect = false;
			this.mpPositioningPointsListView.Name = "mpPositioningPointsListView";
			this.mpPositioningPointsListView.Size = new System.Drawing.Size(624, 432);
			this.mpPositioningPointsListView.TabIndex = 16;
			this.mpPositioningPointsListView.UseCompatibleStateImageBehavior = false;
			this.mpPositioningPointsListView.View = System.Windows.Forms.View.Details;
			// 
			// mpPositioningPointsIndexHeader
			// 
			this.mpPositioningPointsIndexHeader.Text = "Index";
			this.mpPositioningPointsIndexHeader.Width = 50;
			// 
			// mpDetectedPointsXHeader
			// 
			this.mpDetectedPointsXHeader.Text = "Detected X";
			this.mpDetectedPointsXHeader.Width = 90;
			// 
			// mpDetectedPointsYHeader
			// 
			this.mpDetectedPointsYHeader.Text = "Detected Y";
			this.mpDetectedPointsYHeader.Width = 90;
			// 
			// mpDetectedPointsZHeader
			// 
			this.mpDetectedPointsZHeader.Text = "Detected Z";
			this.mpDetectedPointsZHeader.Width = 90;
			// 
			// mpTransformedPointsXHeader
			// 
			this.mpTransformedPointsXHeader.Text = "Transformed X";
			this.mpTransformedPointsXHeader.Width = 90;
			// 
			// mpTransformedPointsYHeader
			// 
			this.mpTransformedPointsYHeader.Text = "Transformed Y";
			this.mpTransformedPointsYHeader.Width = 90;
			// 
			// mpTransformedPointsZHeader
			// 
			this.mpTransformedPointsZHeader.Text = "Transformed Z";
			this.mpTransformedPointsZHeader.Width = 90;
			// 
			// mStereoMatchingTabPage
			// 
			this.mStereoMatchingTabPage.Controls.Add(this.mpCamera2PictureBox);
			this.mStereoMatchingTabPage.Controls.Add(this.mpCamera1PictureBox);
			this.mStereoMatchingTabPage.Controls.Add(this.mpSet2GroupBox);
			this.mStereoMatchingTabPage.Controls.Add(this.mpSet1GroupBox);
			this.mStereoMatchingTabPage.Location = new System.Drawing.Point(4, 22);
			this.mStereoMatchingTabPage.Name = "mStereoMatchingTabPage";
			this.mStereoMatchingTabPage.Size = new System.Drawing.Size(672, 502);
			this.mStereoMatchingTabPage.TabIndex = 0;
			this.mStereoMatchingTabPage.Text = "Stereo Matching";
			// 
			// mpCamera2PictureBox
			// 
			this.mpCamera2PictureBox.BackColor = System.Drawing.Color.Black;
			this.mpCamera2PictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpCamera2PictureBox.Location = new System.Drawing.Point(344, 8);
			this.mpCamera2PictureBox.Name = "mpCamera2PictureBox";
			this.mpCamera2PictureBox.Size = new System.Drawing.Size(320, 240);
			this.mpCamera2PictureBox.TabIndex = 23;
			this.mpCamera2PictureBox.TabStop = false;
			this.mpCamera2PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpCamera2PictureBox_Paint);
			// 
			// mpCamera1PictureBox
			// 
			this.mpCamera1PictureBox.BackColor = System.Drawing.Color.Black;
			this.mpCamera1PictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpCamera1PictureBox.Location = new System.Drawing.Point(8, 8);
			this.mpCamera1PictureBox.Name = "mpCamera1PictureBox";
			this.mpCamera1PictureBox.Size = new System.Drawing.Size(320, 240);
			this.mpCamera1PictureBox.TabIndex = 22;
			this.mpCamera1PictureBox.TabStop = false;
			this.mpCamera1PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpCamera1PictureBox_Paint);
			// 
			// mpSet2GroupBox
			// 
			this.mpSet2GroupBox.Controls.Add(this.mpCamera2ResolutionComboBox);
			this.mpSet2GroupBox.Controls.Add(this.mpPointsSet2TextBox);
			this.mpSet2GroupBox.Controls.Add(this.mpPointsSet2Label);
			this.mpSet2GroupBox.Controls.Add(this.mpSet2ListView);
			this.mpSet2GroupBox.Location = new System.Drawing.Point(344, 256);
			this.mpSet2GroupBox.Name = "mpSet2GroupBox";
			this.mpSet2GroupBox.Size = new System.Drawing.Size(320, 240);
			this.mpSet2GroupBox.TabIndex = 21;
			this.mpSet2GroupBox.TabStop = false;
			this.mpSet2GroupBox.Text = "Reference Points 2";
			// 
			// mpCamera2ResolutionComboBox
			// 
			this.mpCamera2ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpCamera2ResolutionComboBox.Items.AddRange(new object[] {
																			 "640x480",
																			 "1024x768"});
			this.mpCamera2ResolutionComboBox.Location = new System.Drawing.Point(8, 16);
			this.mpCamera2ResolutionComboBox.Name = "mpCamera2ResolutionComboBox";
			this.mpCamera2ResolutionComboBox.Size = new System.Drawing.Size(136, 21);
			this.mpCamera2ResolutionComboBox.TabIndex = 90;
			this.mpCamera2ResolutionComboBox.SelectionChangeCommitted += new System.EventHandler(this.mpCamera2ResolutionComboBox_SelectionChangeCommitted);
			// 
			// mpPointsSet2TextBox
			// 
			this.mpPointsSet2TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpPointsSet2TextBox.Name = "mpPointsSet2TextBox";
			this.mpPointsSet2TextBox.ReadOnly = true;
			this.mpPointsSet2TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsSet2TextBox.TabIndex = 21;
			// 
			// mpPointsSet2Label
			// 
			this.mpPointsSet2Label.Location = new System.Drawing.Point(152, 23);
			this.mpPointsSet2Label.Name = "mpPointsSet2Label";
			this.mpPointsSet2Label.Size = new System.Drawing.Size(72, 16);
			this.mpPointsSet2Label.TabIndex = 20;
			this.mpPointsSet2Label.Text = "Points in Set";
			// 
			// mpSet2ListView
			// 
			this.mpSet2ListView.AutoArrange = false;
			this.mpSet2ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.mpSet2IndexHeader,
																							 this.mpSet2PositionXHeader,
																							 this.mpSet2PositionYHeader});
			this.mpSet2ListView.FullRowSelect = true;
			this.mpSet2ListView.GridLines = true;
			this.mpSet2ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpSet2ListView.HideSelection = false;
			this.mpSet2ListView.Location = new System.Drawing.Point(8, 48);
			this.mpSet2ListView.Name = "mpSet2ListView";
			this.mpSet2ListView.Size = new System.Drawing.Size(304, 184);
			this.mpSet2ListView.TabIndex = 16;
			this.mpSet2ListView.UseCompatibleStateImageBehavior = false;
			this.mpSet2ListView.View = System.Windows.Forms.View.Details;
			this.mpSet2ListView.SelectedIndexChanged += new System.EventHandler(this.mpSet2ListView_SelectedIndexChanged);
			// 
			// mpSet2IndexHeader
			// 
			this.mpSet2IndexHeader.Text = "Index";
			this.mpSet2IndexHeader.Width = 50;
			// 
			// mpSet2PositionXHeader
			// 
			this.mpSet2PositionXHeader.Text = "X Coordinate";
			this.mpSet2PositionXHeader.Width = 110;
			// 
			// mpSet2PositionYHeader
			// 
			this.mpSet2PositionYHeader.Text = "Y Coordinate";
			this.mpSet2PositionYHeader.Width = 110;
			// 
			// mpSet1GroupBox
			// 
			this.mpSet1GroupBox.Controls.Add(this.mpCamera1ResolutionComboBox);
			this.mpSet1GroupBox.Controls.Add(this.mpPointsSet1TextBox);
			this.mpSet1GroupBox.Controls.Add(this.mpPointsSet1Label);
			this.mpSet1GroupBox.Controls.Add(this.mpSet1ListView);
			this.mpSet1GroupBox.Location = new System.Drawing.Point(8, 256);
			this.mpSet1GroupBox.Name = "mpSet1GroupBox";
			this.mpSet1GroupBox.Size = new System.Drawing.Size(320, 240);
			this.mpSet1GroupBox.TabIndex = 19;
			this.mpSet1GroupBox.TabStop = false;
			this.mpSet1GroupBox.Text = "Detected Points 1";
			// 
			// mpCamera1ResolutionComboBox
			// 
			this.mpCamera1ResolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpCamera1ResolutionComboBox.Items.AddRange(new object[] {
																			 "640x480",
																			 "1024x768"});
			this.mpCamera1ResolutionComboBox.Location = new System.Drawing.Point(8, 16);
			this.mpCamera1ResolutionComboBox.Name = "mpCamera1ResolutionComboBox";
			this.mpCamera1ResolutionComboBox.Size = new System.Drawing.Size(136, 21);
			this.mpCamera1ResolutionComboBox.TabIndex = 89;
			this.mpCamera1ResolutionComboBox.SelectionChangeCommitted += new System.EventHandler(this.mpCamera1ResolutionComboBox_SelectionChangeCommitted);
			// 
			// mpPointsSet1TextBox
			// 
			this.mpPointsSet1TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpPointsSet1TextBox.Name = "mpPointsSet1TextBox";
			this.mpPointsSet1TextBox.ReadOnly = true;
			this.mpPointsSet1TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsSet1TextBox.TabIndex = 19;
			// 
			// mpPointsSet1Label
			// 
			this.mpPointsSet1Label.Location = new System.Drawing.Point(152, 20);
			this.mpPointsSet1Label.Name = "mpPointsSet1Label";
			this.mpPointsSet1Label.Size = new System.Drawing.Size(72, 16);
			this.mpPointsSet1Label.TabIndex = 18;
			this.mpPointsSet1Label.Text = "Points in Set";
			// 
			// mpSet1ListView
			// 
			this.mpSet1ListView.AutoArrange = false;
			this.mpSet1ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.mpSet1IndexHeader,
																							 this.mpSet1PositionXHeader,
																							 this.mpSet1PositionYHeader});
			this.mpSet1ListView.FullRowSelect = true;
			this.mpSet1ListView.GridLines = true;
			this.mpSet1ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpSet1ListView.HideSelection = false;
			this.mpSet1ListView.Location = new System.Drawing.Point(8, 48);
			this.mpSet1ListView.Name = "mpSet1ListView";
			this.mpSet1ListView.Size = new System.Drawing.Size(304, 184);
			this.mpSet1ListView.TabIndex = 16;
			this.mpSet1ListView.UseCompatibleStateImageBehavior = false;
			this.mpSet1ListView.View = System.Windows.Forms.View.Details;
			this.mpSet1ListView.SelectedIndexChanged += new System.EventHandler(this.mpSet1ListView_SelectedIndexChanged);
			// 
			// mpSet1IndexHeader
			// 
			this.mpSet1IndexHeader.Text = "Index";
			this.mpSet1IndexHeader.Width = 50;
			// 
			// mpSet1PositionXHeader
			// 
			this.mpSet1PositionXHeader.Text = "X Coordinate";
			this.mpSet1PositionXHeader.Width = 110;
			// 
			// mpSet1PositionYHeader
			// 
			this.mpSet1PositionYHeader.Text = "Y Coordinate";
			this.mpSet1PositionYHeader.Width = 110;
			// 
			// mpPoseTabPage
			// 
			this.mpPoseTabPage.Controls.Add(this.mpPoseListView);
			this.mpPoseTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpPoseTabPage.Name = "mpPoseTabPage";
			this.mpPoseTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpPoseTabPage.TabIndex = 2;
			this.mpPoseTabPage.Text = "Pose";
			// 
			// mpPoseListView
			// 
			this.mpPoseListView.AutoArrange = false;
			this.mpPoseListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.mpPoseIndexHeader,
																							 this.mpPoseColumn0Header,
																							 this.mpPoseColumn1Header,
																							 this.mpPoseColumn2Header,
																							 this.mpPoseColumn3Header});
			this.mpPoseListView.FullRowSelect = true;
			this.mpPoseListView.GridLines = true;
			this.mpPoseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpPoseListView.HideSelection = false;
			this.mpPoseListView.Location = new System.Drawing.Point(144, 24);
			this.mpPoseListView.MultiSelect = false;
			this.mpPoseListView.Name = "mpPoseListView";
			this.mpPoseListView.Size = new System.Drawing.Size(392, 93);
			this.mpPoseListView.TabIndex = 17;
			this.mpPoseListView.UseCompatibleStateImageBehavior = false;
			this.mpPoseListView.View = System.Windows.Forms.View.Details;
			// 
			// mpPoseIndexHeader
			// 
			this.mpPoseIndexHeader.Text = "";
			this.mpPoseIndexHeader.Width = 28;
			// 
			// mpPoseColumn0Header
			// 
			this.mpPoseColumn0Header.Text = "0";
			this.mpPoseColumn0Header.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpPoseColumn0Header.Width = 90;
			// 
			// mpPoseColumn1Header
			// 
			this.mpPoseColumn1Header.Text = "1";
			this.mpPoseColumn1Header.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpPoseColumn1Header.Width = 90;
			// 
			// mpPoseColumn2Header
			// 
			this.mpPoseColumn2Header.Text = "2";
			this.mpPoseColumn2Header.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpPoseColumn2Header.Width = 90;
			// 
			// mpPoseColumn3Header
			// 
			this.mpPoseColumn3Header.Text = "3";
			this.mpPoseColumn3Header.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpPoseColumn3Header.Width = 90;
			// 
			// mpStaticticsTabPage
			// 
			this.mpStaticticsTabPage.Controls.Add(this.mpStatisticsListView);
			this.mpStaticticsTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpStaticticsTabPage.Name = "mpStaticticsTabPage";
			this.mpStaticticsTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpStaticticsTabPage.TabIndex = 4;
			this.mpStaticticsTabPage.Text = "Statistics";
			// 
			// mpStatisticsListView
			// 
			this.mpStatisticsListView.AutoArrange = false;
			this.mpStatisticsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.mpStatisticsNameHeader,
																								   this.mpStatisticsValueHeader,
																								   this.mpStatisticsPercentageHeader});
			this.mpStatisticsListView.FullRowSelect = true;
			this.mpStatisticsListView.GridLines = true;
			this.mpStatisticsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpStatisticsListView.HideSelection = false;
			this.mpStatisticsListView.Location = new System.Drawing.Point(144, 24);
			this.mpStatisticsListView.MultiSelect = false;
			this.mpStatisticsListView.Name = "mpStatisticsListView";
			this.mpStatisticsListView.Size = new System.Drawing.Size(392, 464);
			this.mpStatisticsListView.TabIndex = 18;
			this.mpStatisticsListView.UseCompatibleStateImageBehavior = false;
			this.mpStatisticsListView.View = System.Windows.Forms.View.Details;
			// 
			// mpStatisticsNameHeader
			// 
			this.mpStatisticsNameHeader.Text = "Name";
			this.mpStatisticsNameHeader.Width = 200;
			// 
			// mpStatisticsValueHeader
			// 
			this.mpStatisticsValueHeader.Text = "Value";
			this.mpStatisticsValueHeader.Width = 80;
			// 
			// mpStatisticsPercentageHeader
			// 
			this.mpStatisticsPercentageHeader.Text = "Percentage";
			this.mpStatisticsPercentageHeader.Width = 80;
			// 
			// mpAiconTabPage
			// 
			this.mpAiconTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.mpAiconTabPage.Controls.Add(this.mpAiconResetModelButton);
			this.mpAiconTabPage.Controls.Add(this.mpAiconViewDetailsButton);
			this.mpAiconTabPage.Controls.Add(this.mpAiconEditModelButton);
			this.mpAiconTabPage.Controls.Add(this.mpCalibrateCameraButton);
			this.mpAiconTabPage.Controls.Add(this.mpAiconCreateModelButton);
			this.mpAiconTabPage.Controls.Add(this.mpAiconTemplateNameTextBox);
			this.mpAiconTabPage.Controls.Add(this.mpAiconTemplateNameLabel);
			this.mpAiconTabPage.Controls.Add(this.mpAiconImagesFolderTextBox);
			this.mpAiconTabPage.Controls.Add(this.mpAiconImagesFolderLabel);
			this.mpAiconTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpAiconTabPage.Name = "mpAiconTabPage";
			this.mpAiconTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.mpAiconTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpAiconTabPage.TabIndex = 6;
			this.mpAiconTabPage.Text = "Aicon";
			// 
			// mpAiconResetModelButton
			// 
			this.mpAiconResetModelButton.Location = new System.Drawing.Point(277, 108);
			this.mpAiconResetModelButton.Name = "mpAiconResetModelButton";
			this.mpAiconResetModelButton.Size = new System.Drawing.Size(166, 26);
			this.mpAiconResetModelButton.TabIndex = 21;
			this.mpAiconResetModelButton.Text = "Reset Model";
			this.mpAiconResetModelButton.UseVisualStyleBackColor = true;
			this.mpAiconResetModelButton.Click += new System.EventHandler(this.mpAiconResetModelButton_Click);
			// 
			// mpAiconViewDetailsButton
			// 
			this.mpAiconViewDetailsButton.Location = new System.Drawing.Point(449, 67);
			this.mpAiconViewDetailsButton.Name = "mpAiconViewDetailsButton";
			this.mpAiconViewDetailsButton.Size = new System.Drawing.Size(166, 26);
			this.mpAiconViewDetailsButton.TabIndex = 20;
			this.mpAiconViewDetailsButton.Text = "View Details";
			this.mpAiconViewDetailsButton.UseVisualStyleBackColor = true;
			this.mpAiconViewDetailsButton.Click += new System.EventHandler(this.mpAiconViewDetailsButton_Click);
			// 
			// mpAiconEditModelButton
			// 
			this.mpAiconEditModelButton.Location = new System.Drawing.Point(277, 67);
			this.mpAiconEditModelButton.Name = "mpAiconEditModelButton";
			this.mpAiconEditModelButton.Size = new System.Drawing.Size(166, 26);
			this.mpAiconEditModelButton.TabIndex = 19;
			this.mpAiconEditModelButton.Text = "Edit Model";
			this.mpAiconEditModelButton.UseVisualStyleBackColor = true;
			this.mpAiconEditModelButton.Click += new System.EventHandler(this.mpAiconEditModelButton_Click);
			// 
			// mpCalibrateCameraButton
			// 
			this.mpCalibrateCameraButton.Location = new System.Drawing.Point(6, 108);
			this.mpCalibrateCameraButton.Name = "mpCalibrateCameraButton";
			this.mpCalibrateCameraButton.Size = new System.Drawing.Size(166, 26);
			this.mpCalibrateCameraButton.TabIndex = 18;
			this.mpCalibrateCameraButton.Text = "Calibrate Camera";
			this.mpCalibrateCameraButton.UseVisualStyleBackColor = true;
			this.mpCalibrateCameraButton.Click += new System.EventHandler(this.mpCalibrateCameraButton_Click);
			// 
			// mpAiconCreateModelButton
			// 
			this.mpAiconCreateModelButton.Location = new System.Drawing.Point(277, 28);
			this.mpAiconCreateModelButton.Name = "mpAiconCreateModelButton";
			this.mpAiconCreateModelButton.Size = new System.Drawing.Size(166, 26);
			this.mpAiconCreateModelButton.TabIndex = 9;
			this.mpAiconCreateModelButton.Text = "Create Model";
			this.mpAiconCreateModelButton.UseVisualStyleBackColor = true;
			this.mpAiconCreateModelButton.Click += new System.EventHandler(this.mpAiconCreateModelButton_Click);
			// 
			// mpAiconTemplateNameTextBox
			// 
			this.mpAiconTemplateNameTextBox.Location = new System.Drawing.Point(6, 67);
			this.mpAiconTemplateNameTextBox.Name = "mpAiconTemplateNameTextBox";
			this.mpAiconTemplateNameTextBox.Size = new System.Drawing.Size(250, 20);
			this.mpAiconTemplateNameTextBox.TabIndex = 3;
			this.mpAiconTemplateNameTextBox.TextChanged += new System.EventHandler(this.mpAiconTemplateNameTextBox_TextChanged);
			// 
			// mpAiconTemplateNameLabel
			// 
			this.mpAiconTemplateNameLabel.AutoSize = true;
			this.mpAiconTemplateNameLabel.Location = new System.Drawing.Point(6, 51);
			this.mpAiconTemplateNameLabel.Name = "mpAiconTemplateNameLabel";
			this.mpAiconTemplateNameLabel.Size = new System.Drawing.Size(82, 13);
			this.mpAiconTemplateNameLabel.TabIndex = 2;
			this.mpAiconTemplateNameLabel.Text = "Template Name";
			// 
			// mpAiconImagesFolderTextBox
			// 
			this.mpAiconImagesFolderTextBox.Location = new System.Drawing.Point(6, 28);
			this.mpAiconImagesFolderTextBox.Name = "mpAiconImagesFolderTextBox";
			this.mpAiconImagesFolderTextBox.ReadOnly = true;
			this.mpAiconImagesFolderTextBox.Size = new System.Drawing.Size(250, 20);
			this.mpAiconImagesFolderTextBox.TabIndex = 1;
			// 
			// mpAiconImagesFolderLabel
			// 
			this.mpAiconImagesFolderLabel.AutoSize = true;
			this.mpAiconImagesFolderLabel.Location = new System.Drawing.Point(6, 12);
			this.mpAiconImagesFolderLabel.Name = "mpAiconImagesFolderLabel";
			this.mpAiconImagesFolderLabel.Size = new System.Drawing.Size(73, 13);
			this.mpAiconImagesFolderLabel.TabIndex = 0;
			this.mpAiconImagesFolderLabel.Text = "Images Folder";
			// 
			// mpModelKeyLabel
			// 
			this.mpModelKeyLabel.Location = new System.Drawing.Point(264, 552);
			this.mpModelKeyLabel.Name = "mpModelKeyLabel";
			this.mpModelKeyLabel.Size = new System.Drawing.Size(88, 16);
			this.mpModelKeyLabel.TabIndex = 21;
			this.mpModelKeyLabel.Text = "Model Key";
			// 
			// mpElapsedTimeTextBox
			// 
			this.mpElapsedTimeTextBox.Location = new System.Drawing.Point(96, 96);
			this.mpElapsedTimeTextBox.Name = "mpElapsedTimeTextBox";
			this.mpElapsedTimeTextBox.ReadOnly = true;
			this.mpElapsedTimeTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpElapsedTimeTextBox.TabIndex = 60;
			// 
			// mpElapsedTimeLabel
			// 
			this.mpElapsedTimeLabel.Location = new System.Drawing.Point(16, 100);
			this.mpElapsedTimeLabel.Name = "mpElapsedTimeLabel";
			this.mpElapsedTimeLabel.Size = new System.Drawing.Size(72, 16);
			this.mpElapsedTimeLabel.TabIndex = 59;
			this.mpElapsedTimeLabel.Text = "Time (msec)";
			// 
			// mpMatchingDistanceToleranceTextBox
			// 
			this.mpMatchingDistanceToleranceTextBox.Location = new System.Drawing.Point(120, 56);
			this.mpMatchingDistanceToleranceTextBox.Name = "mpMatchingDistanceToleranceTextBox";
			this.mpMatchingDistanceToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpMatchingDistanceToleranceTextBox.TabIndex = 66;
			this.mpMatchingDistanceToleranceTextBox.TextChanged += new System.EventHandler(this.mpMatchingDistanceToleranceTextBox_TextChanged);
			// 
			// mpMatchingDistanceToleranceLabel
			// 
			this.mpMatchingDistanceToleranceLabel.Location = new System.Drawing.Point(8, 60);
			this.mpMatchingDistanceToleranceLabel.Name = "mpMatchingDistanceToleranceLabel";
			this.mpMatchingDistanceToleranceLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMatchingDistanceToleranceLabel.TabIndex = 65;
			this.mpMatchingDistanceToleranceLabel.Text = "Distance tolerance";
			// 
			// mpMaximalRegistrationErrorTextBox
			// 
			this.mpMaximalRegistrationErrorTextBox.Location = new System.Drawing.Point(128, 32);
			this.mpMaximalRegistrationErrorTextBox.Name = "mpMaximalRegistrationErrorTextBox";
			this.mpMaximalRegistrationErrorTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpMaximalRegistrationErrorTextBox.TabIndex = 68;
			this.mpMaximalRegistrationErrorTextBox.TextChanged += new System.EventHandler(this.mpMaximalRegistrationErrorTextBox_TextChanged);
			// 
			// mpMaximal2dRegistrationErrorLabel
			// 
			this.mpMaximal2dRegistrationErrorLabel.Location = new System.Drawing.Point(8, 68);
			this.mpMaximal2dRegistrationErrorLabel.Name = "mpMaximal2dRegistrationErrorLabel";
			this.mpMaximal2dRegistrationErrorLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMaximal2dRegistrationErrorLabel.TabIndex = 67;
			this.mpMaximal2dRegistrationErrorLabel.Text = "Max. reg. error 2D";
			// 
			// mpMinimumMatchedPointsUpDown
			// 
			this.mpMinimumMatchedPointsUpDown.Location = new System.Drawing.Point(120, 24);
			this.mpMinimumMatchedPointsUpDown.Maximum = new System.Decimal(new int[] {
																						  99,
																						  0,
																						  0,
																						  0});
			this.mpMinimumMatchedPointsUpDown.Minimum = new System.Decimal(new int[] {
																						 3,
																						 0,
																						 0,
																						 0});
			this.mpMinimumMatchedPointsUpDown.Name = "mpMinimumMatchedPointsUpDown";
			this.mpMinimumMatchedPointsUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpMinimumMatchedPointsUpDown.TabIndex = 75;
			this.mpMinimumMatchedPointsUpDown.Value = new System.Decimal(new int[] {
																					   3,
																					   0,
																					   0,
																					   0});
			this.mpMinimumMatchedPointsUpDown.ValueChanged += new System.EventHandler(this.mpMinimumMatchedPointsUpDown_ValueChanged);
			// 
			// mpMinimumMatchedPointsLabel
			// 
			this.mpMinimumMatchedPointsLabel.Location = new System.Drawing.Point(8, 28);
			this.mpMinimumMatchedPointsLabel.Name = "mpMinimumMatchedPointsLabel";
			this.mpMinimumMatchedPointsLabel.Size = new System.Drawing.Size(112, 16);
			this.mpMinimumMatchedPointsLabel.TabIndex = 74;
			this.mpMinimumMatchedPointsLabel.Text = "Min. Matched Points";
			// 
			// mpDynamicModelCheckBox
			// 
			this.mpDynamicModelCheckBox.Location = new System.Drawing.Point(16, 356);
			this.mpDynamicModelCheckBox.Name = "mpDynamicModelCheckBox";
			this.mpDynamicModelCheckBox.Size = new System.Drawing.Size(160, 16);
			this.mpDynamicModelCheckBox.TabIndex = 82;
			this.mpDynamicModelCheckBox.Text = "Dynamic model";
			this.mpDynamicModelCheckBox.CheckedChanged += new System.EventHandler(this.mpDynamicModelCheckBox_CheckedChanged);
			// 
			// mpFrameStateTextBox
			// 
			this.mpFrameStateTextBox.Location = new System.Drawing.Point(16, 144);
			this.mpFrameStateTextBox.Name = "mpFrameStateTextBox";
			this.mpFrameStateTextBox.ReadOnly = true;
			this.mpFrameStateTextBox.Size = new System.Drawing.Size(160, 21);
			this.mpFrameStateTextBox.TabIndex = 83;
			this.mpFrameStateTextBox.Text = "Undefined";
			this.mpFrameStateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// mpFrameStateLabel
			// 
			this.mpFrameStateLabel.Location = new System.Drawing.Point(16, 128);
			this.mpFrameStateLabel.Name = "mpFrameStateLabel";
			this.mpFrameStateLabel.Size = new System.Drawing.Size(160, 16);
			this.mpFrameStateLabel.TabIndex = 84;
			this.mpFrameStateLabel.Text = "Frame State";
			// 
			// mpMaximalRegistrationErrorLabel
			// 
			this.mpMaximalRegistrationErrorLabel.Location = new System.Drawing.Point(8, 36);
			this.mpMaximalRegistrationErrorLabel.Name = "mpMaximalRegistrationErrorLabel";
			this.mpMaximalRegistrationErrorLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMaximalRegistrationErrorLabel.TabIndex = 87;
			this.mpMaximalRegistrationErrorLabel.Text = "Max. reg. error 3D";
			// 
			// mpQuarantineDurationUpDown
			// 
			this.mpQuarantineDurationUpDown.Location = new System.Drawing.Point(128, 256);
			this.mpQuarantineDurationUpDown.Maximum = new System.Decimal(new int[] {
																					   99,
																					   0,
																					   0,
																					   0});
			this.mpQuarantineDurationUpDown.Minimum = new System.Decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.mpQuarantineDurationUpDown.Name = "mpQuarantineDurationUpDown";
			this.mpQuarantineDurationUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpQuarantineDurationUpDown.TabIndex = 90;
			this.mpQuarantineDurationUpDown.Value = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.mpQuarantineDurationUpDown.ValueChanged += new System.EventHandler(this.mpQuarantineDurationUpDown_ValueChanged);
			// 
			// mpQuarantineDurationLabel
			// 
			this.mpQuarantineDurationLabel.Location = new System.Drawing.Point(8, 260);
			this.mpQuarantineDurationLabel.Name = "mpQuarantineDurationLabel";
			this.mpQuarantineDurationLabel.Size = new System.Drawing.Size(104, 16);
			this.mpQuarantineDurationLabel.TabIndex = 89;
			this.mpQuarantineDurationLabel.Text = "Quarantine duration";
			// 
			// mpQuarantineDurationInitialUpDown
			// 
			this.mpQuarantineDurationInitialUpDown.Location = new System.Drawing.Point(128, 288);
			this.mpQuarantineDurationInitialUpDown.Maximum = new System.Decimal(new int[] {
																							  99,
																							  0,
																							  0,
																							  0});
			this.mpQuarantineDurationInitialUpDown.Minimum = new System.Decimal(new int[] {
																							  1,
																							  0,
																							  0,
																							  0});
			this.mpQuarantineDurationInitialUpDown.Name = "mpQuarantineDurationInitialUpDown";
			this.mpQuarantineDurationInitialUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpQuarantineDurationInitialUpDown.TabIndex = 92;
			this.mpQuarantineDurationInitialUpDown.Value = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							0});
			this.mpQuarantineDurationInitialUpDown.ValueChanged += new System.EventHandler(this.mpQuarantineDurationInitialUpDown_ValueChanged);
			// 
			// mpQuarantineDurationInitialLabel
			// 
			this.mpQuarantineDurationInitialLabel.Location = new System.Drawing.Point(8, 292);
			this.mpQuarantineDurationInitialLabel.Name = "mpQuarantineDurationInitialLabel";
			this.mpQuarantineDurationInitialLabel.Size = new System.Drawing.Size(104, 16);
			this.mpQuarantineDurationInitialLabel.TabIndex = 91;
			this.mpQuarantineDurationInitialLabel.Text = "Quar. duration init.";
			// 
			// mpMaximalNuberOfModelsUpDown
			// 
			this.mpMaximalNuberOfModelsUpDown.Location = new System.Drawing.Point(128, 32);
			this.mpMaximalNuberOfModelsUpDown.Maximum = new System.Decimal(new int[] {
																						 99,
																						 0,
																						 0,
																						 0});
			this.mpMaximalNuberOfModelsUpDown.Minimum = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 0});
			this.mpMaximalNuberOfModelsUpDown.Name = "mpMaximalNuberOfModelsUpDown";
			this.mpMaximalNuberOfModelsUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpMaximalNuberOfModelsUpDown.TabIndex = 59;
			this.mpMaximalNuberOfModelsUpDown.Value = new System.Decimal(new int[] {
																					   3,
																					   0,
																					   0,
																					   0});
			this.mpMaximalNuberOfModelsUpDown.ValueChanged += new System.EventHandler(this.mpMaximalNuberOfModelsUpDown_ValueChanged);
			// 
			// mpMaximalNuberOfModelsLabel
			// 
			this.mpMaximalNuberOfModelsLabel.Location = new System.Drawing.Point(8, 36);
			this.mpMaximalNuberOfModelsLabel.Name = "mpMaximalNuberOfModelsLabel";
			this.mpMaximalNuberOfModelsLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMaximalNuberOfModelsLabel.TabIndex = 58;
			this.mpMaximalNuberOfModelsLabel.Text = "Max. Models";
			// 
			// mpObservationErrorToleranceTextBox
			// 
			this.mpObservationErrorToleranceTextBox.Location = new System.Drawing.Point(128, 160);
			this.mpObservationErrorToleranceTextBox.Name = "mpObservationErrorToleranceTextBox";
			this.mpObservationErrorToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpObservationErrorToleranceTextBox.TabIndex = 93;
			this.mpObservationErrorToleranceTextBox.TextChanged += new System.EventHandler(this.mpObservationErrorToleranceTextBox_TextChanged);
			// 
			// mpObservationErrorToleranceLabel
			// 
			this.mpObservationErrorToleranceLabel.Location = new System.Drawing.Point(8, 164);
			this.mpObservationErrorToleranceLabel.Name = "mpObservationErrorToleranceLabel";
			this.mpObservationErrorToleranceLabel.Size = new System.Drawing.Size(104, 16);
			this.mpObservationErrorToleranceLabel.TabIndex = 94;
			this.mpObservationErrorToleranceLabel.Text = "Observation  tol.";
			// 
			// mpTaskPane
			// 
			this.mpTaskPane.AutoScroll = true;
			this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
																			  this.mpStatusExpando,
																			  this.mpFeaturesExpando,
																			  this.mpMatchingExpando,
																			  this.mpPoseExpando,
																			  this.mpModelExpando,
																			  this.mpAiconExpando});
			this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
			this.mpTaskPane.Name = "mpTaskPane";
			this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
			this.mpTaskPane.TabIndex = 97;
			// 
			// mpStatusExpando
			// 
			this.mpStatusExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpStatusExpando.Animate = true;
			this.mpStatusExpando.Available = true;
			this.mpStatusExpando.ExpandedHeight = 176;
			this.mpStatusExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpStatusExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																					   this.mpDataTagLabel,
																					   this.mpFrameStateTextBox,
																					   this.mpElapsedTimeLabel,
																					   this.mpStatusTextBox,
																					   this.mpFrameStateLabel,
																					   this.mpDataTagTextBox,
																					   this.mpElapsedTimeTextBox,
																					   this.mpStatusLabel});
			this.mpStatusExpando.Location = new System.Drawing.Point(12, 12);
			this.mpStatusExpando.Name = "mpStatusExpando";
			this.mpStatusExpando.Size = new System.Drawing.Size(208, 176);
			this.mpStatusExpando.TabIndex = 0;
			this.mpStatusExpando.Text = "Status";
			// 
			// mpFeaturesExpando
			// 
			this.mpFeaturesExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpFeaturesExpando.Animate = true;
			this.mpFeaturesExpando.Available = true;
			this.mpFeaturesExpando.Collapsed = true;
			this.mpFeaturesExpando.ExpandedHeight = 149;
			this.mpFeaturesExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpFeaturesExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																						 this.mpTargetRadiusToleranceLabel,
																						 this.mpTargetRadiusToleranceTextBox,
																						 this.mpTargetEccentricityToleranceLabel,
																						 this.mpTargetEccentricityToleranceTextBox,
																						 this.mpFeatureTypeLabel,
																						 this.mpFeatureTypeComboBox});
			this.mpFeaturesExpando.Location = new System.Drawing.Point(12, 200);
			this.mpFeaturesExpando.Name = "mpFeaturesExpando";
			this.mpFeaturesExpando.Size = new System.Drawing.Size(208, 25);
			this.mpFeaturesExpando.TabIndex = 7;
			this.mpFeaturesExpando.Text = "Features";
			// 
			// mpTargetRadiusToleranceLabel
			// 
			this.mpTargetRadiusToleranceLabel.Location = new System.Drawing.Point(16, 38);
			this.mpTargetRadiusToleranceLabel.Name = "mpTargetRadiusToleranceLabel";
			this.mpTargetRadiusToleranceLabel.Size = new System.Drawing.Size(104, 16);
			this.mpTargetRadiusToleranceLabel.TabIndex = 102;
			this.mpTargetRadiusToleranceLabel.Text = "Target radius tol.";
			// 
			// mpTargetRadiusToleranceTextBox
			// 
			this.mpTargetRadiusToleranceTextBox.Location = new System.Drawing.Point(128, 34);
			this.mpTargetRadiusToleranceTextBox.Name = "mpTargetRadiusToleranceTextBox";
			this.mpTargetRadiusToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpTargetRadiusToleranceTextBox.TabIndex = 101;
			this.mpTargetRadiusToleranceTextBox.TextChanged += new System.EventHandler(this.mpTargetRadiusToleranceTextBox_TextChanged);
			// 
			// mpTargetEccentricityToleranceLabel
			// 
			this.mpTargetEccentricityToleranceLabel.Location = new System.Drawing.Point(16, 68);
			this.mpTargetEccentricityToleranceLabel.Name = "mpTargetEccentricityToleranceLabel";
			this.mpTargetEccentricityToleranceLabel.Size = new System.Drawing.Size(104, 16);
			this.mpTargetEccentricityToleranceLabel.TabIndex = 103;
			this.mpTargetEccentricityToleranceLabel.Text = "Target eccentricity tol.";
			// 
			// mpTargetEccentricityToleranceTextBox
			// 
			this.mpTargetEccentricityToleranceTextBox.Location = new System.Drawing.Point(128, 64);
			this.mpTargetEccentricityToleranceTextBox.Name = "mpTargetEccentricityToleranceTextBox";
			this.mpTargetEccentricityToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpTargetEccentricityToleranceTextBox.TabIndex = 104;
			this.mpTargetEccentricityToleranceTextBox.TextChanged += new System.EventHandler(this.mpTargetEccentricityToleranceTextBox_TextChanged);
			// 
			// mpFeatureTypeLabel
			// 
			this.mpFeatureTypeLabel.Location = new System.Drawing.Point(16, 100);
			this.mpFeatureTypeLabel.Name = "mpFeatureTypeLabel";
			this.mpFeatureTypeLabel.Size = new System.Drawing.Size(76, 14);
			this.mpFeatureTypeLabel.TabIndex = 103;
			this.mpFeatureTypeLabel.Text = "Feature Type:";
			// 
			// mpFeatureTypeComboBox
			// 
			this.mpFeatureTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpFeatureTypeComboBox.DropDownWidth = 100;
			this.mpFeatureTypeComboBox.FormattingEnabled = true;
			this.mpFeatureTypeComboBox.Location = new System.Drawing.Point(19, 117);
			this.mpFeatureTypeComboBox.Name = "mpFeatureTypeComboBox";
			this.mpFeatureTypeComboBox.Size = new System.Drawing.Size(157, 21);
			this.mpFeatureTypeComboBox.TabIndex = 104;
			this.mpFeatureTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpFeatureTypeComboBox_SelectedIndexChanged);
			// 
			// mpMatchingExpando
			// 
			this.mpMatchingExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpMatchingExpando.Animate = true;
			this.mpMatchingExpando.Available = true;
			this.mpMatchingExpando.Collapsed = true;
			this.mpMatchingExpando.ExpandedHeight = 320;
			this.mpMatchingExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpMatchingExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																						 this.mpTrackingGroupBox,
																						 this.mpDistanceMatchingGroupBox});
			this.mpMatchingExpando.Location = new System.Drawing.Point(12, 237);
			this.mpMatchingExpando.Name = "mpMatchingExpando";
			this.mpMatchingExpando.Size = new System.Drawing.Size(208, 25);
			this.mpMatchingExpando.TabIndex = 2;
			this.mpMatchingExpando.Text = "Matching";
			// 
			// mpTrackingGroupBox
			// 
			this.mpTrackingGroupBox.Controls.Add(this.mpMaxTrackingDurationUpDown);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingToleranceTextBox);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingToleranceLabel);
			this.mpTrackingGroupBox.Controls.Add(this.mpPretrackingToleranceTextBox);
			this.mpTrackingGroupBox.Controls.Add(this.mpPretrackingToleranceLabel);
			this.mpTrackingGroupBox.Controls.Add(this.mpMaxTrackingDurationLabel);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingSearchRadiusTextBox);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingSearchRadiusLabel);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingModeLabel);
			this.mpTrackingGroupBox.Controls.Add(this.mpTrackingModeComboBox);
			this.mpTrackingGroupBox.Location = new System.Drawing.Point(8, 32);
			this.mpTrackingGroupBox.Name = "mpTrackingGroupBox";
			this.mpTrackingGroupBox.Size = new System.Drawing.Size(180, 184);
			this.mpTrackingGroupBox.TabIndex = 97;
			this.mpTrackingGroupBox.TabStop = false;
			this.mpTrackingGroupBox.Text = "Tracking";
			// 
			// mpTrackingModeComboBox
			// 
			this.mpTrackingModeComboBox.Items.AddRange(new object[] {
																		"2D",
																		"3D",
																		"None"});
			this.mpTrackingModeComboBox.Location = new System.Drawing.Point(112, 24);
			this.mpTrackingModeComboBox.Name = "mpTrackingModeComboBox";
			this.mpTrackingModeComboBox.Size = new System.Drawing.Size(56, 21);
			this.mpTrackingModeComboBox.TabIndex = 0;
			this.mpTrackingModeComboBox.Text = "None";
			this.mpTrackingModeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpTrackingModeComboBox_SelectedIndexChanged);
			// 
			// mpTrackingModeLabel
			// 
			this.mpTrackingModeLabel.Location = new System.Drawing.Point(8, 28);
			this.mpTrackingModeLabel.Name = "mpTrackingModeLabel";
			this.mpTrackingModeLabel.Size = new System.Drawing.Size(80, 16);
			this.mpTrackingModeLabel.TabIndex = 1;
			this.mpTrackingModeLabel.Text = "Tracking mode";
			// 
			// mpTrackingSearchRadiusLabel
			// 
			this.mpTrackingSearchRadiusLabel.Location = new System.Drawing.Point(8, 60);
			this.mpTrackingSearchRadiusLabel.Name = "mpTrackingSearchRadiusLabel";
			this.mpTrackingSearchRadiusLabel.Size = new System.Drawing.Size(80, 16);
			this.mpTrackingSearchRadiusLabel.TabIndex = 2;
			this.mpTrackingSearchRadiusLabel.Text = "Search radius";
			// 
			// mpTrackingSearchRadiusTextBox
			// 
			this.mpTrackingSearchRadiusTextBox.Location = new System.Drawing.Point(120, 56);
			this.mpTrackingSearchRadiusTextBox.Name = "mpTrackingSearchRadiusTextBox";
			this.mpTrackingSearchRadiusTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpTrackingSearchRadiusTextBox.TabIndex = 96;
			this.mpTrackingSearchRadiusTextBox.TextChanged += new System.EventHandler(this.mpTrackingSearchRadiusTextBox_TextChanged);
			// 
			// mpMaxTrackingDurationLabel
			// 
			this.mpMaxTrackingDurationLabel.Location = new System.Drawing.Point(8, 92);
			this.mpMaxTrackingDurationLabel.Name = "mpMaxTrackingDurationLabel";
			this.mpMaxTrackingDurationLabel.Size = new System.Drawing.Size(96, 16);
			this.mpMaxTrackingDurationLabel.TabIndex = 97;
			this.mpMaxTrackingDurationLabel.Text = "Tracking duration";
			// 
			// mpMaxTrackingDurationUpDown
			// 
			this.mpMaxTrackingDurationUpDown.Location = new System.Drawing.Point(120, 88);
			this.mpMaxTrackingDurationUpDown.Maximum = new System.Decimal(new int[] {
																						99,
																						0,
																						0,
																						0});
			this.mpMaxTrackingDurationUpDown.Minimum = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.mpMaxTrackingDurationUpDown.Name = "mpMaxTrackingDurationUpDown";
			this.mpMaxTrackingDurationUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpMaxTrackingDurationUpDown.TabIndex = 103;
			this.mpMaxTrackingDurationUpDown.Value = new System.Decimal(new int[] {
																					  5,
																					  0,
																					  0,
																					  0});
			this.mpMaxTrackingDurationUpDown.ValueChanged += new System.EventHandler(this.mpMaxTrackingDurationUpDown_ValueChanged);
			// 
			// mpPretrackingToleranceLabel
			// 
			this.mpPretrackingToleranceLabel.Location = new System.Drawing.Point(8, 124);
			this.mpPretrackingToleranceLabel.Name = "mpPretrackingToleranceLabel";
			this.mpPretrackingToleranceLabel.Size = new System.Drawing.Size(112, 16);
			this.mpPretrackingToleranceLabel.TabIndex = 99;
			this.mpPretrackingToleranceLabel.Text = "Pretracking tolerance";
			// 
			// mpPretrackingToleranceTextBox
			// 
			this.mpPretrackingToleranceTextBox.Location = new System.Drawing.Point(120, 120);
			this.mpPretrackingToleranceTextBox.Name = "mpPretrackingToleranceTextBox";
			this.mpPretrackingToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpPretrackingToleranceTextBox.TabIndex = 100;
			this.mpPretrackingToleranceTextBox.TextChanged += new System.EventHandler(this.mpPretrackingToleranceTextBox_TextChanged);
			// 
			// mpTrackingToleranceLabel
			// 
			this.mpTrackingToleranceLabel.Location = new System.Drawing.Point(8, 156);
			this.mpTrackingToleranceLabel.Name = "mpTrackingToleranceLabel";
			this.mpTrackingToleranceLabel.Size = new System.Drawing.Size(112, 16);
			this.mpTrackingToleranceLabel.TabIndex = 101;
			this.mpTrackingToleranceLabel.Text = "Tracking tolerance";
			// 
			// mpTrackingToleranceTextBox
			// 
			this.mpTrackingToleranceTextBox.Location = new System.Drawing.Point(120, 152);
			this.mpTrackingToleranceTextBox.Name = "mpTrackingToleranceTextBox";
			this.mpTrackingToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpTrackingToleranceTextBox.TabIndex = 102;
			this.mpTrackingToleranceTextBox.TextChanged += new System.EventHandler(this.mpTrackingToleranceTextBox_TextChanged);
			// 
			// mpDistanceMatchingGroupBox
			// 
			this.mpDistanceMatchingGroupBox.Controls.Add(this.mpMinimumMatchedPointsLabel);
			this.mpDistanceMatchingGroupBox.Controls.Add(this.mpMinimumMatchedPointsUpDown);
			this.mpDistanceMatchingGroupBox.Controls.Add(this.mpMatchingDistanceToleranceLabel);
			this.mpDistanceMatchingGroupBox.Controls.Add(this.mpMatchingDistanceToleranceTextBox);
			this.mpDistanceMatchingGroupBox.Location = new System.Drawing.Point(8, 224);
			this.mpDistanceMatchingGroupBox.Name = "mpDistanceMatchingGroupBox";
			this.mpDistanceMatchingGroupBox.Size = new System.Drawing.Size(180, 88);
			this.mpDistanceMatchingGroupBox.TabIndex = 98;
			this.mpDistanceMatchingGroupBox.TabStop = false;
			this.mpDistanceMatchingGroupBox.Text = "Distance matching";
			// 
			// mpPoseExpando
			// 
			this.mpPoseExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpPoseExpando.Animate = true;
			this.mpPoseExpando.Available = true;
			this.mpPoseExpando.Collapsed = true;
			this.mpPoseExpando.ExpandedHeight = 96;
			this.mpPoseExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpPoseExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																					 this.mpMaximalRegistrationErrorLabel,
																					 this.mpMaximal2dRegistrationErrorLabel,
																					 this.mpMaximalRegistrationErrorTextBox,
																					 this.mpMaximal2dRegistrationErrorTextBox});
			this.mpPoseExpando.Location = new System.Drawing.Point(12, 274);
			this.mpPoseExpando.Name = "mpPoseExpando";
			this.mpPoseExpando.Size = new System.Drawing.Size(208, 25);
			this.mpPoseExpando.TabIndex = 3;
			this.mpPoseExpando.Text = "Pose";
			// 
			// mpMaximal2dRegistrationErrorTextBox
			// 
			this.mpMaximal2dRegistrationErrorTextBox.Location = new System.Drawing.Point(128, 64);
			this.mpMaximal2dRegistrationErrorTextBox.Name = "mpMaximal2dRegistrationErrorTextBox";
			this.mpMaximal2dRegistrationErrorTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpMaximal2dRegistrationErrorTextBox.TabIndex = 88;
			this.mpMaximal2dRegistrationErrorTextBox.TextChanged += new System.EventHandler(this.mpMaximal2dRegistrationErrorTextBox_TextChanged);
			// 
			// mpModelExpando
			// 
			this.mpModelExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpModelExpando.Animate = true;
			this.mpModelExpando.Available = true;
			this.mpModelExpando.Collapsed = true;
			this.mpModelExpando.ExpandedHeight = 448;
			this.mpModelExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpModelExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																					  this.mpObservationErrorToleranceLabel,
																					  this.mpMaximalNuberOfModelsUpDown,
																					  this.mpMaximalNuberOfModelsLabel,
																					  this.mpObservationErrorToleranceTextBox,
																					  this.mpQuarantineDurationUpDown,
																					  this.mpQuarantineDurationLabel,
																					  this.mpQuarantineDurationInitialUpDown,
																					  this.mpQuarantineDurationInitialLabel,
																					  this.mpDynamicModelCheckBox,
																					  this.mpMinimumForNewModelUpDown,
																					  this.mpMinimumForNewModelLabel,
																					  this.mpMatchExpandToleranceLabel,
																					  this.mpMatchExpandToleranceTextBox,
																					  this.mpModelValidationPeriodUpDown,
																					  this.mpModelValidationPeriodLabel,
																					  this.mpFeatureRefinerTypeLabel,
																					  this.mpFeatureRefinerTypeComboBox,
																					  this.mpMinimalDistanceBetweenModelFeaturesLabel,
																					  this.mpMinimalDistanceBetweenModelFeaturesTextBox,
																					  this.mpMaximalValidationTimeUpDown,
																					  this.mpMaximalValidationTimeLabel,
																					  this.mpUpdateCalibrationTargetButton});
			this.mpModelExpando.Location = new System.Drawing.Point(12, 311);
			this.mpModelExpando.Name = "mpModelExpando";
			this.mpModelExpando.Size = new System.Drawing.Size(208, 25);
			this.mpModelExpando.TabIndex = 1;
			this.mpModelExpando.Text = "Models";
			// 
			// mpMinimumForNewModelUpDown
			// 
			this.mpMinimumForNewModelUpDown.Location = new System.Drawing.Point(128, 64);
			this.mpMinimumForNewModelUpDown.Maximum = new System.Decimal(new int[] {
																					   99,
																					   0,
																					   0,
																					   0});
			this.mpMinimumForNewModelUpDown.Minimum = new System.Decimal(new int[] {
																					   1,
																					   0,
																					   0,
																					   0});
			this.mpMinimumForNewModelUpDown.Name = "mpMinimumForNewModelUpDown";
			this.mpMinimumForNewModelUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpMinimumForNewModelUpDown.TabIndex = 96;
			this.mpMinimumForNewModelUpDown.Value = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.mpMinimumForNewModelUpDown.ValueChanged += new System.EventHandler(this.mpMinimumForNewModelUpDown_ValueChanged);
			// 
			// mpMinimumForNewModelLabel
			// 
			this.mpMinimumForNewModelLabel.Location = new System.Drawing.Point(8, 68);
			this.mpMinimumForNewModelLabel.Name = "mpMinimumForNewModelLabel";
			this.mpMinimumForNewModelLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMinimumForNewModelLabel.TabIndex = 95;
			this.mpMinimumForNewModelLabel.Text = "Min. for new model";
			// 
			// mpMatchExpandToleranceLabel
			// 
			this.mpMatchExpandToleranceLabel.Location = new System.Drawing.Point(8, 100);
			this.mpMatchExpandToleranceLabel.Name = "mpMatchExpandToleranceLabel";
			this.mpMatchExpandToleranceLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMatchExpandToleranceLabel.TabIndex = 98;
			this.mpMatchExpandToleranceLabel.Text = "Fusion tolerance";
			// 
			// mpMatchExpandToleranceTextBox
			// 
			this.mpMatchExpandToleranceTextBox.Location = new System.Drawing.Point(128, 96);
			this.mpMatchExpandToleranceTextBox.Name = "mpMatchExpandToleranceTextBox";
			this.mpMatchExpandToleranceTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpMatchExpandToleranceTextBox.TabIndex = 97;
			this.mpMatchExpandToleranceTextBox.TextChanged += new System.EventHandler(this.mpMatchExpandToleranceTextBox_TextChanged);
			// 
			// mpModelValidationPeriodUpDown
			// 
			this.mpModelValidationPeriodUpDown.Location = new System.Drawing.Point(128, 128);
			this.mpModelValidationPeriodUpDown.Maximum = new System.Decimal(new int[] {
																						  99,
																						  0,
																						  0,
																						  0});
			this.mpModelValidationPeriodUpDown.Minimum = new System.Decimal(new int[] {
																						  1,
																						  0,
																						  0,
																						  0});
			this.mpModelValidationPeriodUpDown.Name = "mpModelValidationPeriodUpDown";
			this.mpModelValidationPeriodUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpModelValidationPeriodUpDown.TabIndex = 100;
			this.mpModelValidationPeriodUpDown.Value = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.mpModelValidationPeriodUpDown.ValueChanged += new System.EventHandler(this.mpModelValidationPeriodUpDown_ValueChanged);
			// 
			// mpModelValidationPeriodLabel
			// 
			this.mpModelValidationPeriodLabel.Location = new System.Drawing.Point(8, 132);
			this.mpModelValidationPeriodLabel.Name = "mpModelValidationPeriodLabel";
			this.mpModelValidationPeriodLabel.Size = new System.Drawing.Size(104, 16);
			this.mpModelValidationPeriodLabel.TabIndex = 99;
			this.mpModelValidationPeriodLabel.Text = "Validation time";
			// 
			// mpFeatureRefinerTypeLabel
			// 
			this.mpFeatureRefinerTypeLabel.Location = new System.Drawing.Point(8, 196);
			this.mpFeatureRefinerTypeLabel.Name = "mpFeatureRefinerTypeLabel";
			this.mpFeatureRefinerTypeLabel.Size = new System.Drawing.Size(72, 16);
			this.mpFeatureRefinerTypeLabel.TabIndex = 101;
			this.mpFeatureRefinerTypeLabel.Text = "Refiner type";
			// 
			// mpFeatureRefinerTypeComboBox
			// 
			this.mpFeatureRefinerTypeComboBox.Items.AddRange(new object[] {
																			  "Average",
																			  "Median",
																			  "None"});
			this.mpFeatureRefinerTypeComboBox.Location = new System.Drawing.Point(104, 192);
			this.mpFeatureRefinerTypeComboBox.Name = "mpFeatureRefinerTypeComboBox";
			this.mpFeatureRefinerTypeComboBox.Size = new System.Drawing.Size(72, 21);
			this.mpFeatureRefinerTypeComboBox.TabIndex = 102;
			this.mpFeatureRefinerTypeComboBox.Text = "Average";
			this.mpFeatureRefinerTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpFeatureRefinerTypeComboBox_SelectedIndexChanged);
			// 
			// mpMinimalDistanceBetweenModelFeaturesLabel
			// 
			this.mpMinimalDistanceBetweenModelFeaturesLabel.Location = new System.Drawing.Point(8, 228);
			this.mpMinimalDistanceBetweenModelFeaturesLabel.Name = "mpMinimalDistanceBetweenModelFeaturesLabel";
			this.mpMinimalDistanceBetweenModelFeaturesLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMinimalDistanceBetweenModelFeaturesLabel.TabIndex = 104;
			this.mpMinimalDistanceBetweenModelFeaturesLabel.Text = "Min. feature dist.";
			// 
			// mpMinimalDistanceBetweenModelFeaturesTextBox
			// 
			this.mpMinimalDistanceBetweenModelFeaturesTextBox.Location = new System.Drawing.Point(128, 224);
			this.mpMinimalDistanceBetweenModelFeaturesTextBox.Name = "mpMinimalDistanceBetweenModelFeaturesTextBox";
			this.mpMinimalDistanceBetweenModelFeaturesTextBox.Size = new System.Drawing.Size(48, 21);
			this.mpMinimalDistanceBetweenModelFeaturesTextBox.TabIndex = 103;
			this.mpMinimalDistanceBetweenModelFeaturesTextBox.TextChanged += new System.EventHandler(this.mpMinimalDistanceBetweenModelFeaturesTextBox_TextChanged);
			// 
			// mpMaximalValidationTimeUpDown
			// 
			this.mpMaximalValidationTimeUpDown.Location = new System.Drawing.Point(128, 320);
			this.mpMaximalValidationTimeUpDown.Maximum = new System.Decimal(new int[] {
																						  99,
																						  0,
																						  0,
																						  0});
			this.mpMaximalValidationTimeUpDown.Minimum = new System.Decimal(new int[] {
																						  1,
																						  0,
																						  0,
																						  0});
			this.mpMaximalValidationTimeUpDown.Name = "mpMaximalValidationTimeUpDown";
			this.mpMaximalValidationTimeUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpMaximalValidationTimeUpDown.TabIndex = 106;
			this.mpMaximalValidationTimeUpDown.Value = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.mpMaximalValidationTimeUpDown.ValueChanged += new System.EventHandler(this.mpMaximalValidationTimeUpDown_ValueChanged);
			// 
			// mpMaximalValidationTimeLabel
			// 
			this.mpMaximalValidationTimeLabel.Location = new System.Drawing.Point(8, 324);
			this.mpMaximalValidationTimeLabel.Name = "mpMaximalValidationTimeLabel";
			this.mpMaximalValidationTimeLabel.Size = new System.Drawing.Size(104, 16);
			this.mpMaximalValidationTimeLabel.TabIndex = 105;
			this.mpMaximalValidationTimeLabel.Text = "Feature valid. time";
			// 
			// mpUpdateCalibrationTargetButton
			// 
			this.mpUpdateCalibrationTargetButton.Location = new System.Drawing.Point(16, 416);
			this.mpUpdateCalibrationTargetButton.Name = "mpUpdateCalibrationTargetButton";
			this.mpUpdateCalibrationTargetButton.Size = new System.Drawing.Size(160, 24);
			this.mpUpdateCalibrationTargetButton.TabIndex = 109;
			this.mpUpdateCalibrationTargetButton.Text = "Update Calibration Target";
			this.mpUpdateCalibrationTargetButton.Click += new System.EventHandler(this.mpUpdateCalibrationTargetButton_Click);
			// 
			// mpAiconExpando
			// 
			this.mpAiconExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpAiconExpando.Animate = true;
			this.mpAiconExpando.Available = true;
			this.mpAiconExpando.Collapsed = true;
			this.mpAiconExpando.ExpandedHeight = 130;
			this.mpAiconExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpAiconExpando.Items.AddRange(new System.Windows.Forms.Control[] {
																					  this.mpWorkingFolderNameLabel,
																					  this.mpWorkingFolderNameTextBox,
																					  this.mpPhotoFolderNameTextBox,
																					  this.mpPhotoFolderNameLabel});
			this.mpAiconExpando.Location = new System.Drawing.Point(12, 348);
			this.mpAiconExpando.Name = "mpAiconExpando";
			this.mpAiconExpando.Size = new System.Drawing.Size(208, 25);
			this.mpAiconExpando.TabIndex = 8;
			this.mpAiconExpando.Text = "Aicon";
			// 
			// mpWorkingFolderNameLabel
			// 
			this.mpWorkingFolderNameLabel.Location = new System.Drawing.Point(13, 33);
			this.mpWorkingFolderNameLabel.Name = "mpWorkingFolderNameLabel";
			this.mpWorkingFolderNameLabel.Size = new System.Drawing.Size(115, 16);
			this.mpWorkingFolderNameLabel.TabIndex = 13;
			this.mpWorkingFolderNameLabel.Text = "Working Folder Name";
			// 
			// mpWorkingFolderNameTextBox
			// 
			this.mpWorkingFolderNameTextBox.Location = new System.Drawing.Point(19, 52);
			this.mpWorkingFolderNameTextBox.Name = "mpWorkingFolderNameTextBox";
			this.mpWorkingFolderNameTextBox.Size = new System.Drawing.Size(157, 21);
			this.mpWorkingFolderNameTextBox.TabIndex = 14;
			this.mpWorkingFolderNameTextBox.TextChanged += new System.EventHandler(this.mpWorkingFolderNameTextBox_TextChanged);
			// 
			// mpPhotoFolderNameTextBox
			// 
			this.mpPhotoFolderNameTextBox.Location = new System.Drawing.Point(19, 98);
			this.mpPhotoFolderNameTextBox.Name = "mpPhotoFolderNameTextBox";
			this.mpPhotoFolderNameTextBox.Size = new System.Drawing.Size(157, 21);
			this.mpPhotoFolderNameTextBox.TabIndex = 16;
			this.mpPhotoFolderNameTextBox.TextChanged += new System.EventHandler(this.mpPhotoFolderNameTextBox_TextChanged);
			// 
			// mpPhotoFolderNameLabel
			// 
			this.mpPhotoFolderNameLabel.Location = new System.Drawing.Point(13, 79);
			this.mpPhotoFolderNameLabel.Name = "mpPhotoFolderNameLabel";
			this.mpPhotoFolderNameLabel.Size = new System.Drawing.Size(115, 16);
			this.mpPhotoFolderNameLabel.TabIndex = 15;
			this.mpPhotoFolderNameLabel.Text = "Photo Folder Name";
			// 
			// mpModelKeyComboBox
			// 
			this.mpModelKeyComboBox.Items.AddRange(new object[] {
																	"0",
																	"1",
																	"2",
																	"3"});
			this.mpModelKeyComboBox.Location = new System.Drawing.Point(328, 548);
			this.mpModelKeyComboBox.Name = "mpModelKeyComboBox";
			this.mpModelKeyComboBox.Size = new System.Drawing.Size(121, 21);
			this.mpModelKeyComboBox.TabIndex = 98;
			this.mpModelKeyComboBox.SelectedIndexChanged += new System.EventHandler(this.mpModelKeyComboBox_SelectedIndexChanged);
			// 
			// mpFeaturesOpenDialog
			// 
			this.mpFeaturesOpenDialog.Filter = "Positioning Features Files (*.txt)|*.txt|All files (*.*)|*.*";
			this.mpFeaturesOpenDialog.RestoreDirectory = true;
			this.mpFeaturesOpenDialog.Title = "Import Positioning Features";
			// 
			// mpFeaturesSaveDialog
			// 
			this.mpFeaturesSaveDialog.Filter = "Positioning Features Files (*.txt)|*.txt|All files (*.*)|*.*";
			this.mpFeaturesSaveDialog.RestoreDirectory = true;
			this.mpFeaturesSaveDialog.Title = "Export Positioning Features";
			// 
			// PositioningHandyScanGuiControl
			// 
			this.Controls.Add(this.mpModelKeyComboBox);
			this.Controls.Add(this.mpTaskPane);
			this.Controls.Add(this.mpResultsTabControl);
			this.Controls.Add(this.mpModelKeyLabel);
			this.Name = "PositioningHandyScanGuiControl";
			this.Size = new System.Drawing.Size(936, 592);
			this.mpResultsTabControl.ResumeLayout(false);
			this.mpModelDisplayTabPage.ResumeLayout(false);
			this.mpModelPointsTabPage.ResumeLayout(false);
			this.mpModelGroupBox.ResumeLayout(false);
			this.mpModelGroupBox.PerformLayout();
			this.mpPositioningPointsTabPage.ResumeLayout(false);
			this.mpPositioningPointsGroupBox.ResumeLayout(false);
			this.mpPositioningPointsGroupBox.PerformLayout();
			this.mStereoMatchingTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpCamera2PictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpCamera1PictureBox)).EndInit();
			this.mpSet2GroupBox.ResumeLayout(false);
			this.mpSet2GroupBox.PerformLayout();
			this.mpSet1GroupBox.ResumeLayout(false);
			this.mpSet1GroupBox.PerformLayout();
			this.mpPoseTabPage.ResumeLayout(false);
			this.mpStaticticsTabPage.ResumeLayout(false);
			this.mpAiconTabPage.ResumeLayout(false);
			this.mpAiconTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMinimumMatchedPointsUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpQuarantineDurationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpQuarantineDurationInitialUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpMaximalNuberOfModelsUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
			this.mpTaskPane.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).EndInit();
			this.mpStatusExpando.ResumeLayout(false);
			this.mpStatusExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpFeaturesExpando)).EndInit();
			this.mpFeaturesExpando.ResumeLayout(false);
			this.mpFeaturesExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMatchingExpando)).EndInit();
			this.mpMatchingExpando.ResumeLayout(false);
			this.mpTrackingGroupBox.ResumeLayout(false);
			this.mpTrackingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMaxTrackingDurationUpDown)).EndInit();
			this.mpDistanceMatchingGroupBox.ResumeLayout(false);
			this.mpDistanceMatchingGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPoseExpando)).EndInit();
			this.mpPoseExpando.ResumeLayout(false);
			this.mpPoseExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpModelExpando)).EndInit();
			this.mpModelExpando.ResumeLayout(false);
			this.mpModelExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpMinimumForNewModelUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpModelValidationPeriodUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpMaximalValidationTimeUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpAiconExpando)).EndInit();
			this.mpAiconExpando.ResumeLayout(false);
			this.mpAiconExpando.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// With disposing true, Cleanup releases the native buffers and child resources, and the
		/// finally block still runs base.Dispose if Cleanup throws. On the finalizer path only the
		/// base class is called.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try {
					Cleanup();
				} finally {
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}



        void mpSet2ListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        void mpSet1ListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }





		#region Delegate declarations

		/// <summary>
		/// Parameterless delegates used by the events declared at the top of the class.
		/// </summary>
		public delegate void AiconParametersChangedDelegate();
		public delegate void CreateAiconModelRequestedDelegate();
		public delegate void EditAiconModelRequestedDelegate();
		public delegate void ResetAiconModelRequestedDelegate();

		#endregion
	}

}
