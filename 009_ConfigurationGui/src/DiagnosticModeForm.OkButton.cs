using System;
using System.Windows.Forms;

namespace ConfigurationGui
{
    public partial class DiagnosticModeForm
    {
        /// <summary>
        /// The key entered goes to the licence service; a key it accepts closes the dialog with the
        /// diagnostic level it grants, any other is refused and the dialog stays.
        /// </summary>
        private void mpOkButton_Click(object sender, EventArgs e)
        {
            this.mSucceed = Engine.LicenseServer.ValidateDiagnosticKey(this.mpPasswordCodeTextBox.Text, out this.mDiagnosticLevel);
            if (this.mSucceed)
            {
                this.Hide();
            }
            else
            {
                MessageBox.Show(this, this.mpResourceManager.GetString("ConfigurationGuiFormWrongPasswordMessage"),
                    UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("ConfigurationGuiFormMessageTitleError"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.mpPasswordCodeTextBox.Text = "";
            }
        }
    }
}
