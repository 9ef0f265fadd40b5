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
	/// Shows the position row label of the offset and places it at the shared group box height.
	/// </summary>
	internal class ModelParametersOffsetPositionLabelUpdate : VxScanExpandoControlUpdateBase
	{
		private System.ValueType mpExpandoHeight;
		private Label mpPositionLabel;
		
		public ModelParametersOffsetPositionLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppPositionLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpandoHeight = ppExpandoHeight;
			mpPositionLabel = ppPositionLabel;
			mpPositionLabel.Visible = true;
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
			if (mpPositionLabel.Visible != lVisible)
			{
				mpPositionLabel.Visible = lVisible;
			}
		}

		/// <summary>
		/// SetLocation()
		/// </summary>
		/// <remarks>
		/// 1. Set label location
		/// </remarks>
		public override void SetLocation()
		{
			// Set Y location
			mpPositionLabel.Top = (int)mpExpandoHeight;
		}
	}
}
