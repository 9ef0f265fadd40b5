/*
 * Fills a two-column grid with the outcome of the last bundle measure. Column 0 holds a fixed name
 * per elemental measurement, set once at construction, and column 1 holds a status per row,
 * rewritten on each SetState call. Without a valid session every status reads "-"; with one, all
 * rows come from the session's last measure status.
 */
using System;
using System.Windows.Forms;

namespace PhotogrammetryGui
{
    internal class BundleResultControlUpdate : DetailsPhotogrammetryControlUpdateBase
    {
        // fields ====================
        // internals:
        private int mBasicRowCount;

        // control:
        private Label mpLabel;
        private DataGridView mpDataGridView;

        // display "states":
        ValueType mpExpandoHeight = false;

        public BundleResultControlUpdate(DetailsPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, Label ppLabel, DataGridView ppDataGridView, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpLabel = ppLabel;
            mpDataGridView = ppDataGridView;
            mpExpandoHeight = ppExpandoHeight;
            mpLabel.Tag = this;
            mpDataGridView.Tag = this;

            // One basic row per elemental measurement of the bundle, in their order.
            mBasicRowCount = (int)cpe.measurement_t.Measurement_Count;
            mpDataGridView.Rows.Clear();
            // Adds Measurement_Count empty rows. The three names below index rows 0 to 2, so the
            // count must be at least 3 or this throws.
            mpDataGridView.Rows.Add(mBasicRowCount);
            mpDataGridView.Rows[0].Cells[0].Value = GetStringManager().GetString("DetailsControlBundleImageRms");
            mpDataGridView.Rows[1].Cells[0].Value = GetStringManager().GetString("DetailsControlBundleXyzCov");
            mpDataGridView.Rows[2].Cells[0].Value = GetStringManager().GetString("DetailsControlBundleLengthMax");
        }

        /// <summary>
        /// Shows the last measure's status of each elemental measurement, or "-" without a session.
        /// </summary>
        public override void SetState()
        {
            mpLabel.Text = GetStringManager().GetString("DetailsControlBundleResult") + ":";
            for (int i = 0; i < mBasicRowCount; ++i)
            {
                string lValue = "-";
                if (mpPhotogrammetryManagerGui.IsSessionValid())
                {
                    unsafe
                    {
                        // The status pointer is fetched again for every row, and row i reads
                        // elemental_status[i], so the native array must hold at least
                        // mBasicRowCount entries.
                        cpe.measure_status* lStatus = Photogrammetry.cpp.Photogrammetry_GetLastMeasureStatus(Photogrammetry.cpp.PhotogrammetryManager_GetPhotogrammetrySession(mpPhotogrammetryManagerGui.GetPhotogrammetryManager()));
                        // A status named Measure_X shows as X; Replace drops each occurrence of
                        // that text, not only a leading one.
                        lValue = lStatus->elemental_status[i].ToString().Replace("Measure_", "");
                    }
                }
                mpDataGridView.Rows[i].Cells[1].Value = lValue;
            }
        }
     }
}
