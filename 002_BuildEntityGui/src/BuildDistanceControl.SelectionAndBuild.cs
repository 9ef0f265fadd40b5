/*
 * Builds a distance between a picked point and a second picked point, line or plane. The Selection
 * state is walked in two passes: the first Next only moves from the point selector to the second
 * selector. The second Next hands both picked indexes to EntityKernel.BuildDistance through the
 * shared NextState.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    partial class BuildDistanceControl
    {
        /// <summary>
        /// The point, then the point, line or plane (pType) to measure to, are picked among the
        /// section's entities; leaving the selection builds the distance between them.
        /// </summary>
        public unsafe BuildDistanceControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, SecondElementType pType)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mType = pType;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildDistanceControl).Assembly);
            HookSelector(mpStep1EntitySelectorControl, mpStep1EntitySelectorControl_SelectionChanged, mpStep1EntitySelectorControl_HighlightedChanged);
            HookSelector(mpStep2EntitySelectorControl, mpStep2EntitySelectorControl_SelectionChanged, mpStep2EntitySelectorControl_HighlightedChanged);
            mpStep1EntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
            // Point selects points, Axis selects lines, and any other type selects planes; each
            // selector takes one entity.
            mpStep2EntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(mType == SecondElementType.Point ? EntityType.Type.Point
                : mType == SecondElementType.Axis ? EntityType.Type.Line : EntityType.Type.Plane), 1);
            mInternalSelectionState = InternalSelectionState.Point;
            SetCurrentState(AddEntityMethodBase.ControlState.Initialization);
        }

        public override unsafe AddEntityMethodBase.ControlState GoToNextState()
        {
            // The first Next while in Selection only switches to picking the second element and
            // stays in Selection.
            if (mCurrentState == AddEntityMethodBase.ControlState.Selection && mInternalSelectionState == InternalSelectionState.Point)
            {
                mInternalSelectionState = InternalSelectionState.SecondElement;
                SetCurrentState(AddEntityMethodBase.ControlState.Selection);
                return mCurrentState;
            }
            // The lambda's assignment both stores the built index and returns it to NextState.
            return NextState(() => mLastCreatedEntityId = EntityKernel.BuildDistance(mpPrimarySection, SelectedIndex(mpStep1EntitySelectorControl, 0),
                SelectedIndex(mpStep2EntitySelectorControl, 0)), mpConfigurationGuiForm);
        }

        // Index of the distance built last, removed when going back.
        private int mLastCreatedEntityId;
    }
}
