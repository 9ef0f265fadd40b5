/*
 * Shows the texture contrast as two-decimal text beside its label. The controls are enabled only
 * while Stopped with no texture projection primitive moving, and shown only when texture is
 * enabled.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;
	using ConfigurationGui;

	class TextureContrastTextBoxUpdate : VxScanExpandoControlUpdateBase
	{
		public TextureContrastTextBoxUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppMaxLabel, TextBox ppValueTextBox, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpMaxLabel = ppMaxLabel;
			mpValueTextBox = ppValueTextBox;
			mpExpandoHeight = ppExpandoHeight;
			mpValueTextBox.Tag = this;
			mpMaxLabel.Visible = true;
			mpValueTextBox.Visible = true;
		}

		public override void SetState()
		{
			// With the edit flag set, this call just clears it and keeps what the user typed; the
			// following call rewrites the text from the parameters.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				double lValue = GetTextureParameters().GetTextureContrast();
				// E.g. a contrast of 0.5 displays as "0.50" and 0.999 as "1.00"; the decimal
				// separator follows the current culture.
				mpValueTextBox.Text = lValue.ToString("0.00");
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && IsMovingTextureProjectionPrimitive() == false;
			if (mpMaxLabel.Enabled != lEnable)
				mpMaxLabel.Enabled = lEnable;
			if (mpValueTextBox.Enabled != lEnable)
				mpValueTextBox.Enabled = lEnable;
		}

		public override void SetVisible()
		{
			bool lVisible = GetTextureParameters().GetEnableTexture();
			if (mpMaxLabel.Visible != lVisible)
				mpMaxLabel.Visible = lVisible;
			if (mpValueTextBox.Visible != lVisible)
				mpValueTextBox.Visible = lVisible;
		}

		private Expando mpExpando;
		private Label mpMaxLabel;
		private TextBox mpValueTextBox;
		private System.ValueType mpExpandoHeight;
	}
}
