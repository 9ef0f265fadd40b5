/*
 * Three updaters for rows of the target details expando. Each one holds a caption label and a
 * value label, and sets their visibility once in its constructor. The status and normal rows start
 * hidden and the center row starts shown; none of these classes changes visibility afterwards. The
 * status and normal updaters override SetState with an empty body, so a state refresh leaves their
 * label text untouched. The center updater keeps the base SetState.
 */
using System;
using System.Windows.Forms;
// using UILibrary; (no such library here, nothing of it is used)
using System.Drawing.Imaging;
using XPExplorerBar;
using ConfigurationGui;
using System.Resources;

namespace IxviMex
{
	class TargetDetailsStatusUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private Label mpStatusLabel;
		/// <summary>
		/// Boxed height value handed in by the parent expando updater; it is only stored here.
		/// </summary>
		private System.ValueType mpExpandoHeight;

		public TargetDetailsStatusUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
			mpExpando = ppExpando;
			mpLabel = ppLabel;
			mpStatusLabel = ppStatusLabel;
			mpExpandoHeight = ppExpandoHeight;

			// Both labels of the status row are hidden from the moment the updater is built.
			mpLabel.Visible = false;
			mpStatusLabel.Visible = false;
		}

		/// <summary>
		/// Replaces the base refresh with nothing, so the status labels keep whatever text they
		/// already have.
		/// </summary>
		public override void SetState( )
		{
		}
	}

	class TargetDetailsCenterUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private Label mpStatusLabel;
		private System.ValueType mpExpandoHeight;

		public TargetDetailsCenterUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
				mpExpando = ppExpando;
				mpLabel = ppLabel;
				mpStatusLabel = ppStatusLabel;
				mpExpandoHeight = ppExpandoHeight;

				// Unlike the status and normal rows, the center row's labels are made visible.
				mpLabel.Visible = true;
				mpStatusLabel.Visible = true;
		}
	}

	class TargetDetailsNormalUpdate : VxScanExpandoControlUpdateBase
	{
		private Expando mpExpando;
		private Label mpLabel;
		private Label mpStatusLabel;
		private System.ValueType mpExpandoHeight;

		public TargetDetailsNormalUpdate( VxScanForm ppVxScanForm, VxScanExpando ppVxScanExpando, Expando ppExpando, Label ppLabel, Label ppStatusLabel, System.ValueType ppExpandoHeight ) 
			: base( ppVxScanForm, ppVxScanExpando )
		{
				mpExpando = ppExpando;
				mpLabel = ppLabel;
				mpStatusLabel = ppStatusLabel;
				mpExpandoHeight = ppExpandoHeight;

				// The normal row's labels are hidden, the same as the status row.
				mpLabel.Visible = false;
				mpStatusLabel.Visible = false;
		}

		/// <summary>
		/// Empty override: a state refresh does not touch the normal row's labels.
		/// </summary>
		public override void SetState( )
		{
		}
	}
}
