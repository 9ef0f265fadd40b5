/*
 * Keeps the save-texture toolbar button in step with the form's state each time its update methods
 * run. SetVisible shows the button only when texture is supported and no facet editing or
 * protecting mode is active. SetEnabled allows it only when the GUI is stopped, the surface is
 * valid and no texture projection primitive is being moved. Protect-facets mode overrides that and
 * forces the button off. Each method reads the button's current value first and writes only when
 * it differs.
 */
using System;

using ConfigurationGui;
using ProcessGui;

namespace IxviMex
{
	class SaveTextureButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public SaveTextureButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			// The button starts disabled and stays so until SetEnabled computes otherwise.
			mpButton.Enabled = false;
			mpButton.AttachButtonImage("mpSaveTexture32", GetImageManager());
		}

		public override void SetVisible()
		{
			// Hidden while facet edition mode is on or the display mode is any of the four facet
			// edit or protect modes; then also hidden when texture is unsupported.
			bool lpVisible = !IsFacetsEditionModeEnabled()
									&& GetDisplayMode() != DisplayMode.EditFacets
									&& GetDisplayMode() != DisplayMode.EditFacetsWithParameters
									&& GetDisplayMode() != DisplayMode.ProtectFacets
									&& GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters;
			lpVisible = GetConfigurationGuiForm().IsTextureSupported() && lpVisible;
			// Comparing first means the property setter only runs when the value actually changes.
			if (mpButton.Visible != lpVisible)
			{
				mpButton.Visible = lpVisible;
			}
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
			lpEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lpEnabled && !IsMovingTextureProjectionPrimitive();

			// Protect-facets mode takes priority over lpEnabled: the button is switched off even
			// if every other condition holds.
			if (IsProtectFacetsModeEnabled())
			{
				if (mpButton.Enabled)
				{
					mpButton.Enabled = false;
				}
			}
			else
			{
				if (mpButton.Enabled != lpEnabled)
				{
					mpButton.Enabled = lpEnabled;
				}
			}
		}
	}
}
