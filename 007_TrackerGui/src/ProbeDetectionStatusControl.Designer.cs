using If = ProcessGui.InstalledFeatures;
namespace TrackerGui
{
	public partial class ProbeDetectionStatusControl
	{
		#region Variables
		private System.ComponentModel.IContainer components;
		
		internal float mAspectRatio;
		internal System.Windows.Forms.TableLayoutPanel mpMainTableLayoutPanel;
		internal System.Windows.Forms.TableLayoutPanel mpStatusTableLayoutPanel;
		internal System.Windows.Forms.TableLayoutPanel mpInfoTableLayoutPanel;
		internal System.Windows.Forms.Label mpProbeDiameterLabel;
		internal System.Windows.Forms.Label mpProbeNameLabel;
		#endregion
		#region Form
		#region New
		private class ControlInfo
        {
            public bool mWithText;
            public ProbingManager.ProbeDetectionStatus.Status mStatus;
            public System.String mpName;
            public float mDiameter;

        }

        private const int mkMinSizeForText = 100;

        private System.Resources.ResourceManager mpStringManager;
        private System.Resources.ResourceManager mpImageManager;
        private System.Threading.Mutex mpImageMutex;

        private System.Drawing.Bitmap mpProbeDetectionBitmap;
        private UtilitiesGui.StatusFormState mState;
        private readonly ControlInfo mControlInfo;
		#endregion
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mpMainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mpStatusTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mpInfoTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mpProbeDiameterLabel = new System.Windows.Forms.Label();
			this.mpProbeNameLabel = new System.Windows.Forms.Label();
			this.mpMainTableLayoutPanel.SuspendLayout();
			this.mpInfoTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			//
			//mpMainTableLayoutPanel
			//
			this.mpMainTableLayoutPanel.ColumnCount = 1;
			this.mpMainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.mpMainTableLayoutPanel.Controls.Add(this.mpStatusTableLayoutPanel, 0, 0);
			this.mpMainTableLayoutPanel.Controls.Add(this.mpInfoTableLayoutPanel, 0, 1);
			this.mpMainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpMainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mpMainTableLayoutPanel.Name = "mpMainTableLayoutPanel";
			this.mpMainTableLayoutPanel.RowCount = 2;
			this.mpMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73f));
			this.mpMainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27f));
			this.mpMainTableLayoutPanel.Size = new System.Drawing.Size(306, 209);
			this.mpMainTableLayoutPanel.TabIndex = 5;
			//
			//mpStatusTableLayoutPanel
			//
			this.mpStatusTableLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.mpStatusTableLayoutPanel.ColumnCount = 1;
			this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.mpStatusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
			this.mpStatusTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpStatusTableLayoutPanel.Location = new System.Drawing.Point(3, 3);
			this.mpStatusTableLayoutPanel.Name = "mpStatusTableLayoutPanel";
			this.mpStatusTableLayoutPanel.RowCount = 1;
			this.mpStatusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.mpStatusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 194f));
			this.mpStatusTableLayoutPanel.Size = new System.Drawing.Size(300, 146);
			this.mpStatusTableLayoutPanel.TabIndex = 3;
			//
			//mpInfoTableLayoutPanel
			//
			this.mpInfoTableLayoutPanel.ColumnCount = 3;
			this.mpInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40f));
			this.mpInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20f));
			this.mpInfoTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40f));
			this.mpInfoTableLayoutPanel.Controls.Add(this.mpProbeDiameterLabel, 2, 0);
			this.mpInfoTableLayoutPanel.Controls.Add(this.mpProbeNameLabel, 0, 0);
			this.mpInfoTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpInfoTableLayoutPanel.Location = new System.Drawing.Point(3, 155);
			this.mpInfoTableLayoutPanel.Name = "mpInfoTableLayoutPanel";
			this.mpInfoTableLayoutPanel.RowCount = 1;
			this.mpInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this.mpInfoTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44f));
			this.mpInfoTableLayoutPanel.Size = new System.Drawing.Size(300, 51);
			this.mpInfoTableLayoutPanel.TabIndex = 4;
			//
			//mpProbeDiameterLabel
			//
			this.mpProbeDiameterLabel.AutoSize = true;
			this.mpProbeDiameterLabel.BackColor = System.Drawing.Color.Transparent;
			this.mpProbeDiameterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpProbeDiameterLabel.Location = new System.Drawing.Point(183, 0);
			this.mpProbeDiameterLabel.Name = "mpProbeDiameterLabel";
			this.mpProbeDiameterLabel.Size = new System.Drawing.Size(114, 51);
			this.mpProbeDiameterLabel.TabIndex = 1;
			this.mpProbeDiameterLabel.Text = "6 mm";
			this.mpProbeDiameterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.mpProbeDiameterLabel.TextChanged += new System.EventHandler(this.mpProbeDiameterLabel_TextChanged);
			this.mpProbeDiameterLabel.SizeChanged += new System.EventHandler(this.mpProbeDiameterLabel_SizeChanged);
			//
			//mpProbeNameLabel
			//
			this.mpProbeNameLabel.AutoSize = true;
			this.mpProbeNameLabel.BackColor = System.Drawing.Color.Transparent;
			this.mpProbeNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpProbeNameLabel.Location = new System.Drawing.Point(3, 0);
			this.mpProbeNameLabel.Name = "mpProbeNameLabel";
			this.mpProbeNameLabel.Size = new System.Drawing.Size(114, 51);
			this.mpProbeNameLabel.TabIndex = 2;
			this.mpProbeNameLabel.Text = "Probe";
			this.mpProbeNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.mpProbeNameLabel.TextChanged += new System.EventHandler(this.mpProbeNameLabel_TextChanged);
			this.mpProbeNameLabel.SizeChanged += new System.EventHandler(this.mpProbeNameLabel_SizeChanged);
			//
			//ProbeDetectionStatusControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpMainTableLayoutPanel);
			this.Name = "ProbeDetectionStatusControl";
			this.Size = new System.Drawing.Size(306, 209);
			this.mpMainTableLayoutPanel.ResumeLayout(false);
			this.mpInfoTableLayoutPanel.ResumeLayout(false);
			this.mpInfoTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
