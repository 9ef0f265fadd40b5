using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui
{
	public partial class UserModeForm
	{
		/// <summary>
		/// Resetting the password needs a key the licence service accepts: then the new password
		/// can be typed; any other key is refused.
		/// </summary>
		private void mpValidateButton_Click(object sender, EventArgs e)
		{
			if (Engine.LicenseServer.ValidateUserModeKey(this.mpKeyCodeTextBox.Text))
			{
				this.mpPassword1Textbox.Enabled = true;
				this.mpPassword2Textbox.Enabled = true;
				this.mpOkButton.Enabled = this.IsSamePassword();
			}
			else
			{
				MessageBox.Show(this, this.mpResourceManager.GetString("ConfigurationGuiFormWrongPasswordMessage"),
					GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormMessageTitleError"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
