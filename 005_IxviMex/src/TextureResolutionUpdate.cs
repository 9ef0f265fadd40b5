/*
 * Shows the texture resolution as two-decimal text between a caption and the dpi label. The
 * controls are enabled only while Stopped with no texture projection primitive moving, and shown
 * only while texture is enabled.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;
	using ConfigurationGui;

	class TextureResolutionUpdate : VxScanExpandoControlUpdateBase
	{
		public TextureResolutionUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, TextBox ppTextBox, Label ppDpiLabel, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpTextBox = ppTextBox;
			mpDpiLabel = ppDpiLabel;
			mpExpandoHeight = ppExpandoHeight;
			mpTextBox.Tag = this;
			mpLabel.Visible = true;
			mpTextBox.Visible = true;
			mpDpiLabel.Visible = true;
		}

		public override void SetState()
		{
			// With the edit flag set, the call only clears it, so text the user has typed is kept
			// on that refresh.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				float lValue = GetTextureParameters().GetTextureResolution();
				// The float is formatted in the current culture, e.g. 300 shows as "300.00" and
				// 150.5 as "150.50".
				mpTextBox.Text = lValue.ToString("0.00");		// Round to 2 decimal places
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && IsMovingTextureProjectionPrimitive() == false;
			// Each control is written only when its Enabled differs from the target, so repeated
			// refreshes change nothing.
			if (mpLabel.Enabled != lEnable)
				mpLabel.Enabled = lEnable;
			if (mpTextBox.Enabled != lEnable)
				mpTextBox.Enabled = lEnable;
			if (mpDpiLabel.Enabled != lEnable)
				mpDpiLabel.Enabled = lEnable;
		}

		public override void SetVisible()
		{
			bool lVisible = GetTextureParameters().GetEnableTexture();
			if (mpLabel.Visible != lVisible)
				mpLabel.Visible = lVisible;
			if (mpTextBox.Visible != lVisible)
				mpTextBox.Visible = lVisible;
			if (mpDpiLabel.Visible != lVisible)
				mpDpiLabel.Visible = lVisible;
		}

		private Expando mpExpando;
		private Label mpLabel;
		private TextBox mpTextBox;
		private Label mpDpiLabel;
		private System.ValueType mpExpandoHeight;
	}
}
