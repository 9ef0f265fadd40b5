/*
 * Lists sensors found as configuration and license files under the installation directory, and
 * lets the user add sensors or restore their configurations through a grid. The constructor
 * derives the Configuration, Configuration\Backup, Configuration\Inactive and License paths from
 * the registry's installation path. It then fills the grid through RefreshScannerList, which
 * merges files from those four folders into one row per serial number. Adding a sensor goes
 * through the new-sensor button handler, a modal SensorFileForm and ComputeNewSensorData, which
 * prepares the folders and copies the chosen files under the serial number, followed by a refresh.
 * Restore copies a backup configuration back into the active folder, and the selection handler
 * decides when that is allowed.
 */
namespace ProcessGui {
    using System;
    using System.IO;
    using System.Drawing;
    using System.ComponentModel;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Resources;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class SensorManagerForm : System.Windows.Forms.Form {
        /// <summary>
        /// Dialog reused for every new sensor; it is created once in the constructor, belongs to
        /// this form and is disposed in ReleaseManagedResources.
        /// </summary>
        private ProcessGui.SensorFileForm mpSensorFileForm;

        /// <summary>
        /// Installation path read from the registry; the four directory fields below are set only
        /// when it is not empty, so every method checks this field before touching a folder.
        /// </summary>
        private string mpInstallationDirectory;

        /// <summary>
        /// Holds the active .cst files, one per serial number; rows found here are marked active.
        /// </summary>
        private string mpConfigurationDirectory;

        /// <summary>
        /// Receives a second copy of each newly installed configuration; Restore copies from here
        /// back into the active folder.
        /// </summary>
        private string mpConfigurationBackupDirectory;

        /// <summary>
        /// A configuration found here marks a row as present but inactive, and its existence also
        /// keeps Restore disabled for that serial.
        /// </summary>
        private string mpInactiveConfigurationDirectory;

        /// <summary>
        /// Holds one .clf license file per serial number, named after the serial.
        /// </summary>
        private string mpLicenseDirectory;

        /// <summary>
        /// Looks up localized texts in the ProcessGui.StringTable resource of this assembly; used
        /// for the column headers, the license status text and every message box.
        /// </summary>
        private ResourceManager mpResourceManager;

        private System.ComponentModel.Container components;

        private System.Windows.Forms.Label mpSensorListLabel;

        private System.Windows.Forms.DataGridView mpSensorListDataGridView;

        private System.Windows.Forms.Button mpNewSensorButton;

        private System.Windows.Forms.Button mpChangeSelectedSensorButton;

        private System.Windows.Forms.Button mpDeleteSensorButton;

        private System.Windows.Forms.Button mpCloseButton;

        private System.Windows.Forms.Button mpRestoreButton;

        /// <summary>
        /// The four columns are added to the grid in this order, so rows are read by index: 0
        /// serial number, 1 configuration present, 2 license status text, 3 active.
        /// RefreshScannerList and AddScannerRowInDataGridView depend on that order.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn mpSerialNumberColumn;

        private System.Windows.Forms.DataGridViewCheckBoxColumn mpConfigurationFileColumn;

        private System.Windows.Forms.DataGridViewTextBoxColumn mpLicenceFileColumn;

        private System.Windows.Forms.DataGridViewCheckBoxColumn mpActiveConfigurationColumn;

        private System.Windows.Forms.Label mpHelp1Label;

        /// <summary>
        /// Builds the controls, applies the software icon and name, derives the directory paths,
        /// creates the file dialog and fills the grid. If any step throws, lSuccess stays false and
        /// the finally block disposes the partly built form before the exception propagates.
        /// </summary>
        public SensorManagerForm() {
            bool lSuccess = false;
            try {
                //
                // Required for Windows Form Designer support
                //
                this.InitializeComponent();

                // When no icon is supplied, the form hides its icon instead of showing a default
                // one.
                Icon ls_icon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
                if ((ls_icon) == (null)) {
                    this.ShowIcon = false;
                }
                else {
                    this.Icon = ls_icon;
                    this.ShowIcon = true;
                }
                // The software name is put in front of the title that the designer resources set.
                this.Text = ((UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName()) + (this.Text));

                // get the installation directory
                string ls_InstallationDirectory = UtilitiesGui.RegistryManager.Instance.InstallationPath.Get();
                this.mpInstallationDirectory = ls_InstallationDirectory;

                // Paths are derived only when an installation path exists; otherwise they stay
                // null. Example: D:\Tool gives D:\Tool\Configuration,
                // D:\Tool\Configuration\Backup, D:\Tool\Configuration\Inactive and
                // D:\Tool\License.
                if ((ls_InstallationDirectory.Equals("")) == false) {
                    this.mpConfigurationDirectory = ls_InstallationDirectory + "\\Configuration";
                    this.mpConfigurationBackupDirectory = ls_InstallationDirectory + "\\Configuration\\Backup";
                    this.mpInactiveConfigurationDirectory = ls_InstallationDirectory + "\\Configuration\\Inactive";
                    this.mpLicenseDirectory = ls_InstallationDirectory + "\\License";
                }

                SensorFileForm lSensorFileForm = new SensorFileForm();
                this.mpSensorFileForm = lSensorFileForm;
                // The dialog is linked to this form through AttachOwner and reused for each
                // ShowDialog call.
                lSensorFileForm.AttachOwner(this);

                // Must exist before RefreshScannerList runs, since rows without a valid license
                // read their status text from it.
                ResourceManager lResourceManager = new ResourceManager("ProcessGui.StringTable", Assembly.GetExecutingAssembly());
                this.mpResourceManager = lResourceManager;

                this.mpSerialNumberColumn.HeaderText = lResourceManager.GetString("SensorManagerColumnSerialNumber");        // translation
                this.mpConfigurationFileColumn.HeaderText = this.mpResourceManager.GetString("SensorManagerColumnConfigurationFile");        // translation
                this.mpLicenceFileColumn.HeaderText = this.mpResourceManager.GetString("SensorManagerColumnLicenseFile");        // translation
                this.mpActiveConfigurationColumn.HeaderText = this.mpResourceManager.GetString("SensorManagerColumnActiveConfiguration");        // translation

                // Runs last because it needs both the directory paths and the resource manager set
                // above.
                this.RefreshScannerList();
                lSuccess = true;
            }
            finally {
                if ((lSuccess) == (false)) {
                    // Disposes the base form when construction fails, so a half-built window is
                    // not kept.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void ReleaseManagedResources() {
            if ((this.components) != (null)) {
                this.components.Dispose();
            }
            // The dialog is disposed together with this form, and the field is cleared so a second
            // call skips it.
            SensorFileForm lSensorFileForm = this.mpSensorFileForm;
            if ((lSensorFileForm) != (null)) {
                lSensorFileForm.Dispose();
                this.mpSensorFileForm = null;
            }
        }

        /// <summary>
        /// Managed resources are released only on an explicit dispose; the finally block disposes
        /// the base form even if releasing the dialog throws.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    this.ReleaseManagedResources();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the folders in a fixed order: active configurations, then
        /// backups, inactive configurations and licenses. Each later file is matched to an existing
        /// row by its file name without extension. A name in Configuration gets configuration and
        /// active checked. A name only in Backup gets a row with both unchecked. An inactive file
        /// sets configuration checked and active cleared, on an existing row or a new one. A
        /// license fills the status of a matching row or adds a license-only row.
        /// </summary>
        private void RefreshScannerList() {

            // Clearing first keeps repeated refreshes from duplicating rows.
            this.mpSensorListDataGridView.Rows.Clear();

            if ((this.mpInstallationDirectory.Equals("")) == false) {
                if (Directory.Exists(this.mpConfigurationDirectory)) {
                    // Only files ending in .cst count, and each file name without extension
                    // becomes the serial number. Example: 1234.cst yields row 1234 with
                    // configuration and active checked.
                    string[] ls_ConfigurationFiles = Directory.GetFiles(this.mpConfigurationDirectory, "*.cst");
                    for (int lFileIndex = 0; (lFileIndex) < (ls_ConfigurationFiles.Length); lFileIndex = (lFileIndex + 1)) {
                        this.AddScannerRowInDataGridView(Path.GetFileNameWithoutExtension(ls_ConfigurationFiles[lFileIndex]), true, false, true);
                    }
                }
                if (Directory.Exists(this.mpConfigurationBackupDirectory)) {
                    string[] ls_BackupConfigurationFiles = Directory.GetFiles(this.mpConfigurationBackupDirectory, "*.cst");
                    for (int lFileIndex = 0; (lFileIndex) < (ls_BackupConfigurationFiles.Length); lFileIndex = (lFileIndex + 1)) {
                        bool lFound = false;
                        // Linear search over existing rows by the serial number in column 0, using
                        // case-sensitive string equality.
                        for (int i = 0; (i) < (this.mpSensorListDataGridView.Rows.Count); i = (i + 1)) {
                            if (((((string)(this.mpSensorListDataGridView.Rows[i].Cells[0].Value))).Equals(Path.GetFileNameWithoutExtension(ls_BackupConfigurationFiles[lFileIndex]))) == true) {
                                lFound = true;
                                break;
                            }
                        }
                        if ((lFound) == false) {
                            // A backup without an active file still gets a row, but with
                            // configuration unchecked and shown in grey as inactive.
                            this.AddScannerRowInDataGridView(Path.GetFileNameWithoutExtension(ls_BackupConfigurationFiles[lFileIndex]), false, false, false);
                        }
                    }
                }
                if (Directory.Exists(this.mpInactiveConfigurationDirectory)) {
                    string[] ls_InactiveConfigurationFiles = Directory.GetFiles(this.mpInactiveConfigurationDirectory, "*.cst");
                    for (int lFileIndex = 0; (lFileIndex) < (ls_InactiveConfigurationFiles.Length); lFileIndex = (lFileIndex + 1)) {
                        bool lFound = false;
                        for (int i = 0; (i) < (this.mpSensorListDataGridView.Rows.Count); i = (i + 1)) {
                            if (((((string)(this.mpSensorListDataGridView.Rows[i].Cells[0].Value))).Equals(Path.GetFileNameWithoutExtension(ls_InactiveConfigurationFiles[lFileIndex]))) == true) {
                                // An inactive copy overrides the flags of a row built earlier:
                                // configuration is checked and active is cleared.
                                this.mpSensorListDataGridView.Rows[i].Cells[1].Value = true;
                                this.mpSensorListDataGridView.Rows[i].Cells[3].Value = false;
                                lFound = true;
                                break;
                            }
                        }
                        if ((lFound) == false) {
                            // An inactive file with no earlier row gets a new row with
                            // configuration present and not active, so it is also coloured grey.
                            this.AddScannerRowInDataGridView(Path.GetFileNameWithoutExtension(ls_InactiveConfigurationFiles[lFileIndex]), true, false, false);
                        }
                    }
                }

                if (Directory.Exists(this.mpLicenseDirectory)) {
                    string[] ls_LicenseFiles = Directory.GetFiles(this.mpLicenseDirectory, "*.clf");
                    for (int lFileIndex = 0; (lFileIndex) < (ls_LicenseFiles.Length); lFileIndex = (lFileIndex + 1)) {
                        bool lFound = false;
                        for (int i = 0; (i) < (this.mpSensorListDataGridView.Rows.Count); i = (i + 1)) {
                            if ((((string)(this.mpSensorListDataGridView.Rows[i].Cells[0].Value)).Equals(Path.GetFileNameWithoutExtension(ls_LicenseFiles[lFileIndex]))) == true) {
                                // SetLicenseStatus receives the license cell and the serial
                                // number; a false result replaces the cell text with the localized
                                // not-found message.
                                if ((this.SetLicenseStatus(((DataGridViewTextBoxCell)(this.mpSensorListDataGridView.Rows[i].Cells[2])), ((string)(this.mpSensorListDataGridView.Rows[i].Cells[0].Value)))) == false) {
                                    this.mpSensorListDataGridView.Rows[i].Cells[2].Value = this.mpResourceManager.GetString("SensorManagerLicenseNotFound");        // translation
                                }
                                lFound = true;
                                break;
                            }
                        }
                        if ((lFound) == false) {
                            // A license with no configuration anywhere gets its own row, with both
                            // check boxes cleared and grey colouring.
                            this.AddScannerRowInDataGridView(Path.GetFileNameWithoutExtension(ls_LicenseFiles[lFileIndex]), false, true, false);
                        }
                    }
                }
            }
            // Leaves no row selected after the rebuild, so the user must pick a row before the
            // row-dependent buttons apply.
            this.mpSensorListDataGridView.ClearSelection();
        }

        /// <summary>
        /// Builds one row with cells in column order. A license counts as present only if
        /// SetLicenseStatus also returns true; otherwise the cell shows the not-found text. Rows
        /// that are not active get a light grey background with black text.
        /// </summary>
        private void AddScannerRowInDataGridView(string ppSensorSerialNumber, bool pConfigurationPresent, bool pLicensePresent, bool pActive) {
            DataGridViewRow lRow = new DataGridViewRow();
            DataGridViewTextBoxCell lSerialNumberCell = new DataGridViewTextBoxCell();
            lSerialNumberCell.Value = ppSensorSerialNumber;
            DataGridViewCheckBoxCell lConfigurationCell = new DataGridViewCheckBoxCell();
            lConfigurationCell.Value = pConfigurationPresent;
            DataGridViewTextBoxCell lLicenseCell = new DataGridViewTextBoxCell();
            if (pLicensePresent) {
                // The flag is overwritten with the status result, so a license file that fails the
                // check falls through to the not-found text below.
                pLicensePresent = this.SetLicenseStatus(lLicenseCell, ppSensorSerialNumber);
            }
            if ((pLicensePresent) == false) {
                lLicenseCell.Value = this.mpResourceManager.GetString("SensorManagerLicenseNotFound");        // translation
            }
            DataGridViewCheckBoxCell lActiveCell = new DataGridViewCheckBoxCell();
            lActiveCell.Value = pActive;
            if ((pActive) == (false)) {
                Color lBackColor = Color.LightGray;
                lRow.DefaultCellStyle.BackColor = lBackColor;
                Color lForeColor = Color.Black;
                lRow.DefaultCellStyle.ForeColor = lForeColor;
            }

            // Cells must be added in column order, since the rest of the form reads them by index
            // 0 to 3.
            lRow.Cells.Add(lSerialNumberCell);
            lRow.Cells.Add(lConfigurationCell);
            lRow.Cells.Add(lLicenseCell);
            lRow.Cells.Add(lActiveCell);

            this.mpSensorListDataGridView.Rows.Add(lRow);
        }

        /// <summary>
        /// Installs the files chosen in the dialog for its serial number. It makes sure the
        /// Configuration, Backup and License folders exist and adds a full-control allow rule for
        /// the built-in Users group to each. It resets the attributes of their files to Normal,
        /// copies a changed configuration into Configuration and Backup as serial.cst, and copies a
        /// changed license into License as serial.clf. It then offers to run a LicenseTools step. A
        /// failure in folder setup or in a copy shows a localized error and stops before the later
        /// steps.
        /// </summary>
        private void ComputeNewSensorData() {
            string ls_FileToInstall;
            string ls_InstalledConfigFile;
            // Read before the checks; the new-sensor handler calls this only once the serial
            // number is not empty.
            string ls_SerialNumber = this.mpSensorFileForm.GetSensorSerialNumber();
            if ((this.mpInstallationDirectory.Equals("")) == false) {
                // set the needed directories
                try {
                    if ((Directory.Exists(this.mpConfigurationDirectory)) == false) {
                        Directory.CreateDirectory(this.mpConfigurationDirectory);
                    }
                    if ((Directory.Exists(this.mpConfigurationBackupDirectory)) == false) {
                        Directory.CreateDirectory(this.mpConfigurationBackupDirectory);
                    }
                    if ((Directory.Exists(this.mpLicenseDirectory)) == false) {
                        Directory.CreateDirectory(this.mpLicenseDirectory);
                    }
                    if (Directory.Exists(this.mpConfigurationDirectory)) {
                        DirectoryInfo ls_DirInfo = new DirectoryInfo(this.mpConfigurationDirectory);
                        DirectorySecurity ls_AccessControl = ls_DirInfo.GetAccessControl();
                        // The rule inherits into subfolders and files (ContainerInherit and
                        // ObjectInherit), so files copied in later receive it too.
                        FileSystemAccessRule lAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, (InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit), PropagationFlags.None, AccessControlType.Allow);
                        ls_AccessControl.AddAccessRule(lAccessRule);
                        ls_DirInfo.SetAccessControl(ls_AccessControl);
                        string[] ls_Files1 = Directory.GetFiles(this.mpConfigurationDirectory);
                        for (int lFileIndex = 0; (lFileIndex) < (ls_Files1.Length); lFileIndex = (lFileIndex + 1)) {
                            // FileAttributes.Normal clears attributes such as read-only, so a
                            // later File.Copy with overwrite can replace these files.
                            File.SetAttributes(ls_Files1[lFileIndex], FileAttributes.Normal);
                        }
                    }
                    if (Directory.Exists(this.mpConfigurationBackupDirectory)) {
                        DirectoryInfo ls_DirInfo = new DirectoryInfo(this.mpConfigurationBackupDirectory);
                        DirectorySecurity ls_AccessControl = ls_DirInfo.GetAccessControl();
                        FileSystemAccessRule lAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, (InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit), PropagationFlags.None, AccessControlType.Allow);
                        ls_AccessControl.AddAccessRule(lAccessRule);
                        ls_DirInfo.SetAccessControl(ls_AccessControl);
                        string[] ls_FilesBackup = Directory.GetFiles(this.mpConfigurationBackupDirectory);
                        for (int lFileIndex = 0; (lFileIndex) < (ls_FilesBackup.Length); lFileIndex = (lFileIndex + 1)) {
                            File.SetAttributes(ls_FilesBackup[lFileIndex], FileAttributes.Normal);
                        }
                    }
                    if (Directory.Exists(this.mpLicenseDirectory)) {
                        DirectoryInfo ls_DirInfo = new DirectoryInfo(this.mpLicenseDirectory);
                        DirectorySecurity ls_AccessControl = ls_DirInfo.GetAccessControl();
                        FileSystemAccessRule lAccessRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null), FileSystemRights.FullControl, (InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit), PropagationFlags.None, AccessControlType.Allow);
                        ls_AccessControl.AddAccessRule(lAccessRule);
                        ls_DirInfo.SetAccessControl(ls_AccessControl);
                        string[] ls_FilesLicense = Directory.GetFiles(this.mpLicenseDirectory);
                        for (int lFileIndex = 0; (lFileIndex) < (ls_FilesLicense.Length); lFileIndex = (lFileIndex + 1)) {
                            File.SetAttributes(ls_FilesLicense[lFileIndex], FileAttributes.Normal);
                        }
                    }
                }
                catch (Exception ) {
                    // The message is assembled from two localized fragments around the software
                    // name, and returning here skips all copies.
                    MessageBox.Show(this, ((this.mpResourceManager.GetString("SensorManagerDirectoryAccessError1")) + ((UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName()) + (this.mpResourceManager.GetString("SensorManagerDirectoryAccessError2")))), this.mpResourceManager.GetString("SensorManagerErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);        // translation
                    return;
                }
                ls_InstalledConfigFile = this.mpSensorFileForm.GetConfigurationFileName();
                ls_FileToInstall = this.mpSensorFileForm.GetLicenseFileName();
                // copy the configuration file
                if (((this.mpSensorFileForm.IsConfigurationFileNameChanged()) == true) && ((ls_InstalledConfigFile.Equals("")) == false)) {
                    try {
                        // Target names come from the serial number, not from the source name.
                        // Example: serial 1234 under D:\Tool gives D:\Tool\Configuration\1234.cst
                        // and D:\Tool\Configuration\Backup\1234.cst.
                        string ls_LocalConfigurationFileName = ((this.mpConfigurationDirectory + "\\") + ls_SerialNumber) + ".cst";
                        string ls_BackupConfigurationFileName = ((this.mpConfigurationBackupDirectory + "\\") + ls_SerialNumber) + ".cst";
                        // Skips the copy when the chosen file already is the target, since copying
                        // a file onto itself would throw.
                        if ((ls_LocalConfigurationFileName.Equals(ls_InstalledConfigFile)) == false) {
                            File.Copy(ls_InstalledConfigFile, ls_LocalConfigurationFileName, true);
                        }
                        if ((ls_BackupConfigurationFileName.Equals(ls_InstalledConfigFile)) == false) {
                            File.Copy(ls_InstalledConfigFile, ls_BackupConfigurationFileName, true);
                        }
                    }
                    catch (Exception ) {
                        MessageBox.Show(this, this.mpResourceManager.GetString("SensorManagerConfigurationFileCopyError"), this.mpResourceManager.GetString("SensorManagerErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);        // translation
                        return;
                    }
                }

                // copy the new license file
                if (((this.mpSensorFileForm.IsLicenseFileNameChanged()) == true) && ((ls_FileToInstall.Equals("")) == false)) {
                    try {
                        // The license always lands as serial.clf in the License folder, which is
                        // where RefreshScannerList and the check below look for it.
                        string ls_InstalledLicenseFile = ((this.mpLicenseDirectory + "\\") + ls_SerialNumber) + ".clf";
                        if ((ls_InstalledLicenseFile.Equals(ls_FileToInstall)) == false) {
                            File.Copy(ls_FileToInstall, ls_InstalledLicenseFile, true);
                        }
                    }
                    catch (Exception ) {
                        MessageBox.Show(this, this.mpResourceManager.GetString("SensorManagerLicenseFileCopyError"), this.mpResourceManager.GetString("SensorManagerErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);        // translation
                        return;
                    }
                }
                // Attributes are reset again after the copies, because copied files can carry
                // attributes from their source.
                if (Directory.Exists(this.mpConfigurationDirectory)) {
                    string[] ls_Files2 = Directory.GetFiles(this.mpConfigurationDirectory);
                    for (int i = 0; (i) < (ls_Files2.Length); i = (i + 1)) {
                        File.SetAttributes(ls_Files2[i], FileAttributes.Normal);
                    }
                }
                if (Directory.Exists(this.mpConfigurationBackupDirectory)) {
                    string[] ls_Files3 = Directory.GetFiles(this.mpConfigurationBackupDirectory);
                    for (int j = 0; (j) < (ls_Files3.Length); j = (j + 1)) {
                        File.SetAttributes(ls_Files3[j], FileAttributes.Normal);
                    }
                }

                // The question is asked whenever the installed license for this serial passes the
                // LicenseTools check, even if no license was copied in this call.
                string ls_LicenseFileName = ((this.mpLicenseDirectory + "\\") + ls_SerialNumber) + ".clf";
                if ((LicenseTools.IsZentenoLicensePresent(ls_LicenseFileName)) == true) {
                    string msgText = "";
                    msgText = (msgText) + (this.mpResourceManager.GetString("SensorManagerZentenoLicenseQuestion1") + "\n\n");
                    msgText = (msgText) + (this.mpResourceManager.GetString("SensorManagerZentenoLicenseQuestion2") + "\n\n");
                    msgText = (msgText) + (this.mpResourceManager.GetString("SensorManagerZentenoLicenseQuestion3") + "\n\n");
                    // Only on Yes: the form hides while the LicenseTools run step executes and
                    // shows again afterwards.
                    if (MessageBox.Show(this, msgText, this.mpResourceManager.GetString("SensorManagerZentenoLicenseQuestionTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        this.Hide();
                        LicenseTools.RunZentenoLicense(ls_LicenseFileName);
                        this.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the dialog with PrepareToShowForm(false) before use. Without an installation path
        /// it only shows an error. Otherwise an empty serial number brings an error and the dialog
        /// again, until a serial is entered or the dialog closes without OK. Files are installed
        /// only on OK with a serial, and the grid is refreshed in every case after the dialog.
        /// </summary>
        private void mpNewSensorButton_Click(object sender, EventArgs e) {
            this.mpSensorFileForm.PrepareToShowForm(false);
            if ((this.mpInstallationDirectory.Equals("")) == true) {
                MessageBox.Show(this.mpResourceManager.GetString("SensorManagerNoInstallationPath"), this.mpResourceManager.GetString("SensorManagerNoInstallationPathTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);        // translation
            }
            else {
                DialogResult r = this.mpSensorFileForm.ShowDialog();
                if ((r) == (DialogResult.OK)) {
                    while ((this.mpSensorFileForm.GetSensorSerialNumber().Equals("")) == true) {
                        MessageBox.Show(this.mpResourceManager.GetString("SensorManagerEmptySerialNumber"), this.mpResourceManager.GetString("SensorManagerErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);        // translation
                        r = this.mpSensorFileForm.ShowDialog();
                        if ((r) != (DialogResult.OK)) {
                            break;
                        }
                    }
                    // r is checked again because the loop can end on a cancelled dialog instead of
                    // a valid serial.
                    if ((r) == (DialogResult.OK)) {
                        this.ComputeNewSensorData();
                    }
                }
                // Refreshed even after a cancel or a failed copy, so the grid matches the folders.
                this.RefreshScannerList();
            }
        }

        private void mpCloseButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Restores the selected sensor's configuration by overwriting Configuration\serial.cst
        /// with Backup\serial.cst. It acts only when exactly one row is selected, an installation
        /// path exists and the backup file exists. Example: row 1234 copies Backup\1234.cst over
        /// Configuration\1234.cst, then refreshes the grid.
        /// </summary>
        private void mpRestoreButton_Click(object sender, EventArgs e) {
            if ((((this.mpSensorListDataGridView.SelectedRows.Count) == (1)) && ((this.mpInstallationDirectory.Equals("")) == false)) == true) {
                string ls_BackupConfigurationFileName = (((this.mpConfigurationBackupDirectory + "\\") + (this.mpSensorListDataGridView.SelectedRows[0].Cells[0].Value)) + ".cst");
                if (File.Exists(ls_BackupConfigurationFileName)) {
                    string ls_ConfigurationFileName = (((this.mpConfigurationDirectory + "\\") + (this.mpSensorListDataGridView.SelectedRows[0].Cells[0].Value)) + ".cst");
                    File.Copy(ls_BackupConfigurationFileName, ls_ConfigurationFileName, true);
                    this.RefreshScannerList();
                }
            }
        }

        /// <summary>
        /// Change and Delete need exactly one selected row. Restore also needs an installation
        /// path, a backup file for the serial and no file of that name in the Inactive folder.
        /// Example: Backup\1234.cst present and Inactive\1234.cst absent enables Restore for row
        /// 1234.
        /// </summary>
        private void mpSensorListDataGridView_SelectionChanged(object sender, EventArgs e) {
            if ((this.mpSensorListDataGridView.SelectedRows.Count) == (1)) {
                this.mpChangeSelectedSensorButton.Enabled = true;
                this.mpDeleteSensorButton.Enabled = true;
                if ((this.mpInstallationDirectory.Equals("")) == false) {
                    string ls_BackupConfigurationFileName = (((this.mpConfigurationBackupDirectory + "\\") + (this.mpSensorListDataGridView.SelectedRows[0].Cells[0].Value)) + ".cst");
                    string ls_InactiveConfigurationFileName = (((this.mpInactiveConfigurationDirectory + "\\") + (this.mpSensorListDataGridView.SelectedRows[0].Cells[0].Value)) + ".cst");
                    if (((File.Exists(ls_BackupConfigurationFileName)) && ((File.Exists(ls_InactiveConfigurationFileName)) == false)) == true) {
                        this.mpRestoreButton.Enabled = true;
                    }
                    else {
                        this.mpRestoreButton.Enabled = false;
                    }
                }
                else {
                    this.mpRestoreButton.Enabled = false;
                }
            }
            else {
                this.mpChangeSelectedSensorButton.Enabled = false;
                this.mpDeleteSensorButton.Enabled = false;
                this.mpRestoreButton.Enabled = false;
            }
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resources through ApplyResources. The
        /// grid is set to single full-row selection, is edited only from code, and gets its four
        /// columns in the order the rest of the form indexes.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SensorManagerForm));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.mpCloseButton = new System.Windows.Forms.Button();
            this.mpDeleteSensorButton = new System.Windows.Forms.Button();
            this.mpChangeSelectedSensorButton = new System.Windows.Forms.Button();
            this.mpNewSensorButton = new System.Windows.Forms.Button();
            this.mpSensorListLabel = new System.Windows.Forms.Label();
            this.mpSensorListDataGridView = new System.Windows.Forms.DataGridView();
            this.mpHelp1Label = new System.Windows.Forms.Label();
            this.mpRestoreButton = new System.Windows.Forms.Button();
            this.mpSerialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpConfigurationFileColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.mpLicenceFileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mpActiveConfigurationColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((ISupportInitialize)(this.mpSensorListDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mpCloseButton
            // 
            resources.ApplyResources(this.mpCloseButton, "mpCloseButton");
            this.mpCloseButton.Name = "mpCloseButton";
            this.mpCloseButton.UseVisualStyleBackColor = true;
            this.mpCloseButton.Click += new System.EventHandler(this.mpCloseButton_Click);
            // 
            // mpDeleteSensorButton
            // 
            resources.ApplyResources(this.mpDeleteSensorButton, "mpDeleteSensorButton");
            this.mpDeleteSensorButton.Name = "mpDeleteSensorButton";
            this.mpDeleteSensorButton.UseVisualStyleBackColor = true;
            this.mpDeleteSensorButton.Click += new System.EventHandler(this.mpDeleteSensorButton_Click);
            // 
            // mpChangeSelectedSensorButton
            // 
            resources.ApplyResources(this.mpChangeSelectedSensorButton, "mpChangeSelectedSensorButton");
            this.mpChangeSelectedSensorButton.Name = "mpChangeSelectedSensorButton";
            this.mpChangeSelectedSensorButton.UseVisualStyleBackColor = true;
            this.mpChangeSelectedSensorButton.Click += new System.EventHandler(this.mpChangeSelectedSensorButton_Click);
            // 
            // mpNewSensorButton
            // 
            resources.ApplyResources(this.mpNewSensorButton, "mpNewSensorButton");
            this.mpNewSensorButton.Name = "mpNewSensorButton";
            this.mpNewSensorButton.UseVisualStyleBackColor = true;
            this.mpNewSensorButton.Click += new System.EventHandler(this.mpNewSensorButton_Click);
            // 
            // mpSensorListLabel
            // 
            resources.ApplyResources(this.mpSensorListLabel, "mpSensorListLabel");
            this.mpSensorListLabel.Name = "mpSensorListLabel";
            // 
            // mpSensorListDataGridView
            // 
            this.mpSensorListDataGridView.AllowUserToAddRows = false;
            this.mpSensorListDataGridView.AllowUserToDeleteRows = false;
            this.mpSensorListDataGridView.AllowUserToResizeColumns = false;
            this.mpSensorListDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.mpSensorListDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mpSensorListDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mpSensorListDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.mpSerialNumberColumn,
            this.mpConfigurationFileColumn,
            this.mpLicenceFileColumn,
            this.mpActiveConfigurationColumn});
            this.mpSensorListDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            resources.ApplyResources(this.mpSensorListDataGridView, "mpSensorListDataGridView");
            this.mpSensorListDataGridView.MultiSelect = false;
            this.mpSensorListDataGridView.Name = "mpSensorListDataGridView";
            this.mpSensorListDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.mpSensorListDataGridView.RowHeadersVisible = false;
            this.mpSensorListDataGridView.RowTemplate.Height = 24;
            this.mpSensorListDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mpSensorListDataGridView.ShowCellErrors = false;
            this.mpSensorListDataGridView.ShowCellToolTips = false;
            this.mpSensorListDataGridView.ShowEditingIcon = false;
            this.mpSensorListDataGridView.ShowRowErrors = false;
            this.mpSensorListDataGridView.CellClick += new DataGridViewCellEventHandler(this.mpSensorListDataGridView_CellClick);
            this.mpSensorListDataGridView.SelectionChanged += new EventHandler(this.mpSensorListDataGridView_SelectionChanged);
            // 
            // mpHelp1Label
            // 
            resources.ApplyResources(this.mpHelp1Label, "mpHelp1Label");
            this.mpHelp1Label.Name = "mpHelp1Label";
            // 
            // mpRestoreButton
            // 
            resources.ApplyResources(this.mpRestoreButton, "mpRestoreButton");
            this.mpRestoreButton.Name = "mpRestoreButton";
            this.mpRestoreButton.UseVisualStyleBackColor = true;
            this.mpRestoreButton.Click += new System.EventHandler(this.mpRestoreButton_Click);
            // 
            // mpSerialNumberColumn
            // 
            this.mpSerialNumberColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.mpSerialNumberColumn.FillWeight = 21.56972F;
            resources.ApplyResources(this.mpSerialNumberColumn, "mpSerialNumberColumn");
            this.mpSerialNumberColumn.Name = "mpSerialNumberColumn";
            this.mpSerialNumberColumn.ReadOnly = true;
            this.mpSerialNumberColumn.Resizable = DataGridViewTriState.False;
            this.mpSerialNumberColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // mpConfigurationFileColumn
            // 
            this.mpConfigurationFileColumn.FalseValue = "0";
            this.mpConfigurationFileColumn.FillWeight = 63.15236F;
            resources.ApplyResources(this.mpConfigurationFileColumn, "mpConfigurationFileColumn");
            this.mpConfigurationFileColumn.Name = "mpConfigurationFileColumn";
            this.mpConfigurationFileColumn.ReadOnly = true;
            this.mpConfigurationFileColumn.Resizable = DataGridViewTriState.False;
            this.mpConfigurationFileColumn.TrueValue = "1";
            // 
            // mpLicenceFileColumn
            // 
            this.mpLicenceFileColumn.FillWeight = 28.37806F;
            resources.ApplyResources(this.mpLicenceFileColumn, "mpLicenceFileColumn");
            this.mpLicenceFileColumn.Name = "mpLicenceFileColumn";
            this.mpLicenceFileColumn.ReadOnly = true;
            this.mpLicenceFileColumn.Resizable = DataGridViewTriState.False;
            this.mpLicenceFileColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // mpActiveConfigurationColumn
            // 
            resources.ApplyResources(this.mpActiveConfigurationColumn, "mpActiveConfigurationColumn");
            this.mpActiveConfigurationColumn.Name = "mpActiveConfigurationColumn";
            this.mpActiveConfigurationColumn.Resizable = DataGridViewTriState.False;
            // 
            // SensorManagerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mpRestoreButton);
            this.Controls.Add(this.mpCloseButton);
            this.Controls.Add(this.mpDeleteSensorButton);
            this.Controls.Add(this.mpChangeSelectedSensorButton);
            this.Controls.Add(this.mpNewSensorButton);
            this.Controls.Add(this.mpSensorListLabel);
            this.Controls.Add(this.mpSensorListDataGridView);
            this.Controls.Add(this.mpHelp1Label);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "SensorManagerForm";
            ((ISupportInitialize)(this.mpSensorListDataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
