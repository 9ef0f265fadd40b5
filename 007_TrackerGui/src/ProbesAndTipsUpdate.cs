/*
 * Ties the tip dialog's controls to updater objects that refill them from the form's probing
 * manager during a refresh. Each updater keeps a reference to the form and reads its
 * mpProbingManager, mSimpleMode and mSelectedProbeTipIndex. TipInformationUpdate fills the entry
 * fields from the selected tip and raises its updating flag while it writes, so the form's change
 * handlers can tell its writes from user edits. TipDataGridViewUpdate rebuilds the whole tip grid
 * on each call and then restores the selection. SetVisible on each updater decides which of its
 * controls show.
 */
using System;
using UtilitiesGui;
using System.Resources;
using System.Windows.Forms;

namespace TrackerGui
{
	//------------------------------------------------------------------------------
	//--- ProbesAndTipsUpdateBase
	//------------------------------------------------------------------------------
	internal class ProbesAndTipsUpdateBase : ControlUpdateBase
	{
		//Attributes
		//Pointers
		internal ProbesAndTipsForm mpForm;
		//Methods
		//Constructors
		//************************************************************************************
		//***                          ProbesAndTipsUpdateBase                            ***
		//************************************************************************************
		public ProbesAndTipsUpdateBase(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm) : base(ppTrackerGui)
		{
			// Through this reference, each derived updater reaches the selection and mode state
			// kept on the form.
			mpForm = ppForm;
		}
	}
}

namespace TrackerGui
{
	//------------------------------------------------------------------------------
	//--- TipInformationUpdate
	//------------------------------------------------------------------------------
	internal class TipInformationUpdate : ProbesAndTipsUpdateBase
	{
		/// <summary>
		/// The entry fields carry this updater in their Tag, so their change handlers can mark them as
		/// edited.
		/// </summary>
		public TipInformationUpdate(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm, ValueType ppPanelHeight) : base(ppTrackerGui, ppForm)
		{
			mpNameLabel = ppForm.mpTipNameLabel;
			mpNameTextBox = ppForm.mpTipNameTextBox;
			mpDiameterLabel = ppForm.mpTipDiameterLabel;
			mpDiameterTextBox = ppForm.mpTipDiameterTextBox;
			mpStraightRadioButton = ppForm.mpTipStraightRadioButton;
			mpBendedRadioButton = ppForm.mpTipBendedRadioButton;
			mpPanelHeight = ppPanelHeight;

			// All four fields share this one instance, so a single editing flag covers them
			// together.
			mpNameTextBox.Tag = this;
			mpDiameterTextBox.Tag = this;
			mpStraightRadioButton.Tag = this;
			mpBendedRadioButton.Tag = this;
		}

		//Attributes
		//Pointers
		internal System.Windows.Forms.Label mpNameLabel;
		internal System.Windows.Forms.TextBox mpNameTextBox;
		internal System.Windows.Forms.Label mpDiameterLabel;
		internal System.Windows.Forms.TextBox mpDiameterTextBox;
		internal System.Windows.Forms.RadioButton mpStraightRadioButton;
		internal System.Windows.Forms.RadioButton mpBendedRadioButton;

		internal ValueType mpPanelHeight;
		//Methods
		//Public
		public override unsafe void SetState()
		{
			ResourceManager tpLanguageManager = mpTrackerManagerGui.GetStringManager();
			
			// The label is rebuilt on every call, even while the user edits, so a change of length
			// unit shows at once; for example, the unit symbol mm gives the label text followed by
			// " (mm)".
			mpDiameterLabel.Text = tpLanguageManager.GetString("mpTipDiameterLabelText") + " (" + UnitsManager.LengthUnitSymbol() + ")";
			
			// While the user edits, the fields keep their typed values instead of being
			// overwritten.
			if (! mCurrentlyEditing) {
				// The flag stays set across every assignment below, so each TextChanged and
				// CheckedChanged raised here is ignored by the form.
				mCurrentlyUpdating = true;
				ProbesAndTipsForm tpForm = mpForm;
				// In simple mode, the fields stay as ShowForm cleared them, ready for a new tip.
				if (tpForm.mpProbingManager != null && ! tpForm.mSimpleMode) {
					ProbeTip* tpProbeTip = ProbingManagerLibrary.GetProbeTipPointerAtIndex(tpForm.mpProbingManager, tpForm.mSelectedProbeTipIndex);
					// If no tip comes back for the index, the fields keep their current text.
					if (tpProbeTip != null) {
						mpNameTextBox.Text = new String(ProbeTipLibrary.mName(tpProbeTip));
						// The stored diameter is in millimetres; it is converted to the current
						// length unit and written in that unit's small format.
						double tDiameter = UnitsManager.MillimeterToLengthUnit(ProbeTipLibrary.mDiameter(tpProbeTip));
						mpDiameterTextBox.Text = tDiameter.ToString(UnitsManager.LengthUnitSmallFormat());
						bool tStraight = ! ProbeTipLibrary.IsBended(tpProbeTip);
						// Both buttons are set explicitly, with straight the inverse of bent.
						mpStraightRadioButton.Checked = tStraight;
						mpBendedRadioButton.Checked = ProbeTipLibrary.IsBended(tpProbeTip);
					}
				}
				mCurrentlyUpdating = false;
			}
		}
		public override void SetVisible()
		{
			mpNameTextBox.Visible = true;
			mpDiameterTextBox.Visible = true;
			mpStraightRadioButton.Visible = true;
			mpBendedRadioButton.Visible = true;
		}
	}
}

