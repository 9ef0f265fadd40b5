/*
 * Holds the steps, helpers and layout shared by the controls that add an entity to the primary
 * section. NextState moves a method from Initialization through Selection and ParametersAndResult
 * to Finished, calling EntityKernel to begin, build and keep the entity. SetCreatedEntity records
 * the built index and sets mEntityCreated, which gates the editors that write the entity's display
 * size and rotation. The raise_ methods forward events to the host only when a handler is
 * subscribed. SetHeight stacks the entity group boxes under the method's own controls and sizes
 * the control to fit, and it runs again each time the control becomes visible.
 */
using System;
using System.Windows.Forms;

using UtilitiesGui;
using ConfigurationGui;

namespace BuildEntityGui
{
	public unsafe partial class AddEntityMethodBase
	{
		#region "Events raising"
		/// <summary>
		/// Each raise_ method checks for null first, so a method used without a subscribed host
		/// simply does nothing.
		/// </summary>
		protected void raise_PopMessageBoxOk(String pMessage, String pTitle)
		{
			if (PopMessageBoxOk != null)
			{
				PopMessageBoxOk(pMessage, pTitle);
			}
		}

		protected void raise_EnableFacetsSelectTriangleOnly(bool pEnable)
		{
			if (EnableFacetsSelectTriangleOnly != null)
			{
				EnableFacetsSelectTriangleOnly(pEnable);
			}
		}

		protected void raise_EnableNextButton(bool pEnable, bool pCanUseAutoNext)
		{
			if (EnableNextButton != null)
			{
				EnableNextButton(pEnable, pCanUseAutoNext);
			}
		}

		protected void raise_ForceGoToNextState()
		{
			if (ForceGoToNextState != null)
			{
				ForceGoToNextState();
			}
		}

		protected void raise_ForceGoToBackState()
		{
			if (ForceGoToBackState != null)
			{
				ForceGoToBackState();
			}
		}

		protected void raise_NeedViewerRefresh()
		{
			if (NeedViewerRefresh != null)
			{
				NeedViewerRefresh();
			}
		}
		#endregion

		#region "Steps shared by the methods"
		//-----------------------------------------------------------------------
		//
		//	Steps a method forward: Initialization begins the creation, leaving
		//	Selection builds the entity (ppBuild answers its index) and shows its
		//	messages, leaving the result keeps it (as origin when asked).
		//
		//-----------------------------------------------------------------------
		protected ControlState NextState(Func<int> ppBuild, ConfigurationGuiForm ppConfigurationGuiForm)
		{
			// Any other state, such as Finished, falls through unchanged, and that state is
			// returned.
			switch (mCurrentState)
			{
				case ControlState.Initialization:
					EntityKernel.BeginCreation(mpPrimarySection);
					SetCurrentState(ControlState.Selection);
					break;
				case ControlState.Selection:
					// The build runs only when leaving Selection. Its returned index becomes the
					// current entity before the state changes, so SetHeight and the messages
					// already see the new entity.
					SetCreatedEntity(ppBuild());
					SetCurrentState(ControlState.ParametersAndResult);
					InvalidateViewer();
					ShowMessages();
					break;
				case ControlState.ParametersAndResult:
					// The entity is made the reference origin before KeepCreated, while
					// mCurrentEntityIndex still names it.
					if (GetMakeAsOriginChecked())
					{
						ppConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().SetReferenceAsOrigin(mCurrentEntityIndex);
					}
					EntityKernel.KeepCreated(mpPrimarySection);
					SetCurrentState(ControlState.Finished);
					break;
			}
			return mCurrentState;
		}

		//-----------------------------------------------------------------------
		//
		//	The entity just built is this method's: its index and its name
		//
		//-----------------------------------------------------------------------
		protected void SetCreatedEntity(int pIndex)
		{
			mCurrentEntityIndex = pIndex;
			// mEntityCreated unlocks the flip, size and rotation editors below.
			mEntityCreated = true;
			// A new entity is named as the section names it (its type and the next free number).
			EntityUtilities.RenameEntity((uint)mCurrentEntityIndex, EntityUtilities.GetEntityName((uint)mCurrentEntityIndex, mpPrimarySection), mpPrimarySection);
			mpNameTextBox.Text = EntityUtilities.GetEntityName((uint)mCurrentEntityIndex, mpPrimarySection);
		}

		protected void ShowMessages()
		{
			string lMessage = CheckForMessage();
			// An empty text from CheckForMessage means there is nothing to report, so no box is
			// shown.
			if (!lMessage.Equals(""))
			{
				raise_PopMessageBoxOk(lMessage, GlobalDefinitionsBase.Instance().GetSoftwareName() + StringTable().GetString("MessageTitleWarning"));
			}
		}

