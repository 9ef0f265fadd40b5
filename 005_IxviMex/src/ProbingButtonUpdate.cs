/*
 * Updates the probing toolbar button from the tracker manager and configuration form. SetState
 * toggles the pushed look and tooltip on whether probing has started. SetEnabled lets a started
 * probe stay clickable in any GUI state. SetVisible requires both probing capabilities and a
 * display mode other than Photogrammetry.
 */
using System;
using System.Text;

using UtilitiesGui;
using ProcessGui;
using ConfigurationGui;

namespace IxviMex
{
	class ProbingButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public ProbingButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			this.mpButton.Enabled = false;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpProbing32", this.GetImageManager());
		}

		public override void SetState()
		{
			if (this.mpButton.VxScanButtonShowText != this.GetShowToolBarTextLabel())
				this.mpButton.VxScanButtonShowText = this.GetShowToolBarTextLabel();

			// While probing runs the button shows pushed with the stop tooltip; otherwise it shows
			// released with the start tooltip.
			if (this.GetTrackerManagerGui().IsProbingStarted())
			{
				this.mpButton.VxScanButtonPushed = true;
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStopProbingButtonToolTip");
			}
			else
			{
				this.mpButton.VxScanButtonPushed = false;
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStartProbingButtonToolTip");
			}
		}

		public override void SetEnabled()
		{
			// The base condition holds when the GUI state is Stopped.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

			// Probing must be ready in addition to the Stopped state.
			lbEnable = this.GetTrackerManagerGui().IsProbingReady() & lbEnable;
			// The OR lets a started probe override everything else. For example, GUI state Running
			// with probing started gives true, so the running probe can still be stopped from the
			// button.
			lbEnable = this.GetTrackerManagerGui().IsProbingStarted() | lbEnable;

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			// Both entity creation by probing and probing itself must be supported, and the
			// display mode must not be Photogrammetry.
			bool lbVisible = this.GetConfigurationGuiForm().IsEntityCreationByProbingSupported();
			lbVisible = this.GetConfigurationGuiForm().IsProbingSupported() & lbVisible;
			lbVisible = lbVisible & (this.GetDisplayMode() != DisplayMode.Photogrammetry);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
