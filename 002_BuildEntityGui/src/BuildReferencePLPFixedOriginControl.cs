/*
 * Runs a three-step wizard page that collects a plane entity, a line entity and a point entity,
 * each through its own entity selector. The plane and line steps also take an axis choice from six
 * radio buttons. The base class's mCurrentState drives the outer flow, and mInternalSelectionState
 * tracks the sub-step within Selection. SetCurrentState enables only the group box of the active
 * sub-step and limits which line axes can be picked, based on the plane axis. Every selector or
 * radio-button change recomputes CanGoNext and requests a viewer refresh. GoToPreviousState steps
 * back one sub-step at a time, resetting the matching entry of mSelectedAxes and clearing the
 * shared entity selection.
 */
namespace BuildEntityGui
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;

	using ConfigurationGui;

	using TrackingGui;

	using Viewer3d;

	public unsafe partial class BuildReferencePLPFixedOriginControl : AddEntityMethodBase
	{
		/// <summary>
		/// Orders the sub-steps Plane, Line, Point. GoToPreviousState and SetCurrentState switch on
		/// these values, and CanGoBack treats Plane as the first step.
		/// </summary>
		public enum InternalSelectionState
		{
			Point = 2,
			Line = 1,
			Plane = 0
		}

		internal System.Windows.Forms.GroupBox mpStep1GroupBox;
		internal System.Windows.Forms.Label mpStep1Text1Label;
		internal ConfigurationGui.EntitySelectorControl mpStep1EntitySelectorControl;
		internal System.Windows.Forms.Label mpStep1Label;
		internal System.Windows.Forms.RadioButton mpStep1XAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep1YAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep1ZAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep1MinusXAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep1MinusYAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep1MinusZAxisRadioButton;
		internal System.Windows.Forms.GroupBox mpStep2GroupBox;
		internal System.Windows.Forms.Label mpStep2Text1Label;
		internal ConfigurationGui.EntitySelectorControl mpStep2EntitySelectorControl;
		internal System.Windows.Forms.Label mpStep2Label;
		internal System.Windows.Forms.RadioButton mpStep2XAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep2YAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep2ZAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep2MinusXAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep2MinusYAxisRadioButton;
		internal System.Windows.Forms.RadioButton mpStep2MinusZAxisRadioButton;
		internal System.Windows.Forms.GroupBox mpStep3GroupBox;
		internal System.Windows.Forms.Label mpStep3Text1Label;
		internal ConfigurationGui.EntitySelectorControl mpStep3EntitySelectorControl;
		internal System.Windows.Forms.Label mpStep3Text2Label;
		internal System.Windows.Forms.TextBox mpStep3NominalXTextBox;
		internal System.Windows.Forms.TextBox mpStep3NominalYTextBox;
		internal System.Windows.Forms.TextBox mpStep3NominalZTextBox;
		internal System.Windows.Forms.Label mpStep3ZLabel;
		internal System.Windows.Forms.Label mpStep3YLabel;
		internal System.Windows.Forms.Label mpStep3XLabel;
		internal System.Windows.Forms.Label mpStep3NominalUnitLabel;
		/// <summary>
		/// Sub-step inside ControlState.Selection. It must be assigned before
		/// SetCurrentState(Selection) is called, because that method reads it to decide which group
		/// box to enable.
		/// </summary>
		internal InternalSelectionState mInternalSelectionState;

		/// <summary>
		/// Supplies the selection manager whose entity selection is cleared on every backward step.
		/// </summary>
		private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm;
		/// <summary>
		/// Axis choices per step: index 0 for the plane step and index 1 for the line step.
		/// GoToPreviousState writes -1 to undo a choice, and SetCurrentState reads index 0 to
		/// restrict the step-2 axis buttons.
		/// </summary>
		private int[] mSelectedAxes;
		private ResourceManager mpResourceManager;
		/// <summary>
		/// InitializeComponent leaves this null, so ReleaseManagedResources checks for null before
		/// disposing it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Removing a handler through a newly built delegate works because delegate equality
		/// compares target and method, so it matches the handler that was added earlier.
		/// </summary>
		private void ReleaseManagedResources()
		{
			System.ComponentModel.Container container = this.components;
			if (container != null)
			{
				((IDisposable)container).Dispose();
			}
			this.mpStep1EntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpStep1EntitySelectorControl_SelectionChanged);
			this.mpStep2EntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpStep2EntitySelectorControl_SelectionChanged);
			this.mpStep3EntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpStep3EntitySelectorControl_SelectionChanged);
			this.mpStep1EntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpStep1EntitySelectorControl_HighlightedChanged);
			this.mpStep2EntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpStep2EntitySelectorControl_HighlightedChanged);
			this.mpStep3EntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpStep3EntitySelectorControl_HighlightedChanged);
		}

		public override ControlState GoToPreviousState()
		{
			switch (this.mCurrentState)
			{
				case ControlState.Selection:
					// The Plane sub-step has no case here, so nothing changes; CanGoBack reports
					// false for it.
					switch (this.mInternalSelectionState)
					{
						case InternalSelectionState.Line:
						{
							// Leaving the line step undoes the plane-axis choice and clears any
							// selected entities before reopening the plane step.
							this.mSelectedAxes[0] = -1;
							this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
							this.InvalidateViewer();
							// Must be set before SetCurrentState, which reads it to pick the
							// enabled group box.
							this.mInternalSelectionState = InternalSelectionState.Plane;
							this.SetCurrentState(ControlState.Selection);
							break;
						}

						case InternalSelectionState.Point:
						{
							// Only the line axis is reset; mSelectedAxes[0] keeps its value, so
							// SetCurrentState re-applies the same restrictions to the step-2 axis
							// buttons.
							this.mSelectedAxes[1] = -1;
							this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
							this.InvalidateViewer();
							this.mInternalSelectionState = InternalSelectionState.Line;
							this.SetCurrentState(ControlState.Selection);
							break;
						}
					}
					break;

				case ControlState.ParametersAndResult:
				{
					// Leaving the result page frees the primary section that was handed to the
					// viewer command and resets mEntityCreated, then reopens the point sub-step.
					BuildEntityUtilities.FreePrimarySectionClass(this.mpPrimarySection);
					this.mEntityCreated = false;
					this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
					this.InvalidateViewer();
					this.mInternalSelectionState = InternalSelectionState.Point;
					this.SetCurrentState(ControlState.Selection);
					break;
				}
			}
			// For any other state, or for the Plane sub-step, the state comes back unchanged.
			return this.mCurrentState;
		}

		/// <summary>
		/// Returns true on the result page and on the line and point sub-steps. Returns false on
		/// the plane sub-step and in every other ControlState.
		/// </summary>
		public override bool CanGoBack()
		{
			ControlState currentState = this.mCurrentState;
			if (currentState != ControlState.Selection)
			{
				if (currentState != ControlState.ParametersAndResult)
				{
					return false;
				}
				return true;
			}
			if (this.mInternalSelectionState != InternalSelectionState.Plane)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Outside Selection the base class decides. In the plane and line sub-steps, Next requires
		/// exactly one selected entity and one checked axis; for example, two entities with X
		/// checked gives Count 2 and so false.
		/// </summary>
		public override bool CanGoNext()
		{
			if (this.mCurrentState != ControlState.Selection)
			{
				return base.CanGoNext();
			}
			bool lCanGoNext = false;
			switch (this.mInternalSelectionState)
			{
				case InternalSelectionState.Plane:
				{
					// The axis test below is true when any of X, -X, Y, -Y, Z or -Z is checked. It
					// is split across lFirstThreeChecked and lLastThreeChecked, but the result is a plain OR of all six.
					lCanGoNext = (this.mpStep1EntitySelectorControl.GetSelectedItem().Count == 1);
					bool lFirstThreeChecked = (this.mpStep1XAxisRadioButton.Checked || this.mpStep1MinusXAxisRadioButton.Checked || this.mpStep1YAxisRadioButton.Checked);
					int lLastThreeChecked;
					if (!this.mpStep1MinusYAxisRadioButton.Checked)
					{
						lLastThreeChecked = ((this.mpStep1ZAxisRadioButton.Checked || this.mpStep1MinusZAxisRadioButton.Checked) ? 1 : 0);
					}
					else
					{
						lLastThreeChecked = 1;
					}
					lCanGoNext = (lCanGoNext && (lFirstThreeChecked || lLastThreeChecked != 0));
					break;
				}

				case InternalSelectionState.Line:
				{
					lCanGoNext = (this.mpStep2EntitySelectorControl.GetSelectedItem().Count == 1);
					bool lFirstThreeChecked = (this.mpStep2XAxisRadioButton.Checked || this.mpStep2MinusXAxisRadioButton.Checked || this.mpStep2YAxisRadioButton.Checked);
					int lLastThreeChecked;
					if (!this.mpStep2MinusYAxisRadioButton.Checked)
					{
						lLastThreeChecked = ((this.mpStep2ZAxisRadioButton.Checked || this.mpStep2MinusZAxisRadioButton.Checked) ? 1 : 0);
					}
					else
					{
						lLastThreeChecked = 1;
					}
					lCanGoNext = (lCanGoNext && (lFirstThreeChecked || lLastThreeChecked != 0));
					break;
				}

				case InternalSelectionState.Point:
				{
					// The point step needs only one selected entity; the nominal X, Y and Z text
					// boxes are not checked here.
					lCanGoNext = (this.mpStep3EntitySelectorControl.GetSelectedItem().Count == 1);
					break;
				}
			}
			return lCanGoNext;
		}

		/// <summary>
		/// The command receives mpPrimarySection and this control; going back from
		/// ParametersAndResult frees that same section.
		/// </summary>
		public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
		{
			return new BuildReferencePLPFixedOriginCommand(this.mpPrimarySection, this);
		}

		protected override void SetCurrentState(ControlState pNewState)
		{
			// Stored before the group boxes are toggled; base.SetCurrentState runs only after
			// them.
			this.mCurrentState = pNewState;
			switch (pNewState)
			{
				case ControlState.Initialization:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					this.mpStep3GroupBox.Enabled = false;
					break;

				case ControlState.Selection:
					// Exactly one group box is enabled for each sub-step.
					switch (this.mInternalSelectionState)
					{
						case InternalSelectionState.Plane:
						{
							this.mpStep1GroupBox.Enabled = true;
							this.mpStep2GroupBox.Enabled = false;
							this.mpStep3GroupBox.Enabled = false;
							break;
						}

						case InternalSelectionState.Line:
						{
							this.mpStep1GroupBox.Enabled = false;
							this.mpStep2GroupBox.Enabled = true;
							this.mpStep3GroupBox.Enabled = false;
							// Plane-axis values work in pairs: 0 or 1 disables X and -X, 2 or 3
							// disables Y and -Y, and 4 or 5 disables Z and -Z. The other two pairs
							// stay enabled. For example, 3 leaves X and Z on and turns the Y pair
							// off. Any other value, such as -1, leaves every button's Enabled
							// state as it was.
							int lPlaneAxis = this.mSelectedAxes[0];
							if (lPlaneAxis != 0)
							{
								if (lPlaneAxis != 1)
								{
									if (lPlaneAxis != 2)
									{
										if (lPlaneAxis != 3)
										{
											if (lPlaneAxis != 4)
											{
												if (lPlaneAxis == 5)
												{
													this.mpStep2XAxisRadioButton.Enabled = true;
													this.mpStep2MinusXAxisRadioButton.Enabled = true;
													this.mpStep2YAxisRadioButton.Enabled = true;
													this.mpStep2MinusYAxisRadioButton.Enabled = true;
													this.mpStep2ZAxisRadioButton.Enabled = false;
													this.mpStep2MinusZAxisRadioButton.Enabled = false;
												}
											}
											else
											{
												this.mpStep2XAxisRadioButton.Enabled = true;
												this.mpStep2MinusXAxisRadioButton.Enabled = true;
												this.mpStep2YAxisRadioButton.Enabled = true;
												this.mpStep2MinusYAxisRadioButton.Enabled = true;
												this.mpStep2ZAxisRadioButton.Enabled = false;
												this.mpStep2MinusZAxisRadioButton.Enabled = false;
											}
										}
										else
										{
											this.mpStep2XAxisRadioButton.Enabled = true;
											this.mpStep2MinusXAxisRadioButton.Enabled = true;
											this.mpStep2YAxisRadioButton.Enabled = false;
											this.mpStep2MinusYAxisRadioButton.Enabled = false;
											this.mpStep2ZAxisRadioButton.Enabled = true;
											this.mpStep2MinusZAxisRadioButton.Enabled = true;
										}
									}
									else
									{
										this.mpStep2XAxisRadioButton.Enabled = true;
										this.mpStep2MinusXAxisRadioButton.Enabled = true;
										this.mpStep2YAxisRadioButton.Enabled = false;
										this.mpStep2MinusYAxisRadioButton.Enabled = false;
										this.mpStep2ZAxisRadioButton.Enabled = true;
										this.mpStep2MinusZAxisRadioButton.Enabled = true;
									}
								}
								else
								{
									this.mpStep2XAxisRadioButton.Enabled = false;
									this.mpStep2MinusXAxisRadioButton.Enabled = false;
									this.mpStep2YAxisRadioButton.Enabled = true;
									this.mpStep2MinusYAxisRadioButton.Enabled = true;
									this.mpStep2ZAxisRadioButton.Enabled = true;
									this.mpStep2MinusZAxisRadioButton.Enabled = true;
								}
							}
							else
							{
								this.mpStep2XAxisRadioButton.Enabled = false;
								this.mpStep2MinusXAxisRadioButton.Enabled = false;
								this.mpStep2YAxisRadioButton.Enabled = true;
								this.mpStep2MinusYAxisRadioButton.Enabled = true;
								this.mpStep2ZAxisRadioButton.Enabled = true;
								this.mpStep2MinusZAxisRadioButton.Enabled = true;
							}
							break;
						}

						case InternalSelectionState.Point:
						{
							this.mpStep1GroupBox.Enabled = false;
							this.mpStep2GroupBox.Enabled = false;
							this.mpStep3GroupBox.Enabled = true;
							break;
						}
					}
					break;

				// The result and finished states lock all three steps, just as Initialization
				// does.
				case ControlState.ParametersAndResult:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					this.mpStep3GroupBox.Enabled = false;
					break;

				case ControlState.Finished:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					this.mpStep3GroupBox.Enabled = false;
					break;
			}
			base.SetCurrentState(pNewState);
		}

		/// <summary>
		/// Repaints go through an event rather than a direct viewer call.
		/// </summary>
		protected override void InvalidateViewer()
		{
			this.raise_NeedViewerRefresh();
		}

		/// <summary>
		/// Builds the three step group boxes and fills each with its label, selector and inputs,
		/// then applies localized resources to every control. It routes key presses from all three
		/// nominal text boxes to one numeric filter and wires CheckedChanged on all twelve axis
		/// buttons. Each SetChildIndex call moves a group to index 0, so the final front-to-back
		/// order is step 2, step 1, step 3.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildReferencePLPFixedOriginControl));
			this.mpStep3GroupBox = new System.Windows.Forms.GroupBox();
			this.mpStep3ZLabel = new System.Windows.Forms.Label();
			this.mpStep3YLabel = new System.Windows.Forms.Label();
			this.mpStep3XLabel = new System.Windows.Forms.Label();
			this.mpStep3Text1Label = new System.Windows.Forms.Label();
			this.mpStep3EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep3NominalUnitLabel = new System.Windows.Forms.Label();
			this.mpStep3NominalZTextBox = new System.Windows.Forms.TextBox();
			this.mpStep3NominalYTextBox = new System.Windows.Forms.TextBox();
			this.mpStep3NominalXTextBox = new System.Windows.Forms.TextBox();
			this.mpStep3Text2Label = new System.Windows.Forms.Label();
			this.mpStep1MinusZAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep1MinusYAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep1MinusXAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpStep1Text1Label = new System.Windows.Forms.Label();
			this.mpStep1EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep1Label = new System.Windows.Forms.Label();
			this.mpStep1ZAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep1YAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep1XAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpStep2Text1Label = new System.Windows.Forms.Label();
			this.mpStep2EntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep2MinusZAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2MinusYAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2MinusXAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2Label = new System.Windows.Forms.Label();
			this.mpStep2ZAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2YAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep2XAxisRadioButton = new System.Windows.Forms.RadioButton();
			this.mpStep3GroupBox.SuspendLayout();
			this.mpStep1GroupBox.SuspendLayout();
			this.mpStep2GroupBox.SuspendLayout();
			base.SuspendLayout();
			this.mpStep3GroupBox.Controls.Add(this.mpStep3ZLabel);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3YLabel);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3XLabel);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3Text1Label);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3EntitySelectorControl);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3NominalUnitLabel);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3NominalZTextBox);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3NominalYTextBox);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3NominalXTextBox);
			this.mpStep3GroupBox.Controls.Add(this.mpStep3Text2Label);
			resources.ApplyResources(this.mpStep3GroupBox, "mpStep3GroupBox");
			this.mpStep3GroupBox.Name = "mpStep3GroupBox";
			this.mpStep3GroupBox.TabStop = false;
			resources.ApplyResources(this.mpStep3ZLabel, "mpStep3ZLabel");
			this.mpStep3ZLabel.Name = "mpStep3ZLabel";
			resources.ApplyResources(this.mpStep3YLabel, "mpStep3YLabel");
			this.mpStep3YLabel.Name = "mpStep3YLabel";
			resources.ApplyResources(this.mpStep3XLabel, "mpStep3XLabel");
			this.mpStep3XLabel.Name = "mpStep3XLabel";
			resources.ApplyResources(this.mpStep3Text1Label, "mpStep3Text1Label");
			this.mpStep3Text1Label.Name = "mpStep3Text1Label";
			resources.ApplyResources(this.mpStep3EntitySelectorControl, "mpStep3EntitySelectorControl");
			this.mpStep3EntitySelectorControl.Name = "mpStep3EntitySelectorControl";
			resources.ApplyResources(this.mpStep3NominalUnitLabel, "mpStep3NominalUnitLabel");
			this.mpStep3NominalUnitLabel.Name = "mpStep3NominalUnitLabel";
			resources.ApplyResources(this.mpStep3NominalZTextBox, "mpStep3NominalZTextBox");
			this.mpStep3NominalZTextBox.Name = "mpStep3NominalZTextBox";
			this.mpStep3NominalZTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			resources.ApplyResources(this.mpStep3NominalYTextBox, "mpStep3NominalYTextBox");
			this.mpStep3NominalYTextBox.Name = "mpStep3NominalYTextBox";
			this.mpStep3NominalYTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			resources.ApplyResources(this.mpStep3NominalXTextBox, "mpStep3NominalXTextBox");
			this.mpStep3NominalXTextBox.Name = "mpStep3NominalXTextBox";
			this.mpStep3NominalXTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			resources.ApplyResources(this.mpStep3Text2Label, "mpStep3Text2Label");
			this.mpStep3Text2Label.Name = "mpStep3Text2Label";
			resources.ApplyResources(this.mpStep1MinusZAxisRadioButton, "mpStep1MinusZAxisRadioButton");
			this.mpStep1MinusZAxisRadioButton.Name = "mpStep1MinusZAxisRadioButton";
			this.mpStep1MinusZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusZAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep1MinusYAxisRadioButton, "mpStep1MinusYAxisRadioButton");
			this.mpStep1MinusYAxisRadioButton.Name = "mpStep1MinusYAxisRadioButton";
			this.mpStep1MinusYAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusYAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep1MinusXAxisRadioButton, "mpStep1MinusXAxisRadioButton");
			this.mpStep1MinusXAxisRadioButton.Name = "mpStep1MinusXAxisRadioButton";
			this.mpStep1MinusXAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1MinusXAxisRadioButton_CheckedChanged);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1Text1Label);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusZAxisRadioButton);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusYAxisRadioButton);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1MinusXAxisRadioButton);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1EntitySelectorControl);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1ZAxisRadioButton);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1YAxisRadioButton);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1XAxisRadioButton);
			resources.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
			this.mpStep1GroupBox.Name = "mpStep1GroupBox";
			this.mpStep1GroupBox.TabStop = false;
			resources.ApplyResources(this.mpStep1Text1Label, "mpStep1Text1Label");
			this.mpStep1Text1Label.Name = "mpStep1Text1Label";
			resources.ApplyResources(this.mpStep1EntitySelectorControl, "mpStep1EntitySelectorControl");
			this.mpStep1EntitySelectorControl.Name = "mpStep1EntitySelectorControl";
			resources.ApplyResources(this.mpStep1Label, "mpStep1Label");
			this.mpStep1Label.Name = "mpStep1Label";
			resources.ApplyResources(this.mpStep1ZAxisRadioButton, "mpStep1ZAxisRadioButton");
			this.mpStep1ZAxisRadioButton.Name = "mpStep1ZAxisRadioButton";
			this.mpStep1ZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1ZAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep1YAxisRadioButton, "mpStep1YAxisRadioButton");
			this.mpStep1YAxisRadioButton.Name = "mpStep1YAxisRadioButton";
			this.mpStep1YAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1YAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep1XAxisRadioButton, "mpStep1XAxisRadioButton");
			this.mpStep1XAxisRadioButton.Name = "mpStep1XAxisRadioButton";
			this.mpStep1XAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep1XAxisRadioButton_CheckedChanged);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2Text1Label);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2EntitySelectorControl);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusZAxisRadioButton);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusYAxisRadioButton);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2MinusXAxisRadioButton);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2Label);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2ZAxisRadioButton);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2YAxisRadioButton);
			this.mpStep2GroupBox.Controls.Add(this.mpStep2XAxisRadioButton);
			resources.ApplyResources(this.mpStep2GroupBox, "mpStep2GroupBox");
			this.mpStep2GroupBox.Name = "mpStep2GroupBox";
			this.mpStep2GroupBox.TabStop = false;
			resources.ApplyResources(this.mpStep2Text1Label, "mpStep2Text1Label");
			this.mpStep2Text1Label.Name = "mpStep2Text1Label";
			resources.ApplyResources(this.mpStep2EntitySelectorControl, "mpStep2EntitySelectorControl");
			this.mpStep2EntitySelectorControl.Name = "mpStep2EntitySelectorControl";
			resources.ApplyResources(this.mpStep2MinusZAxisRadioButton, "mpStep2MinusZAxisRadioButton");
			this.mpStep2MinusZAxisRadioButton.Name = "mpStep2MinusZAxisRadioButton";
			this.mpStep2MinusZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusZAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep2MinusYAxisRadioButton, "mpStep2MinusYAxisRadioButton");
			this.mpStep2MinusYAxisRadioButton.Name = "mpStep2MinusYAxisRadioButton";
			this.mpStep2MinusYAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusYAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep2MinusXAxisRadioButton, "mpStep2MinusXAxisRadioButton");
			this.mpStep2MinusXAxisRadioButton.Name = "mpStep2MinusXAxisRadioButton";
			this.mpStep2MinusXAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2MinusXAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep2Label, "mpStep2Label");
			this.mpStep2Label.Name = "mpStep2Label";
			resources.ApplyResources(this.mpStep2ZAxisRadioButton, "mpStep2ZAxisRadioButton");
			this.mpStep2ZAxisRadioButton.Name = "mpStep2ZAxisRadioButton";
			this.mpStep2ZAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2ZAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep2YAxisRadioButton, "mpStep2YAxisRadioButton");
			this.mpStep2YAxisRadioButton.Name = "mpStep2YAxisRadioButton";
			this.mpStep2YAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2YAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this.mpStep2XAxisRadioButton, "mpStep2XAxisRadioButton");
			this.mpStep2XAxisRadioButton.Name = "mpStep2XAxisRadioButton";
			this.mpStep2XAxisRadioButton.CheckedChanged += new System.EventHandler(this.mpStep2XAxisRadioButton_CheckedChanged);
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.mpStep2GroupBox);
			base.Controls.Add(this.mpStep1GroupBox);
			base.Controls.Add(this.mpStep3GroupBox);
			base.Name = "BuildReferencePLPFixedOriginControl";
			base.ShowConfirmation = true;
			base.Controls.SetChildIndex(this.mpStep3GroupBox, 0);
			base.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
			base.Controls.SetChildIndex(this.mpStep2GroupBox, 0);
			this.mpStep3GroupBox.ResumeLayout(false);
			this.mpStep3GroupBox.PerformLayout();
			this.mpStep1GroupBox.ResumeLayout(false);
			this.mpStep2GroupBox.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The finally block makes base.Dispose(true) run even if detaching handlers throws. The
		/// finalizer path passes false and skips managed cleanup.
		/// </summary>
		protected override void Dispose(bool pDisposing)
		{
			if (pDisposing)
			{
				try
				{
					this.ReleaseManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// A change in the step-1 selection can change whether Next is allowed, so it is recomputed
		/// before the repaint.
		/// </summary>
		private void mpStep1EntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2EntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		/// <summary>
		/// This handler passes false as the second argument, while the step-1 and step-2 handlers
		/// pass true.
		/// </summary>
		private void mpStep3EntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), false);
			this.InvalidateViewer();
		}

		/// <summary>
		/// Highlight changes only repaint; they never affect the Next button.
		/// </summary>
		private void mpStep1EntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}

		private void mpStep2EntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}

		private void mpStep3EntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}

		/// <summary>
		/// Radio buttons in one group box uncheck each other automatically, so one click raises
		/// CheckedChanged on both buttons. Both handlers recompute the same CanGoNext result.
		/// </summary>
		private void mpStep1XAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep1MinusXAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep1YAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep1MinusYAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep1ZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep1MinusZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		/// <summary>
		/// The step-2 handlers mirror step 1; CanGoNext checks only the buttons of the active
		/// sub-step.
		/// </summary>
		private void mpStep2XAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2MinusXAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2YAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2MinusYAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2ZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		private void mpStep2MinusZAxisRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}

		/// <summary>
		/// Shared by the X, Y and Z nominal text boxes. It forwards to the common utility with the
		/// flag set to true.
		/// </summary>
		private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			BuildEntityUtilities.NumericalTextBox_KeyPress(sender, e, true);
		}
	}
}
