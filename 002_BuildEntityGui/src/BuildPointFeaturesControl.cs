/*
 * Runs one creation step in which the user selects scan features rather than list entities. The
 * count comes from the configuration form's selection manager, and Next is allowed only when
 * exactly one scan feature is selected. Two viewer commands come from this control: one for
 * positioning features, built with a null second argument, and one for building the entity. Going
 * back from ParametersAndResult deletes the entity, deselects the features and refreshes the
 * viewer's feature display before the control returns to Selection. Selector events drive the Next
 * button and viewer redraws, but selection changes count only during Selection.
 */
namespace BuildEntityGui;

using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ConfigurationGui;
using Viewer3d;

public partial class BuildPointFeaturesControl : AddEntityMethodBase
{
	internal GroupBox mpStep1GroupBox;

	internal Label mpStep1Label;

	internal EntitySelectorControl mpFeaturesEntitySelectorControl;

	private ConfigurationGuiForm mpConfigurationGuiForm;

	private ResourceManager mpResourceManager;

	private Container components;

	private void ReleaseResources()
	{
		components?.Dispose();
		mpFeaturesEntitySelectorControl.SelectionChanged -= mpFeaturesEntitySelectorControl_SelectionChanged;
		mpFeaturesEntitySelectorControl.HighlightedChanged -= mpFeaturesEntitySelectorControl_HighlightedChanged;
	}

	/// <summary>
	/// The order matters: the entity is deleted first, then feature selection is cleared and
	/// redrawn, and the state goes back to Selection last, which re-enables the step group box.
	/// </summary>
	public unsafe override AddEntityMethodBase.ControlState GoToPreviousState()
	{
		if (mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult)
		{
			DeleteEntityAndUpdateViewer(mpPrimarySection);
			mEntityCreated = false;
			DeselectFeatures(mpPrimarySection);
			UpdateViewerEntityFeatures(mpPrimarySection);
			SetCurrentState(AddEntityMethodBase.ControlState.Selection);
		}
		return mCurrentState;
	}

	public override bool CanGoNext()
	{
		if (mCurrentState != AddEntityMethodBase.ControlState.Selection)
		{
			return base.CanGoNext();
		}
		// The count is read from the shared features selection, not from the selector control's
		// item list. Zero or two selected features both give false.
		return mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetSelectedScanFeaturesCount() == 1;
	}

	public unsafe override Viewer3dCommandBase GetBuildEntityFeaturesViewer3dCommand()
	{
		// Only the primary section and this control are passed; the second argument is null.
		BuildEntityPositioningFeaturesCommand result = new BuildEntityPositioningFeaturesCommand(mpPrimarySection, null, this);
		return result;
	}

	public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
	{
		BuildPointFeaturesCommand result = new BuildPointFeaturesCommand(mpPrimarySection, this);
		return result;
	}

	protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
	{
		mCurrentState = pNewState;
		switch (pNewState)
		{
		case AddEntityMethodBase.ControlState.Initialization:
			mpStep1GroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Selection:
			mpStep1GroupBox.Enabled = true;
			break;
		case AddEntityMethodBase.ControlState.ParametersAndResult:
			mpStep1GroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Finished:
			mpStep1GroupBox.Enabled = false;
			break;
		}
		base.SetCurrentState(pNewState);
	}

	protected override void InvalidateViewer()
	{
		raise_NeedViewerRefresh();
	}

	private void mpFeaturesEntitySelectorControl_SelectionChanged()
	{
		// The guard means selection changes outside the Selection state neither toggle Next nor
		// request a redraw.
		if (mCurrentState == AddEntityMethodBase.ControlState.Selection)
		{
			raise_EnableNextButton(CanGoNext(), true);
			InvalidateViewer();
		}
	}

	private void mpFeaturesEntitySelectorControl_HighlightedChanged()
	{
		InvalidateViewer();
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(BuildPointFeaturesControl));
		mpStep1GroupBox = new GroupBox();
		mpStep1Label = new Label();
		mpFeaturesEntitySelectorControl = new EntitySelectorControl();
		mpStep1GroupBox.SuspendLayout();
		SuspendLayout();
		mpStep1GroupBox.Controls.Add(mpFeaturesEntitySelectorControl);
		mpStep1GroupBox.Controls.Add(mpStep1Label);
		resources.ApplyResources(mpStep1GroupBox, "mpStep1GroupBox");
		mpStep1GroupBox.Name = "mpStep1GroupBox";
		mpStep1GroupBox.TabStop = false;
		resources.ApplyResources(mpStep1Label, "mpStep1Label");
		mpStep1Label.Name = "mpStep1Label";
		resources.ApplyResources(mpFeaturesEntitySelectorControl, "mpFeaturesEntitySelectorControl");
		mpFeaturesEntitySelectorControl.Name = "mpFeaturesEntitySelectorControl";
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(mpStep1GroupBox);
		base.Name = "BuildPointFeaturesControl";
		base.Controls.SetChildIndex(mpStep1GroupBox, 0);
		mpStep1GroupBox.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// base.Dispose(true) sits in finally so it still runs if ReleaseResources throws.
			try
			{
				ReleaseResources();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}
}
