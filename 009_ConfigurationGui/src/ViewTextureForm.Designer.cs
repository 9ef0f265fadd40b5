namespace ConfigurationGui
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using PhotoDisplay;

	public partial class ViewTextureForm : Form
	{

		public event ViewTextureFormHideDelegate ViewTextureFormHide;

		protected void raise_ViewTextureFormHide()
		{
			if (this.ViewTextureFormHide != null)
				this.ViewTextureFormHide.Invoke();
		}

		[DebuggerNonUserCode()]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (this.components != null)
						this.components.Dispose();
					this.mpPhotoDisplayControl.DisplayPaintCompleted -= new PhotoDisplayControl.DisplayPaintCompletedDelegate(this.mpPhotoDisplayControl_DisplayPaintCompleted);
					this.mpConfigurationGuiForm.StopCompleted -= new ConfigurationGuiForm.StopCompletedDelegate(this.mpConfigurationGuiForm_StopCompleted);
					this.mpConfigurationGuiForm.ScanDataReady -= new ConfigurationGuiForm.ScanDataReadyDelegate(this.mpConfigurationGuiForm_ScanDataReady);
					this.mpConfigurationGuiForm.ScanChanged -= new ConfigurationGuiForm.ScanChangedDelegate(this.mpConfigurationGuiForm_ScanChanged);
					this.mpConfigurationGuiForm.GuiStateChanged -= new ConfigurationGuiForm.GuiStateChangedDelegate(this.mpConfigurationGuiForm_GuiStateChanged);
					this.mpConfigurationGuiForm.QuitCompleted -= new ConfigurationGuiForm.QuitCompletedDelegate(this.mpConfigurationGuiForm_QuitCompleted);
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		internal void mpConfigurationGuiForm_StopCompleted(uint pData)
		{
			this.LoadTexture();
		}

		internal void mpConfigurationGuiForm_ScanDataReady()
		{
			if (!this.mpConfigurationGuiForm.IsRunning())
				this.LoadTexture();
		}

		internal void mpConfigurationGuiForm_ScanChanged()
		{
			this.LoadTexture();
		}

		internal void mpConfigurationGuiForm_GuiStateChanged()
		{
			if (this.mpConfigurationGuiForm.GetGuiState() == ConfigurationGuiForm.GuiState.AllDisabled)
			{
				this.mpPhotoDisplayControl.Enabled = false;
			}
			else
			{
				this.mpPhotoDisplayControl.Enabled = true;
			}
		}

		internal void mpConfigurationGuiForm_QuitCompleted(uint pData)
		{
			this.mQuitting = true;
			this.Close();
		}

		internal void mpPhotoDisplayControl_MouseLeave(object sender, EventArgs e)
		{
			this.mpPositionToolStripStatusLabel.Text = mpResourceManager.GetString("ViewTextureFormMousePosition") + "0, 0";
		}

		internal void mp50pToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.mpPhotoDisplayControl.SetZoomFactor(50);
		}

		internal void mp100pToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.mpPhotoDisplayControl.SetZoomFactor(100);
		}

		internal void mp200pToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.mpPhotoDisplayControl.SetZoomFactor(200);
		}

		internal void mpWholeImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.mpPhotoDisplayControl.SetZoomFit();
		}

		internal void mpSubSampleWhileMovingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var checked_ = !this.mpSubSampleWhileMovingToolStripMenuItem.Checked; this.mpSubSampleWhileMovingToolStripMenuItem.Checked = checked_;
			this.mpPhotoDisplayControl.SubSampling = checked_;
		}

		internal void mpShowTriangleOnTextureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var checked_ = !this.mpShowTriangleOnTextureToolStripMenuItem.Checked; this.mpShowTriangleOnTextureToolStripMenuItem.Checked = checked_;
			this.mpPhotoDisplayControl.Refresh();
		}

		internal void ViewTextureForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!this.mQuitting)
			{
				e.Cancel = true;
				this.Hide();
				raise_ViewTextureFormHide();
			}
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewTextureForm));
			this.mpToolStripContainer = new System.Windows.Forms.ToolStripContainer();
			this.mpStatusStrip = new System.Windows.Forms.StatusStrip();
			this.mpTextureSizeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mpRgbValueToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mpPositionToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mpMouseToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.mpPhotoDisplayControl = new PhotoDisplay.PhotoDisplayControl();
			this.mpTextureMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mp50pToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mp100pToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mp200pToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpWholeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mpSubSampleWhileMovingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpShowTriangleOnTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mpToolStripContainer.BottomToolStripPanel.SuspendLayout();
			this.mpToolStripContainer.ContentPanel.SuspendLayout();
			this.mpToolStripContainer.SuspendLayout();
			this.mpStatusStrip.SuspendLayout();
			this.mpTextureMenuStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// mpToolStripContainer
			//
			this.mpToolStripContainer.BottomToolStripPanel.Controls.Add(this.mpStatusStrip);
			resources.ApplyResources(this.mpToolStripContainer.ContentPanel, "mpToolStripContainer.ContentPanel");
			this.mpToolStripContainer.ContentPanel.Controls.Add(this.mpPhotoDisplayControl);
			resources.ApplyResources(this.mpToolStripContainer, "mpToolStripContainer");
			this.mpToolStripContainer.LeftToolStripPanelVisible = false;
			this.mpToolStripContainer.Name = "mpToolStripContainer";
			this.mpToolStripContainer.RightToolStripPanelVisible = false;
			this.mpToolStripContainer.TopToolStripPanelVisible = false;
			//
			// mpStatusStrip
			//
			resources.ApplyResources(this.mpStatusStrip, "mpStatusStrip");
			this.mpStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mpTextureSizeToolStripStatusLabel, this.mpRgbValueToolStripStatusLabel, this.mpPositionToolStripStatusLabel, this.mpMouseToolStripStatusLabel});
			this.mpStatusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.mpStatusStrip.Name = "mpStatusStrip";
			//
			// mpTextureSizeToolStripStatusLabel
			//
			this.mpTextureSizeToolStripStatusLabel.Name = "mpTextureSizeToolStripStatusLabel";
			resources.ApplyResources(this.mpTextureSizeToolStripStatusLabel, "mpTextureSizeToolStripStatusLabel");
			//
			// mpRgbValueToolStripStatusLabel
			//
			this.mpRgbValueToolStripStatusLabel.Name = "mpRgbValueToolStripStatusLabel";
			resources.ApplyResources(this.mpRgbValueToolStripStatusLabel, "mpRgbValueToolStripStatusLabel");
			//
			// mpPositionToolStripStatusLabel
			//
			this.mpPositionToolStripStatusLabel.Name = "mpPositionToolStripStatusLabel";
			resources.ApplyResources(this.mpPositionToolStripStatusLabel, "mpPositionToolStripStatusLabel");
			//
			// mpMouseToolStripStatusLabel
			//
			this.mpMouseToolStripStatusLabel.Name = "mpMouseToolStripStatusLabel";
			this.mpMouseToolStripStatusLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
			resources.ApplyResources(this.mpMouseToolStripStatusLabel, "mpMouseToolStripStatusLabel");
			//
			// mpPhotoDisplayControl
			//
			resources.ApplyResources(this.mpPhotoDisplayControl, "mpPhotoDisplayControl");
			this.mpPhotoDisplayControl.Name = "mpPhotoDisplayControl";
			this.mpPhotoDisplayControl.MouseLeave += new EventHandler(this.mpPhotoDisplayControl_MouseLeave);
			this.mpPhotoDisplayControl.MouseMove += new MouseEventHandler(this.mpPhotoDisplayControl_MouseMove);
			this.mpPhotoDisplayControl.MouseEnter += new EventHandler(this.mpPhotoDisplayControl_MouseEnter);
			//
			// mpTextureMenuStrip
			//
			this.mpTextureMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.mp50pToolStripMenuItem, this.mp100pToolStripMenuItem, this.mp200pToolStripMenuItem, this.mpWholeImageToolStripMenuItem, this.mpToolStripSeparator1, this.mpSubSampleWhileMovingToolStripMenuItem, this.mpShowTriangleOnTextureToolStripMenuItem});
			this.mpTextureMenuStrip.Name = "mpTextureMenuStrip";
			resources.ApplyResources(this.mpTextureMenuStrip, "mpTextureMenuStrip");
			//
			// mp50pToolStripMenuItem
			//
			this.mp50pToolStripMenuItem.Name = "mp50pToolStripMenuItem";
			resources.ApplyResources(this.mp50pToolStripMenuItem, "mp50pToolStripMenuItem");
			this.mp50pToolStripMenuItem.Click += new EventHandler(this.mp50pToolStripMenuItem_Click);
			//
			// mp100pToolStripMenuItem
			//
			this.mp100pToolStripMenuItem.Name = "mp100pToolStripMenuItem";
			resources.ApplyResources(this.mp100pToolStripMenuItem, "mp100pToolStripMenuItem");
			this.mp100pToolStripMenuItem.Click += new EventHandler(this.mp100pToolStripMenuItem_Click);
			//
			// mp200pToolStripMenuItem
			//
			this.mp200pToolStripMenuItem.Name = "mp200pToolStripMenuItem";
			resources.ApplyResources(this.mp200pToolStripMenuItem, "mp200pToolStripMenuItem");
			this.mp200pToolStripMenuItem.Click += new EventHandler(this.mp200pToolStripMenuItem_Click);
			//
			// mpWholeImageToolStripMenuItem
			//
			resources.ApplyResources(this.mpWholeImageToolStripMenuItem, "mpWholeImageToolStripMenuItem");
			this.mpWholeImageToolStripMenuItem.Name = "mpWholeImageToolStripMenuItem";
			this.mpWholeImageToolStripMenuItem.Click += new EventHandler(this.mpWholeImageToolStripMenuItem_Click);
			//
			// mpToolStripSeparator1
			//
			this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
			resources.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
			//
			// mpSubSampleWhileMovingToolStripMenuItem
			//
			this.mpSubSampleWhileMovingToolStripMenuItem.Checked = true;
			this.mpSubSampleWhileMovingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpSubSampleWhileMovingToolStripMenuItem.Name = "mpSubSampleWhileMovingToolStripMenuItem";
			resources.ApplyResources(this.mpSubSampleWhileMovingToolStripMenuItem, "mpSubSampleWhileMovingToolStripMenuItem");
			this.mpSubSampleWhileMovingToolStripMenuItem.Click += new EventHandler(this.mpSubSampleWhileMovingToolStripMenuItem_Click);
			//
			// mpShowTriangleOnTextureToolStripMenuItem
			//
			this.mpShowTriangleOnTextureToolStripMenuItem.Name = "mpShowTriangleOnTextureToolStripMenuItem";
			resources.ApplyResources(this.mpShowTriangleOnTextureToolStripMenuItem, "mpShowTriangleOnTextureToolStripMenuItem");
			this.mpShowTriangleOnTextureToolStripMenuItem.Click += new EventHandler(this.mpShowTriangleOnTextureToolStripMenuItem_Click);
			//
			// ViewTextureForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.mpTextureMenuStrip;
			this.Controls.Add(this.mpToolStripContainer);
			this.MinimizeBox = false;
			this.Name = "ViewTextureForm";
			this.FormClosing += new FormClosingEventHandler(this.ViewTextureForm_FormClosing);
			this.mpToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
			this.mpToolStripContainer.BottomToolStripPanel.PerformLayout();
			this.mpToolStripContainer.ContentPanel.ResumeLayout(false);
			this.mpToolStripContainer.ResumeLayout(false);
			this.mpToolStripContainer.PerformLayout();
			this.mpStatusStrip.ResumeLayout(false);
			this.mpStatusStrip.PerformLayout();
			this.mpTextureMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		internal System.Windows.Forms.ToolStripContainer mpToolStripContainer;
		internal PhotoDisplayControl mpPhotoDisplayControl;
		internal System.Windows.Forms.StatusStrip mpStatusStrip;
		internal System.Windows.Forms.ToolStripStatusLabel mpRgbValueToolStripStatusLabel;
		internal System.Windows.Forms.ToolStripStatusLabel mpPositionToolStripStatusLabel;
		internal System.Windows.Forms.ToolStripStatusLabel mpTextureSizeToolStripStatusLabel;
		internal System.Windows.Forms.ToolStripStatusLabel mpMouseToolStripStatusLabel;
		internal System.Windows.Forms.ContextMenuStrip mpTextureMenuStrip;
		internal System.Windows.Forms.ToolStripMenuItem mp50pToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mp100pToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mp200pToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mpWholeImageToolStripMenuItem;
		internal System.Windows.Forms.ToolStripSeparator mpToolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem mpSubSampleWhileMovingToolStripMenuItem;
		internal System.Windows.Forms.ToolStripMenuItem mpShowTriangleOnTextureToolStripMenuItem;
	}
}
