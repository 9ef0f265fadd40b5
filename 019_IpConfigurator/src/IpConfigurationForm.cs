using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net;


namespace IpConfigurator
{
  public partial class IpConfigurationForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Full form height, captured at load before the form is shrunk; the details button restores
    /// it.
    /// </summary>
    private int mInitialHeight;
    /// <summary>
    /// Registry key under HKLM holding one subkey per adapter GUID with its saved settings. Null
    /// checks guard each use, except in revert, where IsSavedInRegistry returning true already
    /// implies the key is non-null.
    /// </summary>
    private RegistryKey mpKey;

    /// <summary>
    /// Snapshot of one connection's adapter identity and IPv4 settings; mDhcpEnabled decides
    /// whether mpDhcpServer is shown and whether revert goes back to DHCP.
    /// </summary>
    private class ConnectionInfo
    {
      public string       mpGuid;
      public string       mpDescription;
      public string       mpConnection;
      public IPAddress    mpAddress;
      public IPAddress    mpMask;
      public IPAddress    mpGateway;
      public IPAddress    mpDhcpServer;
      public bool         mDhcpEnabled;
    };

    /// <summary>
    /// Null until filled; positions must line up with the combo box items, because handlers index
    /// it by SelectedIndex.
    /// </summary>
    private ConnectionInfo[] mpConnectionInfoArray;

    private System.Windows.Forms.ComboBox mpConnectionComboBox;
    private System.Windows.Forms.Button mpDetailsButton;
    private System.Windows.Forms.TextBox mpClientAddress0TextBox;
    private System.Windows.Forms.TextBox mpClientAddress1TextBox;
    private System.Windows.Forms.TextBox mpClientAddress2TextBox;
    private System.Windows.Forms.TextBox mpClientAddress3TextBox;
    private System.Windows.Forms.Button mpUseConnectionButton;
    private System.Windows.Forms.Button mpRevertButton;
    private System.Windows.Forms.TextBox mpAdapterGuidTextBox;
    private System.Windows.Forms.TextBox mpAdapterDescriptionTextBox;
    private System.Windows.Forms.TextBox mpAddressTextBox;
    private System.Windows.Forms.TextBox mpMaskTextBox;
    private System.Windows.Forms.TextBox mpGatewayTextBox;
    private System.Windows.Forms.TextBox mpDhcpServerTextBox;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    public IpConfigurationForm()
    {

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // CreateSubKey opens the key if it exists or creates it, so later code can read and add
      // subkeys without a separate existence check.
      mpKey = Registry.LocalMachine.CreateSubKey( @"Software\Zennofen\IpConfigurator" );
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Linear scan of mpKey's subkey names for an exact, case-sensitive match with the GUID;
    /// returns false when the key could not be opened.
    /// </summary>
    private bool IsSavedInRegistry( string ppAdapterGuid )
    {
      if( mpKey != null )
      {
        String[] pSubKeyNameArray = mpKey.GetSubKeyNames();

        for( int i = 0; i < pSubKeyNameArray.Length; i ++ )
        {
          if( pSubKeyNameArray[i].Equals( ppAdapterGuid ) )
          {
            return true;
          }
        }
      }
      return false;
    }

    private void mpConnectionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Both action buttons start disabled, so an out-of-range selection leaves them off
      // (SelectedIndex is -1 when nothing is selected).
      this.mpUseConnectionButton.Enabled = false;
      this.mpRevertButton.Enabled = false;
      if( mpConnectionInfoArray != null && this.mpConnectionComboBox.SelectedIndex <= mpConnectionInfoArray.Length - 1 && this.mpConnectionComboBox.SelectedIndex >= 0 )
      {
        ConnectionInfo pInfo = mpConnectionInfoArray[ this.mpConnectionComboBox.SelectedIndex ];

        this.mpUseConnectionButton.Enabled = true;
        // Revert is offered only when an earlier successful apply saved original settings for this
        // adapter.
        this.mpRevertButton.Enabled = IsSavedInRegistry( pInfo.mpGuid );
        this.mpAdapterGuidTextBox.Text = pInfo.mpGuid;
        this.mpAdapterDescriptionTextBox.Text = pInfo.mpDescription;
        this.mpAddressTextBox.Text = pInfo.mpAddress.ToString();
        this.mpMaskTextBox.Text = pInfo.mpMask.ToString();
        this.mpGatewayTextBox.Text = pInfo.mpGateway.ToString();
        if( pInfo.mDhcpEnabled )
        {
          this.mpDhcpServerTextBox.Text = pInfo.mpDhcpServer.ToString();
        }
        else
        {
          // With DHCP off, mpDhcpServer is not read; the box shows a fixed word instead.
          this.mpDhcpServerTextBox.Text = "Disabled";
        }
      }
    }

