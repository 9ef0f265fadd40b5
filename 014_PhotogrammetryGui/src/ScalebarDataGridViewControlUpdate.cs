using System;
using System.Windows.Forms;

using Jalnelia.Managed.PhotogrammetricProcess.Control;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Rebuilds the scale bar grid from the parameters, in the column order selected, name, first
    /// feature, second feature, length.
    /// </summary>
    internal class ScalebarDataGridViewControlUpdate : ParametersPhotogrammetryControlUpdateBase
    {
        // control:
        private DataGridView mpDataGridView;

        // display "states":
        ValueType mpExpandoHeight = false;

        public ScalebarDataGridViewControlUpdate(UserParametersPhotogrammetryControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, DataGridView ppDataGridView, ValueType ppExpandoHeight)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpDataGridView = ppDataGridView;
            mpExpandoHeight = ppExpandoHeight;
            mpDataGridView.Tag = this;

            // Mono removes and adds the grid's new row again when the grid's handle is made or its
            // binding context changes; both happen here, as an update, so the control does not
            // take that for the user's rows (a binding context of its own stays when parented).
            mCurrentlyUpdating = true;
            mpDataGridView.BindingContext = new BindingContext();
            IntPtr lHandle = mpDataGridView.Handle;
            mCurrentlyUpdating = false;
        }

        public override void SetState()
        {
            // A pending edit skips one rebuild, so the grid does not overwrite the cell being
            // edited; the flag is cleared here.
            if( mCurrentlyEditing )
            {
                mCurrentlyEditing = false;
            }
            else
            {
                mpDataGridView.Rows.Clear();

                int numScalebars = mpControl.mpParameters.GetScaleBarCount();

                if( numScalebars > 0 )
                {
                    // Adds all rows in one call; with a count of zero no rows are added and no
                    // cell is selected.
                    mpDataGridView.Rows.Add( numScalebars );

                    for( int i = 0; i < numScalebars; ++i )
                    {
                        ManagedScaleBar scalebar = mpControl.mpParameters.GetScaleBar( i );

                        mpDataGridView.Rows[i].Cells[0].Value = scalebar.mSelected;
                        mpDataGridView.Rows[i].Cells[1].Value = scalebar.mpName;
                        mpDataGridView.Rows[i].Cells[2].Value = scalebar.mFirstFeatureId;
                        mpDataGridView.Rows[i].Cells[3].Value = scalebar.mSecondFeatureId;
                        mpDataGridView.Rows[i].Cells[4].Value = scalebar.mLength;
                    }

                    // Clears the selection so no row appears picked after the rebuild.
                    mpDataGridView.CurrentCell = null;
                }
            }
        }
    }
}
