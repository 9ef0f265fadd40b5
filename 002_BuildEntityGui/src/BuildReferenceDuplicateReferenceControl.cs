/*
 * Runs a wizard page built on AddEntityMethodBase whose state decides which group box the user can
 * work in. In Selection it lets Next proceed only when the source is valid: exactly one selected
 * scan feature if mCopyFromCodedFeature is set, otherwise a Reference of type ControlReference
 * picked in the entity selector. In ParametersAndResult it shows per-axis offset and angle text
 * boxes and three flip buttons. Edits and flips act on the entity at mCurrentEntityIndex in
 * mpPrimarySection. After a change the handlers ask the host to redraw through InvalidateViewer.
 * The location and rotation arrays and the three flip flags hold the transform between calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Viewer3d;
using ConfigurationGui;

namespace BuildEntityGui {
	/// <summary>
	/// Summary description for BuildReferenceDuplicateReferenceControl.
	/// </summary>
	public unsafe partial class BuildReferenceDuplicateReferenceControl: AddEntityMethodBase {

		internal System.Windows.Forms.GroupBox mpStep1GroupBox;
		internal System.Windows.Forms.Label mpStep1Label;
		internal ConfigurationGui.EntitySelectorControl mpReferenceEntitySelectorControl;
		internal System.Windows.Forms.GroupBox mpLastStepGroupBox;
		internal System.Windows.Forms.Label mpLastStepLabel;
		internal System.Windows.Forms.GroupBox mpLastStepXAxisGroupBox;
		internal System.Windows.Forms.Label mpLastStepXAxisOffsetLabel;
		internal System.Windows.Forms.TextBox mpLastStepXAxisOffsetTextBox;
		internal System.Windows.Forms.Label mpLastStepXAxisAngleLabel;
		internal System.Windows.Forms.TextBox mpLastStepXAxisAngleTextBox;
		internal System.Windows.Forms.GroupBox mpLastStepYAxisGroupBox;
		internal System.Windows.Forms.Label mpLastStepYAxisOffsetLabel;
		internal System.Windows.Forms.TextBox mpLastStepYAxisOffsetTextBox;
		internal System.Windows.Forms.Label mpLastStepYAxisAngleLabel;
		internal System.Windows.Forms.TextBox mpLastStepYAxisAngleTextBox;
		internal System.Windows.Forms.GroupBox mpLastStepZAxisGroupBox;
		internal System.Windows.Forms.Label mpLastStepZAxisOffsetLabel;
		internal System.Windows.Forms.TextBox mpLastStepZAxisOffsetTextBox;
		internal System.Windows.Forms.Label mpLastStepZAxisAngleLabel;
		internal System.Windows.Forms.TextBox mpLastStepZAxisAngleTextBox;
		internal System.Windows.Forms.Button mpLastStepFlipXButton;
		internal System.Windows.Forms.Button mpLastStepFlipYButton;
		internal System.Windows.Forms.Button mpLastStepFlipZButton;

		/// <summary>
		/// Picks the source mode. CanGoNext reads it to choose which selection to check, and
		/// GoToPreviousState reads it to choose which Module1 call rolls the entity back.
		/// </summary>
		bool mCopyFromCodedFeature = false;
		/// <summary>
		/// Is true only while ResetTranformation writes the text boxes, so it marks the TextChanged
		/// events raised in that span as coming from code rather than typing.
		/// </summary>
		bool mUpdatingInterface = false;
		/// <summary>
		/// Holds the X, Y and Z offsets at indices 0, 1 and 2 and must have at least three slots
		/// before ResetTranformation or UpdateTransformationVariablesFromTextBox runs;
		/// mSelectedRotations uses the same layout for angles.
		/// </summary>
		double[] mSelectedLocations;
		double[] mSelectedRotations;
		/// <summary>
		/// Each flip flag flips on every click of its button, so two clicks bring it back to false;
		/// ResetTranformation clears all three.
		/// </summary>
		bool mFlipX = false;
		bool mFlipY = false;
		bool mFlipZ = false;

		/// <summary>
		/// Supplies the selection manager that CanGoNext queries for the scan feature count.
		/// </summary>
		private ConfigurationGuiForm mpConfigurationGuiForm;
		private System.Resources.ResourceManager mpResourceManager;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		private void ReleaseResources() {
			// Disposes the designer container first, then detaches both selector handlers. A
			// removal written with a new delegate still works because delegates compare equal by
			// target and method.
			if( components != null )
				components.Dispose();
			mpReferenceEntitySelectorControl.SelectionChanged -=
				new EntitySelectorControl.SelectionChangedDelegate(mpReferenceEntitySelectorControl_SelectionChanged);
			mpReferenceEntitySelectorControl.HighlightedChanged -=
				new EntitySelectorControl.HighlightedChangedDelegate(mpReferenceEntitySelectorControl_HighlightedChanged);
		}

		/// <summary>
		/// Go to the previous state in the control.
		/// </summary>
		/// <returns></returns>
		override public AddEntityMethodBase.ControlState GoToPreviousState() {
			// Only ParametersAndResult can step back; in any other state nothing changes and the
			// current state is returned as is.
			if (this.mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult) {
				// Undo the changes made to the entity in the other
				// ParametersAndResult.
				Module1.nl(mpPrimarySection);
				// Cleared before the rollback so the base class no longer treats the entity as
				// created.
				mEntityCreated = false;
				if (mCopyFromCodedFeature)
					Module1.pg(mpPrimarySection);
				else
					Module1.ye(mpPrimarySection, EntityType.Type.Reference);
				// Runs in both modes after the mode-specific call, then the viewer is redrawn so
				// the rolled-back entity shows before Selection is re-entered.
				Module1.pf(mpPrimarySection);
				InvalidateViewer();
				// Go back to the Selection state
				this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
			}
			return mCurrentState;
		}

		/// <summary>
		/// Check that everything is ready to move forward in the process
		/// </summary>
		/// <returns>True if ok to move forward</returns>
		override public bool CanGoNext() {
			// Only Selection has its own rules. In coded-feature mode, a count of 0 or 2 or more
			// returns false.
			if (mCurrentState == AddEntityMethodBase.ControlState.Selection) {
				// In selector mode, a non-null selection returns false unless it is a control
				// reference, and it never falls through to base. Only an empty selection reaches
				// the base rule.
				if (mCopyFromCodedFeature)
					return (mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetSelectedScanFeaturesCount() == 1)
						? true : false;
				else if (this.mpReferenceEntitySelectorControl.GetSelectedEntity() != null)
					return (((Reference*)this.mpReferenceEntitySelectorControl.GetSelectedEntity())->GetReferenceType() == ReferenceType.ControlReference)
						? true : false;
			}
			// Covers every state except Selection, and an empty selector selection.
			return base.CanGoNext();
		}

		/// <summary>
		/// Create the appropriate command for this wizard.
		/// </summary>
		/// <returns></returns>
		override public Viewer3dCommandBase GetBuildEntityViewer3dCommand() {
			// Builds a new command on each call, giving it the primary section and this control.
			return new BuildReferenceDuplicateReferenceCommand(this.mpPrimarySection, this);
		}

		/// <summary>
		/// Set the state of the control
		/// </summary>
		/// <param name="newControlState">New state</param>
		override protected void SetCurrentState(AddEntityMethodBase.ControlState newControlState) {
			// Stored before the switch and before the base call so that code run from either one
			// sees the new state.
			mCurrentState = newControlState;

			switch (newControlState) {
				// Initialization disables the selection group and hides the parameter group.
				// Selection re-enables selection, and ParametersAndResult swaps the two.
				case AddEntityMethodBase.ControlState.Initialization:
					mpStep1GroupBox.Enabled = false;
					mpLastStepGroupBox.Visible = false;
					break;
				case AddEntityMethodBase.ControlState.Selection:
					mpStep1GroupBox.Enabled = true;
					mpLastStepGroupBox.Visible = false;
					break;
				case AddEntityMethodBase.ControlState.ParametersAndResult:
					mpStep1GroupBox.Enabled = false;
					mpLastStepGroupBox.Visible = true;
					break;
				// Finished disables the parameter group instead of hiding it, so its last values
				// stay visible but cannot be edited. States not listed here only reach the base
				// call.
				case AddEntityMethodBase.ControlState.Finished:
					mpStep1GroupBox.Enabled = false;
					mpLastStepGroupBox.Enabled = false;
					break;
			}
			// Call base class
			base.SetCurrentState(newControlState);
		}

		/// <summary>
		/// Force the viewing screen to redraw
		/// </summary>
		override protected void InvalidateViewer() {
			// Raises an event instead of drawing, so the host decides when to repaint.
			raise_NeedViewerRefresh();
		}

		/// <summary>
		/// The selection changed in the entity selector control
		/// </summary>
		private void mpReferenceEntitySelectorControl_SelectionChanged() {
			// Next-button availability is worked out again from CanGoNext on each selection
			// change, so clearing the selection disables it at once.
			this.raise_EnableNextButton(CanGoNext(), true);
			InvalidateViewer();
		}

		/// <summary>
		/// The highlight changed in the entity selector control
		/// </summary>
		private void mpReferenceEntitySelectorControl_HighlightedChanged() {
			InvalidateViewer();
		}

		/// <summary>
		/// Update all local variables if the values in the textbox have changed
		/// </summary>
		/// <returns>True if all values are valid</returns>
		private bool UpdateTransformationVariablesFromTextBox() {
			// The && chain stops at the first box that fails to parse. TryParse then leaves 0 in
			// that slot, keeps the earlier parsed values and does not touch the later slots. For
			// example, X offset "1.5" and Y offset "abc" give locations [1.5, 0, old Z] with
			// rotations unchanged, and the method returns false.
			if (double.TryParse(mpLastStepXAxisOffsetTextBox.Text, out mSelectedLocations[0]) &&
				double.TryParse(mpLastStepYAxisOffsetTextBox.Text, out mSelectedLocations[1]) &&
				double.TryParse(mpLastStepZAxisOffsetTextBox.Text, out mSelectedLocations[2]) &&
				double.TryParse(mpLastStepXAxisAngleTextBox.Text, out mSelectedRotations[0]) &&
				double.TryParse(mpLastStepYAxisAngleTextBox.Text, out mSelectedRotations[1]) &&
				double.TryParse(mpLastStepZAxisAngleTextBox.Text, out mSelectedRotations[2]))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Reset all transformation options to zero
		/// </summary>
		private void ResetTranformation() {
			// Sets the arrays to zero directly instead of reading them back from the text boxes,
			// so the stored values are zero even while the boxes are being rewritten.
			this.mSelectedLocations[0] = 0;
			this.mSelectedLocations[1] = 0;
			this.mSelectedLocations[2] = 0;
			// The flag is raised around each block of text box writes, because every write to Text
			// fires that box's TextChanged handler.
			this.mUpdatingInterface = true;
			this.mpLastStepXAxisOffsetTextBox.Text = "0";
			this.mpLastStepYAxisOffsetTextBox.Text = "0";
			this.mpLastStepZAxisOffsetTextBox.Text = "0";
			this.mUpdatingInterface = false;
			this.mSelectedRotations[0] = 0;
			this.mSelectedRotations[1] = 0;
			this.mSelectedRotations[2] = 0;
			this.mUpdatingInterface = true;
			this.mpLastStepXAxisAngleTextBox.Text = "0";
			this.mpLastStepYAxisAngleTextBox.Text = "0";
			this.mpLastStepZAxisAngleTextBox.Text = "0";
			this.mUpdatingInterface = false;
			this.mFlipX = false;
			this.mFlipY = false;
			this.mFlipZ = false;
		}

		/// <summary>
		/// Make sure the value in the text box is correct: only numbers
		/// </summary>
		/// <param name="sender">The textbox</param>
		/// <param name="e">The event</param>
		private void NumericalTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// All six offset and angle boxes share this handler, so the key filter is the same for
			// offsets and angles.
			BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, true);
		}

		/// <summary>
		/// The offset in the X axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepXAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e) {
			// Each of the six TextChanged handlers makes the same call, so an edit in any one box
			// goes through a single update path.
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// The offset in the Y axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepYAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e) {
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// The offset in the Z axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepZAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e) {
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// The angle in the X axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepXAxisAngleTextBox_TextChanged(object sender, System.EventArgs e) {
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// The angle in the Y axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepYAxisAngleTextBox_TextChanged(object sender, System.EventArgs e) {
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// The angle in the Z axis changed
		/// </summary>
		/// <param name="sender">The control</param>
		/// <param name="e">The event</param>
		private void mpLastStepZAxisAngleTextBox_TextChanged(object sender, System.EventArgs e) {
			this.UpdateReferenceFromTransformationVariables();
		}

		/// <summary>
		/// Flip the X axis button is clicked
		/// </summary>
		/// <param name="sender">The button</param>
		/// <param name="e">The event</param>
		private void mpLastStepFlipXButton_Click(object sender, System.EventArgs e) {
			// Acts on the entity at mCurrentEntityIndex, then redraws before the flag is toggled.
			// The Y and Z buttons below work the same way with their own axis and flag.
			Module1.ym(mpPrimarySection, this.mCurrentEntityIndex,
				ScanSection.FlipAxisType.Type.X_AXIS);
			InvalidateViewer();
			mFlipX = !(this.mFlipX);
		}

		/// <summary>
		/// Flip the Y axis button is clicked
		/// </summary>
		/// <param name="sender">The button</param>
		/// <param name="e">The event</param>
		private void mpLastStepFlipYButton_Click(object sender, System.EventArgs e) {
			Module1.ym(mpPrimarySection, this.mCurrentEntityIndex,
				ScanSection.FlipAxisType.Type.Y_AXIS);
			InvalidateViewer();
			mFlipY = !(this.mFlipY);
		}

		/// <summary>
		/// Flip the Z axis button is clicked
		/// </summary>
		/// <param name="sender">The button</param>
		/// <param name="e">The event</param>
		private void mpLastStepFlipZButton_Click(object sender, System.EventArgs e) {
			Module1.ym(mpPrimarySection, this.mCurrentEntityIndex,
				ScanSection.FlipAxisType.Type.Z_AXIS);
			InvalidateViewer();
			mFlipZ = !(this.mFlipZ);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildReferenceDuplicateReferenceControl));
			this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpReferenceEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep1Label = new System.Windows.Forms.Label();
			this.mpLastStepGroupBox = new System.Windows.Forms.GroupBox();
			this.mpLastStepZAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpLastStepZAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepZAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpLastStepZAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpLastStepZAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepYAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpLastStepYAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepYAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpLastStepYAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpLastStepYAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepXAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpLastStepXAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepXAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpLastStepXAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpLastStepXAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpLastStepFlipZButton = new System.Windows.Forms.Button();
			this.mpLastStepFlipYButton = new System.Windows.Forms.Button();
			this.mpLastStepFlipXButton = new System.Windows.Forms.Button();
			this.mpLastStepLabel = new System.Windows.Forms.Label();
			this.mpStep1GroupBox.SuspendLayout();
			this.mpLastStepGroupBox.SuspendLayout();
			this.mpLastStepZAxisGroupBox.SuspendLayout();
			this.mpLastStepYAxisGroupBox.SuspendLayout();
			this.mpLastStepXAxisGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpStep1GroupBox
			// 
			resources.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
			this.mpStep1GroupBox.Controls.Add(this.mpReferenceEntitySelectorControl);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
			this.mpStep1GroupBox.Name = "mpStep1GroupBox";
			this.mpStep1GroupBox.TabStop = false;
			// 
			// mpReferenceEntitySelectorControl
			// 
			resources.ApplyResources(this.mpReferenceEntitySelectorControl, "mpReferenceEntitySelectorControl");
			this.mpReferenceEntitySelectorControl.Name = "mpReferenceEntitySelectorControl";
			// 
			// mpStep1Label
			// 
			resources.ApplyResources(this.mpStep1Label, "mpStep1Label");
			this.mpStep1Label.Name = "mpStep1Label";
			// 
			// mpLastStepGroupBox
			// 
			resources.ApplyResources(this.mpLastStepGroupBox, "mpLastStepGroupBox");
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepZAxisGroupBox);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepYAxisGroupBox);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepXAxisGroupBox);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepFlipZButton);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepFlipYButton);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepFlipXButton);
			this.mpLastStepGroupBox.Controls.Add(this.mpLastStepLabel);
			this.mpLastStepGroupBox.Name = "mpLastStepGroupBox";
			this.mpLastStepGroupBox.TabStop = false;
			// 
			// mpLastStepZAxisGroupBox
			// 
			resources.ApplyResources(this.mpLastStepZAxisGroupBox, "mpLastStepZAxisGroupBox");
			this.mpLastStepZAxisGroupBox.Controls.Add(this.mpLastStepZAxisOffsetTextBox);
			this.mpLastStepZAxisGroupBox.Controls.Add(this.mpLastStepZAxisOffsetLabel);
			this.mpLastStepZAxisGroupBox.Controls.Add(this.mpLastStepZAxisAngleLabel);
			this.mpLastStepZAxisGroupBox.Controls.Add(this.mpLastStepZAxisAngleTextBox);
			this.mpLastStepZAxisGroupBox.Name = "mpLastStepZAxisGroupBox";
			this.mpLastStepZAxisGroupBox.TabStop = false;
			// 
			// mpLastStepZAxisOffsetTextBox
			// 
			resources.ApplyResources(this.mpLastStepZAxisOffsetTextBox, "mpLastStepZAxisOffsetTextBox");
			this.mpLastStepZAxisOffsetTextBox.Name = "mpLastStepZAxisOffsetTextBox";
			this.mpLastStepZAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpLastStepZAxisOffsetTextBox_TextChanged);
			this.mpLastStepZAxisOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepZAxisOffsetLabel
			// 
			resources.ApplyResources(this.mpLastStepZAxisOffsetLabel, "mpLastStepZAxisOffsetLabel");
			this.mpLastStepZAxisOffsetLabel.Name = "mpLastStepZAxisOffsetLabel";
			// 
			// mpLastStepZAxisAngleLabel
			// 
			resources.ApplyResources(this.mpLastStepZAxisAngleLabel, "mpLastStepZAxisAngleLabel");
			this.mpLastStepZAxisAngleLabel.Name = "mpLastStepZAxisAngleLabel";
			// 
			// mpLastStepZAxisAngleTextBox
			// 
			resources.ApplyResources(this.mpLastStepZAxisAngleTextBox, "mpLastStepZAxisAngleTextBox");
			this.mpLastStepZAxisAngleTextBox.Name = "mpLastStepZAxisAngleTextBox";
			this.mpLastStepZAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpLastStepZAxisAngleTextBox_TextChanged);
			this.mpLastStepZAxisAngleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepYAxisGroupBox
			// 
			resources.ApplyResources(this.mpLastStepYAxisGroupBox, "mpLastStepYAxisGroupBox");
			this.mpLastStepYAxisGroupBox.Controls.Add(this.mpLastStepYAxisOffsetTextBox);
			this.mpLastStepYAxisGroupBox.Controls.Add(this.mpLastStepYAxisOffsetLabel);
			this.mpLastStepYAxisGroupBox.Controls.Add(this.mpLastStepYAxisAngleLabel);
			this.mpLastStepYAxisGroupBox.Controls.Add(this.mpLastStepYAxisAngleTextBox);
			this.mpLastStepYAxisGroupBox.Name = "mpLastStepYAxisGroupBox";
			this.mpLastStepYAxisGroupBox.TabStop = false;
			// 
			// mpLastStepYAxisOffsetTextBox
			// 
			resources.ApplyResources(this.mpLastStepYAxisOffsetTextBox, "mpLastStepYAxisOffsetTextBox");
			this.mpLastStepYAxisOffsetTextBox.Name = "mpLastStepYAxisOffsetTextBox";
			this.mpLastStepYAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpLastStepYAxisOffsetTextBox_TextChanged);
			this.mpLastStepYAxisOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepYAxisOffsetLabel
			// 
			resources.ApplyResources(this.mpLastStepYAxisOffsetLabel, "mpLastStepYAxisOffsetLabel");
			this.mpLastStepYAxisOffsetLabel.Name = "mpLastStepYAxisOffsetLabel";
			// 
			// mpLastStepYAxisAngleLabel
			// 
			resources.ApplyResources(this.mpLastStepYAxisAngleLabel, "mpLastStepYAxisAngleLabel");
			this.mpLastStepYAxisAngleLabel.Name = "mpLastStepYAxisAngleLabel";
			// 
			// mpLastStepYAxisAngleTextBox
			// 
			resources.ApplyResources(this.mpLastStepYAxisAngleTextBox, "mpLastStepYAxisAngleTextBox");
			this.mpLastStepYAxisAngleTextBox.Name = "mpLastStepYAxisAngleTextBox";
			this.mpLastStepYAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpLastStepYAxisAngleTextBox_TextChanged);
			this.mpLastStepYAxisAngleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepXAxisGroupBox
			// 
			resources.ApplyResources(this.mpLastStepXAxisGroupBox, "mpLastStepXAxisGroupBox");
			this.mpLastStepXAxisGroupBox.Controls.Add(this.mpLastStepXAxisOffsetTextBox);
			this.mpLastStepXAxisGroupBox.Controls.Add(this.mpLastStepXAxisOffsetLabel);
			this.mpLastStepXAxisGroupBox.Controls.Add(this.mpLastStepXAxisAngleTextBox);
			this.mpLastStepXAxisGroupBox.Controls.Add(this.mpLastStepXAxisAngleLabel);
			this.mpLastStepXAxisGroupBox.Name = "mpLastStepXAxisGroupBox";
			this.mpLastStepXAxisGroupBox.TabStop = false;
			// 
			// mpLastStepXAxisOffsetTextBox
			// 
			resources.ApplyResources(this.mpLastStepXAxisOffsetTextBox, "mpLastStepXAxisOffsetTextBox");
			this.mpLastStepXAxisOffsetTextBox.Name = "mpLastStepXAxisOffsetTextBox";
			this.mpLastStepXAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpLastStepXAxisOffsetTextBox_TextChanged);
			this.mpLastStepXAxisOffsetTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepXAxisOffsetLabel
			// 
			resources.ApplyResources(this.mpLastStepXAxisOffsetLabel, "mpLastStepXAxisOffsetLabel");
			this.mpLastStepXAxisOffsetLabel.Name = "mpLastStepXAxisOffsetLabel";
			// 
			// mpLastStepXAxisAngleTextBox
			// 
			resources.ApplyResources(this.mpLastStepXAxisAngleTextBox, "mpLastStepXAxisAngleTextBox");
			this.mpLastStepXAxisAngleTextBox.Name = "mpLastStepXAxisAngleTextBox";
			this.mpLastStepXAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpLastStepXAxisAngleTextBox_TextChanged);
			this.mpLastStepXAxisAngleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLastStepXAxisAngleLabel
			// 
			resources.ApplyResources(this.mpLastStepXAxisAngleLabel, "mpLastStepXAxisAngleLabel");
			this.mpLastStepXAxisAngleLabel.Name = "mpLastStepXAxisAngleLabel";
			// 
			// mpLastStepFlipZButton
			// 
			resources.ApplyResources(this.mpLastStepFlipZButton, "mpLastStepFlipZButton");
			this.mpLastStepFlipZButton.Name = "mpLastStepFlipZButton";
			this.mpLastStepFlipZButton.Click += new System.EventHandler(this.mpLastStepFlipZButton_Click);
			// 
			// mpLastStepFlipYButton
			// 
			resources.ApplyResources(this.mpLastStepFlipYButton, "mpLastStepFlipYButton");
			this.mpLastStepFlipYButton.Name = "mpLastStepFlipYButton";
			this.mpLastStepFlipYButton.Click += new System.EventHandler(this.mpLastStepFlipYButton_Click);
			// 
			// mpLastStepFlipXButton
			// 
			resources.ApplyResources(this.mpLastStepFlipXButton, "mpLastStepFlipXButton");
			this.mpLastStepFlipXButton.Name = "mpLastStepFlipXButton";
			this.mpLastStepFlipXButton.Click += new System.EventHandler(this.mpLastStepFlipXButton_Click);
			// 
			// mpLastStepLabel
			// 
			resources.ApplyResources(this.mpLastStepLabel, "mpLastStepLabel");
			this.mpLastStepLabel.Name = "mpLastStepLabel";
			// 
			// BuildReferenceDuplicateReferenceControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpLastStepGroupBox);
			this.Controls.Add(this.mpStep1GroupBox);
			this.Name = "BuildReferenceDuplicateReferenceControl";
			this.ShowConfirmation = true;
			this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
			this.Controls.SetChildIndex(this.mpLastStepGroupBox, 0);
			this.mpStep1GroupBox.ResumeLayout(false);
			this.mpLastStepGroupBox.ResumeLayout(false);
			this.mpLastStepZAxisGroupBox.ResumeLayout(false);
			this.mpLastStepZAxisGroupBox.PerformLayout();
			this.mpLastStepYAxisGroupBox.ResumeLayout(false);
			this.mpLastStepYAxisGroupBox.PerformLayout();
			this.mpLastStepXAxisGroupBox.ResumeLayout(false);
			this.mpLastStepXAxisGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Follows the standard dispose pattern. Only an explicit dispose releases the designer
		/// components and detaches the selector events.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// During finalization, when disposing is false, the other managed objects are left
			// alone and only the base class runs.
			if (disposing) {
				// The finally block makes sure the base class is disposed even if ReleaseResources throws.
				try{ ReleaseResources();} 
				finally{ base.Dispose(disposing);}
				}
			else base.Dispose (disposing);
		}
	}
}