namespace TrackerGui
{
	//------------------------------------------------------------------------------
	//--- TipDataGridViewUpdate
	//------------------------------------------------------------------------------
	internal class TipDataGridViewUpdate : ProbesAndTipsUpdateBase
	{
		public TipDataGridViewUpdate(TrackerManagerGui ppTrackerGui, ProbesAndTipsForm ppForm, DataGridView ppDataGridView, ValueType ppPanelHeight) : base(ppTrackerGui, ppForm)
		{
			mpDataGridView = ppDataGridView;
			mpPanelHeight = ppPanelHeight;
			mpDataGridView.Tag = this;
		}

		/// <summary>
		/// Lists the tips in tip order, the selected one highlighted.
		/// </summary>
		public override unsafe void SetState()
		{
			// The grid is rebuilt from scratch on each call, one row per entry of mTipArray in
			// index order, so a row index equals its tip index.
			mpDataGridView.Rows.Clear();
			if (mpForm.mpProbingManager != null) {
				for (int tIndex = 0; tIndex < mpForm.mpProbingManager->mTipArray.Size; tIndex++) {
					ProbeTip* tpProbeTip = ProbingManagerLibrary.GetProbeTipPointerAtIndex(mpForm.mpProbingManager, tIndex);
					AddTipsRowInDataGridView(new String(ProbeTipLibrary.mName(tpProbeTip)), ProbeTipLibrary.mDiameter(tpProbeTip), ProbeTipLibrary.IsBended(tpProbeTip), ProbingManager_Bridge.ProbeTip_IsCalibrated(tpProbeTip, mpForm.mpProbingManager->mpActiveProbe));
				}
			}
			// Whatever selection the grid picked while rows were added is dropped, then the stored
			// index is reapplied; with three tips, an index of 3 or -1 leaves no row selected.
			mpDataGridView.ClearSelection();
			if (mpForm.mSelectedProbeTipIndex >= 0 && mpForm.mSelectedProbeTipIndex < mpDataGridView.Rows.Count) {
				mpDataGridView.Rows[mpForm.mSelectedProbeTipIndex].Selected = true;
			}
		}

		//Attributes
		//Pointers
		internal System.Windows.Forms.DataGridView mpDataGridView;

		internal ValueType mpPanelHeight;
		//Methods
		//Public
		public unsafe void AddTipsRowInDataGridView(string ppName, float pDiameter, bool pBended, bool pCalibrated)
		{
			System.Windows.Forms.DataGridViewImageCell tIconCell = new System.Windows.Forms.DataGridViewImageCell();
			// Image index by tip shape and calibration: straight calibrated 0, straight
			// uncalibrated 1, bent calibrated 2, bent uncalibrated 3; for example, a bent
			// uncalibrated tip gets image 3.
			if (pBended) {
				if (pCalibrated) {
					tIconCell.Value = mpTrackerManagerGui.mpTipImageList.Images[2];
				}
				else {
					tIconCell.Value = mpTrackerManagerGui.mpTipImageList.Images[3];
				}
			}
			else if (pCalibrated) {
				tIconCell.Value = mpTrackerManagerGui.mpTipImageList.Images[0];
			}
			else {
				tIconCell.Value = mpTrackerManagerGui.mpTipImageList.Images[1];
			}
			
			System.Windows.Forms.DataGridViewTextBoxCell tNameCell = new System.Windows.Forms.DataGridViewTextBoxCell();
			tNameCell.Value = ppName;
			
			System.Windows.Forms.DataGridViewTextBoxCell tDiameterCell = new System.Windows.Forms.DataGridViewTextBoxCell();
			tDiameterCell.Value = pDiameter.ToString();
			
			DataGridViewRow tDataGridViewRow = new System.Windows.Forms.DataGridViewRow();
			// Cells are added in the grid's column order: icon, name, diameter.
			tDataGridViewRow.Cells.Add(tIconCell);
			tDataGridViewRow.Cells.Add(tNameCell);
			tDataGridViewRow.Cells.Add(tDiameterCell);
			// A new row is unselected; Mono refuses Selected on a row not yet in a grid, so it is not set.
			
			int tActiveIndex = mpDataGridView.Rows.Add(tDataGridViewRow);
			
			// Rows.Add returns the new row's index, which equals the tip index, so the row of the
			// active tip is painted light green.
			if (ProbingManagerLibrary.GetActiveIndex(mpForm.mpProbingManager) == tActiveIndex) {
				System.Drawing.Color tColor = System.Drawing.Color.LightGreen;
				mpDataGridView.Rows[tActiveIndex].DefaultCellStyle.BackColor = tColor;
			}
		}
		public override void SetVisible()
		{
			// The list is hidden in simple mode, where only the entry fields show.
			mpDataGridView.Visible = ! mpForm.mSimpleMode;
		}
	}
}
