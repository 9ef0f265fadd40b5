/*
 * A WinForms user control that holds a 3D viewer and a scan viewer, and lays out a main panel
 * above a bottom panel with a splitter between them. AttachVxScanForm links it to a scan form: it
 * passes the form to the scan viewer, creates the updater and subscribes to six view-switch events
 * from the tracking graph, table and projection controls. Each switch handler stores the requested
 * show mode and calls Update, which refreshes the scan viewer and then runs the updater unless it
 * is already running. Dispose removes the same six handlers and disposes both viewers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using ProcessGui;

namespace IxviMex	{
	/// <summary>
	/// Summary description for VxCentralPanelManager.
	/// </summary>
	public partial class VxCentralPanelManager : UtilitiesGui.VxUserControl	{
		#region Declarations
		internal System.Resources.ResourceManager mpResourceManager;
		internal Viewer3d.Viewer3dControl mpViewer3d = null;
		internal VxScanViewer mpVxScanViewer = null;
		internal System.Windows.Forms.Panel mpMainPanel;
		internal System.Windows.Forms.Splitter mpSplitter;
		internal System.Windows.Forms.Panel mpBottomPanel;
		/// <summary>
		/// Starts at Graphics; in this class only the six switch handlers change it.
		/// </summary>
		internal TrackingSequenceShowMode mSequenceShowMode = TrackingSequenceShowMode.Graphics;

		private VxScanForm mpVxScanForm = null;
		private System.Windows.Forms.Panel mpCentralPanel = null;
		private VxCentralControlUpdate mpUpdater;
		//Required by the Forms designer
		private System.ComponentModel.Container components;
		#endregion
		#region Construction-Destruction
		public VxCentralPanelManager()	{
			
			// Set true only after the last step, so if any step throws, the finally block disposes
			// the base control before the exception propagates.
			bool bConstructed = false;
			try	{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				mpResourceManager = new ResourceManager("IxviMex.StringTable",Assembly.GetExecutingAssembly());
				mpViewer3d = new Viewer3d.Viewer3dControl();
				mpViewer3d.BackColor = System.Drawing.SystemColors.ControlDark;
				mpViewer3d.Dock = System.Windows.Forms.DockStyle.Fill;
				mpViewer3d.CurrentMoveMode = Viewer3d.MoveMode.Move3D;
				mpViewer3d.Location = new System.Drawing.Point(0, 4);
				mpViewer3d.ManipulationMode = Viewer3d.TransformationMode.MoveViewpoint;
				mpViewer3d.Name = "mpViewer3d";
				mpViewer3d.Size = new System.Drawing.Size(308, 398);
				mpViewer3d.TabIndex = 0;
				mpVxScanViewer = new VxScanViewer();
				bConstructed = true;
			}
			finally	{
				if(bConstructed==false)	{
					base.Dispose(true);
				}
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		private void CloseCentralPanelManager()	{
			if( components != null )
				components.Dispose();
			// Remove all event handlers this instance registered
			if(mpVxScanForm!=null)	{
			// A new delegate with the same target and method still removes the handler, because
			// delegate equality compares target and method; this list has to match the one in
			// AttachVxScanForm.
			mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControl().SwitchToTableView -= new TrackingGui.TrackingGuiControl.SwitchToTableViewDelegate(this.mpTrackingGraph_SwitchToTableView);
			mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControl().SwitchToProjectionView -= new TrackingGui.TrackingGuiControl.SwitchToProjectionViewDelegate(this.mpTrackingGraph_SwitchToProjectionView);
			mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControl().SwitchToGraphView -= new TrackingGui.TrackingTableControl.SwitchToGraphViewDelegate(this.mpTrackingTable_SwitchToGraphView);
			mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControl().SwitchToProjectionView -= new TrackingGui.TrackingTableControl.SwitchToProjectionViewDelegate(this.mpTrackingTable_SwitchToProjectionView);
			mpVxScanForm.GetTrackerManagerGui().GetTrackingProjection().SwitchToGraphView -= new TrackingGui.TrackingProjectionControl.SwitchToGraphViewDelegate(this.mpTrackingProjection_SwitchToGraphView);
			mpVxScanForm.GetTrackerManagerGui().GetTrackingProjection().SwitchToTableView -= new TrackingGui.TrackingProjectionControl.SwitchToTableViewDelegate(this.mpTrackingProjection_SwitchToTableView);
			}

			if(mpViewer3d!=null)
				mpViewer3d.Dispose();
			if(mpVxScanViewer!=null)
				mpVxScanViewer.Dispose();
		}
		#endregion
		#region VxCentralPanelManager class methods
		public void AttachVxScanForm(VxScanForm ppVxScanForm)	{
			// A null form is ignored, and any form attached earlier stays attached.
			if(ppVxScanForm!=null)	{
				mpVxScanForm = ppVxScanForm;
				mpCentralPanel = ppVxScanForm.mpCentralPanel;

				mpVxScanViewer.AttachVxScanForm(ppVxScanForm);
				mpUpdater = new VxCentralControlUpdate(mpVxScanForm, this);

				mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControl().SwitchToTableView += new TrackingGui.TrackingGuiControl.SwitchToTableViewDelegate(this.mpTrackingGraph_SwitchToTableView);
				mpVxScanForm.GetTrackerManagerGui().GetTrackingGraphControl().SwitchToProjectionView += new TrackingGui.TrackingGuiControl.SwitchToProjectionViewDelegate(this.mpTrackingGraph_SwitchToProjectionView);
				mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControl().SwitchToGraphView += new TrackingGui.TrackingTableControl.SwitchToGraphViewDelegate(this.mpTrackingTable_SwitchToGraphView);
				mpVxScanForm.GetTrackerManagerGui().GetTrackingTableControl().SwitchToProjectionView += new TrackingGui.TrackingTableControl.SwitchToProjectionViewDelegate(this.mpTrackingTable_SwitchToProjectionView);
				mpVxScanForm.GetTrackerManagerGui().GetTrackingProjection().SwitchToGraphView += new TrackingGui.TrackingProjectionControl.SwitchToGraphViewDelegate(this.mpTrackingProjection_SwitchToGraphView);
				mpVxScanForm.GetTrackerManagerGui().GetTrackingProjection().SwitchToTableView += new TrackingGui.TrackingProjectionControl.SwitchToTableViewDelegate(this.mpTrackingProjection_SwitchToTableView);
			}
		}
		/// <summary>
		/// Does nothing; resources are released in Dispose instead.
		/// </summary>
		public override void Terminate()	{
		}
		/// <summary>
		/// This hides Control.Update rather than overriding it, so a call made through a Control
		/// reference repaints the control and does not run this method.
		/// </summary>
		public void Update()	{
			// Update Viewer
			if(mpVxScanViewer!=null)
				mpVxScanViewer.Update();

			// Update Form Graph Center Panel
			VxCentralControlUpdate lpUpdater = mpUpdater;
			// Skips a nested run, for example when a switch event fires while the updater is still
			// working.
			if(lpUpdater!=null && lpUpdater.IsCurrentlyUpdating()==false)	{
				lpUpdater.Update();
			}

		}
		/// <summary>Shows the tracking sequence in another view (asked by the view in use) and refreshes the panel.</summary>
		private void SwitchSequenceShowMode(TrackingSequenceShowMode pMode)	{
			// The mode is stored before Update so that anything reading it during the update sees
			// the new value.
			mSequenceShowMode = pMode;
			Update();
		}
		/// <summary>
		/// Each handler maps one request to a mode; for example, the graph asking for the table
		/// view gives Table.
		/// </summary>
		private void mpTrackingGraph_SwitchToTableView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Table); }
		private void mpTrackingGraph_SwitchToProjectionView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Projection); }
		private void mpTrackingTable_SwitchToGraphView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Graphics); }
		private void mpTrackingTable_SwitchToProjectionView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Projection); }
		private void mpTrackingProjection_SwitchToGraphView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Graphics); }
		private void mpTrackingProjection_SwitchToTableView()	{ SwitchSequenceShowMode(TrackingSequenceShowMode.Table); }
		/// <summary>
		/// Only redraws the 3D view; unlike Update, it does not run the updater.
		/// </summary>
		public void UpdateData()	{
			mpVxScanViewer.RefreshViewer3d();
		}
		public Viewer3d.Viewer3dControl GetViewer3d(){
			return mpViewer3d;
		}
		public VxScanViewer GetVxScanViewer(){
			return mpVxScanViewer;
		}
		/// <summary>
		/// Makes the viewer visible, puts it at the top left, docks it to fill the space and clears
		/// its cache.
		/// </summary>
		internal void PositionControls()	{
			mpViewer3d.Visible = true;
			mpViewer3d.Top = 0;
			mpViewer3d.Left = 4;
			mpViewer3d.Dock	 = System.Windows.Forms.DockStyle.Fill;
			mpViewer3d.ClearViewerCache();
		}
		/// <summary>
		/// Runs only when the form is attached and its window is Normal; minimized and maximized
		/// states are ignored.
		/// </summary>
		private void VxCentralPanelManager_Resize(object sender, System.EventArgs e)	{
			VxScanForm lpForm = mpVxScanForm;
			if(lpForm!=null && lpForm.WindowState==FormWindowState.Normal)	{
				// MinSize is 125, as set in InitializeComponent.
				int lBottomMinSize = mpSplitter.MinSize;
				// The splitter has risen above 125, so the control is too short for the main
				// panel. The bottom panel shrinks to Height minus 125 minus the splitter height.
				// For example, with Height 200 and a 3-pixel splitter, the bottom panel becomes 72
				// and the splitter goes back to 125.
				if(mpSplitter.Top<lBottomMinSize)	{
					mpBottomPanel.Height = Height-lBottomMinSize-mpSplitter.Height;
				}
				else if(mpBottomPanel.Height<lBottomMinSize)	{
					mpBottomPanel.Height = lBottomMinSize;
				}
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpBottomPanel = new System.Windows.Forms.Panel();
			this.mpSplitter = new System.Windows.Forms.Splitter();
			this.mpMainPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mpBottomPanel
			// 
			this.mpBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mpBottomPanel.Location = new System.Drawing.Point(0, 417);
			this.mpBottomPanel.Name = "mpBottomPanel";
			this.mpBottomPanel.Size = new System.Drawing.Size(568, 150);
			this.mpBottomPanel.TabIndex = 0;
			// 
			// mpSplitter
			// 
			this.mpSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mpSplitter.Location = new System.Drawing.Point(0, 414);
			this.mpSplitter.MinExtra = 100;
			this.mpSplitter.MinSize = 125;
			this.mpSplitter.Name = "mpSplitter";
			this.mpSplitter.Size = new System.Drawing.Size(568, 3);
			this.mpSplitter.TabIndex = 1;
			this.mpSplitter.TabStop = false;
			// 
			// mpMainPanel
			// 
			this.mpMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpMainPanel.Location = new System.Drawing.Point(0, 0);
			this.mpMainPanel.Name = "mpMainPanel";
			this.mpMainPanel.Size = new System.Drawing.Size(568, 414);
			this.mpMainPanel.TabIndex = 2;
			// 
			// VxCentralPanelManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.mpMainPanel);
			this.Controls.Add(this.mpSplitter);
			this.Controls.Add(this.mpBottomPanel);
			this.Name = "VxCentralPanelManager";
			this.Size = new System.Drawing.Size(568, 567);
			this.Resize += new System.EventHandler(this.VxCentralPanelManager_Resize);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		#region Dispose
		/// <summary>
		/// When disposing, the finally block makes sure the base control is disposed even if
		/// removing handlers throws. On the finalizer path (disposing false), only the base runs
		/// and the managed objects are not touched.
		/// </summary>
		protected override void Dispose(bool disposing)	{
			if(disposing) {
				try	{
					CloseCentralPanelManager();
				}
				finally	{
					base.Dispose(true);
				}
			}
			else	{
				base.Dispose(false);
			}
		}
		#endregion
	}
}
