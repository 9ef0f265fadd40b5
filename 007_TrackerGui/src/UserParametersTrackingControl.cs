/*
 * Hosts the tracking parameters panel and keeps it and a UserParametersTracking object in step
 * both ways. Parameter change and update events, and the panel being shown or hidden, call Update.
 * Update hops to the UI thread and has one lazily created updater refresh the rows. Widget events
 * go the other way: each handler ignores changes made while its row's updater is writing, marks
 * that row as being edited, and passes the new value to the parameters. Apply and Cancel hand off
 * to the parameters object, and Dispose undoes the event wiring.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using UtilitiesGui;
using System.Resources;

namespace TrackerGui
{
	public partial class UserParametersTrackingControl : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code

		//UsercontrolInherit -> inserted code
		public UserParametersTrackingControl(UserParametersTracking ppParameters
			, TrackerManagerGui ppTrackerGui) : base()
		{
			//UsercontrolInherit -> inserted code
			mpParameters = ppParameters;

			// The tracker GUI is stored before InitializeComponent because Update builds its
			// updater from it. The Update at the end of the try fills the rows once from the
			// current parameters.
			mpTrackerGui = ppTrackerGui;

	try {

			//This call is required by the Windows Form Designer.
			InitializeComponent(); 

			//register for parameters events
			mpParameters.ParametersChanged += new UserParametersTracking.ParametersChangedDelegate(this.mpParameters_ParametersChanged);
			mpParameters.ParametersUpdated += new UserParametersTracking.ParametersUpdatedDelegate(this.mpParameters_ParametersUpdated);

			//register for ui state change event
			mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControl_ValueChanged += new UtilitiesGui.VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(mpTrackingParametersFilterSizeVxTrackBarControl_VxTrackBarControl_ValueChanged);
			mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControl_ValueChanged += new UtilitiesGui.VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(this.mpTrackingParametersSamplingFactorVxTrackBarControl_VxTrackBarControl_ValueChanged);

			//initialize the control
			this.Update();


		//UsercontrolInherit -> inserted code
		} catch (Exception) {
			// If any step throws, the half-built control is disposed before the exception is
			// rethrown. Dispose runs ReleaseResources, and removing a handler that was never added
			// is a no-op in C#, so an early failure is covered too.
			base.Dispose(true);
			throw;
		}


		}

		/// <summary>
		/// Undoes every subscription made in the constructor, so the parameters object stops
		/// calling into this control. A new delegate removes the old one because delegates compare
		/// equal by target and method.
		/// </summary>
		private void ReleaseResources()
		{
			//UsercontrolInherit -> inserted code
			//clean up any resources being used
			if (components != null) {
				components.Dispose();
			}

			mpParameters.ParametersChanged -= new UserParametersTracking.ParametersChangedDelegate(this.mpParameters_ParametersChanged);
			mpParameters.ParametersUpdated -= new UserParametersTracking.ParametersUpdatedDelegate(this.mpParameters_ParametersUpdated);
			mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControl_ValueChanged -= new UtilitiesGui.VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(mpTrackingParametersFilterSizeVxTrackBarControl_VxTrackBarControl_ValueChanged);
			mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControl_ValueChanged -= new UtilitiesGui.VxTrackBarControl.VxTrackBarControl_ValueChangedDelegate(this.mpTrackingParametersSamplingFactorVxTrackBarControl_VxTrackBarControl_ValueChanged);

		}

		/// <summary>
		/// Calls from another thread are queued onto the UI thread with BeginInvoke and return at
		/// once, so the refresh runs later there. The updater is built on the first call and reused
		/// after.
		/// </summary>
		public void Update()
		{
			if (this.InvokeRequired == true)
			{
				this.BeginInvoke(new MethodInvoker(Update));
				return;
			}

			if (mpUpdater == null) //we need to create an Updater?
			{
				mpUpdater = new TrackingParametersControlUpdate(this, mpTrackerGui);
			}
			mpUpdater.Update();
		}

		//UsercontrolInherit -> changed public to private
		private void mpParameters_ParametersChanged()
		{
			Update();
		}

		//UsercontrolInherit -> changed public to private
		private void mpParameters_ParametersUpdated()
		{
			Update();
		}

		/// <summary>
		/// Skips changes the updater makes while writing, so refreshing the panel does not feed
		/// back into the parameters. Otherwise it marks the row as edited, so the next SetState
		/// keeps the user's pick, and casts the index to the trigger enum.
		/// </summary>
		private void mpTrackingParametersTriggerComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ControlUpdateBase.GetUpdater(mpTrackingParametersTriggerComboBox).IsCurrentlyUpdating() == false) {
				ControlUpdateBase.GetUpdater(mpTrackingParametersTriggerComboBox).SetCurrentlyEditing(true);
				this.mpParameters.SetTriggerType((TriggerType.Type)mpTrackingParametersTriggerComboBox.SelectedIndex);
			}
		}

		/// <summary>
		/// Same pattern as the trigger combo, with the index cast to the polarity enum.
		/// </summary>
		private void mpTriggerPolarityComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ControlUpdateBase.GetUpdater(mpTriggerPolarityComboBox).IsCurrentlyUpdating() == false) {
				ControlUpdateBase.GetUpdater(mpTriggerPolarityComboBox).SetCurrentlyEditing(true);
				this.mpParameters.SetTriggerPolarityType((TriggerPolarityType.Type)mpTriggerPolarityComboBox.SelectedIndex);
			}
		}

		/// <summary>
		/// Filters typed keys through Utilities.NumericOnly; its flags differ from the pose count
		/// box's only in the third argument.
		/// </summary>
		private void mpTrackingParametersAcquisitionRateTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Utilities.NumericOnly(e, false, true);
		}

		private void mpTrackingParametersAcquisitionRateTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// The box shows the rate in Hz; text that does not parse changes nothing.
			double lValue;
			if (ControlUpdateBase.GetUpdater(mpTrackingParametersAcquisitionRateTextBox).IsCurrentlyUpdating() == false
				&& double.TryParse(mpTrackingParametersAcquisitionRateTextBox.Text, out lValue)) {
				ControlUpdateBase.GetUpdater(mpTrackingParametersAcquisitionRateTextBox).SetCurrentlyEditing(true);
				// The rate is parsed as double and handed on as float.
				this.mpParameters.SetAcquisitionRate((float)lValue);
			}
		}

		/// <summary>
		/// Text that is empty or not a whole number, such as a lone minus sign, leaves the maximum
		/// sequence length as it was.
		/// </summary>
		private void mpVolatilePoseCountTextBox_TextChanged(object sender, System.EventArgs e)
		{
			int lValue;
			if (ControlUpdateBase.GetUpdater(mpVolatilePoseCountTextBox).IsCurrentlyUpdating() == false
				&& int.TryParse(mpVolatilePoseCountTextBox.Text, out lValue)) {
				ControlUpdateBase.GetUpdater(mpVolatilePoseCountTextBox).SetCurrentlyEditing(true);
				this.mpParameters.SetMaximumSequenceLength(lValue);
			}
		}

		/// <summary>
		/// Forwards the filter size, from 0 to 30 as set in InitializeComponent, unless the change
		/// came from the updater.
		/// </summary>
		private void mpTrackingParametersFilterSizeVxTrackBarControl_VxTrackBarControl_ValueChanged()
		{
			if (ControlUpdateBase.GetUpdater(mpTrackingParametersFilterSizeVxTrackBarControl).IsCurrentlyUpdating() == false) {
				int lValue = this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlValue;
				ControlUpdateBase.GetUpdater(mpTrackingParametersFilterSizeVxTrackBarControl).SetCurrentlyEditing(true);
				this.mpParameters.SetFilterSize(lValue);
			}
		}

		/// <summary>
		/// Forwards the sampling factor, from -30 to 4 as set in InitializeComponent. A value of 0
		/// hides the trigger warning row.
		/// </summary>
		private void mpTrackingParametersSamplingFactorVxTrackBarControl_VxTrackBarControl_ValueChanged()
		{
			if (ControlUpdateBase.GetUpdater(this.mpTrackingParametersSamplingFactorVxTrackBarControl).IsCurrentlyUpdating() == false) {
				int lValue = this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlValue;
				ControlUpdateBase.GetUpdater(this.mpTrackingParametersSamplingFactorVxTrackBarControl).SetCurrentlyEditing(true);
				this.mpParameters.SetSamplingFactor(lValue);
			}
		}

		/// <summary>
		/// Forwards whether the sequence length is limited.
		/// </summary>
		private void mpVolatileCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ControlUpdateBase.GetUpdater(mpVolatileCheckBox).IsCurrentlyUpdating() == false) {
				ControlUpdateBase.GetUpdater(mpVolatileCheckBox).SetCurrentlyEditing(true);
				this.mpParameters.SetLimitSequenceLength(mpVolatileCheckBox.Checked);
			}
		}

		private void mpVolatilePoseCountTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			Utilities.NumericOnly(e, false, false);
		}

		private void mpVolatileStopAfterLimitCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ControlUpdateBase.GetUpdater(mpVolatileStopAfterLimitCheckBox).IsCurrentlyUpdating() == false) {
				ControlUpdateBase.GetUpdater(mpVolatileStopAfterLimitCheckBox).SetCurrentlyEditing(true);
				this.mpParameters.SetStopAfterMaximumSequenceLengthReached(mpVolatileStopAfterLimitCheckBox.Checked);
			}
		}

		/// <summary>
		/// Apply and Cancel only call the parameters object. The panel is refreshed only if that
		/// object raises one of the two events this control listens to.
		/// </summary>
		private void mpTrackingParametersApplyButton_Click(
			object sender, System.EventArgs e)
		{
			this.mpParameters.ApplyParameters();
		}

		private void mpTrackingParametersCancelButton_Click(
			object sender, System.EventArgs e)
		{
			this.mpParameters.ResetParameters();
		}

		/// <summary>
		/// Refreshes whenever the panel is shown or hidden, so a panel shown again reads the
		/// current parameters.
		/// </summary>
		private void UserParametersTrackingControl_VisibleChanged(object sender, System.EventArgs e)
		{
			this.Update();
		}

		//UsercontrolInherit -> Required designer procedure modified (added full namespace to UserControl base class) 
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParametersTrackingControl));
			this.mpTrackingParametersAcquisitionRateLabel = new System.Windows.Forms.Label();
			this.mpTrackingParametersAcquisitionRateTextBox = new System.Windows.Forms.TextBox();
			this.mpTrackingParametersTriggerLabel = new System.Windows.Forms.Label();
			this.mpTrackingParametersTriggerComboBox = new System.Windows.Forms.ComboBox();
			this.mpTrackingParametersApplyButton = new System.Windows.Forms.Button();
			this.mpTrackingParametersCancelButton = new System.Windows.Forms.Button();
			this.mpTrackingParametersAcquisitionRateUnitLabel = new System.Windows.Forms.Label();
			this.mpTrackingParametersFilterSizeVxTrackBarControl = new UtilitiesGui.VxTrackBarControl();
			this.mpTrackingParametersSamplingFactorVxTrackBarControl = new UtilitiesGui.VxTrackBarControl();
			this.mpVolatileCheckBox = new System.Windows.Forms.CheckBox();
			this.mpVolatilePoseCountLabel = new System.Windows.Forms.Label();
			this.mpVolatilePoseCountTextBox = new System.Windows.Forms.TextBox();
			this.mpVolatileStopAfterLimitCheckBox = new System.Windows.Forms.CheckBox();
			this.mpTriggerPolarityLabel = new System.Windows.Forms.Label();
			this.mpTriggerPolarityComboBox = new System.Windows.Forms.ComboBox();
			this.mpTriggerNotSupportedLabel = new System.Windows.Forms.Label();
			this.mpTriggerNotSupportedPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.mpTriggerNotSupportedPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mpTrackingParametersAcquisitionRateLabel
			// 
			resources.ApplyResources(this.mpTrackingParametersAcquisitionRateLabel, "mpTrackingParametersAcquisitionRateLabel");
			this.mpTrackingParametersAcquisitionRateLabel.Name = "mpTrackingParametersAcquisitionRateLabel";
			// 
			// mpTrackingParametersAcquisitionRateTextBox
			// 
			resources.ApplyResources(this.mpTrackingParametersAcquisitionRateTextBox, "mpTrackingParametersAcquisitionRateTextBox");
			this.mpTrackingParametersAcquisitionRateTextBox.Name = "mpTrackingParametersAcquisitionRateTextBox";
			this.mpTrackingParametersAcquisitionRateTextBox.TextChanged += new System.EventHandler(this.mpTrackingParametersAcquisitionRateTextBox_TextChanged);
			this.mpTrackingParametersAcquisitionRateTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpTrackingParametersAcquisitionRateTextBox_KeyPress);
			// 
			// mpTrackingParametersTriggerLabel
			// 
			resources.ApplyResources(this.mpTrackingParametersTriggerLabel, "mpTrackingParametersTriggerLabel");
			this.mpTrackingParametersTriggerLabel.Name = "mpTrackingParametersTriggerLabel";
			// 
			// mpTrackingParametersTriggerComboBox
			// 
			this.mpTrackingParametersTriggerComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mpTrackingParametersTriggerComboBox, "mpTrackingParametersTriggerComboBox");
			this.mpTrackingParametersTriggerComboBox.Name = "mpTrackingParametersTriggerComboBox";
			this.mpTrackingParametersTriggerComboBox.SelectedIndexChanged += new System.EventHandler(this.mpTrackingParametersTriggerComboBox_SelectedIndexChanged);
			// 
			// mpTrackingParametersApplyButton
			// 
			this.mpTrackingParametersApplyButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTrackingParametersApplyButton, "mpTrackingParametersApplyButton");
			this.mpTrackingParametersApplyButton.Name = "mpTrackingParametersApplyButton";
			this.mpTrackingParametersApplyButton.UseVisualStyleBackColor = false;
			this.mpTrackingParametersApplyButton.Click += new System.EventHandler(this.mpTrackingParametersApplyButton_Click);
			// 
			// mpTrackingParametersCancelButton
			// 
			this.mpTrackingParametersCancelButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpTrackingParametersCancelButton, "mpTrackingParametersCancelButton");
			this.mpTrackingParametersCancelButton.Name = "mpTrackingParametersCancelButton";
			this.mpTrackingParametersCancelButton.UseVisualStyleBackColor = false;
			this.mpTrackingParametersCancelButton.Click += new System.EventHandler(this.mpTrackingParametersCancelButton_Click);
			// 
			// mpTrackingParametersAcquisitionRateUnitLabel
			// 
			resources.ApplyResources(this.mpTrackingParametersAcquisitionRateUnitLabel, "mpTrackingParametersAcquisitionRateUnitLabel");
			this.mpTrackingParametersAcquisitionRateUnitLabel.Name = "mpTrackingParametersAcquisitionRateUnitLabel";
			// 
			// mpTrackingParametersFilterSizeVxTrackBarControl
			// 
			resources.ApplyResources(this.mpTrackingParametersFilterSizeVxTrackBarControl, "mpTrackingParametersFilterSizeVxTrackBarControl");
			this.mpTrackingParametersFilterSizeVxTrackBarControl.Name = "mpTrackingParametersFilterSizeVxTrackBarControl";
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlLargeChange = 5;
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlMaximum = 30;
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlMinimum = 0;
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlSmallChange = 1;
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlTickFrequency = 2;
			this.mpTrackingParametersFilterSizeVxTrackBarControl.VxTrackBarControlValue = 0;
			// 
			// mpTrackingParametersSamplingFactorVxTrackBarControl
			// 
			resources.ApplyResources(this.mpTrackingParametersSamplingFactorVxTrackBarControl, "mpTrackingParametersSamplingFactorVxTrackBarControl");
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.Name = "mpTrackingParametersSamplingFactorVxTrackBarControl";
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlLargeChange = 5;
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlMaximum = 4;
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlMinimum = -30;
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlSmallChange = 1;
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlTickFrequency = 2;
			this.mpTrackingParametersSamplingFactorVxTrackBarControl.VxTrackBarControlValue = 0;
			// 
			// mpVolatileCheckBox
			// 
			this.mpVolatileCheckBox.Checked = true;
			this.mpVolatileCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.mpVolatileCheckBox, "mpVolatileCheckBox");
			this.mpVolatileCheckBox.Name = "mpVolatileCheckBox";
			this.mpVolatileCheckBox.UseVisualStyleBackColor = true;
			this.mpVolatileCheckBox.CheckedChanged += new System.EventHandler(this.mpVolatileCheckBox_CheckedChanged);
			// 
			// mpVolatilePoseCountLabel
			// 
			resources.ApplyResources(this.mpVolatilePoseCountLabel, "mpVolatilePoseCountLabel");
			this.mpVolatilePoseCountLabel.Name = "mpVolatilePoseCountLabel";
			// 
			// mpVolatilePoseCountTextBox
			// 
			resources.ApplyResources(this.mpVolatilePoseCountTextBox, "mpVolatilePoseCountTextBox");
			this.mpVolatilePoseCountTextBox.Name = "mpVolatilePoseCountTextBox";
			this.mpVolatilePoseCountTextBox.TextChanged += new System.EventHandler(this.mpVolatilePoseCountTextBox_TextChanged);
			this.mpVolatilePoseCountTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpVolatilePoseCountTextBox_KeyPress);
			// 
			// mpVolatileStopAfterLimitCheckBox
			// 
			resources.ApplyResources(this.mpVolatileStopAfterLimitCheckBox, "mpVolatileStopAfterLimitCheckBox");
			this.mpVolatileStopAfterLimitCheckBox.Name = "mpVolatileStopAfterLimitCheckBox";
			this.mpVolatileStopAfterLimitCheckBox.UseVisualStyleBackColor = true;
			this.mpVolatileStopAfterLimitCheckBox.CheckedChanged += new System.EventHandler(this.mpVolatileStopAfterLimitCheckBox_CheckedChanged);
			// 
			// mpTriggerPolarityLabel
			// 
			resources.ApplyResources(this.mpTriggerPolarityLabel, "mpTriggerPolarityLabel");
			this.mpTriggerPolarityLabel.Name = "mpTriggerPolarityLabel";
			// 
			// mpTriggerPolarityComboBox
			// 
			this.mpTriggerPolarityComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.mpTriggerPolarityComboBox, "mpTriggerPolarityComboBox");
			this.mpTriggerPolarityComboBox.Name = "mpTriggerPolarityComboBox";
			this.mpTriggerPolarityComboBox.SelectedIndexChanged += new System.EventHandler(this.mpTriggerPolarityComboBox_SelectedIndexChanged);
			// 
			// mpTriggerNotSupportedLabel
			// 
			resources.ApplyResources(this.mpTriggerNotSupportedLabel, "mpTriggerNotSupportedLabel");
			this.mpTriggerNotSupportedLabel.Name = "mpTriggerNotSupportedLabel";
			// 
			// mpTriggerNotSupportedPictureBox
			// 
			resources.ApplyResources(this.mpTriggerNotSupportedPictureBox, "mpTriggerNotSupportedPictureBox");
			this.mpTriggerNotSupportedPictureBox.Name = "mpTriggerNotSupportedPictureBox";
			this.mpTriggerNotSupportedPictureBox.TabStop = false;
			// 
			// UserParametersTrackingControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpTriggerNotSupportedPictureBox);
			this.Controls.Add(this.mpTriggerNotSupportedLabel);
			this.Controls.Add(this.mpTriggerPolarityLabel);
			this.Controls.Add(this.mpTriggerPolarityComboBox);
			this.Controls.Add(this.mpTrackingParametersTriggerLabel);
			this.Controls.Add(this.mpTrackingParametersTriggerComboBox);
			this.Controls.Add(this.mpVolatileStopAfterLimitCheckBox);
			this.Controls.Add(this.mpVolatilePoseCountLabel);
			this.Controls.Add(this.mpVolatilePoseCountTextBox);
			this.Controls.Add(this.mpVolatileCheckBox);
			this.Controls.Add(this.mpTrackingParametersAcquisitionRateLabel);
			this.Controls.Add(this.mpTrackingParametersAcquisitionRateTextBox);
			this.Controls.Add(this.mpTrackingParametersApplyButton);
			this.Controls.Add(this.mpTrackingParametersCancelButton);
			this.Controls.Add(this.mpTrackingParametersAcquisitionRateUnitLabel);
			this.Controls.Add(this.mpTrackingParametersFilterSizeVxTrackBarControl);
			this.Controls.Add(this.mpTrackingParametersSamplingFactorVxTrackBarControl);
			this.Name = "UserParametersTrackingControl";
			this.VisibleChanged += new System.EventHandler(this.UserParametersTrackingControl_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.mpTriggerNotSupportedPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//UsercontrolInherit
		protected override void Dispose(bool disposing)
		{
			// Only an explicit dispose runs ReleaseResources. The finally block makes sure the base
			// control is disposed even if ReleaseResources throws.
			if (disposing)
			{
	try {

				// code may be called by user control setup, thus cleanup should be done in ReleaseResources
				ReleaseResources();

			} finally {

				//UsercontrolInherit -> inserted code
				base.Dispose(disposing);

			}

		//UsercontrolInherit -> inserted code
			} else {
				base.Dispose(disposing);
			}

		}

		#endregion

		internal System.Windows.Forms.Label mpTrackingParametersTriggerLabel;
		internal System.Windows.Forms.ComboBox mpTrackingParametersTriggerComboBox;
		internal System.Windows.Forms.Label mpTriggerPolarityLabel;
		internal System.Windows.Forms.ComboBox mpTriggerPolarityComboBox;
		internal System.Windows.Forms.PictureBox mpTriggerNotSupportedPictureBox;
		internal System.Windows.Forms.Label mpTriggerNotSupportedLabel;
		internal System.Windows.Forms.Label mpTrackingParametersAcquisitionRateLabel;
		internal System.Windows.Forms.TextBox mpTrackingParametersAcquisitionRateTextBox;
		internal System.Windows.Forms.Label mpTrackingParametersAcquisitionRateUnitLabel;
		/// <summary>
		/// Both track bars raise their own value-changed events, which are wired in the constructor
		/// rather than in InitializeComponent and unwired in ReleaseResources.
		/// </summary>
		internal UtilitiesGui.VxTrackBarControl mpTrackingParametersFilterSizeVxTrackBarControl;
		internal UtilitiesGui.VxTrackBarControl mpTrackingParametersSamplingFactorVxTrackBarControl;
		internal System.Windows.Forms.CheckBox mpVolatileCheckBox;
		internal System.Windows.Forms.Label mpVolatilePoseCountLabel;
		internal System.Windows.Forms.TextBox mpVolatilePoseCountTextBox;
		internal System.Windows.Forms.CheckBox mpVolatileStopAfterLimitCheckBox;
		internal System.Windows.Forms.Button mpTrackingParametersApplyButton;
		internal System.Windows.Forms.Button mpTrackingParametersCancelButton;

		/// <summary>
		/// Internal so the row updaters can read the parameters through the control.
		/// </summary>
		internal UserParametersTracking mpParameters;

		private TrackerManagerGui mpTrackerGui;
		/// <summary>
		/// Null until the first Update call creates it.
		/// </summary>
		private ControlUpdateBase mpUpdater;

		private System.ComponentModel.Container components;
	}

}
