namespace ProcessGui {
    using System;
    using System.IO;
    using System.Windows.Forms;

    public partial class SensorManagerForm {
        /// <summary>
        /// Shows in the licence column whether the sensor's licence file is installed; false when
        /// it is not, so the caller shows "not found".
        /// </summary>
        private bool SetLicenseStatus(DataGridViewTextBoxCell ppCell, string ppSensorSerialNumber) {
            if (File.Exists(((this.mpLicenseDirectory + "\\") + ppSensorSerialNumber) + ".clf") == false) {
                return false;
            }
            ppCell.Value = this.mpResourceManager.GetString("SensorManagerLicenseFound");        // translation
            return true;
        }

        private string GetSelectedSerialNumber() {
            return (string)(this.mpSensorListDataGridView.SelectedRows[0].Cells[0].Value);
        }

        /// <summary>
        /// Removes the selected sensor's configuration and licence; its backup stays, so Restore
        /// can bring the configuration back.
        /// </summary>
        private void mpDeleteSensorButton_Click(object sender, EventArgs e) {
            if (((this.mpSensorListDataGridView.SelectedRows.Count) != (1)) || this.mpInstallationDirectory.Equals("")) {
                return;
            }
            string ls_SerialNumber = this.GetSelectedSerialNumber();
            if (MessageBox.Show(this, this.mpResourceManager.GetString("SensorManagerDeleteQuestion") + " " + ls_SerialNumber, this.mpResourceManager.GetString("SensorManagerDeleteQuestionTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                return;
            }
            string[] ls_Files = { ((this.mpConfigurationDirectory + "\\") + ls_SerialNumber) + ".cst", ((this.mpInactiveConfigurationDirectory + "\\") + ls_SerialNumber) + ".cst", ((this.mpLicenseDirectory + "\\") + ls_SerialNumber) + ".clf" };
            foreach (string ls_File in ls_Files) {
                if (File.Exists(ls_File)) {
                    File.SetAttributes(ls_File, FileAttributes.Normal);
                    File.Delete(ls_File);
                }
            }
            this.RefreshScannerList();
        }

        /// <summary>
        /// Opens the sensor file dialog on the selected sensor (serial number locked) and installs
        /// the files chosen there.
        /// </summary>
        private void mpChangeSelectedSensorButton_Click(object sender, EventArgs e) {
            if ((this.mpSensorListDataGridView.SelectedRows.Count) != (1)) {
                return;
            }
            string ls_SerialNumber = this.GetSelectedSerialNumber();
            this.mpSensorFileForm.SetSensorSerialNumber(ls_SerialNumber);
            this.mpSensorFileForm.SetConfigurationFileName(ls_SerialNumber + ".cst");
            this.mpSensorFileForm.SetLicenseFileName(ls_SerialNumber + ".clf");
            this.mpSensorFileForm.PrepareToShowForm(true);
            if (this.mpSensorFileForm.ShowDialog() == DialogResult.OK) {
                this.ComputeNewSensorData();
            }
            this.RefreshScannerList();
        }

        /// <summary>
        /// A click in the active column (the only editable one) moves the sensor's configuration
        /// between the configuration folder and its inactive folder.
        /// </summary>
        private void mpSensorListDataGridView_CellClick(object sender, DataGridViewCellEventArgs e) {
            if ((e.RowIndex < 0) || (e.ColumnIndex != this.mpActiveConfigurationColumn.Index) || this.mpInstallationDirectory.Equals("")) {
                return;
            }
            string ls_SerialNumber = (string)(this.mpSensorListDataGridView.Rows[e.RowIndex].Cells[0].Value);
            string ls_Active = ((this.mpConfigurationDirectory + "\\") + ls_SerialNumber) + ".cst";
            string ls_Inactive = ((this.mpInactiveConfigurationDirectory + "\\") + ls_SerialNumber) + ".cst";
            if (File.Exists(ls_Active)) {
                Directory.CreateDirectory(this.mpInactiveConfigurationDirectory);
                File.Copy(ls_Active, ls_Inactive, true);
                File.Delete(ls_Active);
            }
            else if (File.Exists(ls_Inactive)) {
                File.Copy(ls_Inactive, ls_Active, true);
                File.Delete(ls_Inactive);
            }
            this.RefreshScannerList();
        }
    }
}
