/*
 * Builds the updater subtree for the model offset group box. It enables the group box and
 * registers eight child updaters through AddChild: one for the origin offset type combo box, and
 * the rest for the position and angle axis labels, text boxes and units labels. Every child
 * receives the same boxed group box height of 14 as its row offset, not the expando height that
 * was passed in.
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
	internal class ModelParametersOffsetUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private System.ValueType mpExpandoHeight;
		private System.ValueType mpGroupBoxHeight;
		private GroupBox mpGroupBox;

		public ModelParametersOffsetUpdate(VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, GroupBox ppGroupBox, System.ValueType ppExpandoHeight):
			base(ppVxScanForm,ppVxScanExpando)
		{
			mpExpando = ppExpando;
			mpExpandoHeight = ppExpandoHeight;
			mpGroupBox = ppGroupBox;
			mpGroupBox.Enabled = true;
			// 14 is boxed once, and that same object is stored and handed to every child. Children
			// that place controls unbox it, so their SetLocation sets Top to 14.
			System.ValueType lGroupBoxHeight = 14;
			mpGroupBoxHeight = lGroupBoxHeight;
			// The combo box child gets the local lGroupBoxHeight, which is the same boxed object
			// as mpGroupBoxHeight.
			AddChild(new ModelParametersOriginOffsetTypeUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpOriginOffsetTypeComboBox,lGroupBoxHeight));
			// The X, Y and Z axis labels are registered before the text boxes that share their
			// visibility rule.
			AddChild(new ModelParametersOffsetXYZLabelUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetXLabel,ppVxScanExpando.mpModelOffsetYLabel,ppVxScanExpando.mpModelOffsetZLabel,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetPositionLabelUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetPositionLabel,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetPositionXYZTextBoxUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetPositionXTextBox,ppVxScanExpando.mpModelOffsetPositionYTextBox,ppVxScanExpando.mpModelOffsetPositionZTextBox,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetPositionUnitsLabelUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetPositionUnitLabel,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetAngleLabelUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetAngleLabel,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetAngleXYZTextBoxUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetAngleXTextBox,ppVxScanExpando.mpModelOffsetAngleYTextBox,ppVxScanExpando.mpModelOffsetAngleZTextBox,mpGroupBoxHeight));
			AddChild(new ModelParametersOffsetAngleUnitsLabelUpdate(ppVxScanForm,ppVxScanExpando,ppExpando,ppVxScanExpando.mpModelOffsetAngleUnitLabel,mpGroupBoxHeight));
		}
	}
}
