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
	/// <summary>
	/// Shows the angle unit label beside the offset angle boxes.
	/// </summary>
	internal class ModelParametersOffsetAngleUnitsLabelUpdate : VxScanExpandoControlUpdateBase
	{
		private System.ValueType mpExpandoHeight;
		private Label mpUnitsLabel;
		
		public ModelParametersOffsetAngleUnitsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppUnitsLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpandoHeight = ppExpandoHeight;
			mpUnitsLabel = ppUnitsLabel;
			mpUnitsLabel.Visible = true;
		}

		/// <summary>
		/// SetVisible()
		/// </summary>
		/// <remarks>
		/// Hide Visible if manual volume positioning is not supported
		/// </remarks>
		public override void SetVisible()
		{
			// Hidden when manual volume positioning is not supported, like the rest of the offset
			// row.
			bool lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpUnitsLabel.Visible != lVisible)
			{
				mpUnitsLabel.Visible = lVisible;
			}
		}
	}
}
