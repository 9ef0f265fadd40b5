namespace PhotogrammetryGui
{
	using System;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// The grid edit handler the designer code names and the part's files did not hold.
	/// </summary>
	public partial class UserParametersPhotogrammetryControl
	{
		/// <summary>
		/// Writes an edited cell back into its scale bar, in the column order selected, name, first
		/// feature, second feature, length. Values set by the updater and rows without a scale bar
		/// are skipped; a text that does not parse leaves the bar's value as it was.
		/// </summary>
		private void mpScalebarDataGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if(e.RowIndex<0 || ControlUpdateBase.GetUpdater(mpScalebarDataGridView).IsCurrentlyUpdating())
			{
				return;
			}
			ManagedScaleBar lScaleBar=mpParameters.GetScaleBar(e.RowIndex);
			if(lScaleBar==null)
			{
				return;
			}
			object lValue=mpScalebarDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			string lText=(lValue==null) ? "" : lValue.ToString();
			switch(e.ColumnIndex)
			{
				case 0:
					lScaleBar.mSelected=(lValue is Boolean) && (Boolean)lValue;
					break;
				case 1:
					lScaleBar.mpName=lText;
					break;
				case 2:
					Int32.TryParse(lText,out lScaleBar.mFirstFeatureId);
					break;
				case 3:
					Int32.TryParse(lText,out lScaleBar.mSecondFeatureId);
					break;
				case 4:
					Double lLength;
					if(Double.TryParse(lText,NumberStyles.Float,CultureInfo.CurrentCulture,out lLength))
					{
						lScaleBar.mLength=lLength;
					}
					break;
			}
			// The grid already shows the edit: the refresh that follows skips its rebuild once.
			ControlUpdateBase.GetUpdater(mpScalebarDataGridView).SetCurrentlyEditing(true);
			mpParameters.SetParametersChanged(true);
		}
	}
}
