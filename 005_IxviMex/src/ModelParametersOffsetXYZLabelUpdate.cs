/*
 * Shows the X, Y and Z axis labels of the model offset group. It hides them together when the
 * configuration form does not support manual volume positioning. The constructor makes all three
 * visible, and SetVisible checks support again before each label, writing Visible only where the
 * label's state differs.
 */
using System;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
using UtilitiesGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using System.Windows.Forms;
using XPExplorerBar;

namespace IxviMex
{
	internal class ModelParametersOffsetXYZLabelUpdate : VxScanExpandoControlUpdateBase
	{
		private System.ValueType mpExpandoHeight;
		private Label mpXLabel;
		private Label mpYLabel;
		private Label mpZLabel;
		
		public ModelParametersOffsetXYZLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppXLabel, Label ppYLabel, Label ppZLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpandoHeight = ppExpandoHeight;
			mpXLabel = ppXLabel;
			mpYLabel = ppYLabel;
			mpZLabel = ppZLabel;
			mpXLabel.Visible = true;
			mpYLabel.Visible = true;
			mpZLabel.Visible = true;
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Hide Visible if manual volume positioning is not supported
		/// </remarks>
		public override void SetVisible()
		{
			// The rule is the same one the offset position and angle rows use, so the axis labels
			// appear and disappear with those rows.
			bool lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpXLabel.Visible != lVisible)
			{
				mpXLabel.Visible = lVisible;
			}
			// The support query is asked again for each label, so each label follows the form's
			// answer at the moment it is checked.
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpYLabel.Visible != lVisible)
			{
				mpYLabel.Visible = lVisible;
			}
			lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpZLabel.Visible != lVisible)
			{
				mpZLabel.Visible = lVisible;
			}
		}
	}
}
