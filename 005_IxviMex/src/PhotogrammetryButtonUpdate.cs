/*
 * Updates the photogrammetry toolbar button. The button's pushed look and tooltip follow whether
 * photogrammetry has started. It is enabled in the Stopped or Photogrammetry GUI states when
 * photogrammetry is supported and no acquisition is running. It is visible whenever photogrammetry
 * is supported, except in the Photogrammetry display mode.
 */
using System;
using System.Text;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class PhotogrammetryButtonUpdate : ControlUpdateBase
	{
		private VxScanToolBar mpToolBar;
		private VxScanToolBarButton mpButton;
		private ValueType mpPanelWidth;
		private ValueType mpPanelHeight;

		public PhotogrammetryButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight) :
			base(ppVxScanForm)
		{
			this.mpToolBar = ppToolBar;
			this.mpButton = ppButton;
			this.mpPanelWidth = ppPanelWidth;
			this.mpPanelHeight = ppPanelHeight;
			this.mpButton.Enabled = false;
			this.mpButton.Visible = false;

			this.mpButton.AttachButtonImage("mpAicon32", this.mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			if (this.mpButton.VxScanButtonShowText != this.GetShowToolBarTextLabel())
				this.mpButton.VxScanButtonShowText = this.GetShowToolBarTextLabel();

			// Started photogrammetry shows the button pushed with the stop tooltip; otherwise it
			// shows released with the start tooltip.
			if (this.GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
			{
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStopPhotogrammetryButtonToolTip");
				this.mpButton.VxScanButtonPushed = true;
			}
			else
			{
				this.mpButton.VxScanButtonToolTip = this.GetResourceManager().GetString("VxScanToolBarStartPhotogrammetryButtonToolTip");
				this.mpButton.VxScanButtonPushed = false;
			}
		}

		public override void SetEnabled()
		{
			// Allowing the Photogrammetry state keeps the button usable while the process runs, so
			// it can act as the stop control.
			bool lbEnable = this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				this.GetGuiState() == ConfigurationGuiForm.GuiState.Photogrammetry;

			lbEnable = this.GetConfigurationGuiForm().IsPhotogrammetrySupported() & lbEnable;
			// A running acquisition disables the button even in the Photogrammetry state. For
			// example, state Photogrammetry with acquisition started gives false.
			lbEnable = lbEnable & !this.GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted();

			if (this.mpButton.Enabled != lbEnable)
				this.mpButton.Enabled = lbEnable;
		}

		public override void SetVisible()
		{
			bool lbVisible = this.GetConfigurationGuiForm().IsPhotogrammetrySupported();
			// The button hides in the Photogrammetry display mode even when photogrammetry is
			// supported.
			lbVisible = lbVisible & (this.GetDisplayMode() != DisplayMode.Photogrammetry);

			if (this.mpButton.Visible != lbVisible)
				this.mpButton.Visible = lbVisible;
		}
	}
}
