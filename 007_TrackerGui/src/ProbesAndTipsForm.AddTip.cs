using UtilitiesGui;

namespace TrackerGui
{
	public partial class ProbesAndTipsForm
	{
		//***********************************************************************
		//***                               AddTip                            ***
		//***********************************************************************
		/// <summary>
		/// Adds the tip typed in the entry fields and makes it the active, selected tip. The
		/// diameter is typed in the length unit; one that is not a number adds nothing.
		/// </summary>
		private unsafe void AddTip()
		{
			double tDiameter;
			if (mpTipNameTextBox.Text.Length > 0 && double.TryParse(mpTipDiameterTextBox.Text, out tDiameter)) {
				mpTrackerGui.AddTip(mpTipNameTextBox.Text, (float)UnitsManager.LengthUnitToMillimeter(tDiameter), mpTipBendedRadioButton.Checked, true);
				// The new tip fills the entry fields from now on.
				ControlUpdateBase.GetUpdater(mpTipNameTextBox).SetCurrentlyEditing(false);
				mSelectedProbeTipIndex = ProbingManagerLibrary.GetActiveIndex(mpProbingManager);
			}
			UpdateForm();
		}
	}
}
