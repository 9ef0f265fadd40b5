/*
 * Runs one step-by-step entity-creation control in which the user picks plane entities and can
 * move on once exactly three are chosen. Changes in the selector's selection or highlight raise
 * the Next-button and viewer-refresh events. SetCurrentState keeps the selection group box
 * editable only while the state is Selection. Going back from ParametersAndResult removes the
 * created entity and empties the entity selection before returning to Selection.
 */
namespace BuildEntityGui;

using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using ConfigurationGui;
using Viewer3d;

public partial class BuildPoint3PlanesControl : AddEntityMethodBase
{
	internal GroupBox mpSelectionStepGroupBox;

	internal Label mpSelectionStepLabel;

	internal EntitySelectorControl mpPlaneEntitySelectorControl;

	private ConfigurationGuiForm mpConfigurationGuiForm;

	private ResourceManager mpResourceManager;

	private Container components;

	private void ReleaseResources()
	{
		// Detaching both handlers stops the selector from calling back into this control once it
		// is disposed.
		components?.Dispose();
		mpPlaneEntitySelectorControl.SelectionChanged -= mpPlaneEntitySelectorControl_SelectionChanged;
		mpPlaneEntitySelectorControl.HighlightedChanged -= mpPlaneEntitySelectorControl_HighlightedChanged;
	}

	/// <summary>
	/// Acts only in ParametersAndResult; in any other state it returns the current state unchanged.
	/// </summary>
	public unsafe override AddEntityMethodBase.ControlState GoToPreviousState()
	{
		if (mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult)
		{
			DeleteEntityAndUpdateViewer(mpPrimarySection);
			mEntityCreated = false;
			mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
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
		// The count must be exactly 3: with 2 or 4 items selected, Next stays disabled.
		return mpPlaneEntitySelectorControl.GetSelectedItem().Count == 3;
	}

	public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
	{
		BuildPoint3PlanesCommand result = new BuildPoint3PlanesCommand(mpPrimarySection, this);
		return result;
	}

	protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
	{
		mCurrentState = pNewState;
		// Values outside these four cases leave the group box's Enabled flag as it was.
		switch (pNewState)
		{
		case AddEntityMethodBase.ControlState.Initialization:
			mpSelectionStepGroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Selection:
			mpSelectionStepGroupBox.Enabled = true;
			break;
		case AddEntityMethodBase.ControlState.ParametersAndResult:
			mpSelectionStepGroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Finished:
			mpSelectionStepGroupBox.Enabled = false;
			break;
		}
		base.SetCurrentState(pNewState);
	}

	protected override void InvalidateViewer()
	{
		raise_NeedViewerRefresh();
	}

	private void mpPlaneEntitySelectorControl_SelectionChanged()
	{
		// Re-evaluates CanGoNext on every selection change, so the Next button follows the live
		// count, for example turning on at the third plane and off again if one is removed.
		raise_EnableNextButton(CanGoNext(), true);
		InvalidateViewer();
	}

	private void mpPlaneEntitySelectorControl_HighlightedChanged()
	{
		InvalidateViewer();
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(BuildPoint3PlanesControl));
		mpSelectionStepGroupBox = new GroupBox();
		mpPlaneEntitySelectorControl = new EntitySelectorControl();
		mpSelectionStepLabel = new Label();
		mpSelectionStepGroupBox.SuspendLayout();
		SuspendLayout();
		mpSelectionStepGroupBox.Controls.Add(mpPlaneEntitySelectorControl);
		mpSelectionStepGroupBox.Controls.Add(mpSelectionStepLabel);
		resources.ApplyResources(mpSelectionStepGroupBox, "mpSelectionStepGroupBox");
		mpSelectionStepGroupBox.Name = "mpSelectionStepGroupBox";
		mpSelectionStepGroupBox.TabStop = false;
		resources.ApplyResources(mpPlaneEntitySelectorControl, "mpPlaneEntitySelectorControl");
		mpPlaneEntitySelectorControl.Name = "mpPlaneEntitySelectorControl";
		resources.ApplyResources(mpSelectionStepLabel, "mpSelectionStepLabel");
		mpSelectionStepLabel.Name = "mpSelectionStepLabel";
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.Controls.Add(mpSelectionStepGroupBox);
		base.Name = "BuildPoint3PlanesControl";
		base.Controls.SetChildIndex(mpSelectionStepGroupBox, 0);
		mpSelectionStepGroupBox.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The try/finally runs base.Dispose(true) even if releasing resources throws; the
			// finalizer path skips managed cleanup.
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
