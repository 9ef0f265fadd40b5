/*
 * Drives the same plane, line and point wizard as the fixed-origin control, but passes true
 * instead of false to EntityKernel.BuildReferencePLP. Each entity carries one nominal value along
 * its chosen axis, rather than the point carrying X, Y and Z. GoToNextState walks the inner state
 * from Plane to Line to Point inside Selection and records each axis as its step is left. When the
 * point step is left, it copies the three nominals into fields, so the build lambda reads those
 * fields and not the text boxes.
 */
using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    public unsafe partial class BuildReferencePLPProjectedOriginControl
    {
        /// <summary>
        /// The plane, the line and the point are picked in turn among the section's entities, each
        /// with the axis it defines and its nominal coordinate along that axis; leaving the
        /// selection builds the reference whose origin is projected from them.
        /// </summary>
        public BuildReferencePLPProjectedOriginControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildReferencePLPProjectedOriginControl).Assembly);
            mSelectedAxes = new int[] { -1, -1 };
            HookSelector(mpStep1EntitySelectorControl, mpStep1EntitySelectorControl_SelectionChanged, mpStep1EntitySelectorControl_HighlightedChanged);
            HookSelector(mpStep2EntitySelectorControl, mpStep2EntitySelectorControl_SelectionChanged, mpStep2EntitySelectorControl_HighlightedChanged);
            HookSelector(mpStep3EntitySelectorControl, mpStep3EntitySelectorControl_SelectionChanged, mpStep3EntitySelectorControl_HighlightedChanged);
            mpStep1EntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
            mpStep2EntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Line), 1);
            mpStep3EntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point), 1);
            // Only the plane step gets a default axis, +Z; the line step's axis is whatever its
            // radio buttons hold when that step is left.
            mpStep1ZAxisRadioButton.Checked = true;
            mpStep1TextBox.Text = "0";
            mpStep2TextBox.Text = "0";
            mpStep3TextBox.Text = "0";
            mInternalSelectionState = InternalSelectionState.Plane;
            SetCurrentState(ControlState.Initialization);
        }

        public override ControlState GoToNextState()
        {
            // The plane and line steps advance the inner state and stay in Selection; the point
            // step falls through.
            if (mCurrentState == ControlState.Selection && mInternalSelectionState != InternalSelectionState.Point)
            {
                if (mInternalSelectionState == InternalSelectionState.Plane)
                {
                    mSelectedAxes[0] = CheckedAxis(mpStep1XAxisRadioButton, mpStep1MinusXAxisRadioButton, mpStep1YAxisRadioButton,
                        mpStep1MinusYAxisRadioButton, mpStep1ZAxisRadioButton, mpStep1MinusZAxisRadioButton);
                    mInternalSelectionState = InternalSelectionState.Line;
                }
                else
                {
                    mSelectedAxes[1] = CheckedAxis(mpStep2XAxisRadioButton, mpStep2MinusXAxisRadioButton, mpStep2YAxisRadioButton,
                        mpStep2MinusYAxisRadioButton, mpStep2ZAxisRadioButton, mpStep2MinusZAxisRadioButton);
                    mInternalSelectionState = InternalSelectionState.Point;
                }
                SetCurrentState(ControlState.Selection);
                return mCurrentState;
            }
            // Nominals are captured only while leaving Selection; calls from later states reuse
            // the values read then, so later edits to the text boxes are not used.
            if (mCurrentState == ControlState.Selection)
            {
                mPlaneNominal = LengthOf(mpStep1TextBox);
                mLineNominal = LengthOf(mpStep2TextBox);
                mPointNominal = LengthOf(mpStep3TextBox);
            }
            // The array order is plane, line, point nominal, matching the three text boxes.
            return NextState(() => EntityKernel.BuildReferencePLP(mpPrimarySection, SelectedIndex(mpStep1EntitySelectorControl, 0), mSelectedAxes[0],
                SelectedIndex(mpStep2EntitySelectorControl, 0), mSelectedAxes[1], SelectedIndex(mpStep3EntitySelectorControl, 0), true,
                new double[] { mPlaneNominal, mLineNominal, mPointNominal }), mpConfigurationGuiForm);
        }

        /// <summary>
        /// Asks the kernel to remove what it created in the given section; this method only reads
        /// the ref parameter.
        /// </summary>
        private void DeleteBuiltReferencePLPProjectedOrigin(ref void* prPrimarySection)
        {
            EntityKernel.RemoveCreated(prPrimarySection);
        }
    }
}
