/*
 * Builds a point from positioning features picked in the scan. The constructor sets up the feature
 * selector, then GoToNextState hands NextState a build step that fits a point to the selected
 * features.
 */
namespace BuildEntityGui;

using System.Resources;
using ConfigurationGui;

public partial class BuildPointFeaturesControl
{
	/// <summary>
	/// The feature is picked among the scan's positioning features; leaving the selection builds a
	/// point at its centre.
	/// </summary>
	public unsafe BuildPointFeaturesControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm)
		: base(ppPrimarySection)
	{
		InitializeComponent();
		mpConfigurationGuiForm = ppConfigurationGuiForm;
		mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", typeof(BuildPointFeaturesControl).Assembly);
		HookSelector(mpFeaturesEntitySelectorControl, mpFeaturesEntitySelectorControl_SelectionChanged, mpFeaturesEntitySelectorControl_HighlightedChanged);
		mpFeaturesEntitySelectorControl.InitializeFeatureList(mpConfigurationGuiForm, 1);
		SetCurrentState(ControlState.Initialization);
	}

	public unsafe override ControlState GoToNextState()
	{
		// The fit is passed as a lambda, so it runs only when NextState calls it, and it uses
		// whatever features are selected at that moment.
		return NextState(() => EntityKernel.BuildFit(mpPrimarySection, EntityType.Type.Point, EntityKernel.SelectedFeatures(mpPrimarySection), 0.0, null), mpConfigurationGuiForm);
	}
}
