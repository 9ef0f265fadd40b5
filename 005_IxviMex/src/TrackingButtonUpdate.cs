/*
 * Updates the tracking toolbar button. Its tooltip and pushed look follow whether tracking has
 * started. It is enabled in the Stopped or Tracking GUI states when tracking is supported and the
 * tracker is ready. It is visible when tracking is supported and the scan is valid, except in the
 * Photogrammetry display mode.
 */
using System;
using System.Text;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class TrackingButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public TrackingButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			this.mpButton.Enabled = false;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpTracking32", this.mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			// Started tracking selects the stop tooltip; otherwise the start tooltip is used.
			if (this.GetTrackerManagerGui().IsTrackingStarted())
			{
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStopTrackingButtonToolTip");
				this.mpButton.VxScanButtonPushed = true;
			}
			else
			{
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStartTrackingButtonToolTip");
				this.mpButton.VxScanButtonPushed = false;
			}
			// Pushed is assigned again from a fresh IsTrackingStarted call, so this last write is
			// the value the button keeps.
			this.mpButton.VxScanButtonPushed = this.GetTrackerManagerGui().IsTrackingStarted();
		}

		public override void SetEnabled()
		{
			// Allowing the Tracking state keeps the button usable while tracking runs, matching
			// the stop tooltip.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Tracking;

			lbEnable = this.GetConfigurationGuiForm().IsTrackingSupported() & lbEnable;
			// A tracker that is not ready disables the button. For example, state Tracking with
			// tracking supported but the tracker not ready gives false.
			lbEnable = this.GetTrackerManagerGui().IsTrackerReady() & lbEnable;

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			// Tracking support and a valid scan are both needed, and the button hides in the
			// Photogrammetry display mode.
			bool lbVisible = this.GetConfigurationGuiForm().IsTrackingSupported();
			lbVisible = this.GetConfigurationGuiForm().IsScanValid() & lbVisible;
			lbVisible = lbVisible & (this.GetDisplayMode() != DisplayMode.Photogrammetry);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
