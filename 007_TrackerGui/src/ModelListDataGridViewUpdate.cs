/*
 * Fills the model list grid with one row per feature held by the tracker's probing manager. The
 * constructor takes the grid, its columns and the feature type item arrays from the control.
 * SetState rebuilds every row from scratch on each call, so no row state is kept between calls.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;


using UtilitiesGui;

using Vx;
using Viewer3d;

namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    // helper class
    internal class ModelListDataGridViewUpdate : CreateModelUpdateBase
    {
        public ModelListDataGridViewUpdate(TrackerManagerGui ppTrackerGui, CreateModelControl ppControl)
            : base(ppTrackerGui, ppControl)
        {
            mpDataGridView = ppControl.mpModelListDataGridView;
            mpModelListNameColumn = ppControl.mpModelListNameColumn;
            mpModelListFeatureTypeColumn = ppControl.mpModelListFeatureTypeColumn;
            mpFeatureTypeItemArray = ppControl.mpFeatureTypeItemArray;
            mpCodedFeatureTypeItemArray = ppControl.mpCodedFeatureTypeItemArray;

            // The grid's handlers find this updater through the Tag.
            mpDataGridView.Tag = this;
        }

        /// <summary>
        /// One row per detected feature, numbered from 1, with its feature type.
        /// </summary>
        public override unsafe void SetState()
        {
            // Rows are cleared before the null check, so with no probing manager the grid ends up
            // empty instead of showing old features.
            mpDataGridView.Rows.Clear();
            ProbingManager* lpProbingManager = mpTrackerManagerGui.GetProbingManager();
            if (lpProbingManager == null)
                return;

            int lCount = ProbingFunctions.GetFeatureCount(lpProbingManager);
            for (int i = 0; i < lCount; i++)
            {
                string lpTypeText = null;
                // Every item is tested without a break, so if several items share a feature type
                // the last match wins. With no match the type cell is added as null.
                foreach (FeatureTypeItem lpItem in mpFeatureTypeItemArray)
                {
                    if (lpItem.FeatureType == ProbingFunctions.GetFeatureType(lpProbingManager, i))
                        lpTypeText = lpItem.ToString();
                }
                // Row numbers are the zero-based feature index plus one; three features give rows
                // "1", "2" and "3".
                mpDataGridView.Rows.Add((i + 1).ToString(), lpTypeText);
            }
        }

        private DataGridView mpDataGridView;

        private DataGridViewTextBoxColumn mpModelListNameColumn;
        private DataGridViewComboBoxColumn mpModelListFeatureTypeColumn;

        private FeatureTypeItem[] mpFeatureTypeItemArray;
        private CodedFeatureTypeItem[] mpCodedFeatureTypeItemArray;
    }
    //-----------------------------------------------------------------------


}
