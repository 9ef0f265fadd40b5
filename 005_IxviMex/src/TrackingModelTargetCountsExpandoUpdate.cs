/*
 * Writes the target count of the scan's model into one label on each SetState call. It reads the
 * unmanaged Scan through a pointer from the configuration form. For a feature type model it shows
 * the coded feature node name followed by the coded element count. Otherwise it sums the coded and
 * non-coded target counts and appends a singular or plural resource string. With no scan, or no
 * model, the label keeps its previous text.
 */
using System;
using ConfigurationGui;
using PhotogrammetryGui;
using TrackerGui;
// using VxDataTypes; (no such library here, nothing of it is used)
using System.Windows.Forms;
using XPExplorerBar;

namespace IxviMex
{
	internal class TrackingModelTargetCountsExpandoUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private System.ValueType mpExpandoHeight;
		
		public TrackingModelTargetCountsExpandoUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpExpandoHeight = ppExpandoHeight;
			mpLabel.Visible = true;
		}

		/// <summary>
		/// SetState()
		/// </summary>
		/// <remarks>
		/// Count num targets in scan
		/// </remarks>
		public unsafe override void SetState()
		{
			if ( this.GetConfigurationGuiForm().GetScan() != null )
			{
				// GetScan is called a second time here, after the null test above.
				Scan* lScan = (Scan*)(this.GetConfigurationGuiForm().GetScan());
				if ( lScan->Model != null )
				{
					// target or feature?
					if ( (*lScan).Model->Type == (int)TargetType.FEATURE )
					{
						// For example, 3 coded features give the node name, a space and "3".
						int lNumCodedFeatures = lScan->Model->CodedTargets->NumElements;
						mpLabel.Text = this.GetStringManager().GetCodedFeatureNodeName()+" "+lNumCodedFeatures.ToString();
					}
					else
					{
						// The coded count goes through uint and back to int before the sum. For
						// example, 5 coded plus 7 non-coded gives 12.
						uint lNumCodedTargets = (uint)lScan->Model->CodedTargets->NumElements;
						int lCount = lScan->Model->NonCodedTargets->NumElements + (int)lNumCodedTargets;

						// Plural?
						if (lCount > 1)
						{
							int lInteger = lCount;
							mpLabel.Text = lInteger.ToString("0")+" "+this.GetResourceManager().GetString("VxScanExpandoTargetsPlurial");
						}
							// Singular
						else
						{
							int lInteger = lCount;
							mpLabel.Text = lInteger.ToString("0")+" "+this.GetResourceManager().GetString("VxScanExpandoTargets");
						}
					}
				}
			}
		}
	}
}
