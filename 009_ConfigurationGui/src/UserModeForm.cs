/*
 * Runs a dialog in which the user enters a new password twice; OK is enabled only while the two
 * boxes match. On OK the lowercased password, prefixed with ten random characters, is
 * AES-encrypted and written through RegistryManager's UserModeAccess, and Succeed becomes true.
 * With pEnabled false, a message, a key code box and a validate button appear above the password
 * fields, and those fields and OK start disabled. ConfigureControl stacks the visible controls
 * downward and sizes the form to fit them. The caller reads Succeed after the dialog hides itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui
{
	public partial class UserModeForm : Form
	{
		private bool mSucceed;

		private ResourceManager mpResourceManager;

		private ConfigurationGuiForm mpConfigurationGuiForm;

		private Label mpMessageLabel;

		private TextBox mpKeyCodeTextBox;

		private Button mpValidateButton;

		private TextBox mpPassword1Textbox;

		private Label mpEnterNewPasswordLabel;

		private TextBox mpPassword2Textbox;

		private Button mpOkButton;

		private Button mpCancelButton;

		private Container components;

		[Description("Gets if the user entered a valid key or not.")]
		public bool Succeed
		{
			get
			{
				return this.mSucceed;
			}
		}

		public UserModeForm(ConfigurationGuiForm ppConfigurationGuiForm, bool pEnabled)
		{
			this.mSucceed = false;
			// Stays false if any setup step throws, so the finally block disposes the half-built
			// form.
			bool constructed = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				this.InitializeComponent();
				this.mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());
				this.mpConfigurationGuiForm = ppConfigurationGuiForm;
				base.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + base.Text;
				Icon softwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (softwareIcon == null)
				{
					base.ShowIcon = false;
				}
				else
				{
					base.Icon = softwareIcon;
					base.ShowIcon = true;
				}
				this.ConfigureControl(pEnabled);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		private void DisposeComponents()
		{
			IDisposable obj = this.components;
			if (obj != null)
			{
				obj.Dispose();
			}
		}

		private void ConfigureControl(bool pEnabled)
		{
			// Stays 8 when pEnabled is true, so the password label goes first; otherwise the
			// key-code controls push it down.
			int top = 8;
			this.mpPassword1Textbox.Text = "";
			this.mpPassword2Textbox.Text = "";
			if (pEnabled)
			{
				this.mpMessageLabel.Visible = false;
				this.mpKeyCodeTextBox.Visible = false;
				this.mpValidateButton.Visible = false;
				this.mpPassword1Textbox.Enabled = true;
				this.mpPassword2Textbox.Enabled = true;
				// Both boxes were just cleared, and empty boxes count as a match, so OK starts
				// enabled.
				this.mpOkButton.Enabled = this.IsSamePassword();
			}
			else
			{
				this.mpMessageLabel.Visible = true;
				this.mpMessageLabel.Top = 8;
				// For example, a 30-pixel label puts the key code box at 42.
				top = this.mpMessageLabel.Height + 12;
				this.mpKeyCodeTextBox.Visible = true;
				this.mpKeyCodeTextBox.Top = top;
				top = this.mpKeyCodeTextBox.Height + top + 4;
				this.mpValidateButton.Visible = true;
				this.mpValidateButton.Top = top;
				top = this.mpValidateButton.Height + top + 8;
				this.mpPassword1Textbox.Enabled = false;
				this.mpPassword2Textbox.Enabled = false;
				this.mpOkButton.Enabled = false;
			}
			this.mpEnterNewPasswordLabel.Visible = true;
			this.mpEnterNewPasswordLabel.Top = top;
			top = this.mpEnterNewPasswordLabel.Height + top + 4;
			this.mpPassword1Textbox.Visible = true;
			this.mpPassword2Textbox.Visible = true;
			this.mpPassword1Textbox.Top = top;
			this.mpPassword2Textbox.Top = top;
			top = this.mpPassword1Textbox.Height + top + 4;
			this.mpOkButton.Visible = true;
			this.mpCancelButton.Visible = true;
			this.mpOkButton.Top = top;
			this.mpCancelButton.Top = top;
			top = this.mpOkButton.Height + top + 4;
			int height = base.Height;
			Size clientSize = base.ClientSize;
			// Keeps the border and caption size and sets the client height to top; for example,
			// Height 300 with ClientSize.Height 270 and top 150 gives 180.
			base.Height = height - clientSize.Height + top;
		}

		private bool IsSamePassword()
		{
			// Two empty boxes match. If only one is empty, Equals is false. The comparison is
			// case-sensitive; lowercasing happens only when the value is stored.
			if (string.IsNullOrEmpty(this.mpPassword1Textbox.Text) && string.IsNullOrEmpty(this.mpPassword2Textbox.Text))
			{
				return true;
			}
			int num;
			if (!this.mpPassword1Textbox.Text.Equals(this.mpPassword2Textbox.Text))
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return num != 0;
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UserModeForm));
			this.mpCancelButton = new Button();
			this.mpOkButton = new Button();
			this.mpMessageLabel = new Label();
			this.mpKeyCodeTextBox = new TextBox();
			this.mpPassword1Textbox = new TextBox();
			this.mpEnterNewPasswordLabel = new Label();
			this.mpPassword2Textbox = new TextBox();
			this.mpValidateButton = new Button();
			base.SuspendLayout();
			this.mpCancelButton.AccessibleDescription = null;
			this.mpCancelButton.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.BackgroundImage = null;
			this.mpCancelButton.DialogResult = DialogResult.Cancel;
			this.mpCancelButton.Font = null;
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Click += new EventHandler(this.mpCancelButton_Click);
			this.mpOkButton.AccessibleDescription = null;
			this.mpOkButton.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.BackgroundImage = null;
			this.mpOkButton.DialogResult = DialogResult.OK;
			this.mpOkButton.Font = null;
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Click += new EventHandler(this.mpOkButton_Click);
			this.mpMessageLabel.AccessibleDescription = null;
			this.mpMessageLabel.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpMessageLabel, "mpMessageLabel");
			this.mpMessageLabel.Font = null;
			this.mpMessageLabel.Name = "mpMessageLabel";
			this.mpKeyCodeTextBox.AccessibleDescription = null;
			this.mpKeyCodeTextBox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpKeyCodeTextBox, "mpKeyCodeTextBox");
			this.mpKeyCodeTextBox.BackgroundImage = null;
			this.mpKeyCodeTextBox.Font = null;
			this.mpKeyCodeTextBox.Name = "mpKeyCodeTextBox";
			this.mpPassword1Textbox.AccessibleDescription = null;
			this.mpPassword1Textbox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpPassword1Textbox, "mpPassword1Textbox");
			this.mpPassword1Textbox.BackgroundImage = null;
			this.mpPassword1Textbox.Font = null;
			this.mpPassword1Textbox.Name = "mpPassword1Textbox";
			this.mpPassword1Textbox.TextChanged += new EventHandler(this.mpPassword1Textbox_TextChanged);
			this.mpEnterNewPasswordLabel.AccessibleDescription = null;
			this.mpEnterNewPasswordLabel.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpEnterNewPasswordLabel, "mpEnterNewPasswordLabel");
			this.mpEnterNewPasswordLabel.Font = null;
			this.mpEnterNewPasswordLabel.Name = "mpEnterNewPasswordLabel";
			this.mpPassword2Textbox.AccessibleDescription = null;
			this.mpPassword2Textbox.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpPassword2Textbox, "mpPassword2Textbox");
			this.mpPassword2Textbox.BackgroundImage = null;
			this.mpPassword2Textbox.Font = null;
			this.mpPassword2Textbox.Name = "mpPassword2Textbox";
			this.mpPassword2Textbox.TextChanged += new EventHandler(this.mpPassword2Textbox_TextChanged);
			this.mpValidateButton.AccessibleDescription = null;
			this.mpValidateButton.AccessibleName = null;
			componentResourceManager.ApplyResources(this.mpValidateButton, "mpValidateButton");
			this.mpValidateButton.BackgroundImage = null;
			this.mpValidateButton.Font = null;
			this.mpValidateButton.Name = "mpValidateButton";
			this.mpValidateButton.Click += new EventHandler(this.mpValidateButton_Click);
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			base.Controls.Add(this.mpValidateButton);
			base.Controls.Add(this.mpPassword2Textbox);
			base.Controls.Add(this.mpEnterNewPasswordLabel);
			base.Controls.Add(this.mpPassword1Textbox);
			base.Controls.Add(this.mpCancelButton);
			base.Controls.Add(this.mpOkButton);
			base.Controls.Add(this.mpMessageLabel);
			base.Controls.Add(this.mpKeyCodeTextBox);
			this.Font = null;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.Name = "UserModeForm";
			base.ShowInTaskbar = false;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void mpCancelButton_Click(object sender, EventArgs e)
		{
			this.mSucceed = false;
			// Hides rather than closes, so the caller can still read Succeed.
			base.Hide();
		}

		private void mpOkButton_Click(object sender, EventArgs e)
		{
			if (this.IsSamePassword())
			{
				// Ten random characters seeded from the tick count are prepended to the lowercased
				// password before encryption with the key from GetProcessGuiString.
				string str = Utilities.AESEncrypt(string.Concat(Utilities.GetRandomString(new Random(Environment.TickCount), 10), this.mpPassword1Textbox.Text.ToLower()), Utilities.GetProcessGuiString());
				RegistryManager.Instance.UserModeAccess.Set(str);
				this.mSucceed = true;
				this.Hide();
			}
		}

		private void mpPassword1Textbox_TextChanged(object sender, EventArgs e)
		{
			this.mpOkButton.Enabled = this.IsSamePassword();
		}

		private void mpPassword2Textbox_TextChanged(object sender, EventArgs e)
		{
			this.mpOkButton.Enabled = this.IsSamePassword();
		}

		protected override void Dispose(bool e)
		{
			if (!e)
			{
				base.Dispose(false);
			}
			else
			{
				try
				{
					// The finally block runs the base disposal even if disposing components
					// throws.
					this.DisposeComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
		}
	}
}
