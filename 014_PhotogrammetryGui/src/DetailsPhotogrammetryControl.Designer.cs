using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    public class DetailsPhotogrammetryControl : UserControl
    {
        internal Label mpPoseCountLabel;
        internal Label mpCodedFeatureCountLabel;
        internal Label mpUncodedFeatureCountLabel;
        internal Label mpSelectedPoseIdLabel;
        internal Label mpSelectedFeatureLabel;

        internal Label mpBundleResultLabel;
        internal DataGridView mpBundleResultDataGridView;
        internal DataGridViewTextBoxColumn mpBundleResultParametersColumns;
        internal DataGridViewTextBoxColumn mpBundleResultValueColumn;

        private PhotogrammetryManagerGui mpPhotogrammetryGui;
        private ControlUpdateBase mpUpdater;
        private bool mUpdateRequested;
        private System.ComponentModel.Container components;

        #region Component Designer generated code
        public DetailsPhotogrammetryControl(PhotogrammetryManagerGui ppPhotogrammetryGui) :
            base()
        {
            mpPhotogrammetryGui = ppPhotogrammetryGui;
            mpUpdater = null;
            mUpdateRequested = false;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            Update();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void Update()
        {
            if (InvokeRequired)
            {
                //Schedule an update on the main thread.
                if (!mUpdateRequested)
                {
                    mUpdateRequested = true;

                    BeginInvoke(new MethodInvoker(Update));
                }
            }
            else
            {
                mUpdateRequested = false;

                if (mpUpdater == null)
                {
                    mpUpdater = new DetailsPhotogrammetryControlUpdate(
                        this, mpPhotogrammetryGui);
                }

                mpUpdater.Update();
            }
        }


        private void InitializeComponent()
        {
            this.mpPoseCountLabel = new System.Windows.Forms.Label();
            this.mpCodedFeatureCountLabel = new System.Windows.Forms.Label();
            this.mpUncodedFeatureCountLabel = new System.Windows.Forms.Label();
            this.mpSelectedPoseIdLabel = new System.Windows.Forms.Label();
            this.mpSelectedFeatureLabel = new System.Windows.Forms.Label();
            this.mpBundleResultDataGridView = new System.Windows.Forms.DataGridView();
            this.mpBundleResultParametersColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpBundleResultValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpBundleResultLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mpBundleResultDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mpPoseCountLabel
            // 
            this.mpPoseCountLabel.Location = new System.Drawing.Point(3, 0);
            this.mpPoseCountLabel.Name = "mpPoseCountLabel";
            this.mpPoseCountLabel.Size = new System.Drawing.Size(219, 18);
            this.mpPoseCountLabel.TabIndex = 0;
            this.mpPoseCountLabel.Text = "Image count:";
            this.mpPoseCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpCodedFeatureCountLabel
            // 
            this.mpCodedFeatureCountLabel.Location = new System.Drawing.Point(3, 18);
            this.mpCodedFeatureCountLabel.Name = "mpCodedFeatureCountLabel";
            this.mpCodedFeatureCountLabel.Size = new System.Drawing.Size(219, 18);
            this.mpCodedFeatureCountLabel.TabIndex = 1;
            this.mpCodedFeatureCountLabel.Text = "Coded feature count:";
            this.mpCodedFeatureCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpUncodedFeatureCountLabel
            // 
            this.mpUncodedFeatureCountLabel.Location = new System.Drawing.Point(3, 36);
            this.mpUncodedFeatureCountLabel.Name = "mpUncodedFeatureCountLabel";
            this.mpUncodedFeatureCountLabel.Size = new System.Drawing.Size(219, 18);
            this.mpUncodedFeatureCountLabel.TabIndex = 2;
            this.mpUncodedFeatureCountLabel.Text = "Uncoded feature count:";
            this.mpUncodedFeatureCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpSelectedPoseIdLabel
            // 
            this.mpSelectedPoseIdLabel.Location = new System.Drawing.Point(3, 54);
            this.mpSelectedPoseIdLabel.Name = "mpSelectedPoseIdLabel";
            this.mpSelectedPoseIdLabel.Size = new System.Drawing.Size(219, 18);
            this.mpSelectedPoseIdLabel.TabIndex = 4;
            this.mpSelectedPoseIdLabel.Text = "Selected pose:";
            this.mpSelectedPoseIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpSelectedFeatureLabel
            // 
            this.mpSelectedFeatureLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mpSelectedFeatureLabel.Location = new System.Drawing.Point(3, 72);
            this.mpSelectedFeatureLabel.Name = "mpSelectedFeatureLabel";
            this.mpSelectedFeatureLabel.Size = new System.Drawing.Size(219, 18);
            this.mpSelectedFeatureLabel.TabIndex = 5;
            this.mpSelectedFeatureLabel.Text = "Selected feature:";
            this.mpSelectedFeatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpBundleResultDataGridView
            // 
            this.mpBundleResultDataGridView.AllowUserToAddRows = false;
            this.mpBundleResultDataGridView.AllowUserToDeleteRows = false;
            this.mpBundleResultDataGridView.AllowUserToResizeColumns = false;
            this.mpBundleResultDataGridView.AllowUserToResizeRows = false;
            this.mpBundleResultDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.mpBundleResultDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mpBundleResultDataGridView.ColumnHeadersVisible = false;
            this.mpBundleResultDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mpBundleResultParametersColumns,
            this.mpBundleResultValueColumn});
            this.mpBundleResultDataGridView.Location = new System.Drawing.Point(6, 111);
            this.mpBundleResultDataGridView.Name = "mpBundleResultDataGridView";
            this.mpBundleResultDataGridView.ReadOnly = true;
            this.mpBundleResultDataGridView.RowHeadersVisible = false;
            this.mpBundleResultDataGridView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mpBundleResultDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.mpBundleResultDataGridView.Size = new System.Drawing.Size(210, 150);
            this.mpBundleResultDataGridView.TabIndex = 6;
            // 
            // mpBundleResultParametersColumns
            // 
            this.mpBundleResultParametersColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mpBundleResultParametersColumns.HeaderText = "Param";
            this.mpBundleResultParametersColumns.Name = "mpBundleResultParametersColumns";
            this.mpBundleResultParametersColumns.ReadOnly = true;
            // 
            // mpBundleResultValueColumn
            // 
            this.mpBundleResultValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mpBundleResultValueColumn.HeaderText = "Value";
            this.mpBundleResultValueColumn.Name = "mpBundleResultValueColumn";
            this.mpBundleResultValueColumn.ReadOnly = true;
            // 
            // mpBundleResultLabel
            // 
            this.mpBundleResultLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mpBundleResultLabel.Location = new System.Drawing.Point(3, 90);
            this.mpBundleResultLabel.Name = "mpBundleResultLabel";
            this.mpBundleResultLabel.Size = new System.Drawing.Size(219, 18);
            this.mpBundleResultLabel.TabIndex = 7;
            this.mpBundleResultLabel.Text = "Bundle Result:";
            this.mpBundleResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DetailsPhotogrammetryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpBundleResultLabel);
            this.Controls.Add(this.mpBundleResultDataGridView);
            this.Controls.Add(this.mpSelectedFeatureLabel);
            this.Controls.Add(this.mpSelectedPoseIdLabel);
            this.Controls.Add(this.mpUncodedFeatureCountLabel);
            this.Controls.Add(this.mpCodedFeatureCountLabel);
            this.Controls.Add(this.mpPoseCountLabel);
            this.Name = "DetailsPhotogrammetryControl";
            this.Size = new System.Drawing.Size(225, 267);
            ((System.ComponentModel.ISupportInitialize)(this.mpBundleResultDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
