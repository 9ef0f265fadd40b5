/*
 * Updates the scan toolbar button and owns the three scan-mode menu updaters for its drop-down.
 * The button is enabled in the Stopped or Running GUI states only when no interactive 3D edit is
 * active, the session is valid and scanning is supported. Where the form requires a tracker, the
 * tracker must also be ready unless a scan is already running. It is visible whenever scanning is
 * supported, except in the Photogrammetry display mode.
 */
using System;

using UtilitiesGui;
using ProcessGui;
using ConfigurationGui;

namespace IxviMex
{
	class ScanningButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public ScanningButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			this.mpButton.Enabled = false;
			// The button starts visible, unlike its siblings; SetVisible recomputes the flag on
			// each refresh.
			this.mpButton.Visible = true;
			this.mpButton.AttachButtonImage("mpScan32", this.GetImageManager());

			// The children update the surface, positioning-features and calibration-target menu
			// items of this button.
			this.AddChild(new ScanModeSurfaceMenuUpdate(ppVxScanForm, ppToolBar.mpScanModeSurfaceToolStripMenuItem));
			this.AddChild(new ScanModePositioningFeaturesMenuUpdate(ppVxScanForm, ppToolBar.mpScanModePositioningFeaturesToolStripMenuItem));
			this.AddChild(new ScanModeCalibrationTargetMenuUpdate(ppVxScanForm, ppToolBar.mpScanModeCalibrationTargetToolStripMenuItem));
		}

		public override void SetEnabled()
		{
			// Allowing Running keeps the button usable during a scan.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Running;

			// Any active volume move, clipping-plane move, texture-projection move, facets edition
			// mode or texture view disables the button.
			lbEnable = lbEnable & !this.GetSurfaceParameters().IsMovingVolume() &
				!this.GetSurfaceParameters().IsMovingClippingPlanes() &
				!this.IsMovingTextureProjectionPrimitive() &
				!this.IsFacetsEditionModeEnabled() &
				!this.IsViewTextureVisible();

			lbEnable = this.GetConfigurationGuiForm().IsSessionValid() & lbEnable;
			lbEnable = this.GetConfigurationGuiForm().IsScanSupported() & lbEnable;
			// When a tracker is required, a running form keeps the button enabled even if the
			// tracker is not ready. For example, tracker not ready and not running gives false; if
			// the form is running, the result stays true.
			if (this.GetConfigurationGuiForm().IsTrackerRequiredToScan())
				lbEnable = lbEnable & (this.GetTrackerManagerGui().IsTrackerReady() || this.GetConfigurationGuiForm().IsRunning());

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			bool lbVisible = this.GetConfigurationGuiForm().IsScanSupported();
			lbVisible = lbVisible & (this.GetDisplayMode() != DisplayMode.Photogrammetry);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
