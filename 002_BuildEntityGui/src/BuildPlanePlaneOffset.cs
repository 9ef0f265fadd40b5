/*
 * Builds a plane parallel to a picked plane, either at a typed offset or through a picked point,
 * as chosen by the OffsetType fixed at construction. GoToNextState adds the point pick only in
 * Point mode, and Build chooses the kernel call from the same field. The text box handler rebuilds
 * the plane while the result is shown.
 */
using System.Resources;
using UtilitiesGui;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildPlanePlaneOffset
    {
        /// <summary>
        /// The plane is picked among the section's planes; the new plane is parallel to it, at the
        /// offset typed in the result step (OffsetType.Value) or through a point picked next
        /// (OffsetType.Point).
        /// </summary>
        public unsafe BuildPlanePlaneOffset(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, OffsetType pType)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mType = pType;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPlanePlaneOffset).Assembly);
            HookSelector(mpPlaneEntitySelectorControl, mpPlaneEntitySelectorControl_SelectionChanged, mpPlaneEntitySelectorControl_HighlightedChanged);
            HookSelector(mpPointEntitySelectorControl, mpPointEntitySelectorControl_SelectionChanged, mpPointEntitySelectorControl_HighlightedChanged);
            mpPlaneEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
            mpPointEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
            // The offset starts at zero, so a build before any typing uses offset 0.
            mpOffsetTextBox.Text = "0";
            mSelectionState = InternalSelectionState.Plane;
            SetCurrentState(ControlState.Initialization);
        }

        public unsafe override ControlState GoToNextState()
        {
            // In Value mode this branch never runs, so the first Next press from Selection goes
            // straight to NextState.
            if (mCurrentState == ControlState.Selection && mType == OffsetType.Point && mSelectionState == InternalSelectionState.Plane)
            {
                mSelectionState = InternalSelectionState.Point;
                SetCurrentState(ControlState.Selection);
                return mCurrentState;
            }
            return NextState(Build, mpConfigurationGuiForm);
        }

        private unsafe int Build()
        {
            // Point mode ignores the text box entirely.
            if (mType == OffsetType.Point)
            {
                return EntityKernel.BuildPlaneThroughPoint(mpPrimarySection, SelectedIndex(mpPlaneEntitySelectorControl, 0), SelectedIndex(mpPointEntitySelectorControl, 0));
            }
            double lOffset;
            // Text that does not parse leaves lOffset at 0, because TryParse sets its out value to
            // 0 on failure, so the build still goes ahead.
            double.TryParse(mpOffsetTextBox.Text, out lOffset);
            // The typed value is in the display length unit and is converted to millimetres for
            // the kernel call.
            return EntityKernel.BuildPlaneOffset(mpPrimarySection, SelectedIndex(mpPlaneEntitySelectorControl, 0), UnitsManager.LengthUnitToMillimeter(lOffset));
        }

        /// <summary>
        /// A new offset in the result step builds the plane again at that offset.
        /// </summary>
        private unsafe void mpOffsetTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // This runs only once a plane exists in the result step. The old plane is removed
            // before Build, so each edit replaces the plane instead of adding another: typing 5
            // and then 50 rebuilds twice and ends at 50.
            if (mCurrentState == ControlState.ParametersAndResult && mEntityCreated)
            {
                EntityKernel.RemoveCreated(mpPrimarySection);
                SetCreatedEntity(Build());
                InvalidateViewer();
            }
        }
    }
}
