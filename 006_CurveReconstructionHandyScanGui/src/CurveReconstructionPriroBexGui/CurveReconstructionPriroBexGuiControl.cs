/*
 * A Windows Forms control that shows the status of a native curve reconstruction process and its
 * results. A task pane holds status, data tag and elapsed time fields, and tabs hold a 3D viewer
 * plus point lists for two 3D curves and two 2D curves. The host passes the process pointer
 * through AttachProcess and status strings through UpdateStatus, and both are forwarded to a
 * viewer object. Subscribers to ParametersChanged are called through one multicast delegate.
 * Disposal runs CleanUpDisplay, which detaches and disposes the 3D viewer and frees the native
 * curve arrays.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Viewer3d;

namespace CurveReconstructionHandyScanGui
{
	public partial class CurveReconstructionHandyScanGuiControl : UserControl
	{
		/// <summary>
		/// Backing multicast delegate for ParametersChanged. It is null while no handler is
		/// subscribed.
		/// </summary>
		private ProcessGui.ParametersChangedDelegate mpLocalParametersChanged;
		/// <summary>
		/// Borrowed process pointer: CleanUpDisplay only clears it and never frees it.
		/// </summary>
		private unsafe CurveReconstructionHandyScan* mpProcess;
		private XPExplorerBar.TaskPane mpTaskPane;
		private XPExplorerBar.Expando mpStatusExpando;
		private Label mpStatusLabel;
		private TextBox mpStatusTextBox;
		private Label mpDataTagLabel;
		private TextBox mpDataTagTextBox;
		private Label mpElapsedTimeLabel;
		private TextBox mpElapsedTimeTextBox;

		private TabControl mpResultsTabControl;
		private TabPage mpCurveDisplayTabPage;
		private TabPage mpCurve3dTabPage;
		private TabPage mpCurve2dTabPage;
		private Viewer3dControl mpViewer3dControl;
		private CurveReconstructionHandyScanGuiViewer mpCurveReconstructionPriroBexGuiViewer;
		private GroupBox mpCurve3d1GroupBox;
		private Label mpCurve3d1Label;
		private TextBox mpCurve3d1TextBox;
		private ListView mpCurve3d1ListView;
		private ColumnHeader mpCurve3d1IndexHeader;
		private ColumnHeader mpCurve3d1PositionXHeader;
		private ColumnHeader mpCurve3d1PositionYHeader;
		private ColumnHeader mpCurve3d1PositionZHeader;
		private GroupBox mpCurve3d2GroupBox;
		private Label mpCurve3d2Label;
		private TextBox mpCurve3d2TextBox;
		private ListView mpCurve3d2ListView;
		private ColumnHeader mpCurve3d2IndexHeader;
		private ColumnHeader mpCurve3d2PositionXHeader;
		private ColumnHeader mpCurve3d2PositionYHeader;
		private ColumnHeader mpCurve3d2PositionZHeader;
		private GroupBox mpCurve2d1GroupBox;
		private Label mpCurve2d1Label;
		private TextBox mpCurve2d1TextBox;
		private ListView mpCurve2d1ListView;
		private ColumnHeader mpCurve2d1IndexHeader;
		private ColumnHeader mpCurve2d1PositionXHeader;
		private ColumnHeader mpCurve2d1PositionYHeader;
		private GroupBox mpCurve2d2GroupBox;
		private Label mpCurve2d2Label;
		private TextBox mpCurve2d2TextBox;
		private ListView mpCurve2d2ListView;
		private ColumnHeader mpCurve2d2IndexHeader;
		private ColumnHeader mpCurve2d2PositionXHeader;
		private ColumnHeader mpCurve2d2PositionYHeader;
		/// <summary>
		/// Native curve arrays owned by this control; CleanUpDisplay destroys their contents, frees
		/// them and resets them to null.
		/// </summary>
		private unsafe Curve2dArray* mpCurve2dArray;
		private unsafe Curve3dArray* mpCurve3dArray;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// Delegate.Combine on a null field returns the added handler, and removing the last
		/// handler returns null again.
		/// </summary>
		public event ProcessGui.ParametersChangedDelegate ParametersChanged
		{
			add
			{
				this.mpLocalParametersChanged = (ProcessGui.ParametersChangedDelegate) System.Delegate.Combine(this.mpLocalParametersChanged, value);
			}
			remove
			{
				this.mpLocalParametersChanged = (ProcessGui.ParametersChangedDelegate) System.Delegate.Remove(this.mpLocalParametersChanged, value);
			}
		}

		protected  void raise_ParametersChanged()
		{
			// Reads the field once into a local, so a handler removed between the null check and
			// the call cannot cause a null invocation.
			ProcessGui.ParametersChangedDelegate tmp = this.mpLocalParametersChanged;
			if (tmp != null) {
				tmp();
			}
		}

		private unsafe void CleanUpDisplay()
		{
			if (this.mpViewer3dControl != null) {
				// Detaches the viewer before the 3D control is disposed, so the viewer does not
				// keep using a disposed control.
				this.mpCurveReconstructionPriroBexGuiViewer.AttachViewer3d(null);
				if (this.mpViewer3dControl != null) {
					this.mpViewer3dControl.Dispose();
				}
				this.mpViewer3dControl = null;
			}

			// Contents are destroyed before the block itself is deleted, and the field is nulled
			// so a second cleanup skips the array.
			Curve2dArray* tempCurve2dArray = this.mpCurve2dArray;
			if (tempCurve2dArray != null) {
				NativeModule.DestroyCurve2dArray(tempCurve2dArray);
				NativeModule.Delete(tempCurve2dArray);
				this.mpCurve2dArray = null;
			}
			Curve3dArray* tempCurve3dArray = this.mpCurve3dArray;
			if (tempCurve3dArray != null) {
				NativeModule.DestroyCurve3dArray(tempCurve3dArray);
				NativeModule.Delete(tempCurve3dArray);
				this.mpCurve3dArray = null;
			}

			// Clears the pointer without freeing it, because the process is owned by whoever
			// attached it.
			this.mpProcess = null;

			if (this.components != null) {
				this.components.Dispose();
			}
		}

		/// <summary>
		/// A null pointer is also forwarded, which detaches the viewer from any earlier process.
		/// </summary>
		public unsafe void AttachProcess(CurveReconstructionHandyScan* ppProcess)
		{
			this.mpProcess = ppProcess;
			if (ppProcess != null) {
				this.mpCurveReconstructionPriroBexGuiViewer.AttachProcess(ppProcess);
				return;
			}
			this.mpCurveReconstructionPriroBexGuiViewer.AttachProcess(null);
		}

		/// <summary>
		/// ppStatus must not be null while a viewer exists, since Equals is called on it. Only an
		/// exact "Running" or "Stopped" changes the running state; any other text is only
		/// displayed.
		/// </summary>
		public void UpdateStatus(string ppStatus)
		{
			this.mpStatusTextBox.Text = ppStatus;
			if (this.mpCurveReconstructionPriroBexGuiViewer != null) {
				if (ppStatus.Equals("Running")) {
					this.mpCurveReconstructionPriroBexGuiViewer.SetRunning(true);
					return;
				}
				if (ppStatus.Equals("Stopped")) {
					this.mpCurveReconstructionPriroBexGuiViewer.SetRunning(false);
				}
			}
		}

		public void UpdateInterface()
		{
			if (this.mpCurveReconstructionPriroBexGuiViewer != null) {
				this.mpCurveReconstructionPriroBexGuiViewer.UpdateInterface();
			}
		}

		public void UpdateParameters()
		{
		}

		/// <summary>
		/// Relays a parameter change to this control's own subscribers.
		/// </summary>
		private void mpLogGui_ParametersChanged()
		{
			raise_ParametersChanged();
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpDataTagLabel = new System.Windows.Forms.Label();
			this.mpDataTagTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusTextBox = new System.Windows.Forms.TextBox();
			this.mpStatusLabel = new System.Windows.Forms.Label();
			this.mpResultsTabControl = new System.Windows.Forms.TabControl();
			this.mpCurveDisplayTabPage = new System.Windows.Forms.TabPage();
			this.mpViewer3dControl = new Viewer3d.Viewer3dControl();
			this.mpCurve3dTabPage = new System.Windows.Forms.TabPage();
			this.mpCurve3d2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCurve3d2TextBox = new System.Windows.Forms.TextBox();
			this.mpCurve3d2Label = new System.Windows.Forms.Label();
			this.mpCurve3d2ListView = new System.Windows.Forms.ListView();
			this.mpCurve3d2IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d2PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d2PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d2PositionZHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCurve3d1TextBox = new System.Windows.Forms.TextBox();
			this.mpCurve3d1Label = new System.Windows.Forms.Label();
			this.mpCurve3d1ListView = new System.Windows.Forms.ListView();
			this.mpCurve3d1IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d1PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d1PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve3d1PositionZHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2dTabPage = new System.Windows.Forms.TabPage();
			this.mpCurve2d2GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCurve2d2TextBox = new System.Windows.Forms.TextBox();
			this.mpCurve2d2Label = new System.Windows.Forms.Label();
			this.mpCurve2d2ListView = new System.Windows.Forms.ListView();
			this.mpCurve2d2IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2d2PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2d2PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2d1GroupBox = new System.Windows.Forms.GroupBox();
			this.mpCurve2d1TextBox = new System.Windows.Forms.TextBox();
			this.mpCurve2d1Label = new System.Windows.Forms.Label();
			this.mpCurve2d1ListView = new System.Windows.Forms.ListView();
			this.mpCurve2d1IndexHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2d1PositionXHeader = new System.Windows.Forms.ColumnHeader();
			this.mpCurve2d1PositionYHeader = new System.Windows.Forms.ColumnHeader();
			this.mpElapsedTimeTextBox = new System.Windows.Forms.TextBox();
			this.mpElapsedTimeLabel = new System.Windows.Forms.Label();
			this.mpTaskPane = new XPExplorerBar.TaskPane();
			this.mpStatusExpando = new XPExplorerBar.Expando();
			this.mpResultsTabControl.SuspendLayout();
			this.mpCurveDisplayTabPage.SuspendLayout();
			this.mpCurve3dTabPage.SuspendLayout();
			this.mpCurve3d2GroupBox.SuspendLayout();
			this.mpCurve3d1GroupBox.SuspendLayout();
			this.mpCurve2dTabPage.SuspendLayout();
			this.mpCurve2d2GroupBox.SuspendLayout();
			this.mpCurve2d1GroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
			this.mpTaskPane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).BeginInit();
			this.mpStatusExpando.SuspendLayout();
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
			this.mpStatusTextBox.Location = new System.Drawing.Point(96, 26);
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
			this.mpResultsTabControl.Controls.Add(this.mpCurveDisplayTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpCurve3dTabPage);
			this.mpResultsTabControl.Controls.Add(this.mpCurve2dTabPage);
			this.mpResultsTabControl.Location = new System.Drawing.Point(248, 8);
			this.mpResultsTabControl.Name = "mpResultsTabControl";
			this.mpResultsTabControl.SelectedIndex = 0;
			this.mpResultsTabControl.Size = new System.Drawing.Size(680, 528);
			this.mpResultsTabControl.TabIndex = 61;
			// 
			// mpCurveDisplayTabPage
			// 
			this.mpCurveDisplayTabPage.Controls.Add(this.mpViewer3dControl);
			this.mpCurveDisplayTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpCurveDisplayTabPage.Name = "mpCurveDisplayTabPage";
			this.mpCurveDisplayTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpCurveDisplayTabPage.TabIndex = 2;
			this.mpCurveDisplayTabPage.Text = "Curve Display";
			// 
			// mpViewer3dControl
			// 
			this.mpViewer3dControl.BackColor = System.Drawing.SystemColors.ControlDark;
			this.mpViewer3dControl.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
			this.mpViewer3dControl.Location = new System.Drawing.Point(3, 3);
			this.mpViewer3dControl.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
			this.mpViewer3dControl.Name = "mpViewer3dControl";
			this.mpViewer3dControl.Size = new System.Drawing.Size(666, 496);
			this.mpViewer3dControl.TabIndex = 2;
			// 
			// mpCurve3dTabPage
			// 
			this.mpCurve3dTabPage.Controls.Add(this.mpCurve3d2GroupBox);
			this.mpCurve3dTabPage.Controls.Add(this.mpCurve3d1GroupBox);
			this.mpCurve3dTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpCurve3dTabPage.Name = "mpCurve3dTabPage";
			this.mpCurve3dTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpCurve3dTabPage.TabIndex = 1;
			this.mpCurve3dTabPage.Text = "3D Curves";
			// 
			// mpCurve3d2GroupBox
			// 
			this.mpCurve3d2GroupBox.Controls.Add(this.mpCurve3d2TextBox);
			this.mpCurve3d2GroupBox.Controls.Add(this.mpCurve3d2Label);
			this.mpCurve3d2GroupBox.Controls.Add(this.mpCurve3d2ListView);
			this.mpCurve3d2GroupBox.Location = new System.Drawing.Point(344, 8);
			this.mpCurve3d2GroupBox.Name = "mpCurve3d2GroupBox";
			this.mpCurve3d2GroupBox.Size = new System.Drawing.Size(320, 488);
			this.mpCurve3d2GroupBox.TabIndex = 23;
			this.mpCurve3d2GroupBox.TabStop = false;
			this.mpCurve3d2GroupBox.Text = "3D Curve 2";
			// 
			// mpCurve3d2TextBox
			// 
			this.mpCurve3d2TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpCurve3d2TextBox.Name = "mpCurve3d2TextBox";
			this.mpCurve3d2TextBox.ReadOnly = true;
			this.mpCurve3d2TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpCurve3d2TextBox.TabIndex = 21;
			// 
			// mpCurve3d2Label
			// 
			this.mpCurve3d2Label.Location = new System.Drawing.Point(136, 20);
			this.mpCurve3d2Label.Name = "mpCurve3d2Label";
			this.mpCurve3d2Label.Size = new System.Drawing.Size(88, 16);
			this.mpCurve3d2Label.TabIndex = 20;
			this.mpCurve3d2Label.Text = "Points on curve";
			// 
			// mpCurve3d2ListView
			// 
			this.mpCurve3d2ListView.AutoArrange = false;
			this.mpCurve3d2ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mpCurve3d2IndexHeader,
				this.mpCurve3d2PositionXHeader,
				this.mpCurve3d2PositionYHeader,
				this.mpCurve3d2PositionZHeader});
			this.mpCurve3d2ListView.FullRowSelect = true;
			this.mpCurve3d2ListView.GridLines = true;
			this.mpCurve3d2ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve3d2ListView.HideSelection = false;
			this.mpCurve3d2ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve3d2ListView.MultiSelect = false;
			this.mpCurve3d2ListView.Name = "mpCurve3d2ListView";
			this.mpCurve3d2ListView.Size = new System.Drawing.Size(304, 432);
			this.mpCurve3d2ListView.TabIndex = 16;
			this.mpCurve3d2ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve3d2ListView.View = System.Windows.Forms.View.Details;
			// 
			// mpCurve3d2IndexHeader
			// 
			this.mpCurve3d2IndexHeader.Text = "Index";
			this.mpCurve3d2IndexHeader.Width = 40;
			// 
			// mpCurve3d2PositionXHeader
			// 
			this.mpCurve3d2PositionXHeader.Text = "X Coordinate";
			this.mpCurve3d2PositionXHeader.Width = 80;
			// 
			// mpCurve3d2PositionYHeader
			// 
			this.mpCurve3d2PositionYHeader.Text = "Y Coordinate";
			this.mpCurve3d2PositionYHeader.Width = 80;
			// 
			// mpCurve3d2PositionZHeader
			// 
			this.mpCurve3d2PositionZHeader.Text = "Z Coordinate";
			this.mpCurve3d2PositionZHeader.Width = 80;
			// 
			// mpCurve3d1GroupBox
			// 
			this.mpCurve3d1GroupBox.Controls.Add(this.mpCurve3d1TextBox);
			this.mpCurve3d1GroupBox.Controls.Add(this.mpCurve3d1Label);
			this.mpCurve3d1GroupBox.Controls.Add(this.mpCurve3d1ListView);
			this.mpCurve3d1GroupBox.Location = new System.Drawing.Point(8, 8);
			this.mpCurve3d1GroupBox.Name = "mpCurve3d1GroupBox";
			this.mpCurve3d1GroupBox.Size = new System.Drawing.Size(320, 488);
			this.mpCurve3d1GroupBox.TabIndex = 22;
			this.mpCurve3d1GroupBox.TabStop = false;
			this.mpCurve3d1GroupBox.Text = "3D Curve 1";
			// 
			// mpCurve3d1TextBox
			// 
			this.mpCurve3d1TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpCurve3d1TextBox.Name = "mpCurve3d1TextBox";
			this.mpCurve3d1TextBox.ReadOnly = true;
			this.mpCurve3d1TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpCurve3d1TextBox.TabIndex = 19;
			// 
			// mpCurve3d1Label
			// 
			this.mpCurve3d1Label.Location = new System.Drawing.Point(136, 20);
			this.mpCurve3d1Label.Name = "mpCurve3d1Label";
			this.mpCurve3d1Label.Size = new System.Drawing.Size(88, 16);
			this.mpCurve3d1Label.TabIndex = 18;
			this.mpCurve3d1Label.Text = "Points on curve";
			// 
			// mpCurve3d1ListView
			// 
			this.mpCurve3d1ListView.AutoArrange = false;
			this.mpCurve3d1ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mpCurve3d1IndexHeader,
				this.mpCurve3d1PositionXHeader,
				this.mpCurve3d1PositionYHeader,
				this.mpCurve3d1PositionZHeader});
			this.mpCurve3d1ListView.FullRowSelect = true;
			this.mpCurve3d1ListView.GridLines = true;
			this.mpCurve3d1ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve3d1ListView.HideSelection = false;
			this.mpCurve3d1ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve3d1ListView.MultiSelect = false;
			this.mpCurve3d1ListView.Name = "mpCurve3d1ListView";
			this.mpCurve3d1ListView.Size = new System.Drawing.Size(304, 432);
			this.mpCurve3d1ListView.TabIndex = 16;
			this.mpCurve3d1ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve3d1ListView.View = System.Windows.Forms.View.Details;
			// 
			// mpCurve3d1IndexHeader
			// 
			this.mpCurve3d1IndexHeader.Text = "Index";
			this.mpCurve3d1IndexHeader.Width = 40;
			// 
			// mpCurve3d1PositionXHeader
			// 
			this.mpCurve3d1PositionXHeader.Text = "X Coordinate";
			this.mpCurve3d1PositionXHeader.Width = 80;
			// 
			// mpCurve3d1PositionYHeader
			// 
			this.mpCurve3d1PositionYHeader.Text = "Y Coordinate";
			this.mpCurve3d1PositionYHeader.Width = 80;
			// 
			// mpCurve3d1PositionZHeader
			// 
			this.mpCurve3d1PositionZHeader.Text = "Z Coordinate";
			this.mpCurve3d1PositionZHeader.Width = 80;
			// 
			// mpCurve2dTabPage
			// 
			this.mpCurve2dTabPage.Controls.Add(this.mpCurve2d2GroupBox);
			this.mpCurve2dTabPage.Controls.Add(this.mpCurve2d1GroupBox);
			this.mpCurve2dTabPage.Location = new System.Drawing.Point(4, 22);
			this.mpCurve2dTabPage.Name = "mpCurve2dTabPage";
			this.mpCurve2dTabPage.Size = new System.Drawing.Size(672, 502);
			this.mpCurve2dTabPage.TabIndex = 0;
			this.mpCurve2dTabPage.Text = "2D Curves";
			// 
			// mpCurve2d2GroupBox
			// 
			this.mpCurve2d2GroupBox.Controls.Add(this.mpCurve2d2TextBox);
			this.mpCurve2d2GroupBox.Controls.Add(this.mpCurve2d2Label);
			this.mpCurve2d2GroupBox.Controls.Add(this.mpCurve2d2ListView);
			this.mpCurve2d2GroupBox.Location = new System.Drawing.Point(344, 8);
			this.mpCurve2d2GroupBox.Name = "mpCurve2d2GroupBox";
			this.mpCurve2d2GroupBox.Size = new System.Drawing.Size(320, 488);
			this.mpCurve2d2GroupBox.TabIndex = 21;
			this.mpCurve2d2GroupBox.TabStop = false;
			this.mpCurve2d2GroupBox.Text = "2D Curve 2";
			// 
			// mpCurve2d2TextBox
			// 
			this.mpCurve2d2TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpCurve2d2TextBox.Name = "mpCurve2d2TextBox";
			this.mpCurve2d2TextBox.ReadOnly = true;
			this.mpCurve2d2TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpCurve2d2TextBox.TabIndex = 21;
			// 
			// mpCurve2d2Label
			// 
			this.mpCurve2d2Label.Location = new System.Drawing.Point(136, 20);
			this.mpCurve2d2Label.Name = "mpCurve2d2Label";
			this.mpCurve2d2Label.Size = new System.Drawing.Size(88, 16);
			this.mpCurve2d2Label.TabIndex = 20;
			this.mpCurve2d2Label.Text = "Points on curve";
			// 
			// mpCurve2d2ListView
			// 
			this.mpCurve2d2ListView.AutoArrange = false;
			this.mpCurve2d2ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mpCurve2d2IndexHeader,
				this.mpCurve2d2PositionXHeader,
				this.mpCurve2d2PositionYHeader});
			this.mpCurve2d2ListView.FullRowSelect = true;
			this.mpCurve2d2ListView.GridLines = true;
			this.mpCurve2d2ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve2d2ListView.HideSelection = false;
			this.mpCurve2d2ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve2d2ListView.MultiSelect = false;
			this.mpCurve2d2ListView.Name = "mpCurve2d2ListView";
			this.mpCurve2d2ListView.Size = new System.Drawing.Size(304, 432);
			this.mpCurve2d2ListView.TabIndex = 16;
			this.mpCurve2d2ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve2d2ListView.View = System.Windows.Forms.View.Details;
			// 
			// mpCurve2d2IndexHeader
			// 
			this.mpCurve2d2IndexHeader.Text = "Index";
			this.mpCurve2d2IndexHeader.Width = 50;
			// 
			// mpCurve2d2PositionXHeader
			// 
			this.mpCurve2d2PositionXHeader.Text = "X Coordinate";
			this.mpCurve2d2PositionXHeader.Width = 90;
			// 
			// mpCurve2d2PositionYHeader
			// 
			this.mpCurve2d2PositionYHeader.Text = "Y Coordinate";
			this.mpCurve2d2PositionYHeader.Width = 90;
			// 
			// mpCurve2d1GroupBox
			// 
			this.mpCurve2d1GroupBox.Controls.Add(this.mpCurve2d1TextBox);
			this.mpCurve2d1GroupBox.Controls.Add(this.mpCurve2d1Label);
			this.mpCurve2d1GroupBox.Controls.Add(this.mpCurve2d1ListView);
			this.mpCurve2d1GroupBox.Location = new System.Drawing.Point(8, 8);
			this.mpCurve2d1GroupBox.Name = "mpCurve2d1GroupBox";
			this.mpCurve2d1GroupBox.Size = new System.Drawing.Size(320, 488);
			this.mpCurve2d1GroupBox.TabIndex = 19;
			this.mpCurve2d1GroupBox.TabStop = false;
			this.mpCurve2d1GroupBox.Text = "2D Curve 1";
			// 
			// mpCurve2d1TextBox
			// 
			this.mpCurve2d1TextBox.Location = new System.Drawing.Point(232, 16);
			this.mpCurve2d1TextBox.Name = "mpCurve2d1TextBox";
			this.mpCurve2d1TextBox.ReadOnly = true;
			this.mpCurve2d1TextBox.Size = new System.Drawing.Size(80, 20);
			this.mpCurve2d1TextBox.TabIndex = 19;
			// 
			// mpCurve2d1Label
			// 
			this.mpCurve2d1Label.Location = new System.Drawing.Point(136, 20);
			this.mpCurve2d1Label.Name = "mpCurve2d1Label";
			this.mpCurve2d1Label.Size = new System.Drawing.Size(88, 16);
			this.mpCurve2d1Label.TabIndex = 18;
			this.mpCurve2d1Label.Text = "Points on curve";
			// 
			// mpCurve2d1ListView
			// 
			this.mpCurve2d1ListView.AutoArrange = false;
			this.mpCurve2d1ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.mpCurve2d1IndexHeader,
				this.mpCurve2d1PositionXHeader,
				this.mpCurve2d1PositionYHeader});
			this.mpCurve2d1ListView.FullRowSelect = true;
			this.mpCurve2d1ListView.GridLines = true;
			this.mpCurve2d1ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mpCurve2d1ListView.HideSelection = false;
			this.mpCurve2d1ListView.Location = new System.Drawing.Point(8, 48);
			this.mpCurve2d1ListView.MultiSelect = false;
			this.mpCurve2d1ListView.Name = "mpCurve2d1ListView";
			this.mpCurve2d1ListView.Size = new System.Drawing.Size(304, 432);
			this.mpCurve2d1ListView.TabIndex = 16;
			this.mpCurve2d1ListView.UseCompatibleStateImageBehavior = false;
			this.mpCurve2d1ListView.View = System.Windows.Forms.View.Details;
			// 
			// mpCurve2d1IndexHeader
			// 
			this.mpCurve2d1IndexHeader.Text = "Index";
			this.mpCurve2d1IndexHeader.Width = 50;
			// 
			// mpCurve2d1PositionXHeader
			// 
			this.mpCurve2d1PositionXHeader.Text = "X Coordinate";
			this.mpCurve2d1PositionXHeader.Width = 90;
			// 
			// mpCurve2d1PositionYHeader
			// 
			this.mpCurve2d1PositionYHeader.Text = "Y Coordinate";
			this.mpCurve2d1PositionYHeader.Width = 90;
			// 
			// mpElapsedTimeTextBox
			// 
			this.mpElapsedTimeTextBox.Location = new System.Drawing.Point(96, 96);
			this.mpElapsedTimeTextBox.Name = "mpElapsedTimeTextBox";
			this.mpElapsedTimeTextBox.ReadOnly = true;
			this.mpElapsedTimeTextBox.Size = new System.Drawing.Size(80, 21);
			this.mpElapsedTimeTextBox.TabIndex = 63;
			// 
			// mpElapsedTimeLabel
			// 
			this.mpElapsedTimeLabel.Location = new System.Drawing.Point(16, 100);
			this.mpElapsedTimeLabel.Name = "mpElapsedTimeLabel";
			this.mpElapsedTimeLabel.Size = new System.Drawing.Size(72, 16);
			this.mpElapsedTimeLabel.TabIndex = 62;
			this.mpElapsedTimeLabel.Text = "Time (msec)";
			// 
			// mpTaskPane
			// 
			this.mpTaskPane.AutoScroll = true;
			this.mpTaskPane.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
				this.mpStatusExpando});
			this.mpTaskPane.Location = new System.Drawing.Point(8, 8);
			this.mpTaskPane.Name = "mpTaskPane";
			this.mpTaskPane.Size = new System.Drawing.Size(232, 576);
			this.mpTaskPane.TabIndex = 64;
			// 
			// mpStatusExpando
			// 
			this.mpStatusExpando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mpStatusExpando.Animate = true;
			this.mpStatusExpando.Available = true;
			this.mpStatusExpando.ExpandedHeight = 128;
			this.mpStatusExpando.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.mpStatusExpando.Items.AddRange(new System.Windows.Forms.Control[] {
				this.mpElapsedTimeLabel,
				this.mpDataTagLabel,
				this.mpDataTagTextBox,
				this.mpStatusLabel,
				this.mpStatusTextBox,
				this.mpElapsedTimeTextBox});
			this.mpStatusExpando.Location = new System.Drawing.Point(12, 12);
			this.mpStatusExpando.Name = "mpStatusExpando";
			this.mpStatusExpando.Size = new System.Drawing.Size(208, 128);
			this.mpStatusExpando.TabIndex = 0;
			this.mpStatusExpando.Text = "Status";
			// 
			// CurveReconstructionPriroBexGuiControl
			// 
			this.Controls.Add(this.mpTaskPane);
			this.Controls.Add(this.mpResultsTabControl);
			this.Name = "CurveReconstructionPriroBexGuiControl";
			this.Size = new System.Drawing.Size(936, 592);
			this.mpResultsTabControl.ResumeLayout(false);
			this.mpCurveDisplayTabPage.ResumeLayout(false);
			this.mpCurve3dTabPage.ResumeLayout(false);
			this.mpCurve3d2GroupBox.ResumeLayout(false);
			this.mpCurve3d2GroupBox.PerformLayout();
			this.mpCurve3d1GroupBox.ResumeLayout(false);
			this.mpCurve3d1GroupBox.PerformLayout();
			this.mpCurve2dTabPage.ResumeLayout(false);
			this.mpCurve2d2GroupBox.ResumeLayout(false);
			this.mpCurve2d2GroupBox.PerformLayout();
			this.mpCurve2d1GroupBox.ResumeLayout(false);
			this.mpCurve2d1GroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
			this.mpTaskPane.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpStatusExpando)).EndInit();
			this.mpStatusExpando.ResumeLayout(false);
			this.mpStatusExpando.PerformLayout();
			this.ResumeLayout(false);
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// When disposing is true, cleanup runs inside try so that base disposal still happens
			// if cleanup throws; otherwise only the base class is called.
			if (disposing) {
				try {
					this.CleanUpDisplay();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}
	}
}
