#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
  partial class AcquisitionHandyScanGuiSensorConfigurationControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        try
        {
          Dispose();
        }
        finally
        {
          base.Dispose( true );
        }
      }
      else
      {
        base.Dispose( false );
      }
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( AcquisitionHandyScanGuiSensorConfigurationControl ) );
      this.mpShutterGroupBox = new System.Windows.Forms.GroupBox();
      this.mpShutterCurrentValueLabel = new System.Windows.Forms.Label();
      this.mpShutterTrackbar = new System.Windows.Forms.TrackBar();
      this.mpLaserGroupBox = new System.Windows.Forms.GroupBox();
      this.mpLaserPowerTrackbar = new System.Windows.Forms.TrackBar();
      this.mpLaserPowerCurrentValueLabel = new System.Windows.Forms.Label();
      this.mpShutterGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mpShutterTrackbar)).BeginInit();
      this.mpLaserGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mpLaserPowerTrackbar)).BeginInit();
      this.SuspendLayout();
      // 
      // mpShutterGroupBox
      // 
      this.mpShutterGroupBox.Controls.Add( this.mpShutterCurrentValueLabel );
      this.mpShutterGroupBox.Controls.Add( this.mpShutterTrackbar );
      resources.ApplyResources( this.mpShutterGroupBox, "mpShutterGroupBox" );
      this.mpShutterGroupBox.Name = "mpShutterGroupBox";
      this.mpShutterGroupBox.TabStop = false;
      // 
      // mpShutterCurrentValueLabel
      // 
      resources.ApplyResources( this.mpShutterCurrentValueLabel, "mpShutterCurrentValueLabel" );
      this.mpShutterCurrentValueLabel.Name = "mpShutterCurrentValueLabel";
      // 
      // mpShutterTrackbar
      // 
      resources.ApplyResources( this.mpShutterTrackbar, "mpShutterTrackbar" );
      this.mpShutterTrackbar.LargeChange = 20;
      this.mpShutterTrackbar.Maximum = 1000;
      this.mpShutterTrackbar.Name = "mpShutterTrackbar";
      this.mpShutterTrackbar.TickFrequency = 100;
      this.mpShutterTrackbar.Value = 1;
      this.mpShutterTrackbar.Scroll += new System.EventHandler( this.mpShutterTrackbar_Scroll );
      // 
      // mpLaserGroupBox
      // 
      this.mpLaserGroupBox.Controls.Add( this.mpLaserPowerTrackbar );
      this.mpLaserGroupBox.Controls.Add( this.mpLaserPowerCurrentValueLabel );
      resources.ApplyResources( this.mpLaserGroupBox, "mpLaserGroupBox" );
      this.mpLaserGroupBox.Name = "mpLaserGroupBox";
      this.mpLaserGroupBox.TabStop = false;
      // 
      // mpLaserPowerTrackbar
      // 
      resources.ApplyResources( this.mpLaserPowerTrackbar, "mpLaserPowerTrackbar" );
      this.mpLaserPowerTrackbar.LargeChange = 1;
      this.mpLaserPowerTrackbar.Maximum = 100;
      this.mpLaserPowerTrackbar.Name = "mpLaserPowerTrackbar";
      this.mpLaserPowerTrackbar.TickFrequency = 10;
      this.mpLaserPowerTrackbar.Scroll += new System.EventHandler( this.mpLaserPowerTrackbar_Scroll );
      // 
      // mpLaserPowerCurrentValueLabel
      // 
      resources.ApplyResources( this.mpLaserPowerCurrentValueLabel, "mpLaserPowerCurrentValueLabel" );
      this.mpLaserPowerCurrentValueLabel.Name = "mpLaserPowerCurrentValueLabel";
      // 
      // AcquisitionHandyScanGuiSensorConfigurationControl
      // 
      this.Controls.Add( this.mpLaserGroupBox );
      this.Controls.Add( this.mpShutterGroupBox );
      this.Name = "AcquisitionHandyScanGuiSensorConfigurationControl";
      resources.ApplyResources( this, "$this" );
      this.mpShutterGroupBox.ResumeLayout( false );
      this.mpShutterGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mpShutterTrackbar)).EndInit();
      this.mpLaserGroupBox.ResumeLayout( false );
      this.mpLaserGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mpLaserPowerTrackbar)).EndInit();
      this.ResumeLayout( false );
    }

    #endregion

    private System.Windows.Forms.GroupBox mpLaserGroupBox;
    private System.Windows.Forms.TrackBar mpLaserPowerTrackbar;
    private System.Windows.Forms.Label mpLaserPowerCurrentValueLabel;
    private System.Windows.Forms.GroupBox mpShutterGroupBox;
    private System.Windows.Forms.Label mpShutterCurrentValueLabel;
    private System.Windows.Forms.TrackBar mpShutterTrackbar;
  }
}

#pragma warning restore 1591
