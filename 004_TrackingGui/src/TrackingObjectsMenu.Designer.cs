using Viewer3d;

namespace TrackingGui
{
    partial class TrackingObjectsMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingObjectsMenu));
            this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpTranslationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRotationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mpGraphViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTableViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpProjectionViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpContextMenuStrip
            // 
            this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpTranslationToolStripMenuItem,
            this.mpRotationToolStripMenuItem,
            this.mpToolStripSeparator1,
            this.mpGraphViewToolStripMenuItem,
            this.mpTableViewToolStripMenuItem,
            this.mpProjectionViewToolStripMenuItem});
            this.mpContextMenuStrip.Name = "mpContextMenuStrip";
            resources.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
            // 
            // mpTranslationToolStripMenuItem
            // 
            this.mpTranslationToolStripMenuItem.Checked = true;
            this.mpTranslationToolStripMenuItem.CheckOnClick = true;
            this.mpTranslationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpTranslationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpXToolStripMenuItem,
            this.mpYToolStripMenuItem,
            this.mpZToolStripMenuItem});
            this.mpTranslationToolStripMenuItem.Name = "mpTranslationToolStripMenuItem";
            resources.ApplyResources(this.mpTranslationToolStripMenuItem, "mpTranslationToolStripMenuItem");
            this.mpTranslationToolStripMenuItem.Click += new System.EventHandler(this.mpTranslationToolStripMenuItem_Click);
            // 
            // mpXToolStripMenuItem
            // 
            this.mpXToolStripMenuItem.Checked = true;
            this.mpXToolStripMenuItem.CheckOnClick = true;
            this.mpXToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpXToolStripMenuItem.Name = "mpXToolStripMenuItem";
            resources.ApplyResources(this.mpXToolStripMenuItem, "mpXToolStripMenuItem");
            this.mpXToolStripMenuItem.Click += new System.EventHandler(this.mpXToolStripMenuItem_Click);
            // 
            // mpYToolStripMenuItem
            // 
            this.mpYToolStripMenuItem.Checked = true;
            this.mpYToolStripMenuItem.CheckOnClick = true;
            this.mpYToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpYToolStripMenuItem.Name = "mpYToolStripMenuItem";
            resources.ApplyResources(this.mpYToolStripMenuItem, "mpYToolStripMenuItem");
            this.mpYToolStripMenuItem.Click += new System.EventHandler(this.mpYToolStripMenuItem_Click);
            // 
            // mpZToolStripMenuItem
            // 
            this.mpZToolStripMenuItem.Checked = true;
            this.mpZToolStripMenuItem.CheckOnClick = true;
            this.mpZToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpZToolStripMenuItem.Name = "mpZToolStripMenuItem";
            resources.ApplyResources(this.mpZToolStripMenuItem, "mpZToolStripMenuItem");
            this.mpZToolStripMenuItem.Click += new System.EventHandler(this.mpZToolStripMenuItem_Click);
            // 
            // mpRotationToolStripMenuItem
            // 
            this.mpRotationToolStripMenuItem.CheckOnClick = true;
            this.mpRotationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpRXToolStripMenuItem,
            this.mpRYToolStripMenuItem,
            this.mpRZToolStripMenuItem});
            this.mpRotationToolStripMenuItem.Name = "mpRotationToolStripMenuItem";
            resources.ApplyResources(this.mpRotationToolStripMenuItem, "mpRotationToolStripMenuItem");
            this.mpRotationToolStripMenuItem.Click += new System.EventHandler(this.mpRotationToolStripMenuItem_Click);
            // 
            // mpRXToolStripMenuItem
            // 
            this.mpRXToolStripMenuItem.CheckOnClick = true;
            this.mpRXToolStripMenuItem.Name = "mpRXToolStripMenuItem";
            resources.ApplyResources(this.mpRXToolStripMenuItem, "mpRXToolStripMenuItem");
            this.mpRXToolStripMenuItem.Click += new System.EventHandler(this.mpRXToolStripMenuItem_Click);
            // 
            // mpRYToolStripMenuItem
            // 
            this.mpRYToolStripMenuItem.CheckOnClick = true;
            this.mpRYToolStripMenuItem.Name = "mpRYToolStripMenuItem";
            resources.ApplyResources(this.mpRYToolStripMenuItem, "mpRYToolStripMenuItem");
            this.mpRYToolStripMenuItem.Click += new System.EventHandler(this.mpRYToolStripMenuItem_Click);
            // 
            // mpRZToolStripMenuItem
            // 
            this.mpRZToolStripMenuItem.CheckOnClick = true;
            this.mpRZToolStripMenuItem.Name = "mpRZToolStripMenuItem";
            resources.ApplyResources(this.mpRZToolStripMenuItem, "mpRZToolStripMenuItem");
            this.mpRZToolStripMenuItem.Click += new System.EventHandler(this.mpRZToolStripMenuItem_Click);
            // 
            // mpToolStripSeparator1
            // 
            this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
            resources.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
            // 
            // mpGraphViewToolStripMenuItem
            // 
            this.mpGraphViewToolStripMenuItem.Name = "mpGraphViewToolStripMenuItem";
            resources.ApplyResources(this.mpGraphViewToolStripMenuItem, "mpGraphViewToolStripMenuItem");
            this.mpGraphViewToolStripMenuItem.Click += new System.EventHandler(mpGraphViewToolStripMenuItem_Click);
            // 
            // mpTableViewToolStripMenuItem
            // 
            this.mpTableViewToolStripMenuItem.Checked = true;
            this.mpTableViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpTableViewToolStripMenuItem.Name = "mpTableViewToolStripMenuItem";
            resources.ApplyResources(this.mpTableViewToolStripMenuItem, "mpTableViewToolStripMenuItem");
            // 
            // mpProjectionViewToolStripMenuItem
            // 
            this.mpProjectionViewToolStripMenuItem.Name = "mpProjectionViewToolStripMenuItem";
            resources.ApplyResources(this.mpProjectionViewToolStripMenuItem, "mpProjectionViewToolStripMenuItem");
            this.mpProjectionViewToolStripMenuItem.Click += new System.EventHandler(mpProjectionViewToolStripMenuItem_Click);
            // 
            // TrackingObjectsMenu
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrackingObjectsMenu";
            this.mpContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        internal System.Windows.Forms.ContextMenuStrip mpContextMenuStrip;
        internal System.Windows.Forms.ToolStripMenuItem mpTranslationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRotationToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpXToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpYToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpZToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRXToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRYToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpRZToolStripMenuItem;
        internal System.Windows.Forms.ToolStripSeparator mpToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem mpGraphViewToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpTableViewToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mpProjectionViewToolStripMenuItem;
    }
}
