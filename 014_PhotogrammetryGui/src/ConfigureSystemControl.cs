/*
 * Shows the photogrammetry system settings on one WinForms screen and lets the user change some of
 * them. The constructor builds the controls, subscribes Update to the parameters'
 * ParametersChanged event and runs it once; Dispose removes that subscription. Update builds, on
 * its first call, one root updater with a child updater per control, and then refreshes them all
 * together. The diagnostic toggle, Apply and Cancel buttons call into the manager or the
 * parameters object, and the toggle then refreshes the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    /// <summary>
    /// The configure system screen of the photogrammetry: temporary folder, photo acquisition
    /// process, diagnostic mode, camera parameters and the working configuration, with apply and
    /// cancel for the working parameters. Its updaters keep it in step with the configuration.
    /// </summary>
    public class ConfigureSystemControl : UserControl
    {
        internal UserParametersPhotogrammetry mpParameters;

        internal Label mpTempFolderLabel;
        internal TextBox mpTempFolderTextBox;
        internal Label mpPhotoAcquisitionProcessLabel;
        internal TextBox mpPhotoAcquisitionProcessTextBox;
        internal CheckBox mpDiagnosticModeToggleButton;
        internal DataGridView mpCameraDataGridView;
        internal DataGridView mpConfigurationDataGridView;
        internal Button mpApplyConfigurationButton;
        internal Button mpCancelConfigurationButton;

        private PhotogrammetryManagerGui mpPhotogrammetryGui;
        private ControlUpdateBase mpUpdater;
        /// <summary>
        /// Also added as a child of mpUpdater; this separate reference lets
        /// UpdatePhotoAcquisitionProcess run it once more on its own.
        /// </summary>
        private PhotoAcquisitionProcessTextBoxUpdate mpPhotoAcquisitionProcessUpdater;

        public ConfigureSystemControl(PhotogrammetryManagerGui ppPhotogrammetryGui, UserParametersPhotogrammetry ppParameters)
        {
            mpPhotogrammetryGui = ppPhotogrammetryGui;
            mpParameters = ppParameters;
            mpUpdater = null;

            // Must come before the subscription and the first Update, because the updaters are
            // built from the control fields, which stay null until here.
            InitializeComponent();

            mpParameters.ParametersChanged += new UserParametersPhotogrammetry.ParametersChangedDelegate(Update);
            Update();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate with the same target and method removes the one added in the
                // constructor; without this, the parameters object would keep calling Update on a
                // disposed control.
                mpParameters.ParametersChanged -= new UserParametersPhotogrammetry.ParametersChangedDelegate(Update);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The updaters are made on first use, once the controls exist.
        /// </summary>
        public new void Update()
        {
            // Because Update is declared with new, calling it through a plain Control reference
            // runs the base Control.Update repaint, not this method. The tree is built once, and
            // later calls only refresh it.
            if (mpUpdater == null)
            {
                mpUpdater = new ConfigureSystemUpdateBase(this, mpPhotogrammetryGui);
                mpPhotoAcquisitionProcessUpdater = new PhotoAcquisitionProcessTextBoxUpdate(this, mpPhotogrammetryGui, mpPhotoAcquisitionProcessTextBox);
                mpUpdater.AddChild(new TempFolderTextBoxUpdate(this, mpPhotogrammetryGui, mpTempFolderTextBox));
                mpUpdater.AddChild(mpPhotoAcquisitionProcessUpdater);
                mpUpdater.AddChild(new DiagnosticModeToggleButtonUpdate(this, mpPhotogrammetryGui, mpDiagnosticModeToggleButton));
                mpUpdater.AddChild(new CameraParametersUpdate(this, mpPhotogrammetryGui, mpCameraDataGridView, false));
                mpUpdater.AddChild(new ConfigurationDataGridViewUpdate(this, mpPhotogrammetryGui, mpConfigurationDataGridView));
                mpUpdater.AddChild(new ApplyCancelConfigurationButtonUpdate(this, mpPhotogrammetryGui, mpApplyConfigurationButton, mpCancelConfigurationButton));
            }
            mpUpdater.Update();
        }

        public void UpdatePhotoAcquisitionProcess()
        {
            // Update runs first so that the updater field is set even when this is the first call.
            Update();
            mpPhotoAcquisitionProcessUpdater.Update();
        }

        private void mpDiagnosticModeToggleButton_Click(object sender, EventArgs e)
        {
            // The button shows the reverse of the current mode: a click switches it; switching it
            // off asks where the diagnostic files go.
            if (mpDiagnosticModeToggleButton.Checked)
            {
                mpPhotogrammetryGui.EnableDiagnosticMode();
            }
            else
            {
                // Diagnostic mode is turned off only when a folder is chosen; on cancel the mode
                // stays as it was, and the Update below still runs.
                FolderBrowserDialog lpDialog = new FolderBrowserDialog();
                if (lpDialog.ShowDialog(this) == DialogResult.OK)
                {
                    mpPhotogrammetryGui.DisableDiagnosticMode(lpDialog.SelectedPath);
                }
            }
            Update();
        }

        private void mpApplyConfigurationButton_Click(object sender, EventArgs e)
        {
            mpParameters.ApplyParameters();
        }

        private void mpCancelConfigurationButton_Click(object sender, EventArgs e)
        {
            mpParameters.ResetParameters();
        }

        private void InitializeComponent()
        {
            this.mpTempFolderLabel = new System.Windows.Forms.Label();
            this.mpTempFolderTextBox = new System.Windows.Forms.TextBox();
            this.mpPhotoAcquisitionProcessLabel = new System.Windows.Forms.Label();
            this.mpPhotoAcquisitionProcessTextBox = new System.Windows.Forms.TextBox();
            this.mpDiagnosticModeToggleButton = new System.Windows.Forms.CheckBox();
            this.mpCameraDataGridView = new System.Windows.Forms.DataGridView();
            this.mpConfigurationDataGridView = new System.Windows.Forms.DataGridView();
            this.mpApplyConfigurationButton = new System.Windows.Forms.Button();
            this.mpCancelConfigurationButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mpCameraDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpConfigurationDataGridView)).BeginInit();
            this.SuspendLayout();

            this.mpTempFolderLabel.Location = new System.Drawing.Point(3, 6);
            this.mpTempFolderLabel.Size = new System.Drawing.Size(120, 18);
            this.mpTempFolderLabel.Text = "Temporary folder:";
            this.mpTempFolderTextBox.Location = new System.Drawing.Point(126, 3);
            this.mpTempFolderTextBox.Size = new System.Drawing.Size(300, 20);
            this.mpTempFolderTextBox.ReadOnly = true;

            this.mpPhotoAcquisitionProcessLabel.Location = new System.Drawing.Point(3, 32);
            this.mpPhotoAcquisitionProcessLabel.Size = new System.Drawing.Size(120, 18);
            this.mpPhotoAcquisitionProcessLabel.Text = "Photo acquisition:";
            this.mpPhotoAcquisitionProcessTextBox.Location = new System.Drawing.Point(126, 29);
            this.mpPhotoAcquisitionProcessTextBox.Size = new System.Drawing.Size(300, 20);
            this.mpPhotoAcquisitionProcessTextBox.ReadOnly = true;

            this.mpDiagnosticModeToggleButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.mpDiagnosticModeToggleButton.Location = new System.Drawing.Point(3, 55);
            this.mpDiagnosticModeToggleButton.Size = new System.Drawing.Size(180, 24);
            this.mpDiagnosticModeToggleButton.Text = "Enable Diagnostic Mode";
            this.mpDiagnosticModeToggleButton.Click += new System.EventHandler(this.mpDiagnosticModeToggleButton_Click);

            this.mpCameraDataGridView.AllowUserToAddRows = false;
            this.mpCameraDataGridView.AllowUserToDeleteRows = false;
            this.mpCameraDataGridView.ReadOnly = true;
            this.mpCameraDataGridView.RowHeadersVisible = false;
            this.mpCameraDataGridView.Columns.Add("mpCameraParameterColumn", "Camera");
            this.mpCameraDataGridView.Columns.Add("mpCameraValueColumn", "Value");
            this.mpCameraDataGridView.Location = new System.Drawing.Point(3, 85);
            this.mpCameraDataGridView.Size = new System.Drawing.Size(210, 300);

            this.mpConfigurationDataGridView.AllowUserToAddRows = false;
            this.mpConfigurationDataGridView.AllowUserToDeleteRows = false;
            this.mpConfigurationDataGridView.ReadOnly = true;
            this.mpConfigurationDataGridView.RowHeadersVisible = false;
            this.mpConfigurationDataGridView.Columns.Add("mpConfigurationParameterColumn", "Configuration");
            this.mpConfigurationDataGridView.Columns.Add("mpConfigurationValueColumn", "Value");
            this.mpConfigurationDataGridView.Location = new System.Drawing.Point(216, 85);
            this.mpConfigurationDataGridView.Size = new System.Drawing.Size(300, 300);

            this.mpApplyConfigurationButton.Location = new System.Drawing.Point(360, 391);
            this.mpApplyConfigurationButton.Size = new System.Drawing.Size(75, 23);
            this.mpApplyConfigurationButton.Text = "Apply";
            this.mpApplyConfigurationButton.Click += new System.EventHandler(this.mpApplyConfigurationButton_Click);
            this.mpCancelConfigurationButton.Location = new System.Drawing.Point(441, 391);
            this.mpCancelConfigurationButton.Size = new System.Drawing.Size(75, 23);
            this.mpCancelConfigurationButton.Text = "Cancel";
            this.mpCancelConfigurationButton.Click += new System.EventHandler(this.mpCancelConfigurationButton_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpTempFolderLabel);
            this.Controls.Add(this.mpTempFolderTextBox);
            this.Controls.Add(this.mpPhotoAcquisitionProcessLabel);
            this.Controls.Add(this.mpPhotoAcquisitionProcessTextBox);
            this.Controls.Add(this.mpDiagnosticModeToggleButton);
            this.Controls.Add(this.mpCameraDataGridView);
            this.Controls.Add(this.mpConfigurationDataGridView);
            this.Controls.Add(this.mpApplyConfigurationButton);
            this.Controls.Add(this.mpCancelConfigurationButton);
            this.Name = "ConfigureSystemControl";
            this.Size = new System.Drawing.Size(520, 420);
            ((System.ComponentModel.ISupportInitialize)(this.mpCameraDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mpConfigurationDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
