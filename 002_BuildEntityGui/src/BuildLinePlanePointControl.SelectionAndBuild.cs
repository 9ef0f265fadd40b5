/*
 * Runs a two-step pick, a plane and then a point, each from its own selector limited to one entity
 * of that type, and then builds a line from the two indices. A sub-state field records which pick
 * is current while the base state stays at Selection for both.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
	public unsafe partial class BuildLinePlanePointControl
	{
		/// <summary>
		/// The plane, then the point, are picked among the section's entities; leaving the
		/// selection builds the line through the point along the plane's normal.
		/// </summary>
		public BuildLinePlanePointControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
			: base(ppPrimarySection)
		{
			InitializeComponent();
			mpConfigurationGuiForm = ppConfigurationGuiForm;
			mpResourceManager = new System.Resources.ResourceManager("BuildEntityGui.StringTable", typeof(BuildLinePlanePointControl).Assembly);
			// The configuration form is stored before these calls because InitializeEntityList
			// receives it.
			HookSelector(mpPlaneEntitySelectorControl, mpPlaneEntitySelectorControl_SelectionChanged, mpPlaneEntitySelectorControl_HighlightedChanged);
			HookSelector(mpPointEntitySelectorControl, mpPointEntitySelectorControl_SelectionChanged, mpPointEntitySelectorControl_HighlightedChanged);
			mpPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
			mpPointEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
			// The plane pick comes first; GoToNextState moves this to Point.
			mInternalSelectionState = InternalSelectionState.Plane;
			SetCurrentState(ControlState.Initialization);
		}

		public override ControlState GoToNextState()
		{
			// The first Next press from Selection with the plane pick current switches to the
			// point pick and returns Selection without building. The second press falls through to
			// NextState.
			if (mCurrentState == ControlState.Selection && mInternalSelectionState == InternalSelectionState.Plane)
			{
				mInternalSelectionState = InternalSelectionState.Point;
				SetCurrentState(ControlState.Selection);
				return mCurrentState;
			}
			return NextState(() => EntityKernel.BuildLinePlanePoint(mpPrimarySection, SelectedIndex(mpPlaneEntitySelectorControl, 0),
				SelectedIndex(mpPointEntitySelectorControl, 0)), mpConfigurationGuiForm);
		}
	}
}
