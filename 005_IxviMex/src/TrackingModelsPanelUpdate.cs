/*
 * Builds the tracking-models section of the scan toolbar: one panel updater and three button
 * updaters for detect, open and save. The panel is shown when tracking is supported, the scan is
 * valid and the display type is one of the three tracking-model types. The buttons start disabled
 * and visible and take their images from the toolbar's image manager. None of the button updaters
 * overrides SetVisible. Each SetEnabled applies its own rule: open needs a stopped GUI. Detect
 * also allows the tracking state but needs a ready tracker and no entity being created. Save needs
 * a scan with an acquired model.
 */
using System;
using System.Windows.Forms;

using ConfigurationGui;
using ProcessGui;
using System.Drawing;

namespace IxviMex
{
	class OpenModelButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public OpenModelButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, 
			VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			// Starts disabled; visibility is set here once because this class has no SetVisible
			// override.
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpOpenModel32", mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
			{
				mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
			}
		}

		public override void SetEnabled()
		{
			// Open-model depends only on the GUI being stopped.
			bool lpEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}

	class DetectModelButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public DetectModelButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpDetectModel32", mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
			{
				mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
			}
			// Assigned on every pass without a prior comparison; the button stays pressed while
			// rigid-body creation is in progress.
			mpButton.VxScanButtonPushed = GetTrackerManagerGui().IsRigidBodyCreationStarted();
		}

		public override void SetEnabled()
		{
			bool lpEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			// Unlike the other buttons, detection may also start while the GUI is tracking.
			lpEnabled |= GetGuiState() == ConfigurationGuiForm.GuiState.Tracking;
			// Example: in the Tracking state with a ready tracker and no entity being created, the
			// button is enabled; the same state during entity creation disables it.
			lpEnabled = GetTrackerManagerGui().IsTrackerReady() && lpEnabled && !GetCreatingEntity();
			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}

	class SaveModelButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public SaveModelButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpSaveModel32", mpToolBar.mpImageManager);
		}

		public override void SetState()
		{
			if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
			{
				mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
			}
		}

		public override unsafe void SetEnabled()
		{
			// Defaults to false so that a null scan leaves the button disabled.
			bool lpEnabled = false;
			if (GetConfigurationGuiForm().GetScan() != null)
			{
				lpEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
					GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
				// The scan is read through a Scan pointer. Its acquired model is only queried when
				// the GUI is stopped, and the button is enabled only if that model is non-null.
				lpEnabled = lpEnabled && ((Scan*)GetConfigurationGuiForm().GetScan())->GetAcquiredModel() != null ? true : false;
			}

			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}

	class TrackingModelsPanelUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		Panel mpPanel;
		ValueType mpToolBarWidth;
		ValueType mpToolBarHeight;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public TrackingModelsPanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar,
			Panel ppPanel, ValueType ppToolBarWidth, ValueType ppToolBarHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpPanel = ppPanel;
			mpToolBarWidth = ppToolBarWidth;
			mpToolBarHeight = ppToolBarHeight;
			// Panel visual parameters.
			mpPanel.Visible = false;
			mpPanel.Enabled = true;
			Point lpLocation = new Point(0, 4);
			mpPanel.Location = lpLocation;


			// Embedded buttons.
			ValueType lpPanelWidth;
			ValueType lpPanelHeight;
			lpPanelWidth = 0;
			lpPanelHeight = 0;
			mpPanelWidth = lpPanelWidth;
			mpPanelHeight = lpPanelHeight;

			// Three children are registered: detect, open and save, each bound to its own toolbar
			// button.
			AddChild(new DetectModelButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpDetectModelButton, lpPanelWidth, lpPanelHeight));
			AddChild(new OpenModelButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpOpenModelButton, mpPanelWidth, mpPanelHeight));
			AddChild(new SaveModelButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSaveModelButton, mpPanelWidth, mpPanelHeight));
		}

		public override void SetVisible()
		{
			// Any of the three tracking-model display types qualifies.
			bool lpVisible = GetDisplayType() == DisplayType.TrackingModels
				|| GetDisplayType() == DisplayType.TrackingModel
				|| GetDisplayType() == DisplayType.TrackingModelFeature;
			// Tracking support and a valid scan are both required on top of the display type.
			lpVisible = GetConfigurationGuiForm().IsTrackingSupported() && GetConfigurationGuiForm().IsScanValid() && lpVisible;
			if (mpPanel.Visible != lpVisible)
			{
				mpPanel.Visible = lpVisible;
			}
		}
	}
}
