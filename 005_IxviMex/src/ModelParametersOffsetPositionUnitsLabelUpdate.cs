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
	/// Shows the length unit symbol beside the offset position boxes.
	/// </summary>
	internal class ModelParametersOffsetPositionUnitsLabelUpdate : VxScanExpandoControlUpdateBase
	{
		private System.ValueType mpExpandoHeight;
		private Label mpUnitsLabel;
		
		public ModelParametersOffsetPositionUnitsLabelUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppUnitsLabel, System.ValueType ppExpandoHeight):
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
			bool lVisible = GetConfigurationGuiForm().IsManualVolumePositioningSupported();
			if (mpUnitsLabel.Visible != lVisible)
			{
				mpUnitsLabel.Visible = lVisible;
			}
		}

		public override void SetState()
		{
			// The symbol is reread on each refresh so a change of length units shows at once.
			mpUnitsLabel.Text = UnitsManager.LengthUnitSymbol();
		}
	}
}
