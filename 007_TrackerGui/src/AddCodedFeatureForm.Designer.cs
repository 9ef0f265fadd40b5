namespace TrackerGui
{
    partial class AddCodedFeatureForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        internal System.Windows.Forms.Label mpAvailableFeaturesLabel;
        internal System.Windows.Forms.Label mpSelectedFeaturesLabel;
        internal System.Windows.Forms.ListBox mpUnSelectedElementListBox;
        internal System.Windows.Forms.TextBox mpNewFeatureTextBox;
        internal System.Windows.Forms.ListBox mpSelectedElementListBox;
        internal System.Windows.Forms.Button mpSelectButton;
        internal System.Windows.Forms.Button mpUnSelectButton;
        internal System.Windows.Forms.Button mpOkButton;
        internal System.Windows.Forms.Button mpCancelButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCodedFeatureForm));
            this.mpSelectedFeaturesLabel = new System.Windows.Forms.Label();
            this.mpAvailableFeaturesLabel = new System.Windows.Forms.Label();
            this.mpUnSelectButton = new System.Windows.Forms.Button();
            this.mpSelectButton = new System.Windows.Forms.Button();
            this.mpSelectedElementListBox = new System.Windows.Forms.ListBox();
            this.mpUnSelectedElementListBox = new System.Windows.Forms.ListBox();
            this.mpNewFeatureTextBox = new System.Windows.Forms.TextBox();
            this.mpOkButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mpSelectedFeaturesLabel
            // 
            this.mpSelectedFeaturesLabel.AccessibleDescription = null;
            this.mpSelectedFeaturesLabel.AccessibleName = null;
            resources.ApplyResources(this.mpSelectedFeaturesLabel, "mpSelectedFeaturesLabel");
            this.mpSelectedFeaturesLabel.Font = null;
            this.mpSelectedFeaturesLabel.Name = "mpSelectedFeaturesLabel";
            // 
            // mpAvailableFeaturesLabel
            // 
            this.mpAvailableFeaturesLabel.AccessibleDescription = null;
            this.mpAvailableFeaturesLabel.AccessibleName = null;
            resources.ApplyResources(this.mpAvailableFeaturesLabel, "mpAvailableFeaturesLabel");
            this.mpAvailableFeaturesLabel.Font = null;
            this.mpAvailableFeaturesLabel.Name = "mpAvailableFeaturesLabel";
            // 
            // mpUnSelectButton
            // 
            this.mpUnSelectButton.AccessibleDescription = null;
            this.mpUnSelectButton.AccessibleName = null;
            resources.ApplyResources(this.mpUnSelectButton, "mpUnSelectButton");
            this.mpUnSelectButton.BackgroundImage = null;
            this.mpUnSelectButton.Font = null;
            this.mpUnSelectButton.Name = "mpUnSelectButton";
            this.mpUnSelectButton.UseVisualStyleBackColor = true;
            this.mpUnSelectButton.Click += new System.EventHandler(this.mpUnSelectButton_Click);
            // 
            // mpSelectButton
            // 
            this.mpSelectButton.AccessibleDescription = null;
            this.mpSelectButton.AccessibleName = null;
            resources.ApplyResources(this.mpSelectButton, "mpSelectButton");
            this.mpSelectButton.BackgroundImage = null;
            this.mpSelectButton.Font = null;
            this.mpSelectButton.Name = "mpSelectButton";
            this.mpSelectButton.UseVisualStyleBackColor = true;
            this.mpSelectButton.Click += new System.EventHandler(this.mpSelectButton_Click);
            // 
            // mpSelectedElementListBox
            // 
            this.mpSelectedElementListBox.AccessibleDescription = null;
            this.mpSelectedElementListBox.AccessibleName = null;
            resources.ApplyResources(this.mpSelectedElementListBox, "mpSelectedElementListBox");
            this.mpSelectedElementListBox.BackgroundImage = null;
            this.mpSelectedElementListBox.Font = null;
            this.mpSelectedElementListBox.FormattingEnabled = true;
            this.mpSelectedElementListBox.Name = "mpSelectedElementListBox";
            this.mpSelectedElementListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.mpSelectedElementListBox.DoubleClick += new System.EventHandler(this.mpSelectedElementListBox_DoubleClick);
            // 
            // mpUnSelectedElementListBox
            // 
            this.mpUnSelectedElementListBox.AccessibleDescription = null;
            this.mpUnSelectedElementListBox.AccessibleName = null;
            resources.ApplyResources(this.mpUnSelectedElementListBox, "mpUnSelectedElementListBox");
            this.mpUnSelectedElementListBox.BackgroundImage = null;
            this.mpUnSelectedElementListBox.Font = null;
            this.mpUnSelectedElementListBox.FormattingEnabled = true;
            this.mpUnSelectedElementListBox.Name = "mpUnSelectedElementListBox";
            this.mpUnSelectedElementListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.mpUnSelectedElementListBox.SelectedIndexChanged += new System.EventHandler(this.mpUnSelectedElementListBox_SelectedIndexChanged);
            this.mpUnSelectedElementListBox.DoubleClick += new System.EventHandler(this.mpUnSelectedElementListBox_DoubleClick);
            // 
            // mpNewFeatureTextBox
            // 
            this.mpNewFeatureTextBox.AccessibleDescription = null;
            this.mpNewFeatureTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpNewFeatureTextBox, "mpNewFeatureTextBox");
            this.mpNewFeatureTextBox.BackgroundImage = null;
            this.mpNewFeatureTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mpNewFeatureTextBox.Font = null;
            this.mpNewFeatureTextBox.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.mpNewFeatureTextBox.Name = "mpNewFeatureTextBox";
            this.mpNewFeatureTextBox.Click += new System.EventHandler(this.mpNewFeatureTextBox_Click);
            this.mpNewFeatureTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpNewFeatureTextBox_KeyPress);
            // 
            // mpOkButton
            // 
            this.mpOkButton.AccessibleDescription = null;
            this.mpOkButton.AccessibleName = null;
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.BackgroundImage = null;
            this.mpOkButton.Font = null;
            this.mpOkButton.Name = "mpOkButton";
            this.mpOkButton.UseVisualStyleBackColor = true;
            this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
            // 
            // mpCancelButton
            // 
            this.mpCancelButton.AccessibleDescription = null;
            this.mpCancelButton.AccessibleName = null;
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.BackgroundImage = null;
            this.mpCancelButton.Font = null;
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.UseVisualStyleBackColor = true;
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // AddCodedFeatureForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpCancelButton);
            this.Controls.Add(this.mpOkButton);
            this.Controls.Add(this.mpNewFeatureTextBox);
            this.Controls.Add(this.mpSelectedFeaturesLabel);
            this.Controls.Add(this.mpAvailableFeaturesLabel);
            this.Controls.Add(this.mpUnSelectButton);
            this.Controls.Add(this.mpSelectButton);
            this.Controls.Add(this.mpSelectedElementListBox);
            this.Controls.Add(this.mpUnSelectedElementListBox);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCodedFeatureForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AddCodedFeatureForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
