/*
 * Drives the minimum target to detect label and text box in the model parameters expando. The
 * constructor tags the text box with this updater, shows both controls and enables the box.
 * SetVisible hides both controls for a single coded feature model, and SetEnabled keeps the box
 * enabled. SetState reloads the box from the model parameters unless an edit is in progress; in
 * that case it only clears the editing flag.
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
	internal class ModelParametersMinimumTargetToDetectUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		private Label mpLabelLeft;
		private TextBox mpTextBox;
		
		public ModelParametersMinimumTargetToDetectUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabelLeft, TextBox ppTextBox, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpExpandoHeight = ppExpandoHeight;
			mpLabelLeft = ppLabelLeft;
			mpTextBox = ppTextBox;
			// Stores this updater on the control, so code holding only the text box can reach it.
			mpTextBox.Tag = this;
			mpLabelLeft.Visible = true;
			mpTextBox.Visible = true;
			mpTextBox.Enabled = true;
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Hide Visible if single feature
		/// </remarks>
		public override void SetVisible()
		{
			bool lVisible = !this.GetModelParameters().IsSingleCodedFeature();
			if (mpLabelLeft.Visible != lVisible)
			{
				mpLabelLeft.Visible = lVisible;
			}
			if (mpTextBox.Visible != lVisible)
			{
				mpTextBox.Visible = lVisible;
			}
		}
		public override void SetEnabled()
		{
			bool lEnabled = true;

			if (this.mpTextBox.Enabled != lEnabled)
			{
				this.mpTextBox.Enabled = true;
			}
		}

		public override void SetState()
		{
			// While the flag is set the box holds the user's own text, so this refresh skips the
			// reload to avoid overwriting it. Clearing the flag makes the next SetState reload the
			// box from the model.
			if (this.mCurrentlyEditing)
			{
				this.mCurrentlyEditing = false;
			}
			else
			{
				int lMinimumTargetToDetect = this.GetModelParameters().GetMinimumTargetToDetect();
				// Format "0" writes the integer with no decimals or grouping, so 1234 becomes
				// "1234".
				mpTextBox.Text = lMinimumTargetToDetect.ToString("0");
			}
		}
	}
}
