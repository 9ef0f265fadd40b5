using System.Windows.Forms;

namespace CurveReconstructionHandyScanGui
{
	public partial class CurveReconstructionHandyScanGuiControl
	{
		public unsafe CurveReconstructionHandyScanGuiControl()
		{
			InitializeComponent();

			// the viewer draws the 3D curves in the display tab

			this.mpCurveReconstructionPriroBexGuiViewer = new CurveReconstructionHandyScanGuiViewer();
			this.mpCurveReconstructionPriroBexGuiViewer.AttachViewer3d(this.mpViewer3dControl);

			// the control keeps its own copy of the process's last curves

			this.mpCurve2dArray = NativeModule.ConstructCurve2dArray((Curve2dArray*)NativeModule.New((uint)sizeof(Curve2dArray)));
			this.mpCurve3dArray = NativeModule.ConstructCurve3dArray((Curve3dArray*)NativeModule.New((uint)sizeof(Curve3dArray)));
		}

		/// <summary>
		/// Empty the results: status fields, curve lists and the display.
		/// </summary>
		public unsafe void ResetResults()
		{
			this.mpDataTagTextBox.Text = "";
			this.mpElapsedTimeTextBox.Text = "";
			foreach (ListView lpListView in new ListView[] { this.mpCurve2d1ListView, this.mpCurve2d2ListView, this.mpCurve3d1ListView, this.mpCurve3d2ListView }) {
				lpListView.Items.Clear();
			}
			foreach (TextBox lpTextBox in new TextBox[] { this.mpCurve2d1TextBox, this.mpCurve2d2TextBox, this.mpCurve3d1TextBox, this.mpCurve3d2TextBox }) {
				lpTextBox.Text = "";
			}
			this.mpCurveReconstructionPriroBexGuiViewer.AttachCurve3dArray(null);
		}

		/// <summary>
		/// Show the process's last results: data tag, time, the first two curves of each array,
		/// and the 3D curves in the display.
		/// </summary>
		public unsafe void UpdateResults()
		{
			if (this.mpProcess == null) {
				return;
			}
			this.mpDataTagTextBox.Text = NativeModule.GetDataTag(this.mpProcess).ToString();
			this.mpElapsedTimeTextBox.Text = NativeModule.GetElapsedTime(this.mpProcess).ToString("F1");

			NativeModule.GetCurve2dArray(this.mpProcess, this.mpCurve2dArray);
			uint lCurve2dCount = NativeModule.GetCurveCount(this.mpCurve2dArray);
			ShowCurve(this.mpCurve2d1ListView, this.mpCurve2d1TextBox, lCurve2dCount > 0 ? NativeModule.GetCurve(this.mpCurve2dArray, 0) : null, 2);
			ShowCurve(this.mpCurve2d2ListView, this.mpCurve2d2TextBox, lCurve2dCount > 1 ? NativeModule.GetCurve(this.mpCurve2dArray, 1) : null, 2);

			NativeModule.GetCurve3dArray(this.mpProcess, this.mpCurve3dArray);
			uint lCurve3dCount = NativeModule.GetCurveCount(this.mpCurve3dArray);
			ShowCurve(this.mpCurve3d1ListView, this.mpCurve3d1TextBox, lCurve3dCount > 0 ? NativeModule.GetCurve(this.mpCurve3dArray, 0) : null, 3);
			ShowCurve(this.mpCurve3d2ListView, this.mpCurve3d2TextBox, lCurve3dCount > 1 ? NativeModule.GetCurve(this.mpCurve3dArray, 1) : null, 3);

			this.mpCurveReconstructionPriroBexGuiViewer.AttachCurve3dArray(this.mpCurve3dArray);
		}

		/// <summary>
		/// One row per point (index, then its pDimension coordinates) and the point count; a
		/// missing curve leaves both empty.
		/// </summary>
		private void ShowCurve(ListView ppListView, TextBox ppCountTextBox, float[] ppCoordinates, int pDimension)
		{
			ppListView.BeginUpdate();
			ppListView.Items.Clear();
			int lPointCount = (ppCoordinates != null) ? ppCoordinates.Length / pDimension : 0;
			for (int i = 0; i < lPointCount; i++) {
				ListViewItem lpItem = new ListViewItem(i.ToString());
				for (int j = 0; j < pDimension; j++) {
					lpItem.SubItems.Add(ppCoordinates[i * pDimension + j].ToString("F3"));
				}
				ppListView.Items.Add(lpItem);
			}
			ppListView.EndUpdate();
			ppCountTextBox.Text = (ppCoordinates != null) ? lPointCount.ToString() : "";
		}
	}
}
