/*
 * Shows the texture's empty color as three integer text boxes for red, green and blue, with a
 * caption and an RGB label. SetState loads all three channels together. SetEnabled gates all five
 * controls on the Stopped state with no texture projection primitive moving. SetVisible shows them
 * only while texture is enabled.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;
	using ConfigurationGui;

	class TextureDefaultColorUpdate : VxScanExpandoControlUpdateBase
	{
		public TextureDefaultColorUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, TextBox ppRedTextBox, TextBox ppGreenTextBox, TextBox ppBlueTextBox, Label ppRgbLabel, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpRedTextBox = ppRedTextBox;
			mpGreenTextBox = ppGreenTextBox;
			mpBlueTextBox = ppBlueTextBox;
			mpRgbLabel = ppRgbLabel;
			mpExpandoHeight = ppExpandoHeight;
			// Only the three text boxes carry this updater in Tag; the two labels do not.
			mpRedTextBox.Tag = this;
			mpGreenTextBox.Tag = this;
			mpBlueTextBox.Tag = this;
			mpLabel.Visible = true;
			mpRedTextBox.Visible = true;
			mpGreenTextBox.Visible = true;
			// The RGB label is not made visible here; its visibility is first set by SetVisible.
			mpBlueTextBox.Visible = true;
		}

		public override void SetState()
		{
			// A set edit flag makes this call only clear it, so none of the three boxes is
			// overwritten on that refresh, including boxes the user did not touch.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				int lValue = GetTextureParameters().GetEmptyColorRed();
				// Each channel is written as a plain integer with no padding, e.g. 255, 0 or 128.
				mpRedTextBox.Text = lValue.ToString();
				lValue = GetTextureParameters().GetEmptyColorGreen();
				mpGreenTextBox.Text = lValue.ToString();
				lValue = GetTextureParameters().GetEmptyColorBlue();
				mpBlueTextBox.Text = lValue.ToString();
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && IsMovingTextureProjectionPrimitive() == false;
			if (mpLabel.Enabled != lEnable)
				mpLabel.Enabled = lEnable;
			if (mpRedTextBox.Enabled != lEnable)
				mpRedTextBox.Enabled = lEnable;
			if (mpGreenTextBox.Enabled != lEnable)
				mpGreenTextBox.Enabled = lEnable;
			if (mpBlueTextBox.Enabled != lEnable)
				mpBlueTextBox.Enabled = lEnable;
			if (mpRgbLabel.Enabled != lEnable)
				mpRgbLabel.Enabled = lEnable;
		}

		public override void SetVisible()
		{
			bool lVisible = GetTextureParameters().GetEnableTexture();
			if (mpLabel.Visible != lVisible)
				mpLabel.Visible = lVisible;
			if (mpRedTextBox.Visible != lVisible)
				mpRedTextBox.Visible = lVisible;
			if (mpGreenTextBox.Visible != lVisible)
				mpGreenTextBox.Visible = lVisible;
			if (mpBlueTextBox.Visible != lVisible)
				mpBlueTextBox.Visible = lVisible;
			if (mpRgbLabel.Visible != lVisible)
				mpRgbLabel.Visible = lVisible;
		}

		private Expando mpExpando;
		private Label mpLabel;
		private TextBox mpRedTextBox;
		private TextBox mpGreenTextBox;
		private TextBox mpBlueTextBox;
		private Label mpRgbLabel;
		private System.ValueType mpExpandoHeight;
	}
}
