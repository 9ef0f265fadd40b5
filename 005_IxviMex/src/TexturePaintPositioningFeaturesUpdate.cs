/*
 * Keeps the paint-positioning-features check box matching the texture parameters. It is enabled
 * only while Stopped with no texture projection primitive moving, and visible only when texture is
 * enabled.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;

	class TexturePaintPositioningFeaturesUpdate : VxScanExpandoControlUpdateBase
	{
		public TexturePaintPositioningFeaturesUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppCheckBox, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpCheckBox = ppCheckBox;
			mpExpandoHeight = ppExpandoHeight;
			mpCheckBox.Tag = this;
			mpCheckBox.Visible = true;
		}

		public override void SetState()
		{
			// When the edit flag is set, the call only clears it and leaves Checked as the user
			// set it; the next call reads the parameter again.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				bool lChecked = GetTextureParameters().GetPaintPositioningFeatures();
				// Checked is assigned only when it differs, so an unchanged value does not set the
				// property again.
				if (mpCheckBox.Checked != lChecked)
					mpCheckBox.Checked = lChecked;
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && IsMovingTextureProjectionPrimitive() == false;
			if (mpCheckBox.Enabled != lEnable)
				mpCheckBox.Enabled = lEnable;
		}

		public override void SetVisible()
		{
			bool lVisible = GetTextureParameters().GetEnableTexture();
			if (mpCheckBox.Visible != lVisible)
				mpCheckBox.Visible = lVisible;
		}

		private Expando mpExpando;
		private CheckBox mpCheckBox;
		private System.ValueType mpExpandoHeight;
	}
}
