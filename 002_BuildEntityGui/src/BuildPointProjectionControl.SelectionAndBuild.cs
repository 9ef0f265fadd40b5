/*
 * Runs a two-step pick, a point and then a second element whose type depends on the
 * ElementOnWichToProject given at construction, then builds the projected point from the two
 * indices. A sub-state field tracks which pick is current while the base state stays at Selection
 * for both.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildPointProjectionControl
    {
        /// <summary>
        /// The point, then the line or plane to project it on, are picked among the section's
        /// entities; leaving the selection builds the projected point.
        /// </summary>
        public unsafe BuildPointProjectionControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, ElementOnWichToProject pElementOnWichToProject)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            // This field is stored before the selectors are set up because it chooses the second
            // selector's mask.
            mElementOnWichToProject = pElementOnWichToProject;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPointProjectionControl).Assembly);
            HookSelector(mpPointEntitySelectorControl, mpPointEntitySelectorControl_SelectionChanged, mpPointEntitySelectorControl_HighlightedChanged);
            HookSelector(mpSecondElementEntitySelectorControl, mpSecondElementEntitySelectorControl_SelectionChanged, mpSecondElementEntitySelectorControl_HighlightedChanged);
            mpPointEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
            // With Axis the second selector admits lines; any other value gives planes.
            mpSecondElementEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm,
                EntityMask(mElementOnWichToProject == ElementOnWichToProject.Axis ? EntityType.Type.Line : EntityType.Type.Plane), 1);
            // The point pick comes first.
            mInternalSelectionState = InternalSelectionState.Point;
            SetCurrentState(ControlState.Initialization);
        }

        public unsafe override ControlState GoToNextState()
        {
            // The first Next press from Selection with the point pick current moves to the second
            // element and stays in Selection. The next press builds.
            if (mCurrentState == ControlState.Selection && mInternalSelectionState == InternalSelectionState.Point)
            {
                mInternalSelectionState = InternalSelectionState.SecondElement;
                SetCurrentState(ControlState.Selection);
                return mCurrentState;
            }
            // The same kernel call serves both lines and planes; it receives only the two indices.
            return NextState(() => EntityKernel.BuildPointProjection(mpPrimarySection, SelectedIndex(mpPointEntitySelectorControl, 0),
                SelectedIndex(mpSecondElementEntitySelectorControl, 0)), mpConfigurationGuiForm);
        }
    }
}
