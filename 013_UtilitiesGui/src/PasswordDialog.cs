/*
 * Builds a password prompt from designer resources. The constructor titles the window with the
 * software name plus the given caption, shows the software icon when there is one, and puts the
 * prompt text in the label. OK and Cancel set the dialog result and are the accept and cancel
 * buttons, so Enter and Escape close the dialog. Callers then read the typed text as entered with
 * GetPassword, or encrypted with GetEPassword.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace UtilitiesGui
{
	public class PasswordDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label mpPasswordLabel;
		private System.Windows.Forms.TextBox mpPasswordTextBox;
		private System.Windows.Forms.Button mpOkButton;
		private System.Windows.Forms.Button mpCancelButton;
		private System.ComponentModel.Container components;

		public PasswordDialog(String ppText, String ppCaption)
		{
			// success stays false if any step throws, so the finally block disposes the partly
			// built form before the exception leaves the constructor.
			Boolean success = false;
			try
			{
				InitializeComponent();

				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + ppCaption;
				Icon icon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (icon == null)
					ShowIcon = false;
				else
				{
					Icon = icon;
					ShowIcon = true;
				}

				mpPasswordLabel.Text = ppText;
				success = true;
			}
			finally
			{
				if (!success)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// The designer container is disposed first, and the base form is disposed even if that
		/// throws.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// A PasswordChar of '\0' shows the text as typed, and '*' masks each character.
		/// </summary>
		[Description("Show Password")]
		public Boolean ShowPassword
		{
			get { return mpPasswordTextBox.PasswordChar == '\0'; }
			set
			{
				if (value == true)
					mpPasswordTextBox.PasswordChar = '\0';
				else
					mpPasswordTextBox.PasswordChar = '*';
			}
		}

        /// <summary>
        /// The text is lower-cased before encryption, so "Secret" and "secret" give the same
        /// encrypted result; GetPassword keeps the original case.
        /// </summary>
        public String GetEPassword(String ppPassString)
        {
            return Utilities.AESEncrypt(mpPasswordTextBox.Text.ToLower(), ppPassString);
        }

        public String GetPassword()
        {
            return mpPasswordTextBox.Text;
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordDialog));
			this.mpPasswordTextBox = new System.Windows.Forms.TextBox();
			this.mpPasswordLabel = new System.Windows.Forms.Label();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpPasswordTextBox
			// 
			this.mpPasswordTextBox.AccessibleDescription = null;
			this.mpPasswordTextBox.AccessibleName = null;
			resources.ApplyResources(this.mpPasswordTextBox, "mpPasswordTextBox");
			this.mpPasswordTextBox.BackgroundImage = null;
			this.mpPasswordTextBox.Font = null;
			this.mpPasswordTextBox.Name = "mpPasswordTextBox";
			// 
			// mpPasswordLabel
			// 
			this.mpPasswordLabel.AccessibleDescription = null;
			this.mpPasswordLabel.AccessibleName = null;
			resources.ApplyResources(this.mpPasswordLabel, "mpPasswordLabel");
			this.mpPasswordLabel.Font = null;
			this.mpPasswordLabel.Name = "mpPasswordLabel";
			// 
			// mpOkButton
			// 
			this.mpOkButton.AccessibleDescription = null;
			this.mpOkButton.AccessibleName = null;
			resources.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.BackgroundImage = null;
			this.mpOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mpOkButton.Font = null;
			this.mpOkButton.Name = "mpOkButton";
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.AccessibleDescription = null;
			this.mpCancelButton.AccessibleName = null;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.BackgroundImage = null;
			this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mpCancelButton.Font = null;
			this.mpCancelButton.Name = "mpCancelButton";
			// 
			// PasswordDialog
			// 
			this.AcceptButton = this.mpOkButton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.mpCancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpOkButton);
			this.Controls.Add(this.mpPasswordLabel);
			this.Controls.Add(this.mpPasswordTextBox);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = null;
			this.Name = "PasswordDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
