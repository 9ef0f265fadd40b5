/*
 * Sets up one plane selector for two planes and, when asked for the next state, hands NextState a
 * delegate that builds the line where the two selected planes meet.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
	public unsafe partial class BuildLinePlaneIntersectionControl
	{
		/// <summary>
		/// The two planes are picked among the section's planes; leaving the selection builds the
		/// line where they meet.
		/// </summary>
		public BuildLinePlaneIntersectionControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
			: base(ppPrimarySection)
		{
			InitializeComponent();
			mpConfigurationGuiForm = ppConfigurationGuiForm;
			mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildLinePlaneIntersectionControl).Assembly);
			HookSelector(mpFirstPlaneEntitySelectorControl, mpFirstPlaneEntitySelectorControl_SelectionChanged, mpFirstPlaneEntitySelectorControl_HighlightedChanged);
			// The mask admits planes only, and the 2 passed here sets up this one selector for
			// both planes that the build reads.
			mpFirstPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 2);
			SetCurrentState(ControlState.Initialization);
		}

		public override ControlState GoToNextState()
		{
			// Both indices come from the same selector, as its entries 0 and 1; the lambda reads
			// them only when the delegate runs, not when GoToNextState is called.
			return NextState(() => EntityKernel.BuildLinePlaneIntersection(mpPrimarySection, SelectedIndex(mpFirstPlaneEntitySelectorControl, 0),
				SelectedIndex(mpFirstPlaneEntitySelectorControl, 1)), mpConfigurationGuiForm);
		}
	}
}
