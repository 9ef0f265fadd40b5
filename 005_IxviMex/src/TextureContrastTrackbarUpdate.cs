/*
 * Maps the texture contrast onto a track bar, and keeps the bar and its two labels enabled and
 * shown under the same rules as the contrast text box.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;
	using ConfigurationGui;

	class TextureContrastTrackbarUpdate : VxScanExpandoControlUpdateBase
	{
		public TextureContrastTrackbarUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, TrackBar ppTrackBar, Label ppTitleLabel, Label ppMinLabel, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpTrackBar = ppTrackBar;
			mpTitleLabel = ppTitleLabel;
			mpMinLabel = ppMinLabel;
			mpExpandoHeight = ppExpandoHeight;
			mpTrackBar.Tag = this;
			mpTrackBar.Visible = true;
			mpTitleLabel.Visible = true;
			mpMinLabel.Visible = true;
		}

		public override void SetState()
		{
			// With the edit flag set, the call only clears it, so the thumb is not reset by the
			// refresh that follows.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				// Value is the user set range of values
				mpTrackBar.Value = Convert.ToInt32((GetTextureParameters().GetTextureContrast() + 1.0) * 100.0);
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && IsMovingTextureProjectionPrimitive() == false;
			if (mpTrackBar.Enabled != lEnable)
				mpTrackBar.Enabled = lEnable;
			if (mpTitleLabel.Enabled != lEnable)
				mpTitleLabel.Enabled = lEnable;
			if (mpMinLabel.Enabled != lEnable)
				mpMinLabel.Enabled = lEnable;
		}

		public override void SetVisible()
		{
			bool lVisible = GetTextureParameters().GetEnableTexture();
			if (mpTrackBar.Visible != lVisible)
				mpTrackBar.Visible = lVisible;
			if (mpTitleLabel.Visible != lVisible)
				mpTitleLabel.Visible = lVisible;
			if (mpMinLabel.Visible != lVisible)
				mpMinLabel.Visible = lVisible;
		}

		private Expando mpExpando;
		private TrackBar mpTrackBar;
		private Label mpTitleLabel;
		private Label mpMinLabel;
		private System.ValueType mpExpandoHeight;
	}
}
