/*
 * Drives a one-step wizard page that builds a line from a plane intersection. The user picks
 * entities in a single selector, and Next is allowed only when exactly two are picked. A
 * BuildLinePlaneIntersectionCommand built over the primary section then does the construction in
 * the viewer. Every state change goes through SetCurrentState, which enables the selection group
 * only in the Selection state. Stepping back from ParametersAndResult deletes the created entity,
 * refreshes the section, clears the shared entity selection and returns to Selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using UtilitiesGui;
using ConfigurationGui;
using Viewer3d;

namespace BuildEntityGui
{
	public unsafe partial class BuildLinePlaneIntersectionControl : AddEntityMethodBase
	{
		internal GroupBox mpStep1GroupBox;
		internal Label mpStep1Label;
		internal EntitySelectorControl mpFirstPlaneEntitySelectorControl;
		/// <summary>
		/// Gives access to the shared selection manager; its entity selection is cleared when the
		/// user steps back.
		/// </summary>
		private ConfigurationGuiForm mpConfigurationGuiForm;
		private System.Resources.ResourceManager mpResourceManager;
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Disposes the component container if one exists and detaches both selector handlers.
		/// Removing a freshly built delegate works because C# delegates with the same target and
		/// method compare equal.
		/// </summary>
		private void ReleaseResources()
		{
			System.ComponentModel.Container container = this.components;
			if (container != null)
			{
				((IDisposable)container).Dispose();
			}
			this.mpFirstPlaneEntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpFirstPlaneEntitySelectorControl_SelectionChanged);
			this.mpFirstPlaneEntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpFirstPlaneEntitySelectorControl_HighlightedChanged);
		}
		
		/// <summary>
		/// Only ParametersAndResult has a step back; in any other state nothing changes and the
		/// current state is returned. The entity is removed before the section is refreshed, so the
		/// refresh no longer shows it.
		/// </summary>
		public override AddEntityMethodBase.ControlState GoToPreviousState()
		{
			if (this.mCurrentState == AddEntityMethodBase.ControlState.ParametersAndResult)
			{
				SectionFunctions.RemoveEntity((ScanSection*)this.mpPrimarySection);
				this.mEntityCreated = false;
				SectionFunctions.Refresh((ScanSection*)this.mpPrimarySection);
				this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
				this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
			}
			return this.mCurrentState;
		}
		
		public override bool CanGoNext()
		{
			if (this.mCurrentState != AddEntityMethodBase.ControlState.Selection)
			{
				return base.CanGoNext();
			}
			// Exactly two selected items are needed; a count of one or three keeps Next disabled.
			return this.mpFirstPlaneEntitySelectorControl.GetSelectedItem().Count == 2;
		}
		
		public override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
		{
			return new BuildLinePlaneIntersectionCommand((ScanSection*)this.mpPrimarySection, this);
		}
		
		/// <summary>
		/// The group box is enabled only while selecting, so the picked entities cannot be changed
		/// during Initialization, ParametersAndResult or Finished.
		/// </summary>
		protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
		{
			this.mCurrentState = pNewState;
			switch (pNewState)
			{
				case AddEntityMethodBase.ControlState.Initialization:
					this.mpStep1GroupBox.Enabled = false;
					break;
				case AddEntityMethodBase.ControlState.Selection:
					this.mpStep1GroupBox.Enabled = true;
					break;
				case AddEntityMethodBase.ControlState.ParametersAndResult:
					this.mpStep1GroupBox.Enabled = false;
					break;
				case AddEntityMethodBase.ControlState.Finished:
					this.mpStep1GroupBox.Enabled = false;
					break;
			}
			base.SetCurrentState(pNewState);
		}
		
		protected override void InvalidateViewer()
		{
			this.raise_NeedViewerRefresh();
		}
		
		/// <summary>
		/// Recomputes whether Next is available from the new selection count, then redraws the
		/// viewer so the picked entities show.
		/// </summary>
		private void mpFirstPlaneEntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}
		
		/// <summary>
		/// A highlight change only alters what the viewer draws, so Next is not re-evaluated.
		/// </summary>
		private void mpFirstPlaneEntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BuildLinePlaneIntersectionControl));
			this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpFirstPlaneEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep1Label = new System.Windows.Forms.Label();
			this.mpStep1GroupBox.SuspendLayout();
			this.SuspendLayout();
			this.mpStep1GroupBox.AccessibleDescription = null;
			this.mpStep1GroupBox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
			this.mpStep1GroupBox.BackgroundImage = null;
			this.mpStep1GroupBox.Controls.Add(this.mpFirstPlaneEntitySelectorControl);
			this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
			this.mpStep1GroupBox.Font = null;
			this.mpStep1GroupBox.Name = "mpStep1GroupBox";
			this.mpStep1GroupBox.TabStop = false;
			this.mpFirstPlaneEntitySelectorControl.AccessibleDescription = null;
			this.mpFirstPlaneEntitySelectorControl.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpFirstPlaneEntitySelectorControl, "mpFirstPlaneEntitySelectorControl");
			this.mpFirstPlaneEntitySelectorControl.BackgroundImage = null;
			this.mpFirstPlaneEntitySelectorControl.Font = null;
			this.mpFirstPlaneEntitySelectorControl.Name = "mpFirstPlaneEntitySelectorControl";
			this.mpStep1Label.AccessibleDescription = null;
			this.mpStep1Label.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep1Label, "mpStep1Label");
			this.mpStep1Label.Font = null;
			this.mpStep1Label.Name = "mpStep1Label";
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.mpStep1GroupBox);
			this.Font = null;
			this.Name = "BuildLinePlaneIntersectionControl";
			this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
			this.mpStep1GroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// ReleaseResources runs inside a try, so base disposal still happens if it throws. On the
		/// finalizer path only the base class is disposed.
		/// </summary>
		protected override void Dispose(bool pbDisposing)
		{
			if (pbDisposing)
			{
				try
				{
					this.ReleaseResources();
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
}
