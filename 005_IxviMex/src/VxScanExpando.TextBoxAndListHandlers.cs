using System;
using System.Globalization;
using System.Windows.Forms;
using UtilitiesGui;

namespace IxviMex
{
	/// <summary>
	/// The handlers of the panel's text boxes and lists that its designer wires and that no piece
	/// holds: like the other edit handlers, a change made while the panel is being filled is not
	/// an edit; a user edit marks its updater as edited and goes to the parameters.
	/// </summary>
	public partial class VxScanExpando : UserControl
	{
		/// <summary>True for a user edit (the control's updater is then marked as edited).</summary>
		private bool BeginEdit(Control ppControl)
		{
			ControlUpdateBase lpUpdater = ControlUpdateBase.GetUpdater(ppControl);
			if (lpUpdater == null || lpUpdater.IsCurrentlyUpdating())
			{
				return false;
			}
			lpUpdater.SetCurrentlyEditing(true);
			return true;
		}

		/// <summary>The box's number, in the user's format; false while it holds no number.</summary>
		private static bool ReadNumber(TextBox ppTextBox, out double prValue)
		{
			return double.TryParse(ppTextBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out prValue);
		}

		internal void mpSurfaceResolutionTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpSurfaceResolutionTextBox) && ReadNumber(this.mpSurfaceResolutionTextBox, out lValue))
				this.mpVxScanForm.GetSurfaceParameters().SetOctreeResolution((float)lValue);
		}

		internal void mpSurfaceVolumeSizeTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpSurfaceVolumeSizeTextBox) && ReadNumber(this.mpSurfaceVolumeSizeTextBox, out lValue))
				this.mpVxScanForm.GetSurfaceParameters().SetVolumeSize((float)lValue);
		}

		// The volume's position and angles are read from their boxes when the volume is applied.
		internal void mpSurfacePositionTextBox_TextChanged(object sender, EventArgs e)
		{
			BeginEdit((Control)sender);
		}

		internal void mpSurfaceAngleTextBox_TextChanged(object sender, EventArgs e)
		{
			BeginEdit((Control)sender);
		}

		internal void mpTextureResolutionValueTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureResolutionValueTextBox) && ReadNumber(this.mpTextureResolutionValueTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureResolution((float)lValue);
		}

		internal void mpTextureDefaultColorRedTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureDefaultColorRedTextBox) && ReadNumber(this.mpTextureDefaultColorRedTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetEmptyColorRed((int)lValue);
		}

		internal void mpTextureDefaultColorGreenTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureDefaultColorGreenTextBox) && ReadNumber(this.mpTextureDefaultColorGreenTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetEmptyColorGreen((int)lValue);
		}

		internal void mpTextureDefaultColorBlueTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureDefaultColorBlueTextBox) && ReadNumber(this.mpTextureDefaultColorBlueTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetEmptyColorBlue((int)lValue);
		}

		internal void mpTextureContrastTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureContrastTextBox) && ReadNumber(this.mpTextureContrastTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureContrast(lValue);
		}

		internal void mpTextureBrightnessTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureBrightnessTextBox) && ReadNumber(this.mpTextureBrightnessTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureBrightness(lValue);
		}

		internal void mpTextureProjectionParametersAngleTextBox_TextChanged(object sender, EventArgs e)
		{
			double lX, lY, lZ;
			if (BeginEdit((Control)sender) && ReadNumber(this.mpTextureProjectionParametersAngleXTextBox, out lX) && ReadNumber(this.mpTextureProjectionParametersAngleYTextBox, out lY) && ReadNumber(this.mpTextureProjectionParametersAngleZTextBox, out lZ))
				this.mpVxScanForm.GetTextureParameters().SetTextureProjectionAngle((float)lX, (float)lY, (float)lZ);
		}

		// The projection's position is read from its boxes when the texture parameters are applied.
		internal void mpTextureProjectionParametersPositionTextBox_TextChanged(object sender, EventArgs e)
		{
			BeginEdit((Control)sender);
		}

		internal void mpTextureProjectionParametersLengthXTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureProjectionParametersLengthXTextBox) && ReadNumber(this.mpTextureProjectionParametersLengthXTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureProjectionLengthX(lValue);
		}

		internal void mpTextureProjectionParametersLengthYTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureProjectionParametersLengthYTextBox) && ReadNumber(this.mpTextureProjectionParametersLengthYTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureProjectionLengthY(lValue);
		}

		internal void mpTextureProjectionParametersLengthZTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpTextureProjectionParametersLengthZTextBox) && ReadNumber(this.mpTextureProjectionParametersLengthZTextBox, out lValue))
				this.mpVxScanForm.GetTextureParameters().SetTextureProjectionLengthZ(lValue);
		}

		internal void mpModelMinimumTargetToDetectTextBox_TextChanged(object sender, EventArgs e)
		{
			double lValue;
			if (BeginEdit(this.mpModelMinimumTargetToDetectTextBox) && ReadNumber(this.mpModelMinimumTargetToDetectTextBox, out lValue))
				this.mpVxScanForm.GetModelParameters().SetMinimumTargetToDetect((int)lValue);
		}

		// The model offset's position is read from its boxes when the model parameters are applied.
		internal void mpModelOffsetPositionTextBox_TextChanged(object sender, EventArgs e)
		{
			BeginEdit((Control)sender);
		}

		internal void mpModelOffsetAngleTextBox_TextChanged(object sender, EventArgs e)
		{
			double lX, lY, lZ;
			if (BeginEdit((Control)sender) && ReadNumber(this.mpModelOffsetAngleXTextBox, out lX) && ReadNumber(this.mpModelOffsetAngleYTextBox, out lY) && ReadNumber(this.mpModelOffsetAngleZTextBox, out lZ))
				this.mpVxScanForm.GetModelParameters().SetOffsetAngleValue((float)lX, (float)lY, (float)lZ);
		}

		/// <summary>The references picked in the list become the selected entities.</summary>
		internal void mpReferenceListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (BeginEdit(this.mpReferenceListView))
			{
				int[] lpIndices = new int[this.mpReferenceListView.SelectedItems.Count];
				for (int lIndex = 0; lIndex < lpIndices.Length; lIndex++)
					lpIndices[lIndex] = Convert.ToInt32(this.mpReferenceListView.SelectedItems[lIndex].Tag);
				this.mpVxScanForm.GetEntitiesSelection().SelectEntity(lpIndices);
			}
		}

		internal void mpPositioningListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			BeginEdit(this.mpPositioningListView);
		}

		internal void mpDeletedFacetsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			BeginEdit(this.mpDeletedFacetsListView);
		}

		/// <summary>The entity details show the color map button's state and the color map's values.</summary>
		internal void UpdateEntityDetailsExpando()
		{
			if (this.mpShowEntityColorMapButton.Checked != this.mpVxScanForm.GetShowEntityColorMap())
				this.mpShowEntityColorMapButton.Checked = this.mpVxScanForm.GetShowEntityColorMap();
			this.mpEntityColorMapControl.ReadColorMapValue(ProcessGui.ColorMapControl.ValueType.None);
		}
	}
}
