/*
 * Drives a three-step wizard that picks a plane, a line and a point from the section, then asks
 * the entity kernel to build a reference frame from them. GoToNextState moves an inner state from
 * Plane to Line to Point while the outer control state stays at Selection. As each of the first
 * two steps is left, its axis choice is stored in mSelectedAxes. Once the point step is left,
 * NextState gets a lambda that passes EntityKernel.BuildReferencePLP the three selected indices,
 * both axes, a false flag and the point's three nominal coordinates.
 */
namespace BuildEntityGui
{
	using System.Resources;

	using ConfigurationGui;

	public unsafe partial class BuildReferencePLPFixedOriginControl
	{
		/// <summary>
		/// The plane (its normal is the axis chosen with it), the line (its direction is the axis
		/// chosen with it) and the point (at the nominal coordinates typed) are picked in turn among
		/// the section's entities; leaving the selection builds the reference they define.
		/// </summary>
		public BuildReferencePLPFixedOriginControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
			: base(ppPrimarySection)
		{
			InitializeComponent();
			this.mpConfigurationGuiForm = ppConfigurationGuiForm;
			this.mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildReferencePLPFixedOriginControl).Assembly);
			// Both axes stay -1 until the plane and line steps are left and their radio buttons
			// are read.
			this.mSelectedAxes = new int[] { -1, -1 };
			HookSelector(this.mpStep1EntitySelectorControl, this.mpStep1EntitySelectorControl_SelectionChanged, this.mpStep1EntitySelectorControl_HighlightedChanged);
			HookSelector(this.mpStep2EntitySelectorControl, this.mpStep2EntitySelectorControl_SelectionChanged, this.mpStep2EntitySelectorControl_HighlightedChanged);
			HookSelector(this.mpStep3EntitySelectorControl, this.mpStep3EntitySelectorControl_SelectionChanged, this.mpStep3EntitySelectorControl_HighlightedChanged);
			this.mpStep1EntitySelectorControl.InitializeEntityList(this.mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
			this.mpStep2EntitySelectorControl.InitializeEntityList(this.mpConfigurationGuiForm, EntityMask(EntityType.Type.Line), 1);
			this.mpStep3EntitySelectorControl.InitializeEntityList(this.mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
			// The nominal X, Y and Z start at 0, so the point sits at the origin unless the user
			// edits it.
			this.mpStep3NominalXTextBox.Text = "0";
			this.mpStep3NominalYTextBox.Text = "0";
			this.mpStep3NominalZTextBox.Text = "0";
			this.mInternalSelectionState = InternalSelectionState.Plane;
			this.SetCurrentState(ControlState.Initialization);
		}

		public override ControlState GoToNextState()
		{
			// Only the plane and line steps advance internally; the point step, and any state
			// other than Selection, falls through to the build.
			if (this.mCurrentState == ControlState.Selection && this.mInternalSelectionState != InternalSelectionState.Point)
			{
				if (this.mInternalSelectionState == InternalSelectionState.Plane)
				{
					this.mSelectedAxes[0] = CheckedAxis(this.mpStep1XAxisRadioButton, this.mpStep1MinusXAxisRadioButton, this.mpStep1YAxisRadioButton,
						this.mpStep1MinusYAxisRadioButton, this.mpStep1ZAxisRadioButton, this.mpStep1MinusZAxisRadioButton);
					this.mInternalSelectionState = InternalSelectionState.Line;
				}
				else
				{
					this.mSelectedAxes[1] = CheckedAxis(this.mpStep2XAxisRadioButton, this.mpStep2MinusXAxisRadioButton, this.mpStep2YAxisRadioButton,
						this.mpStep2MinusYAxisRadioButton, this.mpStep2ZAxisRadioButton, this.mpStep2MinusZAxisRadioButton);
					this.mInternalSelectionState = InternalSelectionState.Point;
				}
				// Setting Selection again refreshes the control for the next step instead of
				// leaving the selection.
				this.SetCurrentState(ControlState.Selection);
				return this.mCurrentState;
			}
			// LengthOf reads the nominal coordinates inside the lambda, so they take whatever the
			// text boxes hold when the lambda runs.
			return NextState(() => EntityKernel.BuildReferencePLP(this.mpPrimarySection, SelectedIndex(this.mpStep1EntitySelectorControl, 0), this.mSelectedAxes[0],
				SelectedIndex(this.mpStep2EntitySelectorControl, 0), this.mSelectedAxes[1], SelectedIndex(this.mpStep3EntitySelectorControl, 0), false,
				new double[] { LengthOf(this.mpStep3NominalXTextBox), LengthOf(this.mpStep3NominalYTextBox), LengthOf(this.mpStep3NominalZTextBox) }),
				this.mpConfigurationGuiForm);
		}
	}
}
