/*
 * Controls the three offset position text boxes for X, Y and Z as one group. The constructor tags
 * each box with this updater and shows all three. SetVisible shows or hides the boxes according to
 * whether the configuration form supports manual volume positioning. SetLocation aligns all three
 * on one row at a boxed vertical offset, which it unboxes with an int cast.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
using UtilitiesGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using XPExplorerBar;

namespace IxviMex
{
	internal class ModelParametersOffsetPositionXYZTextBoxUpdate : VxScanExpandoControlUpdateBase
	{
		// Group box
		private System.ValueType mpExpandoHeight;
		/// <summary>
		/// The X, Y and Z boxes share one Tag owner and are always hidden and placed together.
		/// </summary>
		private TextBox mpPositionXTextBox;
		private TextBox mpPositionYTextBox;
		private TextBox mpPositionZTextBox;
		
		public ModelParametersOffsetPositionXYZTextBoxUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, TextBox ppPositionXTextBox, TextBox ppPositionYTextBox, TextBox ppPositionZTextBox, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpandoHeight = ppExpandoHeight;
			mpPositionXTextBox = ppPositionXTextBox;
			mpPositionYTextBox = ppPositionYTextBox;
			mpPositionZTextBox = ppPositionZTextBox;
			// Tagging each box with this updater lets code holding only one of the boxes reach the
			// shared updater.
			mpPositionXTextBox.Tag = this;
			mpPositionYTextBox.Tag = this;
			mpPositionZTextBox.Tag = this;
			mpPositionXTextBox.Visible = true;
			mpPositionYTextBox.Visible = true;
			mpPositionZTextBox.Visible = true;
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Hide Visible if manual volume positioning is not supported
		/// </remarks>
		public override void SetVisible()
		{
			bool lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpPositionXTextBox.Visible != lVisible)
			{
				mpPositionXTextBox.Visible = lVisible;
			}
			// The support query is asked again for each box, so each box follows the form's answer
			// at the moment it is checked.
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpPositionYTextBox.Visible != lVisible)
			{
				mpPositionYTextBox.Visible = lVisible;
			}
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpPositionZTextBox.Visible != lVisible)
			{
				mpPositionZTextBox.Visible = lVisible;
			}
		}

		/// <summary>
		/// SetLocation()
		/// </summary>
		/// <remarks>
		/// 1. Set textbox X/Y/Z location
		/// </remarks>
		public override void SetLocation()
		{
			// Set Y location
			mpPositionXTextBox.Top = (int)mpExpandoHeight;
			// Unboxing with (int) needs the boxed value to be an int exactly. The offset group
			// passes a boxed 14, so every box gets Top = 14.
			mpPositionYTextBox.Top = (int)mpExpandoHeight;
			mpPositionZTextBox.Top = (int)mpExpandoHeight;
		}
	}
}
