/*
 * Keeps one toolbar button in step with the configuration form. The constructor hides and disables
 * the button and attaches its image. After that, the overridden SetState, SetEnabled and
 * SetVisible methods work out the button's pushed look, enabled flag and visibility from form
 * queries each time they are called.
 */
using System;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class AiconButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public AiconButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			// The button starts hidden and disabled, so it stays inert until SetEnabled and
			// SetVisible first run.
			this.mpButton.Enabled = false;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpAicon32", this.mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			if (this.mpButton.VxScanButtonShowText != this.GetShowToolBarTextLabel())
				this.mpButton.VxScanButtonShowText = this.GetShowToolBarTextLabel();

			// Pushed mirrors whether the related form is visible, so the button reads as a toggle.
			this.mpButton.VxScanButtonPushed = this.GetConfigurationGuiForm().IsAiconFormVisible();
		}

		public override void SetEnabled()
		{
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

			// The non-short-circuit & still calls IsAiconSupported when the state check has
			// already failed.
			lbEnable = this.GetConfigurationGuiForm().IsAiconSupported() & lbEnable;

			// The property is written only on change, so repeated refreshes leave it untouched.
			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			bool lbVisible = this.GetConfigurationGuiForm().IsAiconSupported();
			lbVisible = lbVisible & (this.GetDisplayMode() != DisplayMode.Photogrammetry);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
