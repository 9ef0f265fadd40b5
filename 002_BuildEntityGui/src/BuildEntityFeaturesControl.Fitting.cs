using System.Resources;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildEntityFeaturesControl
    {
        /// <summary>
        /// The positioning features are picked in the scan; leaving the selection fits the plane
        /// or the line (pType) nearest them.
        /// </summary>
        public unsafe BuildEntityFeaturesControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, BuildEntityType pType)
            : base(ppPrimarySection)
        {
            InitializeComponent();
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mType = pType;
            mPositioningFeaturesThickness = 0.0;
            mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildEntityFeaturesControl).Assembly);
            HookSelector(mpFeaturesEntitySelectorControl, mpFeaturesEntitySelectorControl_SelectionChanged, mpFeaturesEntitySelectorControl_HighlightedChanged);
            mpFeaturesEntitySelectorControl.InitializeFeatureList(mpConfigurationGuiForm);
            FillFittingMethods(mpFittingMethodComboBox, false);
            SetCurrentState(ControlState.Initialization);
        }

        /// <summary>
        /// Fits the entity to the features selected; a rebuild replaces the one fitted before.
        /// </summary>
        private unsafe void Apply(bool pRebuild)
        {
            if (pRebuild)
            {
                BuildEntityUtilities.RemoveBuildEntityFeaturesFromPrimarySection(mpPrimarySection);
            }
            SetCreatedEntity(EntityKernel.BuildFit(mpPrimarySection, mType == BuildEntityType.Plane ? EntityType.Type.Plane : EntityType.Type.Line,
                EntityKernel.SelectedFeatures(mpPrimarySection), MaximumDistance(mpMaximumDistanceCheckBox, mpMaximumDistanceTextBox), null));
            if (pRebuild)
            {
                SetHeight();
                InvalidateViewer();
                ShowMessages();
            }
        }
    }
}
