/*
 * A Windows Forms panel edits and shows the settings of a native ImageProcessingHandyScan process
 * reached through an unmanaged pointer. AttachProcess stores that pointer and UpdateInterface
 * copies the process's values into the controls. When the user edits a control, its handler raises
 * ParametersChanged so the host can read the new settings back. Paired numeric bounds clamp
 * against each other, and changing them repaints both camera displays. Dispose frees the pens,
 * brushes and native curve, set, detector and fitter objects this control holds, but only clears
 * the process pointer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ImageDisplay;
using ProcessGui;


using XPExplorerBar;

namespace ImageProcessingHandyScanGui
{
	public partial class ImageProcessingHandyScanGuiControl : System.Windows.Forms.UserControl
	{
		public event ProcessGui.ParametersChangedDelegate ParametersChanged;

		/// <summary>
		/// Only subscribers present at the moment of the null check are called; with no
		/// subscribers, nothing happens.
		/// </summary>
		protected unsafe void RaiseParametersChanged()
		{
			if (ParametersChanged != null)
				ParametersChanged();
		}

		/// <summary>
		/// Native process whose fields UpdateInterface reads; null until AttachProcess is called,
		/// and null again after Dispose.
		/// </summary>
		unsafe private ImageProcessingHandyScan* mpProcess;
		/// <summary>
		/// True only while UpdateInterface pushes process values into the controls, so the bound
		/// handlers skip their clamping during that time.
		/// </summary>
		bool mUpdatingInterface;

		int mImageWidth;
		int mImageHeight;
		int mImageOffsetX;
		int mImageOffsetY;

		/// <summary>
		/// Native results for each camera, freed in Dispose when non-null; the curve uses
		/// NonreflectiveCurve.Destroy, while the set, detector and fitter objects are destructed
		/// and then returned to NativeHeap.
		/// </summary>
		unsafe NonreflectiveCurve* mpCurve1 = null;
		unsafe NonreflectiveCurve* mpCurve2 = null;
		unsafe ReflectiveSet* mpSet1 = null;
		unsafe ReflectiveSet* mpSet2 = null;
		unsafe ReflectiveSetDetector * mpEdges1 = null;
		unsafe ReflectiveSetDetector * mpEdges2 = null;
		unsafe ReflectiveSetEllipseFitter * mpEllipses1 = null;
		unsafe ReflectiveSetEllipseFitter * mpEllipses2 = null;

		/// <summary>
		/// Row indices picked in the four list views, set by their click handlers before the
		/// matching display is repainted.
		/// </summary>
		int mCurve1Selection = 0;
		int mSet1Selection = 0;
		int mCurve2Selection = 0;
		int mSet2Selection = 0;

		/// <summary>
		/// Drawing resources, disposed and nulled in Dispose when non-null.
		/// </summary>
		Pen mpPenCurve2d = null;
		Pen mpPenSet2d = null;
		Pen mpPenHighlight = null;
		Pen mpPenActive = null;
		Pen mpPenInactive = null;

		SolidBrush mpSolidBrushSet2d = null;
		SolidBrush mpSolidBrushHighlight = null;

		private TaskPane mpTaskPane;
		private Expando mpStatusExpando;
		private System.Windows.Forms.Label mpStatusLabel;
		private System.Windows.Forms.TextBox mpStatusTextBox;
		private System.Windows.Forms.Label mpDataTagLabel;
		private System.Windows.Forms.TextBox mpDataTagTextBox;
		private System.Windows.Forms.Label mpElapsedTimeLabel;
		private System.Windows.Forms.TextBox mpElapsedTimeTextBox;
		private Expando mpParametersExpndo;
		private System.Windows.Forms.Label mpDetectionThresholdLabel;
		private System.Windows.Forms.NumericUpDown mpDetectionThresholdUpDown;
		private System.Windows.Forms.Label mpCurveThicknessLabel;
		private System.Windows.Forms.TextBox mpCurveThicknessTextBox;
		private System.Windows.Forms.Label mpPointDiameterlabel;
		private System.Windows.Forms.TextBox mpPointDiameterTextBox;
		private System.Windows.Forms.GroupBox mpActiveRegionGroupBox;
		private System.Windows.Forms.ComboBox mpActiveRegionComboBox;
		private System.Windows.Forms.Label mActiveLeftLabel;
		private System.Windows.Forms.NumericUpDown mpActiveLeftUpDown;
		private System.Windows.Forms.Label mpActiveRightLabel;
		private System.Windows.Forms.NumericUpDown mpActiveRightUpDown;
		private System.Windows.Forms.GroupBox mpInactiveRegionGroupBox;
		private System.Windows.Forms.ComboBox mpInactiveRegionComboBox;
		private System.Windows.Forms.Label mpInactiveTopLabel;
		private System.Windows.Forms.NumericUpDown mpInactiveTopUpDown;
		private System.Windows.Forms.Label mpInactiveBottomLabel;
		private System.Windows.Forms.NumericUpDown mpInactiveBottomUpDown;
		private Expando mpDisplayExpando;
		private System.Windows.Forms.CheckBox mpFilteredCheckBox;
		private System.Windows.Forms.TabControl mpResultsTabControl;
		private System.Windows.Forms.TabPage mImage1TabPage;

		private ImageDisplayControl mpCamera1ImageDisplay;
		private System.Windows.Forms.TabPage mpImage2TabPage;

		private ImageDisplayControl mpCamera2ImageDisplay;
		private System.Windows.Forms.TabPage mpData1TabPage;
		private System.Windows.Forms.GroupBox mpCurve1GroupBox;
		private System.Windows.Forms.Label mpPointsCurve1Label;
		private System.Windows.Forms.TextBox mpPointsCurve1TextBox;
		private System.Windows.Forms.ListView mpCurve1ListView;
		private ColumnHeader mpCurve1IndexHeader;
		private ColumnHeader mpCurve1PositionXHeader;
		private ColumnHeader mpCurve1PositionYHeader;
		private GroupBox mpSet1GroupBox;
		private Label mpPointsSet1Label;
		private TextBox mpPointsSet1TextBox;
		private ListView mpSet1ListView;
		private ColumnHeader mpSet1IndexHeader;
		private ColumnHeader mpSet1PositionXHeader;
		private ColumnHeader mpSet1PositionYHeader;
		private TabPage mpData2TabPage;
		private GroupBox mpCurve2GroupBox;
		private Label mpPointsCurve2Label;
		private TextBox mpPointsCurve2TextBox;
		private ListView mpCurve2ListView;
		private ColumnHeader mpCurve2IndexHeader;
		private ColumnHeader mpCurve2PositionXHeader;
		private ColumnHeader mpCurve2PositionYHeader;
		private GroupBox mpSet2GroupBox;
		private Label mpPointsSet2Label;
		private TextBox mpPointsSet2TextBox;
		private ListView mpSet2ListView;
		private ColumnHeader mpSet2IndexHeader;
		private ColumnHeader mpSet2PositionXHeader;
		private ColumnHeader mpSet2PositionYHeader;
		private Expando mpSaveSequenceExpando;

		private CheckBox mpSaveSequenceCheckBox;
		private CheckBox mpFileEmulationCheckBox;
		private Button mpBrowseButton;
		private TextBox mpImageProcessingPathTextBox;
		private SaveFileDialog mpImageProcessingPathSaveFileDialog;
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Stores the pointer only; call UpdateInterface afterwards to show its values.
		/// </summary>
		unsafe public void AttachProcess(ImageProcessingHandyScan * ppProcess)
		{
			mpProcess = ppProcess;
		}

		public void UpdateStatus(string ppStatus)
		{
			mpStatusTextBox.Text = ppStatus;
		}

		/// <summary>
		/// The mUpdatingInterface flag does not stop ParametersChanged, which still fires for every
		/// value set here.
		/// </summary>
		unsafe public void UpdateInterface()
		{
			mUpdatingInterface = true;

			if (mpProcess != null)
			{
				mpDetectionThresholdUpDown.Value = Convert.ToDecimal(mpProcess->detectionParameters.detectionThreshold);
				mpCurveThicknessTextBox.Text = mpProcess->curveSurfaceWidth.ToString("0.00");
				mpPointDiameterTextBox.Text = mpProcess->detectionParameters.pointDiameter.ToString("0.00");

				// The process's region modes are cast to int, so their order must match the combo
				// item order: Manual, Inactive, Calibrated for active and Manual, Automatic,
				// Calibrated for inactive.
				mpActiveRegionComboBox.SelectedIndex = (int)mpProcess->activeRegion;
				// Left is set before right. Without the flag, a new left of 500 against an old
				// right of 100 would be clamped to 100 by the left handler.
				mpActiveLeftUpDown.Value = Convert.ToDecimal(mpProcess->activeRegionLeft);
				mpActiveRightUpDown.Value = Convert.ToDecimal(mpProcess->activeRegionRight);
				mpInactiveRegionComboBox.SelectedIndex = (int)mpProcess->inactiveRegion;
				mpInactiveTopUpDown.Value = Convert.ToDecimal(mpProcess->inactiveRegionTop);
				mpInactiveBottomUpDown.Value = Convert.ToDecimal(mpProcess->inactiveRegionBottom);

				mpSaveSequenceCheckBox.Checked = mpProcess->saveSequence;
				mpFileEmulationCheckBox.Checked = mpProcess->fileEmulationMode;
				// Shows only the folder part of the process's source filename, built from the
				// character data returned by iOperatingSystem.
				mpImageProcessingPathTextBox.Text = new string(iOperatingSystem.GetChars(iOperatingSystem.ExtractPath(mpProcess->sourceFilename)));			
			}
			else
			{
				// With no process, the controls fall back to defaults: 1 is the threshold minimum,
				// and index 0 selects Manual mode. The save-sequence boxes and path are left
				// unchanged.
				mpDetectionThresholdUpDown.Value = 1;
				mpCurveThicknessTextBox.Text = "";
				mpPointDiameterTextBox.Text = "";

				mpActiveRegionComboBox.SelectedIndex = 0;
				mpActiveLeftUpDown.Value = 0;
				mpActiveRightUpDown.Value = 0;
				mpInactiveRegionComboBox.SelectedIndex = 0;
				mpInactiveTopUpDown.Value = 0;
				mpInactiveBottomUpDown.Value = 0;

			}
			
			mUpdatingInterface = false;
		}

		/// <summary>
		/// Managed cleanup runs only when ppDisposing is true. The finally block makes sure the
		/// base class is disposed even if freeing a native object throws.
		/// </summary>
		protected override unsafe void Dispose(System.Boolean ppDisposing )
		{
			try
			{
				if (ppDisposing)
				{
					if (mpCamera1ImageDisplay != null)
					{
						mpCamera1ImageDisplay.Dispose();
						mpCamera1ImageDisplay = null;
					}

					if (mpCamera2ImageDisplay != null)
					{
						mpCamera2ImageDisplay.Dispose();
						mpCamera2ImageDisplay = null;
					}

					if (mpPenCurve2d != null)
					{
						mpPenCurve2d.Dispose();
						mpPenCurve2d = null;
					}

					if(mpPenSet2d != null)
					{
						mpPenSet2d.Dispose();
						mpPenSet2d = null;
					}

					if(mpPenHighlight != null)
					{
						mpPenHighlight.Dispose();
						mpPenHighlight = null;
					}

					if(mpPenActive != null)
					{
						mpPenActive.Dispose();
						mpPenActive = null;
					}

					if(mpPenInactive != null)
					{
						mpPenInactive.Dispose();
						mpPenInactive = null;
					}

					if(mpSolidBrushSet2d != null)
					{
						mpSolidBrushSet2d.Dispose();
						mpSolidBrushSet2d = null;
					}

					if(mpSolidBrushHighlight != null)
					{
						mpSolidBrushHighlight.Dispose();
						mpSolidBrushHighlight = null;
					}

					// Each pointer is set to null after it is freed, so a second Dispose call
					// skips it.
					if(mpCurve1 != null)
					{
						NonreflectiveCurve.Destroy(mpCurve1, 1);
						mpCurve1 = null;
					}

					if(mpSet1 != null)
					{
						ReflectiveSet *tpSet1 = mpSet1;
						ReflectiveSet.Destruct(tpSet1);
						NativeHeap.Delete(tpSet1);
						mpSet1 = null;
					}

					if(mpEdges1 != null)
					{
						ReflectiveSetDetector *tpEdges1 = mpEdges1;
						ReflectiveSetDetector.Destruct(tpEdges1);
						NativeHeap.Delete(tpEdges1);
						mpEdges1 = null;
					}

					if(mpEllipses1 != null)
					{
						ReflectiveSetEllipseFitter *tpEllipses1 = mpEllipses1;
						ReflectiveSetEllipseFitter.Destruct(tpEllipses1);
						NativeHeap.Delete(tpEllipses1);
						mpEllipses1 = null;
					}

					if(mpCurve2 != null)
					{
						NonreflectiveCurve.Destroy(mpCurve2, 1);
						mpCurve2 = null;
					}

					if(mpSet2 != null)
					{
						ReflectiveSet *tpSet2 = mpSet2;
						ReflectiveSet.Destruct(tpSet2);
						NativeHeap.Delete(tpSet2);
						mpSet2 = null;
					}

					if(mpEdges2 != null)
					{
						ReflectiveSetDetector *tpEdges2 = mpEdges2;
						ReflectiveSetDetector.Destruct(tpEdges2);
						NativeHeap.Delete(tpEdges2);
						mpEdges2 = null;
					}

					if(mpEllipses2 != null)
					{
						ReflectiveSetEllipseFitter *tpEllipses2 = mpEllipses2;
						ReflectiveSetEllipseFitter.Destruct(tpEllipses2);
						NativeHeap.Delete(tpEllipses2);
						mpEllipses2 = null;
					}


					// The process came in through AttachProcess and is only forgotten here, not
					// destroyed.
					mpProcess = null;

					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(ppDisposing);
			}
		}

		private void mpDetectionThresholdUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
		}

		private void mpCurveThicknessTextBox_TextChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
		}

		private void mpPointDiameterTextBox_TextChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
		}

		/// <summary>
		/// Index 0 (Manual) is the only mode in which the left and right bounds can be edited. The
		/// displays are refreshed only while the control is visible.
		/// </summary>
		private void mpActiveRegionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();

			mpActiveLeftUpDown.Enabled = (mpActiveRegionComboBox.SelectedIndex == 0);
			mpActiveRightUpDown.Enabled = (mpActiveRegionComboBox.SelectedIndex == 0);
			if (this.Visible == true)
			{
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		/// <summary>
		/// Keeps left no greater than right: with right at 200, typing 250 into left snaps it back
		/// to 200. That assignment fires this handler again, and the second pass finds nothing to
		/// clamp.
		/// </summary>
		private void mpActiveLeftUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
			if (this.Visible == true)
			{
				if (mUpdatingInterface == false)
				{
					if (mpActiveLeftUpDown.Value > mpActiveRightUpDown.Value) mpActiveLeftUpDown.Value = mpActiveRightUpDown.Value;
				}
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		/// <summary>
		/// Mirror of the left handler: right is raised to left if it falls below it.
		/// </summary>
		private void mpActiveRightUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
			if (this.Visible == true)
			{
				if (mUpdatingInterface == false)
				{
					if (mpActiveRightUpDown.Value < mpActiveLeftUpDown.Value) mpActiveRightUpDown.Value = mpActiveLeftUpDown.Value;
				}
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		private void mpInactiveRegionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();

			mpInactiveTopUpDown.Enabled = (mpInactiveRegionComboBox.SelectedIndex == 0);
			mpInactiveBottomUpDown.Enabled = (mpInactiveRegionComboBox.SelectedIndex == 0);
			if (this.Visible == true)
			{
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		/// <summary>
		/// Same clamping rule for the inactive band: top stays no greater than bottom.
		/// </summary>
		private void mpInactiveTopUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
			if (this.Visible == true)
			{
				if (mUpdatingInterface == false)
				{
					if (mpInactiveTopUpDown.Value > mpInactiveBottomUpDown.Value) mpInactiveTopUpDown.Value = mpInactiveBottomUpDown.Value;
				}
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		/// <summary>
		/// Bottom is raised to top if it falls below it.
		/// </summary>
		private void mpInactiveBottomUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			RaiseParametersChanged();
			if (this.Visible == true)
			{
				if (mUpdatingInterface == false)
				{
					if (mpInactiveBottomUpDown.Value < mpInactiveTopUpDown.Value) mpInactiveBottomUpDown.Value = mpInactiveTopUpDown.Value;
				}
				mpCamera1ImageDisplay.Refresh();
				mpCamera2ImageDisplay.Refresh();
			}
		}

		private void mpFilteredCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateImageDisplays();
		}

		private void mpLogGui_ParametersChanged()
		{
			RaiseParametersChanged();
		}

		/// <summary>
		/// MultiSelect is off, so index 0 is the single clicked row.
		/// </summary>
		private void mpCurve1ListView_Click(object sender, EventArgs e)
		{
			mCurve1Selection = mpCurve1ListView.SelectedIndices[0];
			mpCamera1ImageDisplay.RefreshDisplay();
		}

		private void mpSet1ListView_Click(object sender, EventArgs e)
		{
			mSet1Selection = mpSet1ListView.SelectedIndices[0];
			mpCamera1ImageDisplay.RefreshDisplay();
		}

		private void mpCurve2ListView_Click(object sender, EventArgs e)
		{
			mCurve2Selection = mpCurve2ListView.SelectedIndices[0];
			mpCamera2ImageDisplay.RefreshDisplay();
		}

		private void mpSet2ListView_Click(object sender, EventArgs e)
		{
			mSet2Selection = mpSet2ListView.SelectedIndices[0];
			mpCamera2ImageDisplay.RefreshDisplay();
		}

		/// <summary>
		/// Removes the trailing frame number so that only a sequence prefix remains. The scan
		/// starts at Length-5, the character just before a four-character extension such as ".cip".
		/// For "scan0012.cip" (length 12) it starts at index 7 and walks back over '2','1','0','0'
		/// until it stops at 'n' (index 3), leaving "scan". A name made entirely of digits gives
		/// end -1 and an empty prefix.
		/// </summary>
		private void mpBrowseButton_Click(object sender, EventArgs e)
		{
			if (ModalDialog.ShowModalDialog(mpImageProcessingPathSaveFileDialog, this.ParentForm) == DialogResult.OK)
			{
				int end = mpImageProcessingPathSaveFileDialog.FileName.Length - 5;
				for (; end >= 0; end--)
				{
					if (!((mpImageProcessingPathSaveFileDialog.FileName.ToCharArray()[end] >= '0') && (mpImageProcessingPathSaveFileDialog.FileName.ToCharArray()[end] <= '9'))) break;
				}

				mpImageProcessingPathTextBox.Text = mpImageProcessingPathSaveFileDialog.FileName.Substring(0, end + 1);
				RaiseParametersChanged();
			}
		}

		/// <summary>
		/// Save Sequence and File Emulation cannot both be checked. Unchecking the other box fires
		/// that box's handler as well, so ParametersChanged is raised twice.
		/// </summary>
		private void mpSaveSequenceCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mpSaveSequenceCheckBox.Checked == true) mpFileEmulationCheckBox.Checked = false;
			RaiseParametersChanged();
		}

		private void mpFileEmulationCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mpFileEmulationCheckBox.Checked == true) mpSaveSequenceCheckBox.Checked = false;
			RaiseParametersChanged();
		}

		/// <summary>
		/// Builds the layout and connects every handler. It also sets the ranges: the detection
		/// threshold runs from 1 to 255, and each region bound runs from 0 to 10000.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpDataTagLabel = new System.Windows.Forms.Label();
			this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusLabel = new System.Windows.Forms.Label();
			this.mpResultsTabControl = new System.Windows.Forms.TabControl();
			this.mImage1TabPage = new System.Windows.Forms.TabPage();
			this.mpCamera1ImageDisplay = new ImageDisplayControl();
			this.mpImage2TabPage = new System.Windows.Forms.TabPage();
			this.mpCamera2ImageDisplay = new ImageDisplayControl();
			this.mpData1TabPage = new System.Windows.Forms.TabPage();
			this.mpSet1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpPointsSet1TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsSet1Label = new System.Windows.Forms.Label();
			this.mpSet1ListView = new System.Windows.Forms.ListView();
			this.mpSet1IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet1PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet1PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpPointsCurve1TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsCurve1Label = new System.Windows.Forms.Label();
			this.mpCurve1ListView = new System.Windows.Forms.ListView();
			this.mpCurve1IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve1PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve1PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpData2TabPage = new System.Windows.Forms.TabPage();
			this.mpSet2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpPointsSet2TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsSet2Label = new System.Windows.Forms.Label();
			this.mpSet2ListView = new System.Windows.Forms.ListView();
			this.mpSet2IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet2PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpSet2PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpPointsCurve2TextBox = new System.Windows.Forms.TextBox();
			this.mpPointsCurve2Label = new System.Windows.Forms.Label();
			this.mpCurve2ListView = new System.Windows.Forms.ListView();
			this.mpCurve2IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpDetectionThresholdUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpDetectionThresholdLabel = new System.Windows.Forms.Label();
			this.mpCurveThicknessLabel = new System.Windows.Forms.Label();
			this.mpCurveThicknessTextBox = new System.Windows.Forms.TextBox();
			this.mpPointDiameterTextBox = new System.Windows.Forms.TextBox();
			this.mpPointDiameterlabel = new System.Windows.Forms.Label();
			this.mpElapsedTimeTextBox = new System.Windows.Forms.TextBox();
			this.mpElapsedTimeLabel = new System.Windows.Forms.Label();
			this.mpFilteredCheckBox = new System.Windows.Forms.CheckBox();
			this.mpInactiveTopUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpInactiveTopLabel = new System.Windows.Forms.Label();
			this.mpInactiveBottomUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpInactiveBottomLabel = new System.Windows.Forms.Label();
			this.mpActiveRightUpDown = new System.Windows.Forms.NumericUpDown();
			this.mpActiveRightLabel = new System.Windows.Forms.Label();
			this.mpActiveLeftUpDown = new System.Windows.Forms.NumericUpDown();
			this.mActiveLeftLabel = new System.Windows.Forms.Label();
			this.mpTaskPane = new TaskPane();
			this.mpStatusExpando = new Expando();
			this.mpDisplayExpando = new Expando();
			this.mpParametersExpndo = new Expando();
			this.mpActiveRegionGroupBox = new System.Windows.Forms.GroupBox();
			this.mpActiveRegionComboBox = new System.Windows.Forms.ComboBox();
			this.mpInactiveRegionGroupBox = new System.Windows.Forms.GroupBox();
			this.mpInactiveRegionComboBox = new System.Windows.Forms.ComboBox();
			this.mpSaveSequenceExpando = new Expando();
			this.mpSaveSequenceCheckBox = new System.Windows.Forms.CheckBox();
			this.mpFileEmulationCheckBox = new System.Windows.Forms.CheckBox();
			this.mpBrowseButton = new System.Windows.Forms.Button();
			this.mpImageProcessingPathTextBox = new System.Windows.Forms.TextBox();
			this.mpImageProcessingPathSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			Label label8 = new System.Windows.Forms.Label();
			this.mpResultsTabControl.SuspendLayout();
			this.mImage1TabPage.SuspendLayout();
			this.mpImage2TabPage.SuspendLayout();
			this.mpData1TabPage.SuspendLayout();
			this.mpSet1GroupBox.SuspendLayout();
			this.mpCurve1GroupBox.SuspendLayout();
			this.mpData2TabPage.SuspendLayout();
			this.mpSet2GroupBox.SuspendLayout();
			this.mpCurve2GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDetectionThresholdUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpInactiveTopUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpInactiveBottomUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpActiveRightUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpActiveLeftUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
			this.mpTaskPane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).BeginInit();
			this.mpStatusExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDisplayExpando)).BeginInit();
			this.mpDisplayExpando.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpParametersExpndo)).BeginInit();
			this.mpParametersExpndo.SuspendLayout();
			this.mpActiveRegionGroupBox.SuspendLayout();
			this.mpInactiveRegionGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpSaveSequenceExpando)).BeginInit();
			this.mpSaveSequenceExpando.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpDataTagLabel
			// 
			this.mpDataTagLabel.Location = new System.Drawing.Point(16, 68);
			this.mpDataTagLabel.Name = "mpDataTagLabel";
			this.mpDataTagLabel.Size = new System.Drawing.Size(72, 16);
			this.mpDataTagLabel.TabIndex = 1;
			this.mpDataTagLabel.Text = "Data Tag";
			// 
			// mpDataTagTextBox
			// 
			this.mpDataTagTextBox.Location = new System.Drawing.Point(96, 64);
			this.mpDataTagTextBox.Name = "mpDataTagTextBox";
			this.mpDataTagTextBox.ReadOnly = true;
			this.mpDataTagTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpDataTagTextBox.TabIndex = 6;
			// 
			// mpStatusTextBox
			// 
			this.mpStatusTextBox.Location = new System.Drawing.Point(96, 33);
			this.mpStatusTextBox.Name = "mpStatusTextBox";
			this.mpStatusTextBox.ReadOnly = true;
			this.mpStatusTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpStatusTextBox.TabIndex = 13;
			// 
			// mpStatusLabel
			// 
			this.mpStatusLabel.Location = new System.Drawing.Point(16, 36);
			this.mpStatusLabel.Name = "mpStatusLabel";
			this.mpStatusLabel.Size = new System.Drawing.Size(72, 16);
			this.mpStatusLabel.TabIndex = 12;
			this.mpStatusLabel.Text = "Status";
			// 
			// mpResultsTabControl
			// 
			this.mpResultsTabControl.Controls.Add(this.mImage1TabPage);
			this.mpResultsTabControl.Controls.Add(this.mpImage2TabPage);
			this.mpResultsTabControl.Controls.Add(this.mpData1TabPage);
			this.mpResultsTabControl.Controls.Add(this.mpData2TabPage);
			this.mpResultsTabControl.Location = new System.Drawing.Point(248, 8);
			this.mpResultsTabControl.Name = "mpResultsTabControl";
			this.mpResultsTabControl.SelectedIndex = 0;
			this.mpResultsTabControl.Size = new System.Drawing.Size(680, 536);
			this.mpResultsTabControl.TabIndex = 14;
			// 
			// mImage1TabPage
			// 
			this.mImage1TabPage.Controls.Add(this.mpCamera1ImageDisplay);
			this.mImage1TabPage.Location = new System.Drawing.Point(4, 22);
			this.mImage1TabPage.Name = "mImage1TabPage";
			this.mImage1TabPage.Size = new System.Drawing.Size(672, 510);
			this.mImage1TabPage.TabIndex = 0;
			this.mImage1TabPage.Text = "Image1";
			// 
			// mpCamera1ImageDisplay
			// 
			this.mpCamera1ImageDisplay.BackColor = System.Drawing.SystemColors.Control;
			this.mpCamera1ImageDisplay.Location = new System.Drawing.Point(0, 0);
			this.mpCamera1ImageDisplay.Name = "mpCamera1ImageDisplay";
			this.mpCamera1ImageDisplay.Size = new System.Drawing.Size(666, 506);
			this.mpCamera1ImageDisplay.TabIndex = 1;
			this.mpCamera1ImageDisplay.DisplayPaint += new ImageDisplay.DisplayPaintDelegate(this.mpCamera1ImageDisplay_DisplayPaint);
			// 
			// mpImage2TabPage
			// 
			this.mpImage2TabPage.Controls.Add(this.mpCamera2ImageDisplay);
			this.mpImage2TabPage.Location = new System.Drawing.Point(4, 22);
			this.mpImage2TabPage.Name = "mpImage2TabPage";
			this.mpImage2TabPage.Size = new System.Drawing.Size(672, 510);
			this.mpImage2TabPage.TabIndex = 1;
			this.mpImage2TabPage.Text = "Image2";
			this.mpImage2TabPage.Visible = false;
			// 
			// mpCamera2ImageDisplay
			// 
			this.mpCamera2ImageDisplay.BackColor = System.Drawing.SystemColors.Control;
			this.mpCamera2ImageDisplay.Location = new System.Drawing.Point(0, 0);
			this.mpCamera2ImageDisplay.Name = "mpCamera2ImageDisplay";
			this.mpCamera2ImageDisplay.Size = new System.Drawing.Size(666, 506);
			this.mpCamera2ImageDisplay.TabIndex = 2;
			this.mpCamera2ImageDisplay.DisplayPaint += new ImageDisplay.DisplayPaintDelegate(this.mpCamera2ImageDisplay_DisplayPaint);
			// 
			// mpData1TabPage
			// 
			this.mpData1TabPage.Controls.Add(this.mpSet1GroupBox);
			this.mpData1TabPage.Controls.Add(this.mpCurve1GroupBox);
			this.mpData1TabPage.Location = new System.Drawing.Point(4, 22);
			this.mpData1TabPage.Name = "mpData1TabPage";
			this.mpData1TabPage.Size = new System.Drawing.Size(672, 510);
			this.mpData1TabPage.TabIndex = 2;
			this.mpData1TabPage.Text = "Data1";
			// 
			// mpSet1GroupBox
			// 
			this.mpSet1GroupBox.Controls.Add(this.mpPointsSet1TextBox);
			this.mpSet1GroupBox.Controls.Add(this.mpPointsSet1Label);
			this.mpSet1GroupBox.Controls.Add(this.mpSet1ListView);
			this.mpSet1GroupBox.Location = new System.Drawing.Point(344, 8);
			this.mpSet1GroupBox.Name = "mpSet1GroupBox";
			this.mpSet1GroupBox.Size = new System.Drawing.Size(280, 496);
			this.mpSet1GroupBox.TabIndex = 18;
			this.mpSet1GroupBox.TabStop = false;
			this.mpSet1GroupBox.Text = "Reference Points";
			// 
			// mpPointsSet1TextBox
			// 
			this.mpPointsSet1TextBox.Location = new System.Drawing.Point(192, 16);
			this.mpPointsSet1TextBox.Name = "mpPointsSet1TextBox";
			this.mpPointsSet1TextBox.ReadOnly = true;
			this.mpPointsSet1TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsSet1TextBox.TabIndex = 19;
			// 
			// mpPointsSet1Label
			// 
			this.mpPointsSet1Label.Location = new System.Drawing.Point(112, 20);
			this.mpPointsSet1Label.Name = "mpPointsSet1Label";
			this.mpPointsSet1Label.Size = new System.Drawing.Size(72, 16);
			this.mpPointsSet1Label.TabIndex = 18;
			this.mpPointsSet1Label.Text = "Points in Set";
			// 
			// mpSet1ListView
			// 
			this.mpSet1ListView.AutoArrange = false;
			this.mpSet1ListView.Columns.AddRange(new ColumnHeader[] {
																																this.mpSet1IndexHeader,
																																this.mpSet1PositionXHeader,
																																this.mpSet1PositionYHeader});
			this.mpSet1ListView.FullRowSelect = true;
			this.mpSet1ListView.GridLines = true;
			this.mpSet1ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpSet1ListView.HideSelection = false;
			this.mpSet1ListView.Location = new System.Drawing.Point(8, 48);
			this.mpSet1ListView.MultiSelect = false;
			this.mpSet1ListView.Name = "mpSet1ListView";
			this.mpSet1ListView.Size = new System.Drawing.Size(264, 440);
			this.mpSet1ListView.TabIndex = 16;
			this.mpSet1ListView.UseCompatibleStateImageBehavior = false;
			this.mpSet1ListView.View = System.Windows.Forms.View.Details;
			this.mpSet1ListView.Click += new System.EventHandler(this.mpSet1ListView_Click);
			// 
			// mpSet1IndexHeader
			// 
			this.mpSet1IndexHeader.Text = "Index";
			this.mpSet1IndexHeader.Width = 50;
			// 
			// mpSet1PositionXHeader
			// 
			this.mpSet1PositionXHeader.Text = "X Coordinate";
			this.mpSet1PositionXHeader.Width = 90;
			// 
			// mpSet1PositionYHeader
			// 
			this.mpSet1PositionYHeader.Text = "Y Coordinate";
			this.mpSet1PositionYHeader.Width = 90;
			// 
			// mpCurve1GroupBox
			// 
			this.mpCurve1GroupBox.Controls.Add(this.mpPointsCurve1TextBox);
			this.mpCurve1GroupBox.Controls.Add(this.mpPointsCurve1Label);
			this.mpCurve1GroupBox.Controls.Add(this.mpCurve1ListView);
			this.mpCurve1GroupBox.Location = new System.Drawing.Point(40, 8);
			this.mpCurve1GroupBox.Name = "mpCurve1GroupBox";
			this.mpCurve1GroupBox.Size = new System.Drawing.Size(280, 496);
			this.mpCurve1GroupBox.TabIndex = 17;
			this.mpCurve1GroupBox.TabStop = false;
			this.mpCurve1GroupBox.Text = "Curve";
			// 
			// mpPointsCurve1TextBox
			// 
			this.mpPointsCurve1TextBox.Location = new System.Drawing.Point(192, 16);
			this.mpPointsCurve1TextBox.Name = "mpPointsCurve1TextBox";
			this.mpPointsCurve1TextBox.ReadOnly = true;
			this.mpPointsCurve1TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsCurve1TextBox.TabIndex = 15;
			// 
			// mpPointsCurve1Label
			// 
			this.mpPointsCurve1Label.Location = new System.Drawing.Point(96, 20);
			this.mpPointsCurve1Label.Name = "mpPointsCurve1Label";
			this.mpPointsCurve1Label.Size = new System.Drawing.Size(88, 16);
			this.mpPointsCurve1Label.TabIndex = 14;
			this.mpPointsCurve1Label.Text = "Points on Curve";
			// 
			// mpCurve1ListView
			// 
			this.mpCurve1ListView.AutoArrange = false;
			this.mpCurve1ListView.Columns.AddRange(new ColumnHeader[] {
																																	this.mpCurve1IndexHeader,
																																	this.mpCurve1PositionXHeader,
																																	this.mpCurve1PositionYHeader});
			this.mpCurve1ListView.FullRowSelect = true;
			this.mpCurve1ListView.GridLines = true;
			this.mpCurve1ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve1ListView.HideSelection = false;
			this.mpCurve1ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve1ListView.MultiSelect = false;
			this.mpCurve1ListView.Name = "mpCurve1ListView";
			this.mpCurve1ListView.Size = new System.Drawing.Size(264, 440);
			this.mpCurve1ListView.TabIndex = 16;
			this.mpCurve1ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve1ListView.View = System.Windows.Forms.View.Details;
			this.mpCurve1ListView.Click += new System.EventHandler(this.mpCurve1ListView_Click);
			// 
			// mpCurve1IndexHeader
			// 
			this.mpCurve1IndexHeader.Text = "Index";
			this.mpCurve1IndexHeader.Width = 50;
			// 
			// mpCurve1PositionXHeader
			// 
			this.mpCurve1PositionXHeader.Text = "X Coordinate";
			this.mpCurve1PositionXHeader.Width = 90;
			// 
			// mpCurve1PositionYHeader
			// 
			this.mpCurve1PositionYHeader.Text = "Y Coordinate";
			this.mpCurve1PositionYHeader.Width = 90;
			// 
			// mpData2TabPage
			// 
			this.mpData2TabPage.Controls.Add(this.mpSet2GroupBox);
			this.mpData2TabPage.Controls.Add(this.mpCurve2GroupBox);
			this.mpData2TabPage.Location = new System.Drawing.Point(4, 22);
			this.mpData2TabPage.Name = "mpData2TabPage";
			this.mpData2TabPage.Size = new System.Drawing.Size(672, 510);
			this.mpData2TabPage.TabIndex = 4;
			this.mpData2TabPage.Text = "Data2";
			// 
			// mpSet2GroupBox
			// 
			this.mpSet2GroupBox.Controls.Add(this.mpPointsSet2TextBox);
			this.mpSet2GroupBox.Controls.Add(this.mpPointsSet2Label);
			this.mpSet2GroupBox.Controls.Add(this.mpSet2ListView);
			this.mpSet2GroupBox.Location = new System.Drawing.Point(344, 8);
			this.mpSet2GroupBox.Name = "mpSet2GroupBox";
			this.mpSet2GroupBox.Size = new System.Drawing.Size(280, 496);
			this.mpSet2GroupBox.TabIndex = 20;
			this.mpSet2GroupBox.TabStop = false;
			this.mpSet2GroupBox.Text = "Reference Points";
			// 
			// mpPointsSet2TextBox
			// 
			this.mpPointsSet2TextBox.Location = new System.Drawing.Point(192, 16);
			this.mpPointsSet2TextBox.Name = "mpPointsSet2TextBox";
			this.mpPointsSet2TextBox.ReadOnly = true;
			this.mpPointsSet2TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsSet2TextBox.TabIndex = 21;
			// 
			// mpPointsSet2Label
			// 
			this.mpPointsSet2Label.Location = new System.Drawing.Point(112, 20);
			this.mpPointsSet2Label.Name = "mpPointsSet2Label";
			this.mpPointsSet2Label.Size = new System.Drawing.Size(72, 16);
			this.mpPointsSet2Label.TabIndex = 20;
			this.mpPointsSet2Label.Text = "Points in Set";
			// 
			// mpSet2ListView
			// 
			this.mpSet2ListView.AutoArrange = false;
			this.mpSet2ListView.Columns.AddRange(new ColumnHeader[] {
																																this.mpSet2IndexHeader,
																																this.mpSet2PositionXHeader,
																																this.mpSet2PositionYHeader});
			this.mpSet2ListView.FullRowSelect = true;
			this.mpSet2ListView.GridLines = true;
			this.mpSet2ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpSet2ListView.HideSelection = false;
			this.mpSet2ListView.Location = new System.Drawing.Point(8, 48);
			this.mpSet2ListView.MultiSelect = false;
			this.mpSet2ListView.Name = "mpSet2ListView";
			this.mpSet2ListView.Size = new System.Drawing.Size(264, 440);
			this.mpSet2ListView.TabIndex = 16;
			this.mpSet2ListView.UseCompatibleStateImageBehavior = false;
			this.mpSet2ListView.View = System.Windows.Forms.View.Details;
			this.mpSet2ListView.Click += new System.EventHandler(this.mpSet2ListView_Click);
			// 
			// mpSet2IndexHeader
			// 
			this.mpSet2IndexHeader.Text = "Index";
			this.mpSet2IndexHeader.Width = 50;
			// 
			// mpSet2PositionXHeader
			// 
			this.mpSet2PositionXHeader.Text = "X Coordinate";
			this.mpSet2PositionXHeader.Width = 90;
			// 
			// mpSet2PositionYHeader
			// 
			this.mpSet2PositionYHeader.Text = "Y Coordinate";
			this.mpSet2PositionYHeader.Width = 90;
			// 
			// mpCurve2GroupBox
			// 
			this.mpCurve2GroupBox.Controls.Add(this.mpPointsCurve2TextBox);
			this.mpCurve2GroupBox.Controls.Add(this.mpPointsCurve2Label);
			this.mpCurve2GroupBox.Controls.Add(this.mpCurve2ListView);
			this.mpCurve2GroupBox.Location = new System.Drawing.Point(40, 8);
			this.mpCurve2GroupBox.Name = "mpCurve2GroupBox";
			this.mpCurve2GroupBox.Size = new System.Drawing.Size(280, 496);
			this.mpCurve2GroupBox.TabIndex = 19;
			this.mpCurve2GroupBox.TabStop = false;
			this.mpCurve2GroupBox.Text = "Curve";
			// 
			// mpPointsCurve2TextBox
			// 
			this.mpPointsCurve2TextBox.Location = new System.Drawing.Point(192, 16);
			this.mpPointsCurve2TextBox.Name = "mpPointsCurve2TextBox";
			this.mpPointsCurve2TextBox.ReadOnly = true;
			this.mpPointsCurve2TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpPointsCurve2TextBox.TabIndex = 19;
			// 
			// mpPointsCurve2Label
			// 
			this.mpPointsCurve2Label.Location = new System.Drawing.Point(96, 20);
			this.mpPointsCurve2Label.Name = "mpPointsCurve2Label";
			this.mpPointsCurve2Label.Size = new System.Drawing.Size(88, 16);
			this.mpPointsCurve2Label.TabIndex = 18;
			this.mpPointsCurve2Label.Text = "Points on Curve";
			// 
			// mpCurve2ListView
			// 
			this.mpCurve2ListView.AutoArrange = false;
			this.mpCurve2ListView.Columns.AddRange(new ColumnHeader[] {
																																	this.mpCurve2IndexHeader,
																																	this.mpCurve2PositionXHeader,
																																	this.mpCurve2PositionYHeader});
			this.mpCurve2ListView.FullRowSelect = true;
			this.mpCurve2ListView.GridLines = true;
			this.mpCurve2ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve2ListView.HideSelection = false;
			this.mpCurve2ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve2ListView.MultiSelect = false;
			this.mpCurve2ListView.Name = "mpCurve2ListView";
			this.mpCurve2ListView.Size = new System.Drawing.Size(264, 440);
			this.mpCurve2ListView.TabIndex = 16;
			this.mpCurve2ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve2ListView.View = System.Windows.Forms.View.Details;
			this.mpCurve2ListView.Click += new System.EventHandler(this.mpCurve2ListView_Click);
			// 
			// mpCurve2IndexHeader
			// 
			this.mpCurve2IndexHeader.Text = "Index";
			this.mpCurve2IndexHeader.Width = 50;
			// 
			// mpCurve2PositionXHeader
			// 
			this.mpCurve2PositionXHeader.Text = "X Coordinate";
			this.mpCurve2PositionXHeader.Width = 90;
			// 
			// mpCurve2PositionYHeader
			// 
			this.mpCurve2PositionYHeader.Text = "Y Coordinate";
			this.mpCurve2PositionYHeader.Width = 90;
			// 
			// mpDetectionThresholdUpDown
			// 
			this.mpDetectionThresholdUpDown.Location = new System.Drawing.Point(128, 32);
			this.mpDetectionThresholdUpDown.Maximum = new System.Decimal(new int[] {
																																						255,
																																						0,
																																						0,
																																						0});
			this.mpDetectionThresholdUpDown.Minimum = new System.Decimal(new int[] {
																																							1,
																																							0,
																																							0,
																																							0});
			this.mpDetectionThresholdUpDown.Name = "mpDetectionThresholdUpDown";
			this.mpDetectionThresholdUpDown.Size = new System.Drawing.Size(48, 21);
			this.mpDetectionThresholdUpDown.TabIndex = 35;
			this.mpDetectionThresholdUpDown.Value = new System.Decimal(new int[] {
																																						 1,
																																						 0,
																																						 0,
																																						 0});
			this.mpDetectionThresholdUpDown.ValueChanged += new System.EventHandler(this.mpDetectionThresholdUpDown_ValueChanged);
			// 
			// mpDetectionThresholdLabel
			// 
			this.mpDetectionThresholdLabel.Location = new System.Drawing.Point(16, 32);
			this.mpDetectionThresholdLabel.Name = "mpDetectionThresholdLabel";
			this.mpDetectionThresholdLabel.Size = new System.Drawing.Size(112, 16);
			this.mpDetectionThresholdLabel.TabIndex = 34;
			this.mpDetectionThresholdLabel.Text = "Detection Threshold";
			// 
			// mpCurveThicknessLabel
			// 
			this.mpCurveThicknessLabel.Location = new System.Drawing.Point(16, 64);
			this.mpCurveThicknessLabel.Name = "mpCurveThicknessLabel";
			this.mpCurveThicknessLabel.Size = new System.Drawing.Size(88, 16);
			this.mpCurveThicknessLabel.TabIndex = 38;
			this.mpCurveThicknessLabel.Text = "Curve Thickness";
			// 
			// mpCurveThicknessTextBox
			// 
			this.mpCurveThicknessTextBox.Location = new System.Drawing.Point(112, 64);
			this.mpCurveThicknessTextBox.Name = "mpCurveThicknessTextBox";
			this.mpCurveThicknessTextBox.Size = new System.Drawing.Size(64, 21);
			this.mpCurveThicknessTextBox.TabIndex = 39;
			this.mpCurveThicknessTextBox.Text = "0";
			this.mpCurveThicknessTextBox.TextChanged += new System.EventHandler(this.mpCurveThicknessTextBox_TextChanged);
			// 
			// mpPointDiameterTextBox
			// 
			this.mpPointDiameterTextBox.Location = new System.Drawing.Point(112, 96);
			this.mpPointDiameterTextBox.Name = "mpPointDiameterTextBox";
			this.mpPointDiameterTextBox.Size = new System.Drawing.Size(64, 21);
			this.mpPointDiameterTextBox.TabIndex = 41;
			this.mpPointDiameterTextBox.Text = "0";
			this.mpPointDiameterTextBox.TextChanged += new System.EventHandler(this.mpPointDiameterTextBox_TextChanged);
			// 
			// mpPointDiameterlabel
			// 
			this.mpPointDiameterlabel.Location = new System.Drawing.Point(16, 96);
			this.mpPointDiameterlabel.Name = "mpPointDiameterlabel";
			this.mpPointDiameterlabel.Size = new System.Drawing.Size(88, 16);
			this.mpPointDiameterlabel.TabIndex = 40;
			this.mpPointDiameterlabel.Text = "Point Diameter";
			// 
			// mpElapsedTimeTextBox
			// 
			this.mpElapsedTimeTextBox.Location = new System.Drawing.Point(96, 96);
			this.mpElapsedTimeTextBox.Name = "mpElapsedTimeTextBox";
			this.mpElapsedTimeTextBox.ReadOnly = true;
			this.mpElapsedTimeTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpElapsedTimeTextBox.TabIndex = 62;
			// 
			// mpElapsedTimeLabel
			// 
			this.mpElapsedTimeLabel.Location = new System.Drawing.Point(16, 100);
			this.mpElapsedTimeLabel.Name = "mpElapsedTimeLabel";
			this.mpElapsedTimeLabel.Size = new System.Drawing.Size(72, 16);
			this.mpElapsedTimeLabel.TabIndex = 61;
			this.mpElapsedTimeLabel.Text = "Time (msec)";
			// 
			// mpFilteredCheckBox
			// 
			this.mpFilteredCheckBox.Location = new System.Drawing.Point(8, 32);
			this.mpFilteredCheckBox.Name = "mpFilteredCheckBox";
			this.mpFilteredCheckBox.Size = new System.Drawing.Size(160, 16);
			this.mpFilteredCheckBox.TabIndex = 67;
			this.mpFilteredCheckBox.Text = "Show Filtered Images";
			this.mpFilteredCheckBox.CheckedChanged += new System.EventHandler(this.mpFilteredCheckBox_CheckedChanged);
			// 
			// mpInactiveTopUpDown
			// 
			this.mpInactiveTopUpDown.Location = new System.Drawing.Point(88, 56);
			this.mpInactiveTopUpDown.Maximum = new System.Decimal(new int[] {
																																		10000,
																																		0,
																																		0,
																																		0});
			this.mpInactiveTopUpDown.Name = "mpInactiveTopUpDown";
			this.mpInactiveTopUpDown.Size = new System.Drawing.Size(64, 21);
			this.mpInactiveTopUpDown.TabIndex = 69;
			this.mpInactiveTopUpDown.Value = new System.Decimal(new int[] {
																																		1,
																																		0,
																																		0,
																																		0});
			this.mpInactiveTopUpDown.ValueChanged += new System.EventHandler(this.mpInactiveTopUpDown_ValueChanged);
			// 
			// mpInactiveTopLabel
			// 
			this.mpInactiveTopLabel.Location = new System.Drawing.Point(8, 59);
			this.mpInactiveTopLabel.Name = "mpInactiveTopLabel";
			this.mpInactiveTopLabel.Size = new System.Drawing.Size(40, 16);
			this.mpInactiveTopLabel.TabIndex = 68;
			this.mpInactiveTopLabel.Text = "Top";
			// 
			// mpInactiveBottomUpDown
			// 
			this.mpInactiveBottomUpDown.Location = new System.Drawing.Point(88, 88);
			this.mpInactiveBottomUpDown.Maximum = new System.Decimal(new int[] {
																																				10000,
																																				0,
																																				0,
																																				0});
			this.mpInactiveBottomUpDown.Name = "mpInactiveBottomUpDown";
			this.mpInactiveBottomUpDown.Size = new System.Drawing.Size(64, 21);
			this.mpInactiveBottomUpDown.TabIndex = 71;
			this.mpInactiveBottomUpDown.Value = new System.Decimal(new int[] {
																																				 1,
																																				 0,
																																				 0,
																																				 0});
			this.mpInactiveBottomUpDown.ValueChanged += new System.EventHandler(this.mpInactiveBottomUpDown_ValueChanged);
			// 
			// mpInactiveBottomLabel
			// 
			this.mpInactiveBottomLabel.Location = new System.Drawing.Point(8, 91);
			this.mpInactiveBottomLabel.Name = "mpInactiveBottomLabel";
			this.mpInactiveBottomLabel.Size = new System.Drawing.Size(56, 16);
			this.mpInactiveBottomLabel.TabIndex = 70;
			this.mpInactiveBottomLabel.Text = "Bottom";
			// 
			// mpActiveRightUpDown
			// 
			this.mpActiveRightUpDown.Location = new System.Drawing.Point(88, 88);
			this.mpActiveRightUpDown.Maximum = new System.Decimal(new int[] {
																																			10000,
																																			0,
																																			0,
																																			0});
			this.mpActiveRightUpDown.Name = "mpActiveRightUpDown";
			this.mpActiveRightUpDown.Size = new System.Drawing.Size(64, 21);
			this.mpActiveRightUpDown.TabIndex = 81;
			this.mpActiveRightUpDown.Value = new System.Decimal(new int[] {
																																			1,
																																			0,
																																			0,
																																			0});
			this.mpActiveRightUpDown.ValueChanged += new System.EventHandler(this.mpActiveRightUpDown_ValueChanged);
			// 
			// mpActiveRightLabel
			// 
			this.mpActiveRightLabel.Location = new System.Drawing.Point(8, 92);
			this.mpActiveRightLabel.Name = "mpActiveRightLabel";
			this.mpActiveRightLabel.Size = new System.Drawing.Size(64, 16);
			this.mpActiveRightLabel.TabIndex = 80;
			this.mpActiveRightLabel.Text = "Right";
			// 
			// mpActiveLeftUpDown
			// 
			this.mpActiveLeftUpDown.Location = new System.Drawing.Point(88, 56);
			this.mpActiveLeftUpDown.Maximum = new System.Decimal(new int[] {
																																			 10000,
																																			 0,
																																			 0,
																																			 0});
			this.mpActiveLeftUpDown.Name = "mpActiveLeftUpDown";
			this.mpActiveLeftUpDown.Size = new System.Drawing.Size(64, 21);
			this.mpActiveLeftUpDown.TabIndex = 79;
			this.mpActiveLeftUpDown.Value = new System.Decimal(new int[] {
																																		 1,
																																		 0,
																																		 0,
																																		 0});
			this.mpActiveLeftUpDown.ValueChanged += new System.EventHandler(this.mpActiveLeftUpDown_ValueChanged);
			// 
			// mActiveLeftLabel
			// 
			this.mActiveLeftLabel.Location = new System.Drawing.Point(8, 59);
			this.mActiveLeftLabel.Name = "mActiveLeftLabel";
			this.mActiveLeftLabel.Size = new System.Drawing.Size(64, 16);
			this.mActiveLeftLabel.TabIndex = 78;
			this.mActiveLeftLabel.Text = "Left";
			// 
			// mpTaskPane
			// 
			this.mpTaskPane.AutoScroll = true;
			this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
																																			 this.mpStatusExpando,
																																			 this.mpDisplayExpando,
																																			 this.mpParametersExpndo,
																																			 this.mpSaveSequenceExpando});
			this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
			this.mpTaskPane.Name = "mpTaskPane";
			this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
			this.mpTaskPane.TabIndex = 83;
			this.mpTaskPane.Text = "mpTaskPane";
			// 
			// mpStatusExpando
			// 
			this.mpStatusExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpStatusExpando.Animate = true;
			this.mpStatusExpando.Available = true;
			this.mpStatusExpando.ExpandedHeight = 128;
			this.mpStatusExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpStatusExpando.Items.AddRange(new Control[] {
																													this.mpDataTagLabel,
																													this.mpDataTagTextBox,
																													this.mpStatusTextBox,
																													this.mpStatusLabel,
																													this.mpElapsedTimeTextBox,
																													this.mpElapsedTimeLabel});
			this.mpStatusExpando.Location = new System.Drawing.Point(12, 12);
			this.mpStatusExpando.Name = "mpStatusExpando";
			this.mpStatusExpando.Size = new System.Drawing.Size(191, 128);
			this.mpStatusExpando.TabIndex = 0;
			this.mpStatusExpando.Text = "Status";
			// 
			// mpDisplayExpando
			// 
			this.mpDisplayExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpDisplayExpando.Animate = true;
			this.mpDisplayExpando.Available = true;
			this.mpDisplayExpando.ExpandedHeight = 56;
			this.mpDisplayExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpDisplayExpando.Items.AddRange(new Control[] {
																													 this.mpFilteredCheckBox});
			this.mpDisplayExpando.Location = new System.Drawing.Point(12, 152);
			this.mpDisplayExpando.Name = "mpDisplayExpando";
			this.mpDisplayExpando.Size = new System.Drawing.Size(191, 56);
			this.mpDisplayExpando.TabIndex = 2;
			this.mpDisplayExpando.Text = "Display";
			// 
			// mpParametersExpndo
			// 
			this.mpParametersExpndo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpParametersExpndo.Animate = true;
			this.mpParametersExpndo.Available = true;
			this.mpParametersExpndo.ExpandedHeight = 392;
			this.mpParametersExpndo.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpParametersExpndo.Items.AddRange(new Control[] {
																														 this.mpDetectionThresholdUpDown,
																														 this.mpDetectionThresholdLabel,
																														 this.mpCurveThicknessLabel,
																														 this.mpCurveThicknessTextBox,
																														 this.mpPointDiameterTextBox,
																														 this.mpPointDiameterlabel,
																														 this.mpActiveRegionGroupBox,
																														 this.mpInactiveRegionGroupBox});
			this.mpParametersExpndo.Location = new System.Drawing.Point(12, 220);
			this.mpParametersExpndo.Name = "mpParametersExpndo";
			this.mpParametersExpndo.Size = new System.Drawing.Size(191, 392);
			this.mpParametersExpndo.TabIndex = 1;
			this.mpParametersExpndo.Text = "Parameters";
			// 
			// mpActiveRegionGroupBox
			// 
			this.mpActiveRegionGroupBox.Controls.Add(this.mpActiveRegionComboBox);
			this.mpActiveRegionGroupBox.Controls.Add(this.mActiveLeftLabel);
			this.mpActiveRegionGroupBox.Controls.Add(this.mpActiveRightUpDown);
			this.mpActiveRegionGroupBox.Controls.Add(this.mpActiveRightLabel);
			this.mpActiveRegionGroupBox.Controls.Add(this.mpActiveLeftUpDown);
			this.mpActiveRegionGroupBox.Location = new System.Drawing.Point(16, 128);
			this.mpActiveRegionGroupBox.Name = "mpActiveRegionGroupBox";
			this.mpActiveRegionGroupBox.Size = new System.Drawing.Size(160, 120);
			this.mpActiveRegionGroupBox.TabIndex = 72;
			this.mpActiveRegionGroupBox.TabStop = false;
			this.mpActiveRegionGroupBox.Text = "Active Region";
			// 
			// mpActiveRegionComboBox
			// 
			this.mpActiveRegionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpActiveRegionComboBox.Items.AddRange(new object[] {
																																"Manual",
																																"Inactive",
																																"Calibrated"});
			this.mpActiveRegionComboBox.Location = new System.Drawing.Point(8, 24);
			this.mpActiveRegionComboBox.Name = "mpActiveRegionComboBox";
			this.mpActiveRegionComboBox.Size = new System.Drawing.Size(144, 21);
			this.mpActiveRegionComboBox.TabIndex = 82;
			this.mpActiveRegionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpActiveRegionComboBox_SelectedIndexChanged);
			// 
			// mpInactiveRegionGroupBox
			// 
			this.mpInactiveRegionGroupBox.Controls.Add(this.mpInactiveRegionComboBox);
			this.mpInactiveRegionGroupBox.Controls.Add(this.mpInactiveTopUpDown);
			this.mpInactiveRegionGroupBox.Controls.Add(this.mpInactiveTopLabel);
			this.mpInactiveRegionGroupBox.Controls.Add(this.mpInactiveBottomUpDown);
			this.mpInactiveRegionGroupBox.Controls.Add(this.mpInactiveBottomLabel);
			this.mpInactiveRegionGroupBox.Location = new System.Drawing.Point(16, 256);
			this.mpInactiveRegionGroupBox.Name = "mpInactiveRegionGroupBox";
			this.mpInactiveRegionGroupBox.Size = new System.Drawing.Size(160, 120);
			this.mpInactiveRegionGroupBox.TabIndex = 73;
			this.mpInactiveRegionGroupBox.TabStop = false;
			this.mpInactiveRegionGroupBox.Text = "Inactive Region";
			// 
			// mpInactiveRegionComboBox
			// 
			this.mpInactiveRegionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpInactiveRegionComboBox.Items.AddRange(new object[] {
																																	"Manual",
																																	"Automatic",
																																	"Calibrated"});
			this.mpInactiveRegionComboBox.Location = new System.Drawing.Point(8, 24);
			this.mpInactiveRegionComboBox.Name = "mpInactiveRegionComboBox";
			this.mpInactiveRegionComboBox.Size = new System.Drawing.Size(144, 21);
			this.mpInactiveRegionComboBox.TabIndex = 0;
			this.mpInactiveRegionComboBox.SelectedIndexChanged += new System.EventHandler(this.mpInactiveRegionComboBox_SelectedIndexChanged);
			// 
			// mpSaveSequenceExpando
			// 
			this.mpSaveSequenceExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpSaveSequenceExpando.Available = true;
			this.mpSaveSequenceExpando.ExpandedHeight = 155;
			this.mpSaveSequenceExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpSaveSequenceExpando.Items.AddRange(new Control[] {
																																this.mpSaveSequenceCheckBox,
																																this.mpFileEmulationCheckBox,
																																label8,
																																this.mpBrowseButton,
																																this.mpImageProcessingPathTextBox});
			this.mpSaveSequenceExpando.Location = new System.Drawing.Point(12, 624);
			this.mpSaveSequenceExpando.Name = "mpSaveSequenceExpando";
			this.mpSaveSequenceExpando.Size = new System.Drawing.Size(191, 155);
			this.mpSaveSequenceExpando.TabIndex = 14;
			this.mpSaveSequenceExpando.Text = "SaveSequence";
			// 
			// mpSaveSequenceCheckBox
			// 
			this.mpSaveSequenceCheckBox.AutoSize = true;
			this.mpSaveSequenceCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mpSaveSequenceCheckBox.Location = new System.Drawing.Point(16, 32);
			this.mpSaveSequenceCheckBox.Name = "mpSaveSequenceCheckBox";
			this.mpSaveSequenceCheckBox.Size = new System.Drawing.Size(100, 17);
			this.mpSaveSequenceCheckBox.TabIndex = 0;
			this.mpSaveSequenceCheckBox.Text = "Save Sequence";
			this.mpSaveSequenceCheckBox.CheckedChanged += new System.EventHandler(this.mpSaveSequenceCheckBox_CheckedChanged);
			// 
			// mpFileEmulationCheckBox
			// 
			this.mpFileEmulationCheckBox.AutoSize = true;
			this.mpFileEmulationCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.mpFileEmulationCheckBox.Location = new System.Drawing.Point(25, 55);
			this.mpFileEmulationCheckBox.Name = "mpFileEmulationCheckBox";
			this.mpFileEmulationCheckBox.Size = new System.Drawing.Size(91, 17);
			this.mpFileEmulationCheckBox.TabIndex = 1;
			this.mpFileEmulationCheckBox.Text = "File Emulation";
			this.mpFileEmulationCheckBox.CheckedChanged += new System.EventHandler(this.mpFileEmulationCheckBox_CheckedChanged);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(16, 97);
			label8.Name = "mpImageProcessingFileNameLabel";
			label8.Size = new System.Drawing.Size(37, 13);
			label8.TabIndex = 39;
			label8.Text = "Folder";
			// 
			// mpBrowseButton
			// 
			this.mpBrowseButton.BackColor = System.Drawing.SystemColors.Control;
			this.mpBrowseButton.Location = new System.Drawing.Point(112, 91);
			this.mpBrowseButton.Name = "mpBrowseButton";
			this.mpBrowseButton.Size = new System.Drawing.Size(64, 24);
			this.mpBrowseButton.TabIndex = 41;
			this.mpBrowseButton.Text = "Browse";
			this.mpBrowseButton.UseVisualStyleBackColor = false;
			this.mpBrowseButton.Click += new System.EventHandler(this.mpBrowseButton_Click);
			// 
			// mpImageProcessingPathTextBox
			// 
			this.mpImageProcessingPathTextBox.Location = new System.Drawing.Point(16, 121);
			this.mpImageProcessingPathTextBox.Name = "mpImageProcessingPathTextBox";
			this.mpImageProcessingPathTextBox.ReadOnly = true;
			this.mpImageProcessingPathTextBox.Size = new System.Drawing.Size(160, 21);
			this.mpImageProcessingPathTextBox.TabIndex = 40;
			// 
			// mpImageProcessingPathSaveFileDialog
			// 
			this.mpImageProcessingPathSaveFileDialog.Filter = "Image Processing File (*.cip)|*.cip|All files (*.*)|*.*";
			// 
			// ImageProcessingHandyScanGuiControl
			// 
			this.Controls.Add(this.mpTaskPane);
			this.Controls.Add(this.mpResultsTabControl);
			this.Name = "ImageProcessingHandyScanGuiControl";
			this.Size = new System.Drawing.Size(936, 592);
			this.mpResultsTabControl.ResumeLayout(false);
			this.mImage1TabPage.ResumeLayout(false);
			this.mpImage2TabPage.ResumeLayout(false);
			this.mpData1TabPage.ResumeLayout(false);
			this.mpSet1GroupBox.ResumeLayout(false);
			this.mpSet1GroupBox.PerformLayout();
			this.mpCurve1GroupBox.ResumeLayout(false);
			this.mpCurve1GroupBox.PerformLayout();
			this.mpData2TabPage.ResumeLayout(false);
			this.mpSet2GroupBox.ResumeLayout(false);
			this.mpSet2GroupBox.PerformLayout();
			this.mpCurve2GroupBox.ResumeLayout(false);
			this.mpCurve2GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDetectionThresholdUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpInactiveTopUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpInactiveBottomUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpActiveRightUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpActiveLeftUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
			this.mpTaskPane.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).EndInit();
			this.mpStatusExpando.ResumeLayout(false);
			this.mpStatusExpando.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpDisplayExpando)).EndInit();
			this.mpDisplayExpando.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpParametersExpndo)).EndInit();
			this.mpParametersExpndo.ResumeLayout(false);
			this.mpParametersExpndo.PerformLayout();
			this.mpActiveRegionGroupBox.ResumeLayout(false);
			this.mpInactiveRegionGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpSaveSequenceExpando)).EndInit();
			this.mpSaveSequenceExpando.ResumeLayout(false);
			this.mpSaveSequenceExpando.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
