/*
 * Keeps the enable-texture check box in step with the texture parameters. It enables the box only
 * when the GUI is Stopped and neither the volume nor the clipping planes are being moved.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using XPExplorerBar;
	using Viewer3d;
	using ConfigurationGui;

	class SurfaceParametersEnableTextureUpdate : VxScanExpandoControlUpdateBase
	{
		public SurfaceParametersEnableTextureUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, CheckBox ppCheckBox, System.ValueType ppExpandoHeight) : base(ppVxScanForm, ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpExpandoHeight = ppExpandoHeight;
			mpCheckBox = ppCheckBox;

			mpCheckBox.Tag = this;
			mpCheckBox.Enabled = true;
			mpCheckBox.Visible = true;
		}

		public override void SetState()
		{
			// A set edit flag makes this call only clear it, so the refresh right after the flag
			// is set leaves Checked as the user left it.
			if (mCurrentlyEditing)
				mCurrentlyEditing = false;
			else
			{
				// This is the same value that the texture control updaters read in their
				// SetVisible.
				bool lChecked = GetTextureParameters().GetEnableTexture();
				if (mpCheckBox.Checked != lChecked)
					mpCheckBox.Checked = lChecked;
			}
		}

		public override void SetEnabled()
		{
			bool lEnable = GetGuiState() == ConfigurationGuiForm.GuiState.Stopped || GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;
			lEnable = lEnable && GetSurfaceParameters().IsMovingVolume() == false;
			lEnable = lEnable && GetSurfaceParameters().IsMovingClippingPlanes() == false;
			if (mpCheckBox.Enabled != lEnable)
				mpCheckBox.Enabled = lEnable;
		}

		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		private CheckBox mpCheckBox;
	}
}
