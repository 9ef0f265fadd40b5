/*
 * Shows a dialog that collects a sensor serial number and lets the user pick a configuration file
 * and a license file through two open-file dialogs. A caller attaches an owner, calls
 * PrepareToShowForm to choose new-sensor mode (editable, cleared fields) or change-sensor mode
 * (read-only serial), may preset values with the Set methods, shows the form, then reads results
 * through the Get and IsChanged methods. Each browse handler stores the full path for the getters
 * but displays only the text after the last backslash. The two changed flags record whether a file
 * was picked since the last prepare or cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using UtilitiesGui;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for SensorFileForm.
	/// </summary>
	public class SensorFileForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mpCancelButton;
		private System.Windows.Forms.Button mpOkButton;
		private System.Windows.Forms.Button mpLicenseBrowseButton;
		private System.Windows.Forms.Button mpConfigurationBrowseButton;
		private System.Windows.Forms.Label mpLicenseFileNameLabel;
		private System.Windows.Forms.Label mpConfigurationFileNameLabel;
		private System.Windows.Forms.TextBox mpSensorSerialNumberTextBox;
		private System.Windows.Forms.Label mpLicenseLabel;
		private System.Windows.Forms.Label mpConfigurationLabel;
		private System.Windows.Forms.Label mpSensorSerialNumberLabel;
		private System.Windows.Forms.OpenFileDialog mpOpenConfigurationFileDialog;
		private System.Windows.Forms.OpenFileDialog mpOpenLicenseFileDialog;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Full path from the last accepted browse; it starts empty and PrepareToShowForm does not
		/// reset it, so it carries over between showings.
		/// </summary>
		private string mpConfigurationFileFullName; 
		private string mpLicenseFileFullName; 
		/// <summary>
		/// Set true only by a confirmed browse; cleared by PrepareToShowForm and by the Cancel
		/// button.
		/// </summary>
		private bool ConfigurationFileNameAsChanged;
		private bool LicenseFileNameAsChanged;

		System.Resources.ResourceManager mpResourceManager;

		public SensorFileForm()
		{
			mpConfigurationFileFullName = "";
            mpLicenseFileFullName = "";
			ConfigurationFileNameAsChanged = false;
			LicenseFileNameAsChanged = false;
      
			// Stays false if anything in the try throws, so the finally block disposes the partly
			// built form before the exception propagates.
			bool lSuccess = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				//
				// Adding Informations to parent organisation
				//

				// Titles
				mpOpenConfigurationFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + mpOpenConfigurationFileDialog.Title;
				mpOpenLicenseFileDialog.Title = GlobalDefinitionsBase.Instance().GetSoftwareName() + mpOpenLicenseFileDialog.Title;

				// Icon
				Icon lpIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (lpIcon != null)
				{
					this.Icon = lpIcon;
					this.ShowIcon = true;
				}
				else
				{
					this.ShowIcon = false;
				}

				// Supplies the titles used by PrepareToShowForm, so that method needs a fully
				// constructed form.
				mpResourceManager = new System.Resources.ResourceManager("ProcessGui.StringTable",System.Reflection.Assembly.GetExecutingAssembly());


				lSuccess = true;
			}
			finally
			{
				if (!lSuccess)
				{
					Dispose(true);
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
		#region Windows Form Designer generated code
        
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorFileForm));
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpLicenseBrowseButton = new System.Windows.Forms.Button();
			this.mpConfigurationBrowseButton = new System.Windows.Forms.Button();
			this.mpLicenseFileNameLabel = new System.Windows.Forms.Label();
			this.mpConfigurationFileNameLabel = new System.Windows.Forms.Label();
			this.mpSensorSerialNumberTextBox = new System.Windows.Forms.TextBox();
			this.mpLicenseLabel = new System.Windows.Forms.Label();
			this.mpConfigurationLabel = new System.Windows.Forms.Label();
			this.mpSensorSerialNumberLabel = new System.Windows.Forms.Label();
			this.mpOpenConfigurationFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.mpOpenLicenseFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.AccessibleDescription = ((string)(resources.GetObject("mpCancelButton.AccessibleDescription")));
			this.mpCancelButton.AccessibleName = ((string)(resources.GetObject("mpCancelButton.AccessibleName")));
			this.mpCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpCancelButton.Anchor")));
			this.mpCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpCancelButton.BackgroundImage")));
			this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mpCancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpCancelButton.Dock")));
			this.mpCancelButton.Enabled = ((bool)(resources.GetObject("mpCancelButton.Enabled")));
			this.mpCancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mpCancelButton.FlatStyle")));
			this.mpCancelButton.Font = ((System.Drawing.Font)(resources.GetObject("mpCancelButton.Font")));
			this.mpCancelButton.Image = ((System.Drawing.Image)(resources.GetObject("mpCancelButton.Image")));
			this.mpCancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpCancelButton.ImageAlign")));
			this.mpCancelButton.ImageIndex = ((int)(resources.GetObject("mpCancelButton.ImageIndex")));
			this.mpCancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpCancelButton.ImeMode")));
			this.mpCancelButton.Location = ((System.Drawing.Point)(resources.GetObject("mpCancelButton.Location")));
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpCancelButton.RightToLeft")));
			this.mpCancelButton.Size = ((System.Drawing.Size)(resources.GetObject("mpCancelButton.Size")));
			this.mpCancelButton.TabIndex = ((int)(resources.GetObject("mpCancelButton.TabIndex")));
			this.mpCancelButton.Text = resources.GetString("mpCancelButton.Text");
			this.mpCancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpCancelButton.TextAlign")));
			this.mpCancelButton.UseVisualStyleBackColor = true;
			this.mpCancelButton.Visible = ((bool)(resources.GetObject("mpCancelButton.Visible")));
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpOkButton
			// 
			this.mpOkButton.AccessibleDescription = ((string)(resources.GetObject("mpOkButton.AccessibleDescription")));
			this.mpOkButton.AccessibleName = ((string)(resources.GetObject("mpOkButton.AccessibleName")));
			this.mpOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpOkButton.Anchor")));
			this.mpOkButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpOkButton.BackgroundImage")));
			this.mpOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mpOkButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpOkButton.Dock")));
			this.mpOkButton.Enabled = ((bool)(resources.GetObject("mpOkButton.Enabled")));
			this.mpOkButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mpOkButton.FlatStyle")));
			this.mpOkButton.Font = ((System.Drawing.Font)(resources.GetObject("mpOkButton.Font")));
			this.mpOkButton.Image = ((System.Drawing.Image)(resources.GetObject("mpOkButton.Image")));
			this.mpOkButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpOkButton.ImageAlign")));
			this.mpOkButton.ImageIndex = ((int)(resources.GetObject("mpOkButton.ImageIndex")));
			this.mpOkButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpOkButton.ImeMode")));
			this.mpOkButton.Location = ((System.Drawing.Point)(resources.GetObject("mpOkButton.Location")));
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpOkButton.RightToLeft")));
			this.mpOkButton.Size = ((System.Drawing.Size)(resources.GetObject("mpOkButton.Size")));
			this.mpOkButton.TabIndex = ((int)(resources.GetObject("mpOkButton.TabIndex")));
			this.mpOkButton.Text = resources.GetString("mpOkButton.Text");
			this.mpOkButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpOkButton.TextAlign")));
			this.mpOkButton.UseVisualStyleBackColor = true;
			this.mpOkButton.Visible = ((bool)(resources.GetObject("mpOkButton.Visible")));
			// 
			// mpLicenseBrowseButton
			// 
			this.mpLicenseBrowseButton.AccessibleDescription = ((string)(resources.GetObject("mpLicenseBrowseButton.AccessibleDescription")));
			this.mpLicenseBrowseButton.AccessibleName = ((string)(resources.GetObject("mpLicenseBrowseButton.AccessibleName")));
			this.mpLicenseBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpLicenseBrowseButton.Anchor")));
			this.mpLicenseBrowseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpLicenseBrowseButton.BackgroundImage")));
			this.mpLicenseBrowseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpLicenseBrowseButton.Dock")));
			this.mpLicenseBrowseButton.Enabled = ((bool)(resources.GetObject("mpLicenseBrowseButton.Enabled")));
			this.mpLicenseBrowseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mpLicenseBrowseButton.FlatStyle")));
			this.mpLicenseBrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("mpLicenseBrowseButton.Font")));
			this.mpLicenseBrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("mpLicenseBrowseButton.Image")));
			this.mpLicenseBrowseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseBrowseButton.ImageAlign")));
			this.mpLicenseBrowseButton.ImageIndex = ((int)(resources.GetObject("mpLicenseBrowseButton.ImageIndex")));
			this.mpLicenseBrowseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpLicenseBrowseButton.ImeMode")));
			this.mpLicenseBrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("mpLicenseBrowseButton.Location")));
			this.mpLicenseBrowseButton.Name = "mpLicenseBrowseButton";
			this.mpLicenseBrowseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpLicenseBrowseButton.RightToLeft")));
			this.mpLicenseBrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("mpLicenseBrowseButton.Size")));
			this.mpLicenseBrowseButton.TabIndex = ((int)(resources.GetObject("mpLicenseBrowseButton.TabIndex")));
			this.mpLicenseBrowseButton.Text = resources.GetString("mpLicenseBrowseButton.Text");
			this.mpLicenseBrowseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseBrowseButton.TextAlign")));
			this.mpLicenseBrowseButton.UseVisualStyleBackColor = true;
			this.mpLicenseBrowseButton.Visible = ((bool)(resources.GetObject("mpLicenseBrowseButton.Visible")));
			this.mpLicenseBrowseButton.Click += new System.EventHandler(this.mpLicenseBrowseButton_Click);
			// 
			// mpConfigurationBrowseButton
			// 
			this.mpConfigurationBrowseButton.AccessibleDescription = ((string)(resources.GetObject("mpConfigurationBrowseButton.AccessibleDescription")));
			this.mpConfigurationBrowseButton.AccessibleName = ((string)(resources.GetObject("mpConfigurationBrowseButton.AccessibleName")));
			this.mpConfigurationBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpConfigurationBrowseButton.Anchor")));
			this.mpConfigurationBrowseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpConfigurationBrowseButton.BackgroundImage")));
			this.mpConfigurationBrowseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpConfigurationBrowseButton.Dock")));
			this.mpConfigurationBrowseButton.Enabled = ((bool)(resources.GetObject("mpConfigurationBrowseButton.Enabled")));
			this.mpConfigurationBrowseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mpConfigurationBrowseButton.FlatStyle")));
			this.mpConfigurationBrowseButton.Font = ((System.Drawing.Font)(resources.GetObject("mpConfigurationBrowseButton.Font")));
			this.mpConfigurationBrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("mpConfigurationBrowseButton.Image")));
			this.mpConfigurationBrowseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationBrowseButton.ImageAlign")));
			this.mpConfigurationBrowseButton.ImageIndex = ((int)(resources.GetObject("mpConfigurationBrowseButton.ImageIndex")));
			this.mpConfigurationBrowseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpConfigurationBrowseButton.ImeMode")));
			this.mpConfigurationBrowseButton.Location = ((System.Drawing.Point)(resources.GetObject("mpConfigurationBrowseButton.Location")));
			this.mpConfigurationBrowseButton.Name = "mpConfigurationBrowseButton";
			this.mpConfigurationBrowseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpConfigurationBrowseButton.RightToLeft")));
			this.mpConfigurationBrowseButton.Size = ((System.Drawing.Size)(resources.GetObject("mpConfigurationBrowseButton.Size")));
			this.mpConfigurationBrowseButton.TabIndex = ((int)(resources.GetObject("mpConfigurationBrowseButton.TabIndex")));
			this.mpConfigurationBrowseButton.Text = resources.GetString("mpConfigurationBrowseButton.Text");
			this.mpConfigurationBrowseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationBrowseButton.TextAlign")));
			this.mpConfigurationBrowseButton.UseVisualStyleBackColor = true;
			this.mpConfigurationBrowseButton.Visible = ((bool)(resources.GetObject("mpConfigurationBrowseButton.Visible")));
			this.mpConfigurationBrowseButton.Click += new System.EventHandler(this.mpConfigurationBrowseButton_Click);
			// 
			// mpLicenseFileNameLabel
			// 
			this.mpLicenseFileNameLabel.AccessibleDescription = ((string)(resources.GetObject("mpLicenseFileNameLabel.AccessibleDescription")));
			this.mpLicenseFileNameLabel.AccessibleName = ((string)(resources.GetObject("mpLicenseFileNameLabel.AccessibleName")));
			this.mpLicenseFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpLicenseFileNameLabel.Anchor")));
			this.mpLicenseFileNameLabel.AutoSize = ((bool)(resources.GetObject("mpLicenseFileNameLabel.AutoSize")));
			this.mpLicenseFileNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpLicenseFileNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpLicenseFileNameLabel.Dock")));
			this.mpLicenseFileNameLabel.Enabled = ((bool)(resources.GetObject("mpLicenseFileNameLabel.Enabled")));
			this.mpLicenseFileNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("mpLicenseFileNameLabel.Font")));
			this.mpLicenseFileNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("mpLicenseFileNameLabel.Image")));
			this.mpLicenseFileNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseFileNameLabel.ImageAlign")));
			this.mpLicenseFileNameLabel.ImageIndex = ((int)(resources.GetObject("mpLicenseFileNameLabel.ImageIndex")));
			this.mpLicenseFileNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpLicenseFileNameLabel.ImeMode")));
			this.mpLicenseFileNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("mpLicenseFileNameLabel.Location")));
			this.mpLicenseFileNameLabel.Name = "mpLicenseFileNameLabel";
			this.mpLicenseFileNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpLicenseFileNameLabel.RightToLeft")));
			this.mpLicenseFileNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("mpLicenseFileNameLabel.Size")));
			this.mpLicenseFileNameLabel.TabIndex = ((int)(resources.GetObject("mpLicenseFileNameLabel.TabIndex")));
			this.mpLicenseFileNameLabel.Text = resources.GetString("mpLicenseFileNameLabel.Text");
			this.mpLicenseFileNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseFileNameLabel.TextAlign")));
			this.mpLicenseFileNameLabel.Visible = ((bool)(resources.GetObject("mpLicenseFileNameLabel.Visible")));
			// 
			// mpConfigurationFileNameLabel
			// 
			this.mpConfigurationFileNameLabel.AccessibleDescription = ((string)(resources.GetObject("mpConfigurationFileNameLabel.AccessibleDescription")));
			this.mpConfigurationFileNameLabel.AccessibleName = ((string)(resources.GetObject("mpConfigurationFileNameLabel.AccessibleName")));
			this.mpConfigurationFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpConfigurationFileNameLabel.Anchor")));
			this.mpConfigurationFileNameLabel.AutoSize = ((bool)(resources.GetObject("mpConfigurationFileNameLabel.AutoSize")));
			this.mpConfigurationFileNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpConfigurationFileNameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpConfigurationFileNameLabel.Dock")));
			this.mpConfigurationFileNameLabel.Enabled = ((bool)(resources.GetObject("mpConfigurationFileNameLabel.Enabled")));
			this.mpConfigurationFileNameLabel.Font = ((System.Drawing.Font)(resources.GetObject("mpConfigurationFileNameLabel.Font")));
			this.mpConfigurationFileNameLabel.Image = ((System.Drawing.Image)(resources.GetObject("mpConfigurationFileNameLabel.Image")));
			this.mpConfigurationFileNameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationFileNameLabel.ImageAlign")));
			this.mpConfigurationFileNameLabel.ImageIndex = ((int)(resources.GetObject("mpConfigurationFileNameLabel.ImageIndex")));
			this.mpConfigurationFileNameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpConfigurationFileNameLabel.ImeMode")));
			this.mpConfigurationFileNameLabel.Location = ((System.Drawing.Point)(resources.GetObject("mpConfigurationFileNameLabel.Location")));
			this.mpConfigurationFileNameLabel.Name = "mpConfigurationFileNameLabel";
			this.mpConfigurationFileNameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpConfigurationFileNameLabel.RightToLeft")));
			this.mpConfigurationFileNameLabel.Size = ((System.Drawing.Size)(resources.GetObject("mpConfigurationFileNameLabel.Size")));
			this.mpConfigurationFileNameLabel.TabIndex = ((int)(resources.GetObject("mpConfigurationFileNameLabel.TabIndex")));
			this.mpConfigurationFileNameLabel.Text = resources.GetString("mpConfigurationFileNameLabel.Text");
			this.mpConfigurationFileNameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationFileNameLabel.TextAlign")));
			this.mpConfigurationFileNameLabel.Visible = ((bool)(resources.GetObject("mpConfigurationFileNameLabel.Visible")));
			// 
			// mpSensorSerialNumberTextBox
			// 
			this.mpSensorSerialNumberTextBox.AccessibleDescription = ((string)(resources.GetObject("mpSensorSerialNumberTextBox.AccessibleDescription")));
			this.mpSensorSerialNumberTextBox.AccessibleName = ((string)(resources.GetObject("mpSensorSerialNumberTextBox.AccessibleName")));
			this.mpSensorSerialNumberTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpSensorSerialNumberTextBox.Anchor")));
			this.mpSensorSerialNumberTextBox.AutoSize = ((bool)(resources.GetObject("mpSensorSerialNumberTextBox.AutoSize")));
			this.mpSensorSerialNumberTextBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpSensorSerialNumberTextBox.BackgroundImage")));
			this.mpSensorSerialNumberTextBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpSensorSerialNumberTextBox.Dock")));
			this.mpSensorSerialNumberTextBox.Enabled = ((bool)(resources.GetObject("mpSensorSerialNumberTextBox.Enabled")));
			this.mpSensorSerialNumberTextBox.Font = ((System.Drawing.Font)(resources.GetObject("mpSensorSerialNumberTextBox.Font")));
			this.mpSensorSerialNumberTextBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpSensorSerialNumberTextBox.ImeMode")));
			this.mpSensorSerialNumberTextBox.Location = ((System.Drawing.Point)(resources.GetObject("mpSensorSerialNumberTextBox.Location")));
			this.mpSensorSerialNumberTextBox.MaxLength = ((int)(resources.GetObject("mpSensorSerialNumberTextBox.MaxLength")));
			this.mpSensorSerialNumberTextBox.Multiline = ((bool)(resources.GetObject("mpSensorSerialNumberTextBox.Multiline")));
			this.mpSensorSerialNumberTextBox.Name = "mpSensorSerialNumberTextBox";
			this.mpSensorSerialNumberTextBox.PasswordChar = ((char)(resources.GetObject("mpSensorSerialNumberTextBox.PasswordChar")));
			this.mpSensorSerialNumberTextBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpSensorSerialNumberTextBox.RightToLeft")));
			this.mpSensorSerialNumberTextBox.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mpSensorSerialNumberTextBox.ScrollBars")));
			this.mpSensorSerialNumberTextBox.Size = ((System.Drawing.Size)(resources.GetObject("mpSensorSerialNumberTextBox.Size")));
			this.mpSensorSerialNumberTextBox.TabIndex = ((int)(resources.GetObject("mpSensorSerialNumberTextBox.TabIndex")));
			this.mpSensorSerialNumberTextBox.Text = resources.GetString("mpSensorSerialNumberTextBox.Text");
			this.mpSensorSerialNumberTextBox.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mpSensorSerialNumberTextBox.TextAlign")));
			this.mpSensorSerialNumberTextBox.Visible = ((bool)(resources.GetObject("mpSensorSerialNumberTextBox.Visible")));
			this.mpSensorSerialNumberTextBox.WordWrap = ((bool)(resources.GetObject("mpSensorSerialNumberTextBox.WordWrap")));
			this.mpSensorSerialNumberTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpSensorSerialNumberTextBox_KeyPress);
			// 
			// mpLicenseLabel
			// 
			this.mpLicenseLabel.AccessibleDescription = ((string)(resources.GetObject("mpLicenseLabel.AccessibleDescription")));
			this.mpLicenseLabel.AccessibleName = ((string)(resources.GetObject("mpLicenseLabel.AccessibleName")));
			this.mpLicenseLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpLicenseLabel.Anchor")));
			this.mpLicenseLabel.AutoSize = ((bool)(resources.GetObject("mpLicenseLabel.AutoSize")));
			this.mpLicenseLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpLicenseLabel.Dock")));
			this.mpLicenseLabel.Enabled = ((bool)(resources.GetObject("mpLicenseLabel.Enabled")));
			this.mpLicenseLabel.Font = ((System.Drawing.Font)(resources.GetObject("mpLicenseLabel.Font")));
			this.mpLicenseLabel.Image = ((System.Drawing.Image)(resources.GetObject("mpLicenseLabel.Image")));
			this.mpLicenseLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseLabel.ImageAlign")));
			this.mpLicenseLabel.ImageIndex = ((int)(resources.GetObject("mpLicenseLabel.ImageIndex")));
			this.mpLicenseLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpLicenseLabel.ImeMode")));
			this.mpLicenseLabel.Location = ((System.Drawing.Point)(resources.GetObject("mpLicenseLabel.Location")));
			this.mpLicenseLabel.Name = "mpLicenseLabel";
			this.mpLicenseLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpLicenseLabel.RightToLeft")));
			this.mpLicenseLabel.Size = ((System.Drawing.Size)(resources.GetObject("mpLicenseLabel.Size")));
			this.mpLicenseLabel.TabIndex = ((int)(resources.GetObject("mpLicenseLabel.TabIndex")));
			this.mpLicenseLabel.Text = resources.GetString("mpLicenseLabel.Text");
			this.mpLicenseLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpLicenseLabel.TextAlign")));
			this.mpLicenseLabel.Visible = ((bool)(resources.GetObject("mpLicenseLabel.Visible")));
			// 
			// mpConfigurationLabel
			// 
			this.mpConfigurationLabel.AccessibleDescription = ((string)(resources.GetObject("mpConfigurationLabel.AccessibleDescription")));
			this.mpConfigurationLabel.AccessibleName = ((string)(resources.GetObject("mpConfigurationLabel.AccessibleName")));
			this.mpConfigurationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpConfigurationLabel.Anchor")));
			this.mpConfigurationLabel.AutoSize = ((bool)(resources.GetObject("mpConfigurationLabel.AutoSize")));
			this.mpConfigurationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpConfigurationLabel.Dock")));
			this.mpConfigurationLabel.Enabled = ((bool)(resources.GetObject("mpConfigurationLabel.Enabled")));
			this.mpConfigurationLabel.Font = ((System.Drawing.Font)(resources.GetObject("mpConfigurationLabel.Font")));
			this.mpConfigurationLabel.Image = ((System.Drawing.Image)(resources.GetObject("mpConfigurationLabel.Image")));
			this.mpConfigurationLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationLabel.ImageAlign")));
			this.mpConfigurationLabel.ImageIndex = ((int)(resources.GetObject("mpConfigurationLabel.ImageIndex")));
			this.mpConfigurationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpConfigurationLabel.ImeMode")));
			this.mpConfigurationLabel.Location = ((System.Drawing.Point)(resources.GetObject("mpConfigurationLabel.Location")));
			this.mpConfigurationLabel.Name = "mpConfigurationLabel";
			this.mpConfigurationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpConfigurationLabel.RightToLeft")));
			this.mpConfigurationLabel.Size = ((System.Drawing.Size)(resources.GetObject("mpConfigurationLabel.Size")));
			this.mpConfigurationLabel.TabIndex = ((int)(resources.GetObject("mpConfigurationLabel.TabIndex")));
			this.mpConfigurationLabel.Text = resources.GetString("mpConfigurationLabel.Text");
			this.mpConfigurationLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpConfigurationLabel.TextAlign")));
			this.mpConfigurationLabel.Visible = ((bool)(resources.GetObject("mpConfigurationLabel.Visible")));
			// 
			// mpSensorSerialNumberLabel
			// 
			this.mpSensorSerialNumberLabel.AccessibleDescription = ((string)(resources.GetObject("mpSensorSerialNumberLabel.AccessibleDescription")));
			this.mpSensorSerialNumberLabel.AccessibleName = ((string)(resources.GetObject("mpSensorSerialNumberLabel.AccessibleName")));
			this.mpSensorSerialNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mpSensorSerialNumberLabel.Anchor")));
			this.mpSensorSerialNumberLabel.AutoSize = ((bool)(resources.GetObject("mpSensorSerialNumberLabel.AutoSize")));
			this.mpSensorSerialNumberLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mpSensorSerialNumberLabel.Dock")));
			this.mpSensorSerialNumberLabel.Enabled = ((bool)(resources.GetObject("mpSensorSerialNumberLabel.Enabled")));
			this.mpSensorSerialNumberLabel.Font = ((System.Drawing.Font)(resources.GetObject("mpSensorSerialNumberLabel.Font")));
			this.mpSensorSerialNumberLabel.Image = ((System.Drawing.Image)(resources.GetObject("mpSensorSerialNumberLabel.Image")));
			this.mpSensorSerialNumberLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpSensorSerialNumberLabel.ImageAlign")));
			this.mpSensorSerialNumberLabel.ImageIndex = ((int)(resources.GetObject("mpSensorSerialNumberLabel.ImageIndex")));
			this.mpSensorSerialNumberLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mpSensorSerialNumberLabel.ImeMode")));
			this.mpSensorSerialNumberLabel.Location = ((System.Drawing.Point)(resources.GetObject("mpSensorSerialNumberLabel.Location")));
			this.mpSensorSerialNumberLabel.Name = "mpSensorSerialNumberLabel";
			this.mpSensorSerialNumberLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mpSensorSerialNumberLabel.RightToLeft")));
			this.mpSensorSerialNumberLabel.Size = ((System.Drawing.Size)(resources.GetObject("mpSensorSerialNumberLabel.Size")));
			this.mpSensorSerialNumberLabel.TabIndex = ((int)(resources.GetObject("mpSensorSerialNumberLabel.TabIndex")));
			this.mpSensorSerialNumberLabel.Text = resources.GetString("mpSensorSerialNumberLabel.Text");
			this.mpSensorSerialNumberLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mpSensorSerialNumberLabel.TextAlign")));
			this.mpSensorSerialNumberLabel.Visible = ((bool)(resources.GetObject("mpSensorSerialNumberLabel.Visible")));
			// 
			// mpOpenConfigurationFileDialog
			// 
			this.mpOpenConfigurationFileDialog.FileName = "openFileDialog1";
			resources.ApplyResources(this.mpOpenConfigurationFileDialog, "mpOpenConfigurationFileDialog");
			// 
			// mpOpenLicenseFileDialog
			// 
			this.mpOpenLicenseFileDialog.FileName = "openFileDialog1";
			resources.ApplyResources(this.mpOpenLicenseFileDialog, "mpOpenLicenseFileDialog");
			// 
			// SensorFileForm
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScaleMode = ((System.Windows.Forms.AutoScaleMode)(resources.GetObject("$this.AutoScaleMode")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.mpCancelButton,
																		  this.mpOkButton,
																		  this.mpLicenseBrowseButton,
																		  this.mpConfigurationBrowseButton,
																		  this.mpLicenseFileNameLabel,
																		  this.mpConfigurationFileNameLabel,
																		  this.mpSensorSerialNumberTextBox,
																		  this.mpLicenseLabel,
																		  this.mpConfigurationLabel,
																		  this.mpSensorSerialNumberLabel});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SensorFileForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void AttachOwner(System.Windows.Forms.Form ppOwner)
		{
			// A null owner leaves any existing Owner unchanged.
			if ( ppOwner != null )
			{
				this.Owner = ppOwner;
			}
		}

		public void PrepareToShowForm(bool pIsChanged)
		{
			// place new form with an offset from the owner form
			if ( this.Owner != null )
			{
				this.TopMost = this.Owner.TopMost;

				// Manual is needed so that the Location set next is used instead of the
				// resource-supplied StartPosition.
				this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
				// Example: an owner at (100, 200) places this form at (175, 230).
				Point lLeftTop = new Point(this.Owner.Location.X + 75, this.Owner.Location.Y + 30);
				this.Location = lLeftTop;
			}

			// prepare informations
			if (pIsChanged)
			{
			    // Title
				Text = mpResourceManager.GetString("SensorFileChangeSensor");

				// lock not changeable field
				mpSensorSerialNumberTextBox.ReadOnly = true;
			}
			else
			{
				// title 
				Text = (string)mpResourceManager.GetString("SensorFileNewSensor");
        
				// unlock field
				mpSensorSerialNumberTextBox.ReadOnly = false;

				// clear field
				mpSensorSerialNumberTextBox.Text  = "";
				mpConfigurationFileNameLabel.Text = "";
				mpLicenseFileNameLabel.Text       = "";
			}
			// Reset in both modes so the flags report only browses made during this showing.
			ConfigurationFileNameAsChanged = false;
			LicenseFileNameAsChanged       = false;
		}

		public string GetSensorSerialNumber()
		{
			// Typed text holds only letters and digits because of the key filter, but
			// SetSensorSerialNumber can place any string here.
			return mpSensorSerialNumberTextBox.Text;
		}

		public string GetConfigurationFileName()
		{
			return mpConfigurationFileFullName;
		}

		public string GetLicenseFileName()
		{
			return mpLicenseFileFullName;
		}

		public void SetSensorSerialNumber(string ppSerialNumber)
		{
			mpSensorSerialNumberTextBox.Text = ppSerialNumber;
		}

		/// <summary>
		/// Sets only the displayed name; GetConfigurationFileName still returns the path from the
		/// last browse, or an empty string if there was none.
		/// </summary>
		public void SetConfigurationFileName(string ppName)
		{
			mpConfigurationFileNameLabel.Text = ppName;
		}

		public void SetLicenseFileName(string ppName)
		{
			mpLicenseFileNameLabel.Text = ppName;
		}

		public bool IsConfigurationFileNameChanged()
		{
			return ConfigurationFileNameAsChanged;
		}

		public bool IsLicenseFileNameChanged()
		{
			return LicenseFileNameAsChanged;
		}

		// event method
		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
 			// Only the flags are cleared; full paths stored by a browse during this showing
 			// remain.
 			ConfigurationFileNameAsChanged = false;
			LicenseFileNameAsChanged       = false;
		}

		// event method
		private void mpConfigurationBrowseButton_Click(object sender, System.EventArgs e)
		{
			// Clearing replaces the designer default name so the dialog opens with no preselected
			// file.
			mpOpenConfigurationFileDialog.FileName = "";
			if ( ModalDialog.ShowModalDialog(mpOpenConfigurationFileDialog, this) == DialogResult.OK )
			{
				// Keeps the text after the last backslash, so "C:\cfg\a.xml" shows "a.xml". With
				// no backslash, LastIndexOf gives -1 and the whole path is kept.
				mpConfigurationFileNameLabel.Text = mpOpenConfigurationFileDialog.FileName.Substring(mpOpenConfigurationFileDialog.FileName.LastIndexOf('\\') + 1, mpOpenConfigurationFileDialog.FileName.Length - mpOpenConfigurationFileDialog.FileName.LastIndexOf('\\') - 1);
				mpConfigurationFileFullName = mpOpenConfigurationFileDialog.FileName;
				ConfigurationFileNameAsChanged = true;
			}
		}

		private void mpLicenseBrowseButton_Click(object sender, System.EventArgs e)
		{
			mpOpenLicenseFileDialog.FileName = "";
			if ( ModalDialog.ShowModalDialog(mpOpenLicenseFileDialog, this) == DialogResult.OK )
			{
				mpLicenseFileNameLabel.Text = mpOpenLicenseFileDialog.FileName.Substring(mpOpenLicenseFileDialog.FileName.LastIndexOf('\\') + 1, mpOpenLicenseFileDialog.FileName.Length - mpOpenLicenseFileDialog.FileName.LastIndexOf('\\') - 1);
				mpLicenseFileFullName = mpOpenLicenseFileDialog.FileName;
				LicenseFileNameAsChanged = true;
			}
		}

		private void mpSensorSerialNumberTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only letters, digits and Backspace reach the box; setting Handled swallows every
			// other typed character.
			if (!char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != (char)(Keys.Back))
			{
				e.Handled = true;
			}
		}
	}
}
