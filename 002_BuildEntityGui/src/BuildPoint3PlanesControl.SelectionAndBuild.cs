/*
 * Sets up one plane selector holding three planes and passes NextState a delegate that builds the
 * point from all three selected plane indices.
 */
namespace BuildEntityGui;

using System.Resources;
using ConfigurationGui;

public partial class BuildPoint3PlanesControl
{
	/// <summary>
	/// The three planes are picked among the section's planes; leaving the selection builds the
	/// point where they meet.
	/// </summary>
	public unsafe BuildPoint3PlanesControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
		: base(ppPrimarySection)
	{
		InitializeComponent();
		mpConfigurationGuiForm = ppConfigurationGuiForm;
		mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPoint3PlanesControl).Assembly);
		HookSelector(mpPlaneEntitySelectorControl, mpPlaneEntitySelectorControl_SelectionChanged, mpPlaneEntitySelectorControl_HighlightedChanged);
		// The 3 passed here matches the three entries, 0 to 2, that GoToNextState reads.
		mpPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 3);
		SetCurrentState(ControlState.Initialization);
	}

	public unsafe override ControlState GoToNextState()
	{
		// All three indices come from the same selector and are read only when the lambda runs.
		return NextState(() => EntityKernel.BuildPoint3Planes(mpPrimarySection, SelectedIndex(mpPlaneEntitySelectorControl, 0),
			SelectedIndex(mpPlaneEntitySelectorControl, 1), SelectedIndex(mpPlaneEntitySelectorControl, 2)), mpConfigurationGuiForm);
	}
}