    private void mpDetailsButton_Click(object sender, System.EventArgs e)
    {
      this.mpDetailsButton.Visible = false;
      // The button hides itself after one use, since the form is then back at full height.
      this.Height = mInitialHeight;
    }

    private void mpUseConnectionButton_Click(object sender, System.EventArgs e)
    {
      if( mpConnectionInfoArray != null && this.mpConnectionComboBox.SelectedIndex <= mpConnectionInfoArray.Length - 1 && this.mpConnectionComboBox.SelectedIndex >= 0 )
      {
        bool pContinue = true;
        // Case-sensitive substring test on the displayed description; an adapter without "USB" in
        // it needs a Yes answer before continuing.
        if( !this.mpAdapterDescriptionTextBox.Text.Contains( "USB" ) )
        {
          DialogResult pAnswer = MessageBox.Show( "The selection connection is not an USB to Ethernet adapter. Are you sure you want to proceed ?",
                                                    "VXelements - IP Configurator",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Warning );
          if( pAnswer == DialogResult.No )
          {
            pContinue = false;
          }
        }
        if( pContinue )
        {
          string pAddress = "";

          pAddress += mpClientAddress0TextBox.Text + ".";
          pAddress += mpClientAddress1TextBox.Text + ".";
          pAddress += mpClientAddress2TextBox.Text + ".";
          pAddress += mpClientAddress3TextBox.Text;
          bool pOk = true;

          // Rejects the address if any other listed connection currently has the same text form;
          // the selected connection is skipped, so reapplying its own address is allowed.
          for( int i = 0; i < mpConnectionInfoArray.Length; i ++ )
          {
            if( i != mpConnectionComboBox.SelectedIndex )
            {
              if( pAddress.Equals( mpConnectionInfoArray[i].mpAddress.ToString() ) )
              {
                MessageBox.Show(
                  "The IP address " + 
                  pAddress +
                  " is already assigned to another connection on this computer ( " +
                  mpConnectionInfoArray[i].mpConnection +
                  " ). If the same address is assigned to both connections, only one of them will use this address. This will result in incorrect configuration.\n\nPlease resolve the conflict before you confgure another connection with the same address.",
                  "VXelements - IP Configurator",
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error );
                pOk = false;
                break;
              }
            }
          }
          IPAddress pParsedAddress;
          if( pOk && ( !IPAddress.TryParse( pAddress, out pParsedAddress ) || !pParsedAddress.ToString().Equals( pAddress ) ) )
          {
            MessageBox.Show( "The IP address " + pAddress + " is not valid.", "VXelements - IP Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error );
            pOk = false;
          }
          if( pOk )
          {
            string pCommand = @"interface ip set address name=""";
            pCommand += mpConnectionComboBox.Text;
            pCommand += @""" static ";
            pCommand += pAddress + " ";
            pCommand += "255.255.255.0";

            ProcessStartInfo pInfo = new ProcessStartInfo();
            pInfo.CreateNoWindow = true;
            pInfo.UseShellExecute = false;
            pInfo.FileName = "netsh";
            pInfo.WindowStyle = ProcessWindowStyle.Hidden;
            pInfo.Arguments = pCommand;

            // Blocks the UI thread until netsh exits; exit code 0 is the only success signal.
            Process pProcess = System.Diagnostics.Process.Start( pInfo );
            pProcess.WaitForExit();
            if( pProcess.ExitCode == 0 )
            {
              if( mpKey != null )
              {
                ConnectionInfo pConnectionInfo = mpConnectionInfoArray[ mpConnectionComboBox.SelectedIndex ];

                // Saves only when no record exists yet, so repeated applies keep the settings from
                // before the first change, and those are what revert restores. The values come
                // from the snapshot loaded before this netsh run.
                if( !IsSavedInRegistry( pConnectionInfo.mpGuid ) )
                {
                  RegistryKey pSubKey = mpKey.CreateSubKey( pConnectionInfo.mpGuid );

                  pSubKey.SetValue( "Connection", pConnectionInfo.mpConnection );
                  pSubKey.SetValue( "Description", pConnectionInfo.mpDescription );
                  pSubKey.SetValue( "Address", pConnectionInfo.mpAddress.ToString() );
                  pSubKey.SetValue( "Mask", pConnectionInfo.mpMask.ToString() );
                  // The bool goes through SetValue as a string value, which Convert.ToBoolean
                  // parses back in revert.
                  pSubKey.SetValue( "EnableDHCP", pConnectionInfo.mDhcpEnabled );
                }
              }
              MessageBox.Show( "Connection configured successfully.", "VXelements - IP Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            else
            {
              MessageBox.Show( "Error configuring connection.", "VXelements - IP Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            // Runs whether netsh succeeded or failed.
            FillConnectionInfoList();
          }
        }
      }
    }

    private void mpRevertButton_Click(object sender, System.EventArgs e)
    {
      if( mpConnectionInfoArray != null && this.mpConnectionComboBox.SelectedIndex <= mpConnectionInfoArray.Length - 1 && this.mpConnectionComboBox.SelectedIndex >= 0 )
      {
        ConnectionInfo pInfo = mpConnectionInfoArray[ this.mpConnectionComboBox.SelectedIndex ];

        if( IsSavedInRegistry( pInfo.mpGuid ) )
        {
          // CreateSubKey here opens the existing subkey that IsSavedInRegistry just found.
          RegistryKey pSubKey = mpKey.CreateSubKey( pInfo.mpGuid );

          bool pEnableDHCP = Convert.ToBoolean( pSubKey.GetValue( "EnableDHCP" ) );
          String pAddress = pSubKey.GetValue( "Address" ).ToString();
          String pMask = pSubKey.GetValue( "Mask" ).ToString();

          string pCommand = "";

          // Adapters saved with DHCP on go back to dhcp; others get their saved static address and
          // mask.
          if( pEnableDHCP )
          {
            pCommand += @"interface ip set address name=""";
            pCommand += mpConnectionComboBox.Text;
            pCommand += @""" dhcp ";
          }
          else
          {
            pCommand += @"interface ip set address name=""";
            pCommand += mpConnectionComboBox.Text;
            pCommand += @""" static ";
            pCommand += pAddress + " ";
            pCommand += pMask;
          }

          ProcessStartInfo pProcessInfo = new ProcessStartInfo();
          pProcessInfo.CreateNoWindow = true;
          pProcessInfo.UseShellExecute = false;
          pProcessInfo.FileName = "netsh";
          pProcessInfo.WindowStyle = ProcessWindowStyle.Hidden;
          pProcessInfo.Arguments = pCommand;

          Process pProcess = System.Diagnostics.Process.Start( pProcessInfo );
          pProcess.WaitForExit();
          if( pProcess.ExitCode == 0 )
          {
            // The record is deleted only after netsh succeeds, so after a failed revert it remains
            // and the revert can be tried again.
            mpKey.DeleteSubKey( pInfo.mpGuid );
            MessageBox.Show( "Connection configured successfully.", "VXelements - IP Configurator", MessageBoxButtons.OK, MessageBoxIcon.Information );
          }
          else
          {
            MessageBox.Show( "Error configuring connection.", "VXelements - IP Configurator", MessageBoxButtons.OK, MessageBoxIcon.Error );
          }
          FillConnectionInfoList();
        }
      }
    }

    private void IpConfigurationForm_Load(object sender, System.EventArgs e)
    {
      this.mInitialHeight = this.Height;
      // Shrinks the form by 84 pixels at startup; mInitialHeight keeps the full height for
      // mpDetailsButton_Click.
      this.Height -= 84;	// 69 + 15

      mpConnectionInfoArray = null;
      FillConnectionInfoList();
      mpClientAddress0TextBox.Text = "200";
      mpClientAddress1TextBox.Text = "200";
      mpClientAddress2TextBox.Text = "200";
      mpClientAddress3TextBox.Text = "1";
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.Panel panel1;
      System.Windows.Forms.GroupBox mpGroupBox;
      System.Windows.Forms.Label mpConnectionLabel;
      System.Windows.Forms.Label mpClientAddressLabel;
      System.Windows.Forms.Label mpAdapterGuidLabel;
      System.Windows.Forms.Label mpAdapterDescriptionLabel;
      System.Windows.Forms.Label mpAddressLabel;
      System.Windows.Forms.Label mpMaskLabel;
      System.Windows.Forms.Label mpGatewayLabel;
      System.Windows.Forms.Label mpDhcpServerLabel;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IpConfigurationForm));
      this.mpRevertButton = new System.Windows.Forms.Button();
      this.mpUseConnectionButton = new System.Windows.Forms.Button();
      this.mpConnectionComboBox = new System.Windows.Forms.ComboBox();
      this.mpClientAddress3TextBox = new System.Windows.Forms.TextBox();
      this.mpClientAddress2TextBox = new System.Windows.Forms.TextBox();
      this.mpClientAddress1TextBox = new System.Windows.Forms.TextBox();
      this.mpClientAddress0TextBox = new System.Windows.Forms.TextBox();
      this.mpAdapterGuidTextBox = new System.Windows.Forms.TextBox();
      this.mpAdapterDescriptionTextBox = new System.Windows.Forms.TextBox();
      this.mpAddressTextBox = new System.Windows.Forms.TextBox();
      this.mpMaskTextBox = new System.Windows.Forms.TextBox();
      this.mpGatewayTextBox = new System.Windows.Forms.TextBox();
      this.mpDhcpServerTextBox = new System.Windows.Forms.TextBox();
      this.mpDetailsButton = new System.Windows.Forms.Button();
      mpConnectionLabel = new System.Windows.Forms.Label();
      mpClientAddressLabel = new System.Windows.Forms.Label();
      mpAdapterGuidLabel = new System.Windows.Forms.Label();
      mpAdapterDescriptionLabel = new System.Windows.Forms.Label();
      mpAddressLabel = new System.Windows.Forms.Label();
      mpMaskLabel = new System.Windows.Forms.Label();
      mpGatewayLabel = new System.Windows.Forms.Label();
      mpDhcpServerLabel = new System.Windows.Forms.Label();
      panel1 = new System.Windows.Forms.Panel();
      mpGroupBox = new System.Windows.Forms.GroupBox();
      panel1.SuspendLayout();
      mpGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // mpRevertButton
      // 
      this.mpRevertButton.Location = new System.Drawing.Point(18, 16);
      this.mpRevertButton.Name = "mpRevertButton";
      this.mpRevertButton.Size = new System.Drawing.Size(223, 32);
      this.mpRevertButton.TabIndex = 23;
      this.mpRevertButton.Text = "Revert to Original Connection Settings ";
      this.mpRevertButton.UseVisualStyleBackColor = true;
      this.mpRevertButton.Click += new System.EventHandler(this.mpRevertButton_Click);
      // 
      // mpUseConnectionButton
      // 
      this.mpUseConnectionButton.Location = new System.Drawing.Point(247, 16);
      this.mpUseConnectionButton.Name = "mpUseConnectionButton";
      this.mpUseConnectionButton.Size = new System.Drawing.Size(223, 32);
      this.mpUseConnectionButton.TabIndex = 4;
      this.mpUseConnectionButton.Text = "Use Selected Connection for VXelements";
      this.mpUseConnectionButton.UseVisualStyleBackColor = true;
      this.mpUseConnectionButton.Click += new System.EventHandler(this.mpUseConnectionButton_Click);
      // 
      // mpConnectionComboBox
      // 
      this.mpConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.mpConnectionComboBox.FormattingEnabled = true;
      this.mpConnectionComboBox.Location = new System.Drawing.Point(104, 8);
      this.mpConnectionComboBox.Name = "mpConnectionComboBox";
      this.mpConnectionComboBox.Size = new System.Drawing.Size(488, 21);
      this.mpConnectionComboBox.TabIndex = 1;
      this.mpConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpConnectionComboBox_SelectedIndexChanged);
      // 
      // mpClientAddress3TextBox
      // 
      this.mpClientAddress3TextBox.Location = new System.Drawing.Point(248, 76);
      this.mpClientAddress3TextBox.Name = "mpClientAddress3TextBox";
      this.mpClientAddress3TextBox.Size = new System.Drawing.Size(40, 20);
      this.mpClientAddress3TextBox.TabIndex = 3;
      // 
      // mpClientAddress2TextBox
      // 
      this.mpClientAddress2TextBox.Location = new System.Drawing.Point(200, 76);
      this.mpClientAddress2TextBox.Name = "mpClientAddress2TextBox";
      this.mpClientAddress2TextBox.Size = new System.Drawing.Size(40, 20);
      this.mpClientAddress2TextBox.TabIndex = 5;
      // 
      // mpClientAddress1TextBox
      // 
      this.mpClientAddress1TextBox.Location = new System.Drawing.Point(152, 76);
      this.mpClientAddress1TextBox.Name = "mpClientAddress1TextBox";
      this.mpClientAddress1TextBox.Size = new System.Drawing.Size(40, 20);
      this.mpClientAddress1TextBox.TabIndex = 6;
      // 
      // mpClientAddress0TextBox
      // 
      this.mpClientAddress0TextBox.Location = new System.Drawing.Point(104, 76);
      this.mpClientAddress0TextBox.Name = "mpClientAddress0TextBox";
      this.mpClientAddress0TextBox.Size = new System.Drawing.Size(40, 20);
      this.mpClientAddress0TextBox.TabIndex = 7;
      // 
      // mpAdapterGuidTextBox
      // 
      this.mpAdapterGuidTextBox.Location = new System.Drawing.Point(104, 108);
      this.mpAdapterGuidTextBox.Name = "mpAdapterGuidTextBox";
      this.mpAdapterGuidTextBox.ReadOnly = true;
      this.mpAdapterGuidTextBox.Size = new System.Drawing.Size(488, 20);
      this.mpAdapterGuidTextBox.TabIndex = 15;
      // 
      // mpAdapterDescriptionTextBox
      // 
      this.mpAdapterDescriptionTextBox.Location = new System.Drawing.Point(104, 44);
      this.mpAdapterDescriptionTextBox.Name = "mpAdapterDescriptionTextBox";
      this.mpAdapterDescriptionTextBox.ReadOnly = true;
      this.mpAdapterDescriptionTextBox.Size = new System.Drawing.Size(488, 20);
      this.mpAdapterDescriptionTextBox.TabIndex = 16;
      // 
      // mpAddressTextBox
      // 
      this.mpAddressTextBox.Location = new System.Drawing.Point(104, 134);
      this.mpAddressTextBox.Name = "mpAddressTextBox";
      this.mpAddressTextBox.ReadOnly = true;
      this.mpAddressTextBox.Size = new System.Drawing.Size(184, 20);
      this.mpAddressTextBox.TabIndex = 17;
      // 
      // mpMaskTextBox
      // 
      this.mpMaskTextBox.Location = new System.Drawing.Point(104, 158);
      this.mpMaskTextBox.Name = "mpMaskTextBox";
      this.mpMaskTextBox.ReadOnly = true;
      this.mpMaskTextBox.Size = new System.Drawing.Size(184, 20);
      this.mpMaskTextBox.TabIndex = 18;
      // 
      // mpGatewayTextBox
      // 
      this.mpGatewayTextBox.Location = new System.Drawing.Point(408, 134);
      this.mpGatewayTextBox.Name = "mpGatewayTextBox";
      this.mpGatewayTextBox.ReadOnly = true;
      this.mpGatewayTextBox.Size = new System.Drawing.Size(184, 20);
      this.mpGatewayTextBox.TabIndex = 19;
      // 
      // mpDhcpServerTextBox
      // 
      this.mpDhcpServerTextBox.Location = new System.Drawing.Point(408, 158);
      this.mpDhcpServerTextBox.Name = "mpDhcpServerTextBox";
      this.mpDhcpServerTextBox.ReadOnly = true;
      this.mpDhcpServerTextBox.Size = new System.Drawing.Size(184, 20);
      this.mpDhcpServerTextBox.TabIndex = 21;
      // 
      // mpDetailsButton
      // 
      this.mpDetailsButton.Image = ((System.Drawing.Image)(resources.GetObject("mpDetailsButton.Image")));
      this.mpDetailsButton.Location = new System.Drawing.Point(568, 75);
      this.mpDetailsButton.Name = "mpDetailsButton";
      this.mpDetailsButton.Size = new System.Drawing.Size(24, 22);
      this.mpDetailsButton.TabIndex = 22;
      this.mpDetailsButton.UseVisualStyleBackColor = true;
      this.mpDetailsButton.Click += new System.EventHandler(this.mpDetailsButton_Click);
      // 
      // mpConnectionLabel
      // 
      mpConnectionLabel.Location = new System.Drawing.Point(8, 12);
      mpConnectionLabel.Name = "mpConnectionLabel";
      mpConnectionLabel.Size = new System.Drawing.Size(88, 16);
      mpConnectionLabel.TabIndex = 0;
      mpConnectionLabel.Text = "Connection";
      // 
      // mpClientAddressLabel
      // 
      mpClientAddressLabel.Location = new System.Drawing.Point(8, 80);
      mpClientAddressLabel.Name = "mpClientAddressLabel";
      mpClientAddressLabel.Size = new System.Drawing.Size(88, 16);
      mpClientAddressLabel.TabIndex = 2;
      mpClientAddressLabel.Text = "Client IP Address";
      // 
      // mpAdapterGuidLabel
      // 
      mpAdapterGuidLabel.Location = new System.Drawing.Point(8, 111);
      mpAdapterGuidLabel.Name = "mpAdapterGuidLabel";
      mpAdapterGuidLabel.Size = new System.Drawing.Size(88, 16);
      mpAdapterGuidLabel.TabIndex = 8;
      mpAdapterGuidLabel.Text = "GUID";
      // 
      // mpAdapterDescriptionLabel
      // 
      mpAdapterDescriptionLabel.Location = new System.Drawing.Point(8, 48);
      mpAdapterDescriptionLabel.Name = "mpAdapterDescriptionLabel";
      mpAdapterDescriptionLabel.Size = new System.Drawing.Size(88, 16);
      mpAdapterDescriptionLabel.TabIndex = 9;
      mpAdapterDescriptionLabel.Text = "Description";
      // 
      // mpAddressLabel
      // 
      mpAddressLabel.Location = new System.Drawing.Point(8, 138);
      mpAddressLabel.Name = "mpAddressLabel";
      mpAddressLabel.Size = new System.Drawing.Size(88, 16);
      mpAddressLabel.TabIndex = 10;
      mpAddressLabel.Text = "IP Address";
      // 
      // mpMaskLabel
      // 
      mpMaskLabel.Location = new System.Drawing.Point(8, 162);
      mpMaskLabel.Name = "mpMaskLabel";
      mpMaskLabel.Size = new System.Drawing.Size(88, 16);
      mpMaskLabel.TabIndex = 11;
      mpMaskLabel.Text = "Subnet Mask";
      // 
      // mpGatewayLabel
      // 
      mpGatewayLabel.Location = new System.Drawing.Point(312, 138);
      mpGatewayLabel.Name = "mpGatewayLabel";
      mpGatewayLabel.Size = new System.Drawing.Size(88, 16);
      mpGatewayLabel.TabIndex = 12;
      mpGatewayLabel.Text = "Default Gateway";
      // 
      // mpDhcpServerLabel
      // 
      mpDhcpServerLabel.Location = new System.Drawing.Point(312, 162);
      mpDhcpServerLabel.Name = "mpDhcpServerLabel";
      mpDhcpServerLabel.Size = new System.Drawing.Size(88, 16);
      mpDhcpServerLabel.TabIndex = 14;
      mpDhcpServerLabel.Text = "DHCP Server";
      // 
      // panel1
      // 
      panel1.Controls.Add(mpGroupBox);
      panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      panel1.Location = new System.Drawing.Point(0, 187);
      panel1.Name = "panel1";
      panel1.Size = new System.Drawing.Size(596, 69);
      panel1.TabIndex = 24;
      // 
      // mpGroupBox
      // 
      mpGroupBox.Controls.Add(this.mpRevertButton);
      mpGroupBox.Controls.Add(this.mpUseConnectionButton);
      mpGroupBox.Location = new System.Drawing.Point(54, 3);
      mpGroupBox.Name = "mpGroupBox";
      mpGroupBox.Size = new System.Drawing.Size(489, 57);
      mpGroupBox.TabIndex = 24;
      mpGroupBox.TabStop = false;
      // 
      // IpConfigurationForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(596, 256);
      this.Controls.Add(panel1);
      this.Controls.Add(this.mpDetailsButton);
      this.Controls.Add(this.mpDhcpServerTextBox);
      this.Controls.Add(this.mpGatewayTextBox);
      this.Controls.Add(this.mpMaskTextBox);
      this.Controls.Add(this.mpAddressTextBox);
      this.Controls.Add(this.mpAdapterDescriptionTextBox);
      this.Controls.Add(this.mpAdapterGuidTextBox);
      this.Controls.Add(mpDhcpServerLabel);
      this.Controls.Add(mpGatewayLabel);
      this.Controls.Add(mpMaskLabel);
      this.Controls.Add(mpAddressLabel);
      this.Controls.Add(mpAdapterDescriptionLabel);
      this.Controls.Add(mpAdapterGuidLabel);
      this.Controls.Add(this.mpClientAddress0TextBox);
      this.Controls.Add(this.mpClientAddress1TextBox);
      this.Controls.Add(this.mpClientAddress2TextBox);
      this.Controls.Add(this.mpClientAddress3TextBox);
      this.Controls.Add(mpClientAddressLabel);
      this.Controls.Add(this.mpConnectionComboBox);
      this.Controls.Add(mpConnectionLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "IpConfigurationForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "VXelements - IP Configurator";
      this.Load += new System.EventHandler(this.IpConfigurationForm_Load);
      panel1.ResumeLayout(false);
      mpGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
