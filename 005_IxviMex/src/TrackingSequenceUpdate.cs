/*
 * Drives the three sequence toolbar buttons: add, copy and export. Each starts disabled and
 * visible, uses the toolbar's image manager for its icon, and syncs only its text-label setting in
 * SetState. All three require a stopped GUI and no entity being created. Copy and export
 * additionally need a scan whose acquired model is non-null.
 */
using System;

using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class AddSequenceButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public AddSequenceButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			// Starts disabled until SetEnabled computes otherwise.
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpAddSequence32", mpToolBar.mpImageManager);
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
			bool lpEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			// Adding a sequence is blocked while an entity is being created.
			lpEnabled = lpEnabled && !GetCreatingEntity();
			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}
	class CopySequenceButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public CopySequenceButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpCopySequence32", mpToolBar.mpImageManager);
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
				lpEnabled = lpEnabled && !GetCreatingEntity();
				// Because of the short-circuit, the acquired model is only read through the Scan
				// pointer once the GUI is stopped and no entity is being created.
				lpEnabled = lpEnabled && ((Scan*)GetConfigurationGuiForm().GetScan())->GetAcquiredModel() != null ? true : false;
			}

			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}
	class ExportSequenceButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public ExportSequenceButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
					, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = false;
			mpButton.Visible = true;
			mpButton.AttachButtonImage("mpExportSequence32", mpToolBar.mpImageManager);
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
				lpEnabled = lpEnabled && !GetCreatingEntity();
				// Export follows the copy button's rule: stopped GUI, no entity being created and
				// an acquired model on the scan.
				lpEnabled = lpEnabled && ((Scan*)GetConfigurationGuiForm().GetScan())->GetAcquiredModel() != null ? true : false;
			}

			if (mpButton.Enabled != lpEnabled)
			{
				mpButton.Enabled = lpEnabled;
			}
		}
	}
}
