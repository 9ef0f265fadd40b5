namespace ProcessGui
{
    partial class ColorMapControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Windows Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorMapControl));
            this.mpLowerLabel = new System.Windows.Forms.Label();
            this.mpUpperLabel = new System.Windows.Forms.Label();
            this.mpNominalLabel = new System.Windows.Forms.Label();
            this.mpCriticalLabel = new System.Windows.Forms.Label();
            this.mpLowerCriticalTextBox = new System.Windows.Forms.TextBox();
            this.mpUpperCriticalTextBox = new System.Windows.Forms.TextBox();
            this.mpLowerNominalTextBox = new System.Windows.Forms.TextBox();
            this.mpUpperNominalTextBox = new System.Windows.Forms.TextBox();
            this.mpUpperCriticalPictureBox = new System.Windows.Forms.PictureBox();
            this.mpUpperNominalPictureBox = new System.Windows.Forms.PictureBox();
            this.mpLowerCriticalPictureBox = new System.Windows.Forms.PictureBox();
            this.mpLowerNominalPictureBox = new System.Windows.Forms.PictureBox();
            this.mpCriticalUnitLabel = new System.Windows.Forms.Label();
            this.mpNominalUnitLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mpUpperCriticalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpUpperNominalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLowerCriticalPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLowerNominalPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mpLowerLabel
            // 
            this.mpLowerLabel.AccessibleDescription = null;
            this.mpLowerLabel.AccessibleName = null;
            resources.ApplyResources(this.mpLowerLabel, "mpLowerLabel");
            this.mpLowerLabel.Font = null;
            this.mpLowerLabel.Name = "mpLowerLabel";
            // 
            // mpUpperLabel
            // 
            this.mpUpperLabel.AccessibleDescription = null;
            this.mpUpperLabel.AccessibleName = null;
            resources.ApplyResources(this.mpUpperLabel, "mpUpperLabel");
            this.mpUpperLabel.Font = null;
            this.mpUpperLabel.Name = "mpUpperLabel";
            // 
            // mpNominalLabel
            // 
            this.mpNominalLabel.AccessibleDescription = null;
            this.mpNominalLabel.AccessibleName = null;
            resources.ApplyResources(this.mpNominalLabel, "mpNominalLabel");
            this.mpNominalLabel.Font = null;
            this.mpNominalLabel.Name = "mpNominalLabel";
            // 
            // mpCriticalLabel
            // 
            this.mpCriticalLabel.AccessibleDescription = null;
            this.mpCriticalLabel.AccessibleName = null;
            resources.ApplyResources(this.mpCriticalLabel, "mpCriticalLabel");
            this.mpCriticalLabel.Font = null;
            this.mpCriticalLabel.Name = "mpCriticalLabel";
            // 
            // mpLowerCriticalTextBox
            // 
            this.mpLowerCriticalTextBox.AccessibleDescription = null;
            this.mpLowerCriticalTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpLowerCriticalTextBox, "mpLowerCriticalTextBox");
            this.mpLowerCriticalTextBox.BackgroundImage = null;
            this.mpLowerCriticalTextBox.Font = null;
            this.mpLowerCriticalTextBox.Name = "mpLowerCriticalTextBox";
            this.mpLowerCriticalTextBox.TextChanged += new System.EventHandler(this.mpLowerCriticalTextBox_TextChanged);
            this.mpLowerCriticalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpUpperCriticalTextBox
            // 
            this.mpUpperCriticalTextBox.AccessibleDescription = null;
            this.mpUpperCriticalTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpUpperCriticalTextBox, "mpUpperCriticalTextBox");
            this.mpUpperCriticalTextBox.BackgroundImage = null;
            this.mpUpperCriticalTextBox.Font = null;
            this.mpUpperCriticalTextBox.Name = "mpUpperCriticalTextBox";
            this.mpUpperCriticalTextBox.TextChanged += new System.EventHandler(this.mpUpperCriticalTextBox_TextChanged);
            this.mpUpperCriticalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpLowerNominalTextBox
            // 
            this.mpLowerNominalTextBox.AccessibleDescription = null;
            this.mpLowerNominalTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpLowerNominalTextBox, "mpLowerNominalTextBox");
            this.mpLowerNominalTextBox.BackgroundImage = null;
            this.mpLowerNominalTextBox.Font = null;
            this.mpLowerNominalTextBox.Name = "mpLowerNominalTextBox";
            this.mpLowerNominalTextBox.TextChanged += new System.EventHandler(this.mpLowerNominalTextBox_TextChanged);
            this.mpLowerNominalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpUpperNominalTextBox
            // 
            this.mpUpperNominalTextBox.AccessibleDescription = null;
            this.mpUpperNominalTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpUpperNominalTextBox, "mpUpperNominalTextBox");
            this.mpUpperNominalTextBox.BackgroundImage = null;
            this.mpUpperNominalTextBox.Font = null;
            this.mpUpperNominalTextBox.Name = "mpUpperNominalTextBox";
            this.mpUpperNominalTextBox.TextChanged += new System.EventHandler(this.mpUpperNominalTextBox_TextChanged);
            this.mpUpperNominalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
            // 
            // mpUpperCriticalPictureBox
            // 
            this.mpUpperCriticalPictureBox.AccessibleDescription = null;
            this.mpUpperCriticalPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpUpperCriticalPictureBox, "mpUpperCriticalPictureBox");
            this.mpUpperCriticalPictureBox.BackColor = System.Drawing.Color.Maroon;
            this.mpUpperCriticalPictureBox.BackgroundImage = null;
            this.mpUpperCriticalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpUpperCriticalPictureBox.Font = null;
            this.mpUpperCriticalPictureBox.ImageLocation = null;
            this.mpUpperCriticalPictureBox.Name = "mpUpperCriticalPictureBox";
            this.mpUpperCriticalPictureBox.TabStop = false;
            // 
            // mpUpperNominalPictureBox
            // 
            this.mpUpperNominalPictureBox.AccessibleDescription = null;
            this.mpUpperNominalPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpUpperNominalPictureBox, "mpUpperNominalPictureBox");
            this.mpUpperNominalPictureBox.BackColor = System.Drawing.Color.Lime;
            this.mpUpperNominalPictureBox.BackgroundImage = null;
            this.mpUpperNominalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpUpperNominalPictureBox.Font = null;
            this.mpUpperNominalPictureBox.ImageLocation = null;
            this.mpUpperNominalPictureBox.Name = "mpUpperNominalPictureBox";
            this.mpUpperNominalPictureBox.TabStop = false;
            // 
            // mpLowerCriticalPictureBox
            // 
            this.mpLowerCriticalPictureBox.AccessibleDescription = null;
            this.mpLowerCriticalPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpLowerCriticalPictureBox, "mpLowerCriticalPictureBox");
            this.mpLowerCriticalPictureBox.BackColor = System.Drawing.Color.Navy;
            this.mpLowerCriticalPictureBox.BackgroundImage = null;
            this.mpLowerCriticalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpLowerCriticalPictureBox.Font = null;
            this.mpLowerCriticalPictureBox.ImageLocation = null;
            this.mpLowerCriticalPictureBox.Name = "mpLowerCriticalPictureBox";
            this.mpLowerCriticalPictureBox.TabStop = false;
            // 
            // mpLowerNominalPictureBox
            // 
            this.mpLowerNominalPictureBox.AccessibleDescription = null;
            this.mpLowerNominalPictureBox.AccessibleName = null;
            resources.ApplyResources(this.mpLowerNominalPictureBox, "mpLowerNominalPictureBox");
            this.mpLowerNominalPictureBox.BackColor = System.Drawing.Color.Lime;
            this.mpLowerNominalPictureBox.BackgroundImage = null;
            this.mpLowerNominalPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpLowerNominalPictureBox.Font = null;
            this.mpLowerNominalPictureBox.ImageLocation = null;
            this.mpLowerNominalPictureBox.Name = "mpLowerNominalPictureBox";
            this.mpLowerNominalPictureBox.TabStop = false;
            // 
            // mpCriticalUnitLabel
            // 
            this.mpCriticalUnitLabel.AccessibleDescription = null;
            this.mpCriticalUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.mpCriticalUnitLabel, "mpCriticalUnitLabel");
            this.mpCriticalUnitLabel.Font = null;
            this.mpCriticalUnitLabel.Name = "mpCriticalUnitLabel";
            // 
            // mpNominalUnitLabel
            // 
            this.mpNominalUnitLabel.AccessibleDescription = null;
            this.mpNominalUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.mpNominalUnitLabel, "mpNominalUnitLabel");
            this.mpNominalUnitLabel.Font = null;
            this.mpNominalUnitLabel.Name = "mpNominalUnitLabel";
            // 
            // ColorMapControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpNominalUnitLabel);
            this.Controls.Add(this.mpCriticalUnitLabel);
            this.Controls.Add(this.mpLowerNominalPictureBox);
            this.Controls.Add(this.mpLowerCriticalPictureBox);
            this.Controls.Add(this.mpUpperNominalPictureBox);
            this.Controls.Add(this.mpUpperCriticalPictureBox);
            this.Controls.Add(this.mpCriticalLabel);
            this.Controls.Add(this.mpUpperNominalTextBox);
            this.Controls.Add(this.mpLowerCriticalTextBox);
            this.Controls.Add(this.mpLowerLabel);
            this.Controls.Add(this.mpNominalLabel);
            this.Controls.Add(this.mpLowerNominalTextBox);
            this.Controls.Add(this.mpUpperCriticalTextBox);
            this.Controls.Add(this.mpUpperLabel);
            this.Font = null;
            this.Name = "ColorMapControl";
            this.Resize += new System.EventHandler(this.ColorMapControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.mpUpperCriticalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpUpperNominalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLowerCriticalPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpLowerNominalPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        internal System.Windows.Forms.Label mpLowerLabel;
        internal System.Windows.Forms.Label mpUpperLabel;
        internal System.Windows.Forms.Label mpCriticalLabel;
        internal System.Windows.Forms.Label mpNominalLabel;
        internal System.Windows.Forms.PictureBox mpLowerCriticalPictureBox;
        internal System.Windows.Forms.TextBox mpLowerCriticalTextBox;
        internal System.Windows.Forms.PictureBox mpUpperCriticalPictureBox;
        internal System.Windows.Forms.TextBox mpUpperCriticalTextBox;
        internal System.Windows.Forms.PictureBox mpLowerNominalPictureBox;
        internal System.Windows.Forms.TextBox mpLowerNominalTextBox;
        internal System.Windows.Forms.PictureBox mpUpperNominalPictureBox;
        internal System.Windows.Forms.TextBox mpUpperNominalTextBox;
        internal System.Windows.Forms.Label mpCriticalUnitLabel;
        internal System.Windows.Forms.Label mpNominalUnitLabel;
    }
}
