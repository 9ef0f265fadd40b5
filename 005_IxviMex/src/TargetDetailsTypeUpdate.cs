/*
 * Holds a type label and a status label for target details. Its constructor only stores the
 * controls and makes both labels visible; the class adds no visibility, enable or state logic of
 * its own.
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
	internal class TargetDetailsTypeUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private Label mpStatusLabel;
		private System.ValueType mpExpandoHeight;
		
		public TargetDetailsTypeUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpStatusLabel = ppStatusLabel;
			mpExpandoHeight = ppExpandoHeight;
			// Both labels are shown unconditionally, and nothing in this class hides them later.
			mpLabel.Visible = true;
			mpStatusLabel.Visible = true;
		}
	}
}
