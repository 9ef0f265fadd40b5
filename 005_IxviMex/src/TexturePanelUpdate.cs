/*
 * Builds the texture section of the scan toolbar. TexturePanelUpdate hides its panel, places it at
 * (0, 4) and registers six child updaters, one per control of the panel. It shows the panel only
 * for a valid scan in simple display mode or texture display type. The view and move button
 * updaters apply the same visibility rule as the save-texture button. They disable themselves in
 * protect-facets mode and mirror a form flag in their pushed state. The two separator updaters
 * only set their control visible and enabled once, at construction. Moving a projection primitive
 * is the state shared between them: it presses the move button and disables the view button.
 */
using System;
using System.Windows.Forms;

using ProcessGui;
using ConfigurationGui;
using System.Drawing;

namespace IxviMex
{
	/// <summary>
	/// Defines no SetVisible, SetState or SetEnabled override here, so the separator's state comes
	/// from this constructor and whatever ControlUpdateBase does.
	/// </summary>
	unsafe class TextureSeparator1ButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public TextureSeparator1ButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = true;
			mpButton.Visible = true;
		}
	}

	unsafe class ViewTextureButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public ViewTextureButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton
			, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			// The button starts disabled until SetEnabled computes otherwise.
			mpButton.Enabled = false;
			mpButton.AttachButtonImage("mpTexture32", GetImageManager());
		}

		public override void SetVisible()
		{
			// Hidden while facet edition mode is on or the display mode is any facet edit or
			// protect mode, and also when texture is unsupported.
			bool lpVisible = !IsFacetsEditionModeEnabled()
									&& GetDisplayMode() != DisplayMode.EditFacets
									&& GetDisplayMode() != DisplayMode.EditFacetsWithParameters
									&& GetDisplayMode() != DisplayMode.ProtectFacets
									&& GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters;
			lpVisible = GetConfigurationGuiForm().IsTextureSupported() && lpVisible;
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
			// The pushed look mirrors IsViewTextureVisible, so the toggle shows whether the
			// texture view is currently on.
			if (mpButton.VxScanButtonPushed != IsViewTextureVisible())
			{
				mpButton.VxScanButtonPushed = IsViewTextureVisible();
			}
		}

		public override void SetEnabled()
		{
			bool lpEnabled = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			// While a projection primitive is being moved, this button is disabled even with a
			// stopped GUI and a valid surface.
			lpEnabled = GetConfigurationGuiForm().IsSurfaceValid() && lpEnabled && !IsMovingTextureProjectionPrimitive();

			// Protect-facets mode forces the button off regardless of lpEnabled.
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

	unsafe class TextureSeparator2ButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public TextureSeparator2ButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = true;
			mpButton.Visible = true;
		}
	}

	unsafe class MoveTextureProjectionPrimitiveButtonUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		VxScanToolBarButton mpButton;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public MoveTextureProjectionPrimitiveButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar
			, VxScanToolBarButton ppButton, ValueType ppPanelWidth, ValueType ppPanelHeight)
			: base(ppVxScanForm)
		{
			mpToolBar = ppToolBar;
			mpButton = ppButton;
			mpPanelWidth = ppPanelWidth;
			mpPanelHeight = ppPanelHeight;
			mpButton.Enabled = false;
			mpButton.AttachButtonImage("mpMoveTexture32", GetImageManager());
		}

		public override void SetVisible()
		{
			bool lpVisible = !IsFacetsEditionModeEnabled()
									&& GetDisplayMode() != DisplayMode.EditFacets
									&& GetDisplayMode() != DisplayMode.EditFacetsWithParameters
									&& GetDisplayMode() != DisplayMode.ProtectFacets
									&& GetDisplayMode() != DisplayMode.ProtectFacetsWithParameters;
			lpVisible = GetConfigurationGuiForm().IsTextureSupported() && lpVisible;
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
			// The button stays pressed for as long as the primitive is being moved; the same flag
			// disables the view-texture button.
			if (mpButton.VxScanButtonPushed != IsMovingTextureProjectionPrimitive())
			{
				mpButton.VxScanButtonPushed = IsMovingTextureProjectionPrimitive();
			}
		}

		public override void SetEnabled()
		{
			bool lpEnabled = GetConfigurationGuiForm().IsSurfaceValid() &&
				(GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
				GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			// The primitive returned by the texture parameters is read through a
			// TextureProjectionPrimitive pointer, and only cylinder, sphere and box projection
			// types keep the button enabled. For example, with a valid surface, a stopped GUI and
			// a cylinder the button is enabled; with any other projection type it is disabled. The
			// projection type is only read when the first condition already holds.
			lpEnabled = lpEnabled && (((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()
				== TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER
				|| ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()
				== TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE
				|| ((TextureProjectionPrimitive*)GetTextureParameters().GetTextureProjectionPrimitive())->GetProjectionType()
				== TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX);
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

	unsafe class TexturePanelUpdate : ControlUpdateBase
	{
		VxScanToolBar mpToolBar;
		Panel mpPanel;
		ValueType mpToolBarWidth;
		ValueType mpToolBarHeight;
		ValueType mpPanelWidth;
		ValueType mpPanelHeight;

		public TexturePanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar,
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
			// The panel sits 4 pixels down from the toolbar's origin.
			Point lpLocation = new Point(0, 4);
			mpPanel.Location = lpLocation;


			// Embedded buttons.
			ValueType lpPanelWidth;
			ValueType lpPanelHeight;
			lpPanelWidth = 0;
			lpPanelHeight = 0;
			mpPanelWidth = lpPanelWidth;
			mpPanelHeight = lpPanelHeight;

			// Each child gets the toolbar control it drives, plus the zero-valued panel sizes.
			AddChild(new OpenTextureButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpOpenTextureButton, lpPanelWidth, lpPanelHeight));
			AddChild(new SaveTextureButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSaveTextureButton, mpPanelWidth, mpPanelHeight));
			AddChild(new TextureSeparator1ButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSeparatorTexture1, mpPanelWidth, mpPanelHeight));
			AddChild(new ViewTextureButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpViewTextureButton, mpPanelWidth, mpPanelHeight));
			AddChild(new TextureSeparator2ButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSeparatorTexture2, mpPanelWidth, mpPanelHeight));
			AddChild(new MoveTextureProjectionPrimitiveButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpMoveTextureProjectionPrimitiveButton, mpPanelWidth, mpPanelHeight));
		}

		public override void SetVisible()
		{
			// Example: a valid scan in DisplayMode.Simple shows the panel whatever the display
			// type. In other display modes, only DisplayType.Texture shows it. Without a valid
			// scan it is always hidden.
			bool lpVisible = GetConfigurationGuiForm().IsScanValid()
				&& (GetDisplayMode() == DisplayMode.Simple || GetDisplayType() == DisplayType.Texture);
			if (mpPanel.Visible != lpVisible)
			{
				mpPanel.Visible = lpVisible;
			}
		}
	}
}
