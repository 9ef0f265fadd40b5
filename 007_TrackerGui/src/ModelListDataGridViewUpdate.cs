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
        private DataGridView mpDataGridView;

        /// <summary>
        /// Grid columns for model name and feature type; the item arrays hold the feature type
        /// choices and their coded variants.
        /// </summary>
        private DataGridViewTextBoxColumn mpModelListNameColumn;
        private DataGridViewComboBoxColumn mpModelListFeatureTypeColumn;

        private FeatureTypeItem[] mpFeatureTypeItemArray;
        private CodedFeatureTypeItem[] mpCodedFeatureTypeItemArray;
    }
    //-----------------------------------------------------------------------


}
