/*
 * Runs a two-step pick, a line and then a plane, each from its own one-entity selector, then
 * passes NextState a delegate that builds the intersection point. The sub-state field tracks which
 * pick is current while the base state stays at Selection.
 */
namespace BuildEntityGui;

using System.Resources;
using ConfigurationGui;

public partial class BuildPointIntersectionPlaneLine
{
	/// <summary>
	/// The line, then the plane, are picked among the section's entities; leaving the selection
	/// builds the point where the line meets the plane.
	/// </summary>
	public unsafe BuildPointIntersectionPlaneLine(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
		: base(ppPrimarySection)
	{
		InitializeComponent();
		mpConfigurationGuiForm = ppConfigurationGuiForm;
		mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPointIntersectionPlaneLine).Assembly);
		HookSelector(mpLineEntitySelectorControl, mpLineEntitySelectorControl_SelectionChanged, mpLineEntitySelectorControl_HighlightedChanged);
		HookSelector(mpPlaneEntitySelectorControl, mpPlaneEntitySelectorControl_SelectionChanged, mpPlaneEntitySelectorControl_HighlightedChanged);
		// The line selector admits lines only and the plane selector planes only, one entity each.
		mpLineEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Line), 1);
		mpPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
		// The line pick comes first and is recorded as Axis.
		mInternalSelectionState = InternalSelectionState.Axis;
		SetCurrentState(ControlState.Initialization);
	}

	public unsafe override ControlState GoToNextState()
	{
		// The first Next press from Selection with Axis current switches to the plane pick and
		// returns Selection without building. Any later press reaches NextState.
		if (mCurrentState == ControlState.Selection && mInternalSelectionState == InternalSelectionState.Axis)
		{
			mInternalSelectionState = InternalSelectionState.Plane;
			SetCurrentState(ControlState.Selection);
			return mCurrentState;
		}
		return NextState(() => EntityKernel.BuildPointPlaneLine(mpPrimarySection, SelectedIndex(mpLineEntitySelectorControl, 0),
			SelectedIndex(mpPlaneEntitySelectorControl, 0)), mpConfigurationGuiForm);
	}
}
