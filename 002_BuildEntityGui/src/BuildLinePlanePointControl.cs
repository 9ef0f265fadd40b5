/*
 * Drives a two-step wizard page that builds a line from a plane and a point. The user first picks
 * one plane, then one point, each in its own group box, and a BuildLinePlanePointCommand over the
 * primary section builds the entity. The outer ControlState and the inner mInternalSelectionState
 * together decide which box is enabled, what Next requires and whether Back is offered.
 * GoToPreviousState walks back from the result to the point step, then from the point step to the
 * plane step. The first of these moves also deletes the created entity and clears the shared
 * selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using UtilitiesGui;
using ConfigurationGui;
using Viewer3d;

namespace BuildEntityGui
{
	public unsafe partial class BuildLinePlanePointControl : AddEntityMethodBase
	{
		/// <summary>
		/// Sub-step inside the Selection state. Plane has the value 0, so a newly created control
		/// starts on the plane step because the field defaults to zero.
		/// </summary>
		public enum InternalSelectionState
		{
			Point = 1,
			Plane = 0
		}
		
		internal GroupBox mpStep1GroupBox;
		internal Label mpStep1Label;
		internal EntitySelectorControl mpPlaneEntitySelectorControl;
		internal GroupBox mpStep2GroupBox;
		internal Label mpStep2Label;
		internal EntitySelectorControl mpPointEntitySelectorControl;
		/// <summary>
		/// Read by SetCurrentState, CanGoNext, CanGoBack and GoToPreviousState, and only consulted
		/// while mCurrentState is Selection.
		/// </summary>
		internal BuildLinePlanePointControl.InternalSelectionState mInternalSelectionState;
		/// <summary>
		/// Gives access to the shared selection manager; its entity selection is cleared when
		/// stepping back from the result.
		/// </summary>
		private ConfigurationGuiForm mpConfigurationGuiForm;
		private System.Resources.ResourceManager mpResourceManager;
		private System.ComponentModel.Container components;
		
		/// <summary>
		/// Disposes the component container if present and detaches all four selector handlers;
		/// delegates with the same target and method compare equal, so the fresh delegates remove
		/// the attached ones.
		/// </summary>
		private void ReleaseResources()
		{
			System.ComponentModel.Container container = this.components;
			if (container != null)
			{
				((IDisposable)container).Dispose();
			}
			this.mpPlaneEntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpPlaneEntitySelectorControl_SelectionChanged);
			this.mpPointEntitySelectorControl.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(this.mpPointEntitySelectorControl_SelectionChanged);
			this.mpPlaneEntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpPlaneEntitySelectorControl_HighlightedChanged);
			this.mpPointEntitySelectorControl.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(this.mpPointEntitySelectorControl_HighlightedChanged);
		}
		
		/// <summary>
		/// From ParametersAndResult, the created entity is removed, the section is refreshed and
		/// the selection cleared, and the wizard lands on the point step, the last step before the
		/// result. From Selection on the point step, it moves to the plane step. On the plane step,
		/// or in Initialization or Finished, nothing changes and the current state is returned.
		/// </summary>
		public override AddEntityMethodBase.ControlState GoToPreviousState()
		{
			AddEntityMethodBase.ControlState controlState = this.mCurrentState;
			if (controlState != AddEntityMethodBase.ControlState.Selection)
			{
				if (controlState == AddEntityMethodBase.ControlState.ParametersAndResult)
				{
					SectionFunctions.RemoveEntity((ScanSection*)this.mpPrimarySection);
					this.mEntityCreated = false;
					SectionFunctions.Refresh((ScanSection*)this.mpPrimarySection);
					this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().ClearEntitiesSelection();
					this.mInternalSelectionState = BuildLinePlanePointControl.InternalSelectionState.Point;
					this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
				}
			}
			else if (this.mInternalSelectionState == BuildLinePlanePointControl.InternalSelectionState.Point)
			{
				this.mInternalSelectionState = BuildLinePlanePointControl.InternalSelectionState.Plane;
				this.SetCurrentState(AddEntityMethodBase.ControlState.Selection);
			}
			return this.mCurrentState;
		}
		
		/// <summary>
		/// Back is offered in ParametersAndResult and on the point step of Selection. The plane
		/// step is the first step, and Initialization and Finished also yield false.
		/// </summary>
		public override bool CanGoBack()
		{
			AddEntityMethodBase.ControlState controlState = this.mCurrentState;
			bool result;
			if (controlState != AddEntityMethodBase.ControlState.ParametersAndResult)
			{
				if (controlState != AddEntityMethodBase.ControlState.Selection || this.mInternalSelectionState == BuildLinePlanePointControl.InternalSelectionState.Plane)
				{
					result = false;
					return result;
				}
				result = true;
				return result;
			}
			result = true;
			return result;
		}
		
		/// <summary>
		/// Each step needs exactly one item in its own selector; for example, on the point step the
		/// count in the plane selector is ignored. Outside Selection the base class decides.
		/// </summary>
		public override bool CanGoNext()
		{
			if (this.mCurrentState == AddEntityMethodBase.ControlState.Selection)
			{
				switch (this.mInternalSelectionState)
				{
					case BuildLinePlanePointControl.InternalSelectionState.Plane:
						return this.mpPlaneEntitySelectorControl.GetSelectedItem().Count == 1;
					case BuildLinePlanePointControl.InternalSelectionState.Point:
						return this.mpPointEntitySelectorControl.GetSelectedItem().Count == 1;
				}
			}
			return base.CanGoNext();
		}
		
		public override Viewer3dCommandBase GetBuildEntityViewer3dCommand()
		{
			return new BuildLinePlanePointCommand((ScanSection*)this.mpPrimarySection, this);
		}
		
		/// <summary>
		/// Within Selection the sub-step picks which of the two boxes is enabled, so only the
		/// active step's selector accepts input; every other state disables both boxes.
		/// </summary>
		protected override void SetCurrentState(AddEntityMethodBase.ControlState pNewState)
		{
			this.mCurrentState = pNewState;
			switch (pNewState)
			{
				case AddEntityMethodBase.ControlState.Initialization:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					break;
				case AddEntityMethodBase.ControlState.Selection:
				{
					BuildLinePlanePointControl.InternalSelectionState internalSelectionState = this.mInternalSelectionState;
					if (internalSelectionState != BuildLinePlanePointControl.InternalSelectionState.Plane)
					{
						if (internalSelectionState == BuildLinePlanePointControl.InternalSelectionState.Point)
						{
							this.mpStep1GroupBox.Enabled = false;
							this.mpStep2GroupBox.Enabled = true;
						}
					}
					else
					{
						this.mpStep1GroupBox.Enabled = true;
						this.mpStep2GroupBox.Enabled = false;
					}
					break;
				}
				case AddEntityMethodBase.ControlState.ParametersAndResult:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					break;
				case AddEntityMethodBase.ControlState.Finished:
					this.mpStep1GroupBox.Enabled = false;
					this.mpStep2GroupBox.Enabled = false;
					break;
			}
			base.SetCurrentState(pNewState);
		}
		
		protected override void InvalidateViewer()
		{
			this.raise_NeedViewerRefresh();
		}
		
		/// <summary>
		/// CanGoNext checks only the active sub-step, so a change in the other step's selector
		/// still re-evaluates Next against the active one.
		/// </summary>
		private void mpPlaneEntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}
		
		private void mpPointEntitySelectorControl_SelectionChanged()
		{
			this.raise_EnableNextButton(this.CanGoNext(), true);
			this.InvalidateViewer();
		}
		
		/// <summary>
		/// Highlight changes only alter what the viewer draws, so Next is not re-evaluated.
		/// </summary>
		private void mpPlaneEntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}
		
		private void mpPointEntitySelectorControl_HighlightedChanged()
		{
			this.InvalidateViewer();
		}
		
		/// <summary>
		/// Builds both group boxes from localized resources. Each SetChildIndex(..., 0) moves its
		/// box to the front of the collection, so the later call wins: step 2 ends at index 0 and
		/// step 1 at index 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(BuildLinePlanePointControl));
			this.mpStep2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpStep2Label = new System.Windows.Forms.Label();
			this.mpPointEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpStep1Label = new System.Windows.Forms.Label();
			this.mpPlaneEntitySelectorControl = new ConfigurationGui.EntitySelectorControl();
			this.mpStep2GroupBox.SuspendLayout();
			this.mpStep1GroupBox.SuspendLayout();
			this.SuspendLayout();
			this.mpStep2GroupBox.AccessibleDescription = null;
			this.mpStep2GroupBox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep2GroupBox, "mpStep2GroupBox");
			this.mpStep2GroupBox.BackgroundImage = null;
			this.mpStep2GroupBox.Controls.Add(this.mpStep2Label);
			this.mpStep2GroupBox.Controls.Add(this.mpPointEntitySelectorControl);
			this.mpStep2GroupBox.Font = null;
			this.mpStep2GroupBox.Name = "mpStep2GroupBox";
			this.mpStep2GroupBox.TabStop = false;
			this.mpStep2Label.AccessibleDescription = null;
			this.mpStep2Label.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep2Label, "mpStep2Label");
			this.mpStep2Label.Font = null;
			this.mpStep2Label.Name = "mpStep2Label";
			this.mpPointEntitySelectorControl.AccessibleDescription = null;
			this.mpPointEntitySelectorControl.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpPointEntitySelectorControl, "mpPointEntitySelectorControl");
			this.mpPointEntitySelectorControl.BackgroundImage = null;
			this.mpPointEntitySelectorControl.Font = null;
			this.mpPointEntitySelectorControl.Name = "mpPointEntitySelectorControl";
			this.mpStep1GroupBox.AccessibleDescription = null;
			this.mpStep1GroupBox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep1GroupBox, "mpStep1GroupBox");
			this.mpStep1GroupBox.BackgroundImage = null;
			this.mpStep1GroupBox.Controls.Add(this.mpStep1Label);
			this.mpStep1GroupBox.Controls.Add(this.mpPlaneEntitySelectorControl);
			this.mpStep1GroupBox.Font = null;
			this.mpStep1GroupBox.Name = "mpStep1GroupBox";
			this.mpStep1GroupBox.TabStop = false;
			this.mpStep1Label.AccessibleDescription = null;
			this.mpStep1Label.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpStep1Label, "mpStep1Label");
			this.mpStep1Label.Font = null;
			this.mpStep1Label.Name = "mpStep1Label";
			this.mpPlaneEntitySelectorControl.AccessibleDescription = null;
			this.mpPlaneEntitySelectorControl.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpPlaneEntitySelectorControl, "mpPlaneEntitySelectorControl");
			this.mpPlaneEntitySelectorControl.BackgroundImage = null;
			this.mpPlaneEntitySelectorControl.Font = null;
			this.mpPlaneEntitySelectorControl.Name = "mpPlaneEntitySelectorControl";
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.mpStep2GroupBox);
			this.Controls.Add(this.mpStep1GroupBox);
			this.Font = null;
			this.Name = "BuildLinePlanePointControl";
			this.Controls.SetChildIndex(this.mpStep1GroupBox, 0);
			this.Controls.SetChildIndex(this.mpStep2GroupBox, 0);
			this.mpStep2GroupBox.ResumeLayout(false);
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
