/*
 * Runs a creation step whose Selection state has two sub-steps tracked in mInternalSelectionState:
 * first a line is picked in the step-1 group, then a plane in the step-2 group. SetCurrentState
 * enables only the group box of the active sub-step and disables both boxes in every other state.
 * CanGoNext needs exactly one item in the selector of the active sub-step. CanGoBack and
 * GoToPreviousState agree with each other: Back moves from Plane to Axis inside Selection, and
 * from ParametersAndResult it returns to the Plane sub-step after removing the created entity and
 * its sub-entities. Events from either selector update the Next button and request a viewer
 * redraw.
 */
namespace BuildEntityGui;

using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ConfigurationGui;
using Viewer3d;

public partial class BuildPointIntersectionPlaneLine : AddEntityMethodBase
{
	/// <summary>
	/// Sub-step inside the Selection state: Axis uses the line selector in step 1, Plane uses the
	/// plane selector in step 2.
	/// </summary>
	public enum InternalSelectionState
	{
		Axis,
		Plane
	}

	internal GroupBox mpStep1GroupBox;

	internal Label mpStep1Label;

	internal EntitySelectorControl mpLineEntitySelectorControl;

	internal GroupBox mpStep2GroupBox;

	internal Label mpStep2Label;

	internal EntitySelectorControl mpPlaneEntitySelectorControl;

	/// <summary>
	/// Has meaning only while mCurrentState is Selection. It must be set before SetCurrentState is
	/// called, because that method reads it to choose which group box to enable.
	/// </summary>
	internal InternalSelectionState mInternalSelectionState;

	private ConfigurationGuiForm mpConfigurationGuiForm;

	private ResourceManager mpResourceManager;

	private Container components;

	private void ReleaseResources()
	{
		components?.Dispose();
		mpLineEntitySelectorControl.SelectionChanged -= mpLineEntitySelectorControl_SelectionChanged;
		mpPlaneEntitySelectorControl.SelectionChanged -= mpPlaneEntitySelectorControl_SelectionChanged;
		mpLineEntitySelectorControl.HighlightedChanged -= mpLineEntitySelectorControl_HighlightedChanged;
		mpPlaneEntitySelectorControl.HighlightedChanged -= mpPlaneEntitySelectorControl_HighlightedChanged;
	}

	/// <summary>
	/// In Selection with the Plane sub-step, it moves back to Axis and reapplies Selection so the
	/// group boxes swap. In Selection with Axis, or any state other than these, nothing changes.
	/// </summary>
	public unsafe override AddEntityMethodBase.ControlState GoToPreviousState()
	{
		switch (mCurrentState)
		{
		case AddEntityMethodBase.ControlState.Selection:
			if (mInternalSelectionState == InternalSelectionState.Plane)
			{
				mInternalSelectionState = InternalSelectionState.Axis;
				SetCurrentState(AddEntityMethodBase.ControlState.Selection);
			}
			break;
		case AddEntityMethodBase.ControlState.ParametersAndResult:
			DeleteEntityAndUpdateViewer(mpPrimarySection);
			mEntityCreated = false;
			// Sub-entities are removed as well as the entity itself, and the selection is cleared
			// before the sub-step is set.
			RemoveSubEntitiesAndUpdateViewer(mpPrimarySection);
			mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
			// Lands on the Plane sub-step, not Axis, so Back from the result screen reopens the
			// plane step.
			mInternalSelectionState = InternalSelectionState.Plane;
			SetCurrentState(AddEntityMethodBase.ControlState.Selection);
			break;
		}
		return mCurrentState;
	}

	public override bool CanGoBack()
	{
		// True in exactly the cases where GoToPreviousState changes something:
		// ParametersAndResult, or Selection at the Plane sub-step.
		switch (mCurrentState)
		{
		case AddEntityMethodBase.ControlState.ParametersAndResult:
			return true;
		case AddEntityMethodBase.ControlState.Selection:
			if (mInternalSelectionState != InternalSelectionState.Axis)
			{
				return true;
			}
			return false;
		default:
			return false;
		}
	}

	public override bool CanGoNext()
	{
		if (mCurrentState == AddEntityMethodBase.ControlState.Selection)
		{
			// Only the selector of the active sub-step counts. For example, in Plane with one line
			// and no plane selected the result is false.
			switch (mInternalSelectionState)
			{
			case InternalSelectionState.Plane:
				return mpPlaneEntitySelectorControl.GetSelectedItem().Count == 1;
			case InternalSelectionState.Axis:
				return mpLineEntitySelectorControl.GetSelectedItem().Count == 1;
			}
		}
		// Outside Selection, the decision is left to the base class.
		return base.CanGoNext();
	}

	public unsafe override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
	{
		BuildPointIntersectionPlaneLineCommand result = new BuildPointIntersectionPlaneLineCommand(mpPrimarySection, this);
		return result;
	}

	protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
	{
		mCurrentState = pNewState;
		switch (pNewState)
		{
		case AddEntityMethodBase.ControlState.Initialization:
			mpStep1GroupBox.Enabled = false;
			mpStep2GroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Selection:
			// Exactly one of the two step group boxes is enabled, matching the sub-step.
			switch (mInternalSelectionState)
			{
			case InternalSelectionState.Axis:
				mpStep1GroupBox.Enabled = true;
				mpStep2GroupBox.Enabled = false;
				break;
			case InternalSelectionState.Plane:
				mpStep1GroupBox.Enabled = false;
				mpStep2GroupBox.Enabled = true;
				break;
			}
			break;
		case AddEntityMethodBase.ControlState.ParametersAndResult:
			mpStep1GroupBox.Enabled = false;
			mpStep2GroupBox.Enabled = false;
			break;
		case AddEntityMethodBase.ControlState.Finished:
			mpStep1GroupBox.Enabled = false;
			mpStep2GroupBox.Enabled = false;
			break;
		}
		base.SetCurrentState(pNewState);
	}

	protected override void InvalidateViewer()
	{
		raise_NeedViewerRefresh();
	}

	private void mpLineEntitySelectorControl_SelectionChanged()
	{
		// Recomputing CanGoNext here reads whichever sub-step is active, so a line-selection
		// change made during the Plane sub-step reflects the plane count.
		raise_EnableNextButton(CanGoNext(), true);
		InvalidateViewer();
	}

	private void mpPlaneEntitySelectorControl_SelectionChanged()
	{
		raise_EnableNextButton(CanGoNext(), true);
		InvalidateViewer();
	}

	private void mpLineEntitySelectorControl_HighlightedChanged()
	{
		InvalidateViewer();
	}

	private void mpPlaneEntitySelectorControl_HighlightedChanged()
	{
		InvalidateViewer();
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(BuildPointIntersectionPlaneLine));
		mpStep1GroupBox = new GroupBox();
		mpStep1Label = new Label();
		mpLineEntitySelectorControl = new EntitySelectorControl();
		mpStep2GroupBox = new GroupBox();
		mpStep2Label = new Label();
		mpPlaneEntitySelectorControl = new EntitySelectorControl();
		mpStep1GroupBox.SuspendLayout();
		mpStep2GroupBox.SuspendLayout();
		SuspendLayout();
		mpStep1GroupBox.AccessibleDescription = null;
		mpStep1GroupBox.AccessibleName = null;
		resources.ApplyResources(mpStep1GroupBox, "mpStep1GroupBox");
		mpStep1GroupBox.BackgroundImage = null;
		mpStep1GroupBox.Controls.Add(mpStep1Label);
		mpStep1GroupBox.Controls.Add(mpLineEntitySelectorControl);
		mpStep1GroupBox.Font = null;
		mpStep1GroupBox.Name = "mpStep1GroupBox";
		mpStep1GroupBox.TabStop = false;
		mpStep1Label.AccessibleDescription = null;
		mpStep1Label.AccessibleName = null;
		resources.ApplyResources(mpStep1Label, "mpStep1Label");
		mpStep1Label.Font = null;
		mpStep1Label.Name = "mpStep1Label";
		mpLineEntitySelectorControl.AccessibleDescription = null;
		mpLineEntitySelectorControl.AccessibleName = null;
		resources.ApplyResources(mpLineEntitySelectorControl, "mpLineEntitySelectorControl");
		mpLineEntitySelectorControl.BackgroundImage = null;
		mpLineEntitySelectorControl.Font = null;
		mpLineEntitySelectorControl.Name = "mpLineEntitySelectorControl";
		mpStep2GroupBox.AccessibleDescription = null;
		mpStep2GroupBox.AccessibleName = null;
		resources.ApplyResources(mpStep2GroupBox, "mpStep2GroupBox");
		mpStep2GroupBox.BackgroundImage = null;
		mpStep2GroupBox.Controls.Add(mpStep2Label);
		mpStep2GroupBox.Controls.Add(mpPlaneEntitySelectorControl);
		mpStep2GroupBox.Font = null;
		mpStep2GroupBox.Name = "mpStep2GroupBox";
		mpStep2GroupBox.TabStop = false;
		mpStep2Label.AccessibleDescription = null;
		mpStep2Label.AccessibleName = null;
		resources.ApplyResources(mpStep2Label, "mpStep2Label");
		mpStep2Label.Font = null;
		mpStep2Label.Name = "mpStep2Label";
		mpPlaneEntitySelectorControl.AccessibleDescription = null;
		mpPlaneEntitySelectorControl.AccessibleName = null;
		resources.ApplyResources(mpPlaneEntitySelectorControl, "mpPlaneEntitySelectorControl");
		mpPlaneEntitySelectorControl.BackgroundImage = null;
		mpPlaneEntitySelectorControl.Font = null;
		mpPlaneEntitySelectorControl.Name = "mpPlaneEntitySelectorControl";
		base.AccessibleDescription = null;
		base.AccessibleName = null;
		resources.ApplyResources(this, "$this");
		base.AutoScaleMode = AutoScaleMode.Font;
		base.BackgroundImage = null;
		base.Controls.Add(mpStep2GroupBox);
		base.Controls.Add(mpStep1GroupBox);
		base.Font = null;
		base.Name = "BuildPointIntersectionPlaneLine";
		base.Controls.SetChildIndex(mpStep1GroupBox, 0);
		base.Controls.SetChildIndex(mpStep2GroupBox, 0);
		mpStep1GroupBox.ResumeLayout(performLayout: false);
		mpStep2GroupBox.ResumeLayout(performLayout: false);
		ResumeLayout(performLayout: false);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// The finally block runs base.Dispose(true) even if detaching the handlers throws.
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
