/*
 * A Windows Forms user control that shows list views for intrinsic values, an initial pose, a pose
 * and a distortion model, along with two drop-down lists. A caller passes in an unmanaged
 * CameraModel pointer through AttachCameraModel, and UpdateParameters does nothing until one is
 * attached. A selection change in either drop-down goes to one handler, which calls
 * UpdateInterface. The constructor fills the distortion drop-down with six distance/order pairs
 * and selects the first one. DisplayDistortionInListView fills a list view with rows read through
 * Module1 calls on a DistortionModel pointer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;
using Viewer3d;

namespace SensorParametersHandyScanGui
{
    public unsafe partial class CameraModelGuiControl : UserControl
    {
        public event ParametersChangedDelegate ParametersChanged;

        /// <summary>
        /// Unmanaged pointer set by AttachCameraModel; null means no model is attached, and
        /// UpdateParameters checks for that before doing anything.
        /// </summary>
        private unsafe CameraModel* mpCameraModel;

        /// <summary>
        /// Disposed in OnDispose, but only when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Drop-down entry that pairs a distance with an order; the ComboBox shows it through
        /// ToString.
        /// </summary>
        private class DistortionModelComboBoxItem
        {
            private int mDistance;
            private int mOrder;

            public DistortionModelComboBoxItem(int pDistance, int pOrder)
            {
                mDistance = pDistance;
                mOrder = pOrder;
            }

            public int Distance
            {
                get
                {
                    return mDistance;
                }
            }

            public int Order
            {
                get
                {
                    return mOrder;
                }
            }

            /// <summary>
            /// For example, Distance 2 and Order 1 give "Distance 2 - Order 1".
            /// </summary>
            public override string ToString()
            {
                return "Distance " + Distance.ToString() + " - Order " + Order.ToString();
            }
        } // DistortionModelComboBoxItem

        /// <summary>
        /// Clears the list view, then adds eleven Name/Value rows in a fixed order: Distance,
        /// Center X, Center Y, Radial 0 to 3, Tangential 0 and 1, Scale Factor and PixelSize. Each
        /// value is written with six decimals, so 0.5 appears as 0.500000.
        /// </summary>
        private unsafe static void DisplayDistortionInListView(System.Windows.Forms.ListView ppListView, DistortionModel* prDistortionModel)
        {
            ppListView.Items.Clear();

            //Center is jf(0), jf(1)
            ListViewItem lItem = ppListView.Items.Add("Distance");
            double lDistance = Module1.ji(prDistortionModel);

            lItem.SubItems.Add(lDistance.ToString("0.000000"));

            lItem = ppListView.Items.Add("Center X");
            double lValue0 = Module1.jf(prDistortionModel, 0);
            lItem.SubItems.Add(lValue0.ToString("0.000000"));

            lItem = ppListView.Items.Add("Center Y");
            double lValue1 = Module1.jf(prDistortionModel, 1);
            lItem.SubItems.Add(lValue1.ToString("0.000000"));

            int k;
            for (k = 0; k < 4; k++)
            {
                lItem = ppListView.Items.Add("Radial " + k.ToString("0"));
                double lRadialValue = Module1.jg(prDistortionModel, k);
                lItem.SubItems.Add(lRadialValue.ToString("0.000000"));
            }

            for (k = 0; k < 2; k++)
            {
                lItem = ppListView.Items.Add("Tangential " + k.ToString("0"));
                double lTangentialValue = Module1.jh(prDistortionModel, k);
                lItem.SubItems.Add(lTangentialValue.ToString("0.000000"));
            }

            lItem = ppListView.Items.Add("Scale Factor");
            double lScaleFactor = Module1.jj(prDistortionModel);
            lItem.SubItems.Add(lScaleFactor.ToString("0.000000"));

            lItem = ppListView.Items.Add("PixelSize");
            double lPixelSize = Module1.jk(prDistortionModel);
            lItem.SubItems.Add(lPixelSize.ToString("0.000000"));
        } // DisplayDistortionInListView

        public unsafe CameraModelGuiControl()
        {
            // The pointer is null before InitializeComponent wires the selection handlers, so the
            // selection made below fires the handler while no model is attached.
            mpCameraModel = null;

            InitializeComponent();
            
            // Only the calibration list is cleared here; the distortion list is still empty after
            // InitializeComponent.
            mpCameraCalibrationComboBox.Items.Clear();

            // Adds 3 × 2 = 6 entries, with order changing fastest: (0,0), (0,1), (1,0), (1,1),
            // (2,0), (2,1).
            for (int lDistance = 0; lDistance < 3; ++lDistance)
            {
                for (int lOrder = 0; lOrder < 2; ++lOrder)
                {
                    mpDistortionModelComboBox.Items.Add(new DistortionModelComboBoxItem(lDistance, lOrder));
                }
            }

            // Going from no selection to index 0 raises SelectedIndexChanged, so UpdateInterface
            // runs once during construction.
            mpDistortionModelComboBox.SelectedIndex = 0;
        } // CameraModelGuiControl

        /// <summary>
        /// When disposing is true, the finally block makes base.Dispose(true) run even if disposing
        /// the components throws; when it is false, the components are not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        } // Dispose

        private void OnDispose()
        {
            if (components != null)
            {
                components.Dispose();
            }
        } // OnDispose

        /// <summary>
        /// Stores only the address; nothing here copies or frees the CameraModel, so its memory
        /// must stay valid while the control uses the pointer.
        /// </summary>
        public unsafe void AttachCameraModel(CameraModel* ppCameraModel)
        {
            mpCameraModel = ppCameraModel;
        } // AttachCameraModel

        /// <summary>
        /// Returns at once when no model is attached.
        /// </summary>
        public void UpdateParameters()
        {
            if (mpCameraModel == null)
            {
                return;
            }

            // There are no user-settable parameters but we still need the function
        } // UpdateParameters

        /// <summary>
        /// Both drop-down lists share ComboBox_SelectedIndexChanged. The two pose list views each
        /// get five columns: a blank one 28 pixels wide, then columns headed 0 to 3. The intrinsic
        /// and distortion views each get Name and Value columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.mpPoseListView = new System.Windows.Forms.ListView();
            this.mpIntrinsicListView = new System.Windows.Forms.ListView();
            this.mpInitialPoseListView = new System.Windows.Forms.ListView();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.col1 = new System.Windows.Forms.ColumnHeader();
            this.col2 = new System.Windows.Forms.ColumnHeader();
            this.col3 = new System.Windows.Forms.ColumnHeader();
            this.col4 = new System.Windows.Forms.ColumnHeader();
            this.col5 = new System.Windows.Forms.ColumnHeader();
            this.mpIntrinsicHeader_Name = new System.Windows.Forms.ColumnHeader();
            this.mpIntrinsicHeader_Value = new System.Windows.Forms.ColumnHeader();
            this.mpIntrinsicLabel = new System.Windows.Forms.Label();
            this.mpInitialPoseLabel = new System.Windows.Forms.Label();
            this.mpNominalPoseLabel = new System.Windows.Forms.Label();
            this.mpDistortionModelLabel = new System.Windows.Forms.Label();
            this.mpDistortionModelComboBox = new System.Windows.Forms.ComboBox();
            this.mpDistortionModelListView = new System.Windows.Forms.ListView();
            this.mpDistortionModel_Name = new System.Windows.Forms.ColumnHeader();
            this.mpDistortionModel_Value = new System.Windows.Forms.ColumnHeader();
            this.mpCameraCalibrationComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // mpPoseListView
            // 
            this.mpPoseListView.AutoArrange = false;
            this.mpPoseListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10});
            this.mpPoseListView.FullRowSelect = true;
            this.mpPoseListView.GridLines = true;
            this.mpPoseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpPoseListView.HideSelection = false;
            this.mpPoseListView.Location = new System.Drawing.Point(138, 441);
            this.mpPoseListView.MultiSelect = false;
            this.mpPoseListView.Name = "mpPoseListView";
            this.mpPoseListView.Size = new System.Drawing.Size(395, 104);
            this.mpPoseListView.TabIndex = 33;
            this.mpPoseListView.UseCompatibleStateImageBehavior = false;
            this.mpPoseListView.View = System.Windows.Forms.View.Details;
            // 
            // mpIntrinsicListView
            // 
            this.mpIntrinsicListView.AutoArrange = false;
            this.mpIntrinsicListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mpIntrinsicHeader_Name,
            this.mpIntrinsicHeader_Value});
            this.mpIntrinsicListView.FullRowSelect = true;
            this.mpIntrinsicListView.GridLines = true;
            this.mpIntrinsicListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpIntrinsicListView.HideSelection = false;
            this.mpIntrinsicListView.Location = new System.Drawing.Point(56, 43);
            this.mpIntrinsicListView.MultiSelect = false;
            this.mpIntrinsicListView.Name = "mpIntrinsicListView";
            this.mpIntrinsicListView.Size = new System.Drawing.Size(262, 215);
            this.mpIntrinsicListView.TabIndex = 28;
            this.mpIntrinsicListView.UseCompatibleStateImageBehavior = false;
            this.mpIntrinsicListView.View = System.Windows.Forms.View.Details;
            // 
            // mpInitialPoseListView
            // 
            this.mpInitialPoseListView.AutoArrange = false;
            this.mpInitialPoseListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5});
            this.mpInitialPoseListView.FullRowSelect = true;
            this.mpInitialPoseListView.GridLines = true;
            this.mpInitialPoseListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpInitialPoseListView.HideSelection = false;
            this.mpInitialPoseListView.Location = new System.Drawing.Point(138, 302);
            this.mpInitialPoseListView.MultiSelect = false;
            this.mpInitialPoseListView.Name = "mpInitialPoseListView";
            this.mpInitialPoseListView.Size = new System.Drawing.Size(395, 104);
            this.mpInitialPoseListView.TabIndex = 30;
            this.mpInitialPoseListView.UseCompatibleStateImageBehavior = false;
            this.mpInitialPoseListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 28;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "0";
            this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader7.Width = 90;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "1";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 90;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "2";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 90;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "3";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 90;
            // 
            // col1
            // 
            this.col1.Text = "";
            this.col1.Width = 28;
            // 
            // col2
            // 
            this.col2.Text = "0";
            this.col2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col2.Width = 90;
            // 
            // col3
            // 
            this.col3.Text = "1";
            this.col3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col3.Width = 90;
            // 
            // col4
            // 
            this.col4.Text = "2";
            this.col4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col4.Width = 90;
            // 
            // col5
            // 
            this.col5.Text = "3";
            this.col5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.col5.Width = 90;
            // 
            // mpIntrinsicHeader_Name
            // 
            this.mpIntrinsicHeader_Name.Text = "Name";
            this.mpIntrinsicHeader_Name.Width = 142;
            // 
            // mpIntrinsicHeader_Value
            // 
            this.mpIntrinsicHeader_Value.Text = "Value";
            this.mpIntrinsicHeader_Value.Width = 116;
            // 
            // mpIntrinsicLabel
            // 
            this.mpIntrinsicLabel.AutoSize = true;
            this.mpIntrinsicLabel.Location = new System.Drawing.Point(53, 19);
            this.mpIntrinsicLabel.Name = "mpIntrinsicLabel";
            this.mpIntrinsicLabel.Size = new System.Drawing.Size(99, 13);
            this.mpIntrinsicLabel.TabIndex = 29;
            this.mpIntrinsicLabel.Text = "Intrinsic Parameters";
            // 
            // mpInitialPoseLabel
            // 
            this.mpInitialPoseLabel.AutoSize = true;
            this.mpInitialPoseLabel.Location = new System.Drawing.Point(138, 278);
            this.mpInitialPoseLabel.Name = "mpInitialPoseLabel";
            this.mpInitialPoseLabel.Size = new System.Drawing.Size(58, 13);
            this.mpInitialPoseLabel.TabIndex = 31;
            this.mpInitialPoseLabel.Text = "Initial Pose";
            // 
            // mpNominalPoseLabel
            // 
            this.mpNominalPoseLabel.AutoSize = true;
            this.mpNominalPoseLabel.Location = new System.Drawing.Point(138, 417);
            this.mpNominalPoseLabel.Name = "mpNominalPoseLabel";
            this.mpNominalPoseLabel.Size = new System.Drawing.Size(31, 13);
            this.mpNominalPoseLabel.TabIndex = 32;
            this.mpNominalPoseLabel.Text = "Pose";
            // 
            // mpDistortionModelLabel
            // 
            this.mpDistortionModelLabel.AutoSize = true;
            this.mpDistortionModelLabel.Location = new System.Drawing.Point(353, 19);
            this.mpDistortionModelLabel.Name = "mpDistortionModelLabel";
            this.mpDistortionModelLabel.Size = new System.Drawing.Size(83, 13);
            this.mpDistortionModelLabel.TabIndex = 35;
            this.mpDistortionModelLabel.Text = "Distortion Model";
            // 
            // mpDistortionModelComboBox
            // 
            this.mpDistortionModelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpDistortionModelComboBox.FormattingEnabled = true;
            this.mpDistortionModelComboBox.Location = new System.Drawing.Point(491, 16);
            this.mpDistortionModelComboBox.Name = "mpDistortionModelComboBox";
            this.mpDistortionModelComboBox.Size = new System.Drawing.Size(127, 21);
            this.mpDistortionModelComboBox.TabIndex = 36;
            this.mpDistortionModelComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // mpDistortionModelListView
            // 
            this.mpDistortionModelListView.AutoArrange = false;
            this.mpDistortionModelListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mpDistortionModel_Name,
            this.mpDistortionModel_Value});
            this.mpDistortionModelListView.FullRowSelect = true;
            this.mpDistortionModelListView.GridLines = true;
            this.mpDistortionModelListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mpDistortionModelListView.HideSelection = false;
            this.mpDistortionModelListView.Location = new System.Drawing.Point(356, 43);
            this.mpDistortionModelListView.MultiSelect = false;
            this.mpDistortionModelListView.Name = "mpDistortionModelListView";
            this.mpDistortionModelListView.Size = new System.Drawing.Size(262, 215);
            this.mpDistortionModelListView.TabIndex = 37;
            this.mpDistortionModelListView.UseCompatibleStateImageBehavior = false;
            this.mpDistortionModelListView.View = System.Windows.Forms.View.Details;
            // 
            // mpDistortionModel_Name
            // 
            this.mpDistortionModel_Name.Text = "Name";
            this.mpDistortionModel_Name.Width = 142;
            // 
            // mpDistortionModel_Value
            // 
            this.mpDistortionModel_Value.Text = "Value";
            this.mpDistortionModel_Value.Width = 116;
            // 
            // mpCameraCalibrationComboBox
            // 
            this.mpCameraCalibrationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mpCameraCalibrationComboBox.FormattingEnabled = true;
            this.mpCameraCalibrationComboBox.Location = new System.Drawing.Point(191, 16);
            this.mpCameraCalibrationComboBox.Name = "mpCameraCalibrationComboBox";
            this.mpCameraCalibrationComboBox.Size = new System.Drawing.Size(127, 21);
            this.mpCameraCalibrationComboBox.TabIndex = 38;
            this.mpCameraCalibrationComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // CameraModelGuiControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpCameraCalibrationComboBox);
            this.Controls.Add(this.mpDistortionModelListView);
            this.Controls.Add(this.mpDistortionModelComboBox);
            this.Controls.Add(this.mpDistortionModelLabel);
            this.Controls.Add(this.mpPoseListView);
            this.Controls.Add(this.mpNominalPoseLabel);
            this.Controls.Add(this.mpIntrinsicLabel);
            this.Controls.Add(this.mpIntrinsicListView);
            this.Controls.Add(this.mpInitialPoseLabel);
            this.Controls.Add(this.mpInitialPoseListView);
            this.Name = "CameraModelGuiControl";
            this.Size = new System.Drawing.Size(670, 550);
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent

        private ComboBox mpCameraCalibrationComboBox;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ListView mpPoseListView;
        private ColumnHeader col1;
        private ColumnHeader col2;
        private ColumnHeader col3;
        private ColumnHeader col4;
        private ColumnHeader col5;
        private ListView mpIntrinsicListView;
        private ColumnHeader mpIntrinsicHeader_Name;
        private ColumnHeader mpIntrinsicHeader_Value;
        private Label mpIntrinsicLabel;
        private ListView mpInitialPoseListView;
        private Label mpInitialPoseLabel;
        private Label mpNominalPoseLabel;
        private Label mpDistortionModelLabel;
        private ComboBox mpDistortionModelComboBox;
        private ListView mpDistortionModelListView;
        private ColumnHeader mpDistortionModel_Name;
        private ColumnHeader mpDistortionModel_Value;

        /// <summary>
        /// Any selection change in either drop-down refreshes the interface through
        /// UpdateInterface.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInterface();
        } // ComboBox_SelectedIndexChanged
    } // CameraModelGuiControl
} // SensorParametersHandyScanGui
