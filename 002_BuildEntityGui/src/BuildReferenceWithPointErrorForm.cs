/*
 * A modeless window owned by another form that lists per-point errors in a read-only grid. The
 * constructor links it to its owner, sets the icon, title and column number formats, and undoes
 * construction on failure. SetPointArray refills the rows, converting millimeter errors to the
 * current length unit, and sorts them by point text. Grid selection changes are forwarded through
 * SelectionChanged, except while rows are being rebuilt. Closing the window by hand or with the
 * Close button only hides it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using UtilitiesGui;
using System.Resources;

namespace BuildEntityGui
{
    public partial class BuildReferenceWithPointErrorForm : Form
    {
        internal System.Windows.Forms.DataGridView mpPointErrorDataGridView;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpPointColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpTotalErrorColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpErrorXColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpErrorYColumn;
        internal System.Windows.Forms.DataGridViewTextBoxColumn mpErrorZColumn;
        internal System.Windows.Forms.Button mpCloseButton;

        /// <summary>
        /// True only while SetPointArray clears and adds rows, so selection changes caused by that
        /// rebuild are not forwarded.
        /// </summary>
        private bool mUpdating;

        private System.ComponentModel.Container components;

        /// <summary>
        /// The owner is registered both through Owner and AddOwnedForm. If any step throws,
        /// constructed stays false, and the finally block disposes the base before the exception
        /// propagates.
        /// </summary>
        public BuildReferenceWithPointErrorForm(Form ppOwner)
        {
            bool constructed = false;
            try
            {
                InitializeComponent();
                mUpdating = false;
                Owner = ppOwner;
                ppOwner.AddOwnedForm(this);
                System.Drawing.Icon pIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
                // A null software icon hides the title bar icon rather than leaving a default one.
                if (pIcon == null)
                    ShowIcon = false;
                else
                {
                    Icon = pIcon;
                    ShowIcon = true;
                }

                // add the software name in title bar
                ResourceManager pResourceManager = new ResourceManager(typeof(BuildReferenceWithPointErrorForm));
                Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + pResourceManager.GetString("$this.Text");

                // set the format in datagrid view
                mpTotalErrorColumn.DefaultCellStyle.Format = UnitsManager.LengthUnitMicroFormat();
                mpErrorXColumn.DefaultCellStyle.Format = UnitsManager.LengthUnitMicroFormat();
                mpErrorYColumn.DefaultCellStyle.Format = UnitsManager.LengthUnitMicroFormat();
                mpErrorZColumn.DefaultCellStyle.Format = UnitsManager.LengthUnitMicroFormat();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    // Removes this form from its owner, pairing with the AddOwnedForm call in the
                    // constructor.
                    Owner.RemoveOwnedForm(this);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Row i of ppError holds total, X, Y and Z errors in millimeters at indices 0 to 3, so it
        /// needs at least ppPoints.Count rows and 4 columns, or the indexing throws. Sorting
        /// compares the point cell's ToString text, so "P10" comes before "P2".
        /// </summary>
        public void SetPointArray(ListBox.ObjectCollection ppPoints, float[,] ppError)
        {
            mUpdating = true;
            mpPointErrorDataGridView.Rows.Clear();
            // The count is checked because adding zero rows at once throws.
            if (ppPoints.Count > 0)
                mpPointErrorDataGridView.Rows.Add(ppPoints.Count);
            mUpdating = false;

            for (int i = 0; i < ppPoints.Count; i++)
            {
                mpPointErrorDataGridView.Rows[i].Cells[0].Value = ppPoints[i].ToString();
                mpPointErrorDataGridView.Rows[i].Cells[1].Value = UnitsManager.MillimeterToLengthUnit(ppError[i, 0]);
                mpPointErrorDataGridView.Rows[i].Cells[2].Value = UnitsManager.MillimeterToLengthUnit(ppError[i, 1]);
                mpPointErrorDataGridView.Rows[i].Cells[3].Value = UnitsManager.MillimeterToLengthUnit(ppError[i, 2]);
                mpPointErrorDataGridView.Rows[i].Cells[4].Value = UnitsManager.MillimeterToLengthUnit(ppError[i, 3]);
            }

            mpPointErrorDataGridView.Sort(mpPointColumn, System.ComponentModel.ListSortDirection.Ascending);
        }

        #region Events
        public event System.EventHandler SelectionChanged;
        protected void raise_SelectionChanged(object value0, System.EventArgs value1) { if (SelectionChanged != null) SelectionChanged(value0, value1); }
        #endregion

        private void mpCloseButton_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void mpPointErrorDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!mUpdating)
                raise_SelectionChanged(sender, e);
        }

        /// <summary>
        /// A user close is cancelled and the window hidden, so it can be shown again with its rows
        /// intact. Other close reasons, such as the owner closing, go ahead normally.
        /// </summary>
        private void BuildReferenceWithPointErrorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildReferenceWithPointErrorForm));
            mpPointErrorDataGridView = new System.Windows.Forms.DataGridView();
            mpPointColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mpTotalErrorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mpErrorXColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mpErrorYColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mpErrorZColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mpCloseButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)mpPointErrorDataGridView).BeginInit();
            SuspendLayout();
            //
            // mpPointErrorDataGridView
            //
            mpPointErrorDataGridView.AllowUserToAddRows = false;
            mpPointErrorDataGridView.AllowUserToDeleteRows = false;
            mpPointErrorDataGridView.AllowUserToResizeColumns = false;
            mpPointErrorDataGridView.AllowUserToResizeRows = false;
            mpPointErrorDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            mpPointErrorDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                mpPointColumn,
                mpTotalErrorColumn,
                mpErrorXColumn,
                mpErrorYColumn,
                mpErrorZColumn});
            resources.ApplyResources(mpPointErrorDataGridView, "mpPointErrorDataGridView");
            mpPointErrorDataGridView.Name = "mpPointErrorDataGridView";
            mpPointErrorDataGridView.ReadOnly = true;
            mpPointErrorDataGridView.RowHeadersVisible = false;
            mpPointErrorDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            mpPointErrorDataGridView.SelectionChanged += new System.EventHandler(mpPointErrorDataGridView_SelectionChanged);
            //
            // mpPointColumn
            //
            mpPointColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            mpPointColumn.FillWeight = 20F;
            resources.ApplyResources(mpPointColumn, "mpPointColumn");
            mpPointColumn.Name = "mpPointColumn";
            mpPointColumn.ReadOnly = true;
            //
            // mpTotalErrorColumn
            //
            mpTotalErrorColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            mpTotalErrorColumn.FillWeight = 12F;
            resources.ApplyResources(mpTotalErrorColumn, "mpTotalErrorColumn");
            mpTotalErrorColumn.Name = "mpTotalErrorColumn";
            mpTotalErrorColumn.ReadOnly = true;
            //
            // mpErrorXColumn
            //
            mpErrorXColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            mpErrorXColumn.FillWeight = 10F;
            resources.ApplyResources(mpErrorXColumn, "mpErrorXColumn");
            mpErrorXColumn.Name = "mpErrorXColumn";
            mpErrorXColumn.ReadOnly = true;
            //
            // mpErrorYColumn
            //
            mpErrorYColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            mpErrorYColumn.FillWeight = 10F;
            resources.ApplyResources(mpErrorYColumn, "mpErrorYColumn");
            mpErrorYColumn.Name = "mpErrorYColumn";
            mpErrorYColumn.ReadOnly = true;
            //
            // mpErrorZColumn
            //
            mpErrorZColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            mpErrorZColumn.FillWeight = 10F;
            resources.ApplyResources(mpErrorZColumn, "mpErrorZColumn");
            mpErrorZColumn.Name = "mpErrorZColumn";
            mpErrorZColumn.ReadOnly = true;
            //
            // mpCloseButton
            //
            resources.ApplyResources(mpCloseButton, "mpCloseButton");
            mpCloseButton.Name = "mpCloseButton";
            mpCloseButton.UseVisualStyleBackColor = true;
            mpCloseButton.Click += new System.EventHandler(mpCloseButton_Click);
            //
            // BuildReferenceWithPointErrorForm
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mpCloseButton);
            Controls.Add(mpPointErrorDataGridView);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "BuildReferenceWithPointErrorForm";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(BuildReferenceWithPointErrorForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)mpPointErrorDataGridView).EndInit();
            ResumeLayout(false);
        }
    }
}
