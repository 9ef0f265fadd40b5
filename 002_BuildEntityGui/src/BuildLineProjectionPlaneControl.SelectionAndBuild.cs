/*
 * Runs a two-step pick, a line and then a plane, each from its own one-entity selector, then hands
 * NextState a delegate that builds the projection from the two indices. The sub-state field tracks
 * which pick is current while the base state remains Selection across both.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
	public unsafe partial class BuildLineProjectionPlaneControl
	{
		/// <summary>
		/// The line, then the plane, are picked among the section's entities; leaving the
		/// selection builds the line projected on the plane.
		/// </summary>
		public BuildLineProjectionPlaneControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
			: base(ppPrimarySection)
		{
			InitializeComponent();
			mpConfigurationGuiForm = ppConfigurationGuiForm;
			mpResourceManager = new System.Resources.ResourceManager("BuildEntityGui.StringTable", typeof(BuildLineProjectionPlaneControl).Assembly);
			HookSelector(mpAxisEntitySelectorControl, mpAxisEntitySelectorControl_SelectionChanged, mpAxisEntitySelectorControl_HighlightedChanged);
			HookSelector(mpPlaneEntitySelectorControl, mpPlaneEntitySelectorControl_SelectionChanged, mpPlaneEntitySelectorControl_HighlightedChanged);
			// The line comes from the selector named Axis, so the sub-state that stands for the
			// line pick is also called Axis.
			mpAxisEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Line), 1);
			mpPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
			// Starts on the line pick, recorded as Axis.
			mInternalSelectionState = InternalSelectionState.Axis;
			SetCurrentState(ControlState.Initialization);
		}

		public override ControlState GoToNextState()
		{
			// Only the first Next press from Selection, with Axis still current, lands here. It
			// moves to the plane pick and returns Selection; the following press builds.
			if (mCurrentState == ControlState.Selection && mInternalSelectionState == InternalSelectionState.Axis)
			{
				mInternalSelectionState = InternalSelectionState.Plane;
				SetCurrentState(ControlState.Selection);
				return mCurrentState;
			}
			return NextState(() => EntityKernel.BuildLineProjection(mpPrimarySection, SelectedIndex(mpAxisEntitySelectorControl, 0),
				SelectedIndex(mpPlaneEntitySelectorControl, 0)), mpConfigurationGuiForm);
		}
	}
}