		//-----------------------------------------------------------------------
		//
		//	The entity (and what the step made with it) is removed
		//
		//-----------------------------------------------------------------------
		protected void DeleteEntityAndUpdateViewer(void* ppPrimarySection)
		{
			EntityKernel.RemoveCreated(ppPrimarySection);
			InvalidateViewer();
		}

		protected void RemoveSubEntitiesAndUpdateViewer(void* ppPrimarySection)
		{
			EntityKernel.RemoveCreated(ppPrimarySection);
			InvalidateViewer();
		}

		protected void DeselectFeatures(void* ppPrimarySection)
		{
			((ScanSection*)ppPrimarySection)->SetAllFeaturesSelection(false);
		}

		protected void UpdateViewerEntityFeatures(void* ppPrimarySection)
		{
			InvalidateViewer();
		}

		//-----------------------------------------------------------------------
		//
		//	The entities picked in a selector: their indexes in the section
		//
		//-----------------------------------------------------------------------
		protected static uint SelectedIndex(EntitySelectorControl ppSelector, int pItem)
		{
			// pItem is the position among the selector's selected items, not an index into the
			// section.
			return ((EntitySelectorItem)ppSelector.GetSelectedItem()[pItem]).EntityIndex;
		}

		//-----------------------------------------------------------------------
		//
		//	The entity types a selector lists (one bit per type)
		//
		//-----------------------------------------------------------------------
		protected static int EntityMask(params EntityType.Type[] ppTypes)
		{
			int lMask = 0;
			foreach (EntityType.Type lType in ppTypes)
			{
				// Each type sets bit number (int)type; for example, types with values 0 and 2 give
				// the mask 5.
				lMask |= 1 << (int)lType;
			}
			return lMask;
		}

		//-----------------------------------------------------------------------
		//
		//	The axis chosen among X, -X, Y, -Y, Z, -Z (0 to 5; -1 for none)
		//
		//-----------------------------------------------------------------------
		protected static int CheckedAxis(params RadioButton[] ppAxes)
		{
			for (int i = 0; i < ppAxes.Length; i++)
			{
				// A checked but disabled button is skipped. With six buttons and the third one
				// checked, the result is 2.
				if (ppAxes[i].Enabled && ppAxes[i].Checked)
				{
					return i;
				}
			}
			return -1;
		}

		protected static double LengthOf(TextBox ppTextBox)
		{
			double lLength;
			// Text that cannot be parsed leaves lLength at 0, and that 0 is converted.
			double.TryParse(ppTextBox.Text, out lLength);
			return UnitsManager.LengthUnitToMillimeter(lLength);
		}

		//-----------------------------------------------------------------------
		//
		//	One row per point: its number and coordinates (length unit)
		//
		//-----------------------------------------------------------------------
		protected static void FillDataGridView(DataGridView ppDataGridView, System.Collections.Generic.List<double[]> ppPoints)
		{
			ppDataGridView.Rows.Clear();
			for (int i = 0; i < ppPoints.Count; i++)
			{
				// Rows are numbered from 1. Each point's first three values are taken as
				// millimetre coordinates and shown in the current length unit.
				ppDataGridView.Rows.Add((i + 1).ToString(),
					UnitsManager.MillimeterToLengthUnit(ppPoints[i][0]).ToString(UnitsManager.LengthUnitMicroFormat()),
					UnitsManager.MillimeterToLengthUnit(ppPoints[i][1]).ToString(UnitsManager.LengthUnitMicroFormat()),
					UnitsManager.MillimeterToLengthUnit(ppPoints[i][2]).ToString(UnitsManager.LengthUnitMicroFormat()));
			}
		}

		protected static double MaximumDistance(CheckBox ppCheckBox, TextBox ppTextBox)
		{
			// An unchecked box gives 0.0, whatever the text box holds.
			return ppCheckBox.Checked ? LengthOf(ppTextBox) : 0.0;
		}

		//-----------------------------------------------------------------------
		//
		//	The fitting methods offered (3: sphere of a given diameter)
		//
		//-----------------------------------------------------------------------
		protected void FillFittingMethods(ComboBox ppComboBox, bool pWithDiameter)
		{
			ppComboBox.Items.Clear();
			ppComboBox.Items.Add(new ComboBoxMethodItem(StringTable().GetString("BuildEntityFittingMethodBestFit"), 0));
			if (pWithDiameter)
			{
				// The items carry 0 for best fit and 3 for fixed diameter, and the first item is
				// selected.
				ppComboBox.Items.Add(new ComboBoxMethodItem(StringTable().GetString("BuildEntityFittingMethodFixedDiameter"), 3));
			}
			ppComboBox.SelectedIndex = 0;
		}

		private System.Resources.ResourceManager StringTable()
		{
			// A new ResourceManager is built on every call.
			return new System.Resources.ResourceManager("BuildEntityGui.StringTable", typeof(AddEntityMethodBase).Assembly);
		}

