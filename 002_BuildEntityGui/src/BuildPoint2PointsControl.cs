/*
 * Sets up one point selector for two points and, on a next-state request, gives NextState a
 * delegate that builds a point from the two selected points.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildPoint2PointsControl
    {
        /// <summary>
        /// The two points are picked among the section's points; leaving the selection builds the
        /// point halfway between them.
        /// </summary>
        public unsafe BuildPoint2PointsControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPoint2PointsControl).Assembly);
            HookSelector(mpFirstPointEntitySelectorControl, mpFirstPointEntitySelectorControl_SelectionChanged, mpFirstPointEntitySelectorControl_HighlightedChanged);
            // One selector, given 2, holds both points; the mask admits points only.
            mpFirstPointEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 2);
            SetCurrentState(ControlState.Initialization);
        }

        public unsafe override ControlState GoToNextState()
        {
            // Entries 0 and 1 of the same selector feed the kernel call, read only when the
            // delegate runs.
            return NextState(() => EntityKernel.BuildPoint2Points(mpPrimarySection, SelectedIndex(mpFirstPointEntitySelectorControl, 0),
                SelectedIndex(mpFirstPointEntitySelectorControl, 1)), mpConfigurationGuiForm);
        }
    }
}
