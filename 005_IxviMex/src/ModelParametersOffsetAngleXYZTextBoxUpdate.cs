/*
 * Controls the three offset angle text boxes for X, Y and Z as one group. The constructor tags
 * each box with this updater and shows all three. SetVisible shows or hides the boxes according to
 * whether the configuration form supports manual volume positioning. SetLocation puts all three on
 * one row, at the vertical offset passed in as a boxed height.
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
	internal class ModelParametersOffsetAngleXYZTextBoxUpdate : VxScanExpandoControlUpdateBase
	{
		// Group box
		private System.ValueType mpExpandoHeight;
		/// <summary>
		/// The X, Y and Z boxes share one Tag owner and are always hidden and placed together.
		/// </summary>
		private TextBox mpAngleXTextBox;
		private TextBox mpAngleYTextBox;
		private TextBox mpAngleZTextBox;
		
		public ModelParametersOffsetAngleXYZTextBoxUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, TextBox ppAngleXTextBox, TextBox ppAngleYTextBox, TextBox ppAngleZTextBox, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpandoHeight = ppExpandoHeight;
			mpAngleXTextBox = ppAngleXTextBox;
			mpAngleYTextBox = ppAngleYTextBox;
			mpAngleZTextBox = ppAngleZTextBox;
			mpAngleXTextBox.Tag = this;
			mpAngleYTextBox.Tag = this;
			mpAngleZTextBox.Tag = this;
			mpAngleXTextBox.Visible = true;
			mpAngleYTextBox.Visible = true;
			mpAngleZTextBox.Visible = true;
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
			if (mpAngleXTextBox.Visible != lVisible)
			{
				mpAngleXTextBox.Visible = lVisible;
			}
			// The support query is asked again for each box, so each box follows the form's answer
			// at the moment it is checked.
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpAngleYTextBox.Visible != lVisible)
			{
				mpAngleYTextBox.Visible = lVisible;
			}
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpAngleZTextBox.Visible != lVisible)
			{
				mpAngleZTextBox.Visible = lVisible;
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
			mpAngleXTextBox.Top = (int)mpExpandoHeight;
			// The (int) cast unboxes the value, which works only because the boxed value is an
			// int. The 14 boxed by the offset group updater gives Top = 14 for all three boxes.
			mpAngleYTextBox.Top = (int)mpExpandoHeight;
			mpAngleZTextBox.Top = (int)mpExpandoHeight;
		}
	}
}
