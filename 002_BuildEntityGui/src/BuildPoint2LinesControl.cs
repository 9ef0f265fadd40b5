/*
 * Sets up one line selector for two lines and, on a next-state request, passes NextState a
 * delegate that builds a point from the two selected lines.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildPoint2LinesControl
    {
        /// <summary>
        /// The two lines are picked among the section's lines; leaving the selection builds the
        /// point halfway between their nearest points.
        /// </summary>
        public unsafe BuildPoint2LinesControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPoint2LinesControl).Assembly);
            HookSelector(mpFirstAxisEntitySelectorControl, mpFirstAxisEntitySelectorControl_SelectionChanged, mpFirstAxisEntitySelectorControl_HighlightedChanged);
            // A single selector takes both lines, with 2 passed as its count, and GoToNextState
            // reads its entries 0 and 1.
            mpFirstAxisEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Line), 2);
            SetCurrentState(ControlState.Initialization);
        }

        public unsafe override ControlState GoToNextState()
        {
            // The indices are read inside the lambda, so they reflect the selection at the moment
            // the delegate runs.
            return NextState(() => EntityKernel.BuildPoint2Lines(mpPrimarySection, SelectedIndex(mpFirstAxisEntitySelectorControl, 0),
                SelectedIndex(mpFirstAxisEntitySelectorControl, 1)), mpConfigurationGuiForm);
        }
    }
}
