/*
 * Drives the feature-detection toolbar button from tracker and form state. SetState shows the
 * button pushed, with a stop tooltip, while rigid-body creation runs; otherwise it shows released
 * with a start tooltip. SetEnabled and SetVisible combine GUI state, scan, tracker, display type
 * and display mode checks. Each property is written only when its value changes.
 */
using System;
using System.Text;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class DetectFeaturesButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public DetectFeaturesButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			this.mpButton.Enabled = false;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpProbeFeatures32", this.GetImageManager());
		}

		public override void SetState()
		{
			if (this.mpButton.VxScanButtonShowText != this.GetShowToolBarTextLabel())
				this.mpButton.VxScanButtonShowText = this.GetShowToolBarTextLabel();

			// Tooltip text comes from the resource manager by key, so the pushed flag and the
			// tooltip switch together on the same query.
			if (this.GetTrackerManagerGui().IsRigidBodyCreationStarted())
			{
				this.mpButton.VxScanButtonPushed = true;
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarDetectFeaturesButtonStopToolTip");
			}
			else
			{
				this.mpButton.VxScanButtonPushed = false;
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarDetectFeaturesButtonStartToolTip");
			}
		}

		public override void SetEnabled()
		{
			// Allowing RigidBodyCreation keeps the pushed button clickable while creation runs,
			// which matches the stop tooltip set in SetState.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
							this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
							this.GetGuiState() == ConfigurationGuiForm.GuiState.RigidBodyCreation;

			// Each further check is ANDed in: valid scan, no entity being created, tracker ready.
			// For example, state Stopped with a valid scan but GetCreatingEntity true gives false.
			lbEnable = this.GetConfigurationGuiForm().IsScanValid() & lbEnable;
			lbEnable = !this.GetCreatingEntity() & lbEnable;
			lbEnable = this.GetTrackerManagerGui().IsTrackerReady() & lbEnable;

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			// Visibility needs all three groups to hold. For example, display type Features with
			// tracking supported but display mode Simple leaves the button hidden.
			bool lbVisible = this.GetDisplayType() == DisplayType.Features ||
				this.GetDisplayType() == DisplayType.Feature;
			lbVisible = lbVisible & (this.GetConfigurationGuiForm().IsProbingSupported() |
				this.GetConfigurationGuiForm().IsTrackingSupported());
			lbVisible = lbVisible & (this.GetDisplayMode() == DisplayMode.Full ||
				this.GetDisplayMode() == DisplayMode.EditFeatures ||
				this.GetDisplayMode() == DisplayMode.EditFeaturesWithParameters);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
