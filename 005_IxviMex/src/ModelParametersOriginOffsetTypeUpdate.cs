/*
 * Manages the origin offset type combo box inside the model offset group. The constructor tags the
 * combo box with this updater and shows it. SetEnabled allows choosing a type only while the GUI
 * state is Stopped or AllEnabled.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using XPExplorerBar;

namespace IxviMex
{
	internal class ModelParametersOriginOffsetTypeUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpGroupBoxHeight;
		private ComboBox mpComboBox;
		
		public ModelParametersOriginOffsetTypeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, ComboBox ppComboBox, System.ValueType ppGroupBoxHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpGroupBoxHeight = ppGroupBoxHeight;
			mpComboBox = ppComboBox;
			// Stores this updater on the combo box, so code holding only the control can reach it.
			mpComboBox.Tag = this;
			mpComboBox.Visible = true;
		}

		public override void SetEnabled()
		{
			// Any other GuiState, such as AllDisabled, disables the combo box. GetGuiState is
			// called once for each comparison.
			bool lEnabled = ((this.GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) || (this.GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled));
			if (this.mpComboBox.Enabled != lEnabled)
			{
				this.mpComboBox.Enabled = lEnabled;
			}
		}
	}
}