		protected void HookSelector(EntitySelectorControl ppSelector, EntitySelectorControl.SelectionChangedDelegate ppSelectionChanged,
		                            EntitySelectorControl.HighlightedChangedDelegate ppHighlightedChanged)
		{
			ppSelector.SelectionChanged += ppSelectionChanged;
			ppSelector.HighlightedChanged += ppHighlightedChanged;
		}
		#endregion

		#region "Layout"
		//-----------------------------------------------------------------------
		//
		//	SetHeight: the entity's groups go under the method's own and the
		//	control is as high as what it shows
		//
		//-----------------------------------------------------------------------
		protected void SetHeight()
		{
			// The entity's properties show only once an entity exists in the result step; the
			// origin box also needs mShowConfirmation.
			bool lResult = (mCurrentState == ControlState.ParametersAndResult) && mEntityCreated;
			bool lColorMap = GetEntityNeedColorMap();
			mpEntityPropertyGroupBox.Visible = lResult;
			mpConfirmationMakeOriginCheckBox.Visible = lResult && mShowConfirmation;
			mpColorMapGroupBox.Visible = lColorMap;
			mpHistogramGroupBox.Visible = lColorMap;

			Control[] lpEntityControls = { mpEntityPropertyGroupBox, mpConfirmationMakeOriginCheckBox, mpColorMapGroupBox, mpHistogramGroupBox };
			int lBottom = 0;
			// Only visible controls that are not entity controls set the start. In WinForms,
			// Visible reads false while the parent is hidden, which is why OnVisibleChanged lays
			// out again.
			foreach (Control lControl in Controls)
			{
				if (lControl.Visible && Array.IndexOf(lpEntityControls, lControl) < 0)
				{
					lBottom = Math.Max(lBottom, lControl.Bottom);
				}
			}
			foreach (Control lControl in lpEntityControls)
			{
				if (lControl.Visible)
				{
					// For example, if the method's controls end at 120 and a visible 80-high group
					// follows, the group's top is 124, its bottom is 204, and the height becomes
					// 208 when it is the last one.
					lControl.Top = lBottom + 4;
					lBottom = lControl.Bottom;
				}
			}
			Height = lBottom + 4;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				// The layout is redone only when the control becomes visible, because hidden
				// controls would all count as invisible.
				SetHeight();
			}
		}
		#endregion

		#region "Entity properties"
		private void mpFlipButton_Click(object sender, System.EventArgs e)
		{
			if (mEntityCreated)
			{
				EntityKernel.Flip(mpPrimarySection, mCurrentEntityIndex);
				InvalidateViewer();
			}
		}

		private void mpLengthTextBox_TextChanged(object sender, System.EventArgs e)
		{
			SetDisplaySize(0, mpLengthTextBox);
		}

		private void mpHeightTextBox_TextChanged(object sender, System.EventArgs e)
		{
			SetDisplaySize(1, mpHeightTextBox);
		}

		private void mpWidthTextBox_TextChanged(object sender, System.EventArgs e)
		{
			SetDisplaySize(2, mpWidthTextBox);
		}

		private void SetDisplaySize(int pIndex, TextBox ppTextBox)
		{
			double lSize;
			if (mEntityCreated && double.TryParse(ppTextBox.Text, out lSize))
			{
				// Index 0 is the length, 1 the height and 2 the width. Each is stored in
				// millimetres, and unparsable text is ignored.
				EntityKernel.Entity(mpPrimarySection, (uint)mCurrentEntityIndex).mpDisplaySize[pIndex] = UnitsManager.LengthUnitToMillimeter(lSize);
				InvalidateViewer();
			}
		}

		private void mpRotationTrackBar_Scroll(object sender, System.EventArgs e)
		{
			// Setting the text raises TextChanged, which validates the value and stores it.
			mpRotationTextBox.Text = ((double)mpRotationTrackBar.Value).ToString("0.0");
		}

		private void mpRotationTextBox_TextChanged(object sender, System.EventArgs e)
		{
			float lAngle;
			if (!float.TryParse(mpRotationTextBox.Text, out lAngle) || lAngle < mpRotationTrackBar.Minimum || lAngle > mpRotationTrackBar.Maximum)
			{
				// An invalid value puts the last good one back.
				if (mpRotationTextBox.Text.Length > 0 && mpRotationTextBox.Text != "-")
				{
					mpRotationTextBox.Text = mOldRotationAngle.ToString("0.0");
				}
				return;
			}
			mOldRotationAngle = lAngle;
			// The track bar takes the rounded angle, so 12.6 sets 13, while the entity keeps 12.6.
			mpRotationTrackBar.Value = (int)Math.Round(lAngle);
			if (mEntityCreated)
			{
				// Slot 3 of the display size holds the rotation angle, in the text box's units.
				EntityKernel.Entity(mpPrimarySection, (uint)mCurrentEntityIndex).mpDisplaySize[3] = lAngle;
				InvalidateViewer();
			}
		}
		#endregion
	}
}
