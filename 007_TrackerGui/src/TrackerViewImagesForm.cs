/*
 * Shows live images from two cameras side by side in a window that hides instead of closing, and
 * lets the user pick which camera images the native track manager should produce. Mode changes are
 * sent through CTrackManagerFunctions on short-lived worker threads. Each mode change ends in
 * UpdateForm, which queues the form refresh back onto the UI thread. The view combo box index is
 * copied into a field on the UI thread before the worker starts, so the worker never reads the
 * control itself. The brightness and contrast sliders only adjust the two display controls and do
 * not reach the track manager. AttachCTrackManager must run before ShowForm, or no mode is set.
 */
using System;
using System.Data;
using ProcessGui;
using System.ServiceProcess;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Viewer3dCtrlGui;
using UtilitiesGui;
using DrawingGui;
using ContainersGui;
using PhotoDisplay;

namespace TrackerGui
{	
	public partial class TrackerViewImagesForm : System.Windows.Forms.Form
	{		
		internal  TrackerManagerGui mpTrackerManagerGui;
		 /// <summary>
		 /// Null until AttachCTrackManager is called, and every mode call checks for null first.
		 /// </summary>
		 unsafe internal  CTrackManager* mpCTrackManager;
		internal System.Windows.Forms.Panel mpLeftPanel;
		internal XPExplorerBar.TaskPane mpTaskPane;
		internal XPExplorerBar.Expando mpPropertiesExpando;
		internal VxTrackBarControl mpBrightnessTrackBarControl;
		internal VxTrackBarControl mpContrastTrackBarControl;
		internal System.Windows.Forms.Label mpViewModeLabel;
		internal System.Windows.Forms.ComboBox mpViewComboBox;
		internal System.Windows.Forms.SplitContainer mpCameraSplitContainer;
		internal PhotoDisplayControl mpCamera0PhotoDisplay;
		internal PhotoDisplayControl mpCamera1PhotoDisplay;
		/// <summary>
		/// Set when a worker thread queues UpdateForm onto the UI thread. Later cross-thread calls
		/// see it set and queue nothing until the queued call runs, so a burst of mode changes
		/// collapses into one refresh.
		/// </summary>
		private bool mUpdateRequested;
		private bool mRefreshRequested;
		/// <summary>
		/// Stays -1 until a UI handler copies the combo box index. With -1, SetViewImageMode
		/// changes no mode but still refreshes the form.
		/// </summary>
		private int mSelectedViewIndex = -1;
		private TrackerViewImagesFormUpdate mpFormUpdate;
		private Color[] mpBlobColorPalette;
		unsafe private CImage*[] mImages;
		private System.ComponentModel.Container components = null;
		
		public void AttachOwner(System.Windows.Forms.Form ppForm)
		{
			this.Owner = ppForm;
		}
		
		 unsafe public void AttachCTrackManager(CTrackManager* ppCTrackManager)
		{
			mpCTrackManager = ppCTrackManager;
		}

		 unsafe public void ShowForm()
		{
			// Every show starts in Camera0 mode, whatever the combo box currently displays.
			if(mpCTrackManager != null)
			{
				CTrackManagerFunctions.SetViewImageMode(mpCTrackManager,CTrackManager.ViewImageMode.Mode.Camera0);
			}
			
			// Runs before Show, so on a hidden form PositionControl changes nothing; the split is
			// then set by later Resize events.
			PositionControl();
			UpdateForm();

			if(Owner != null)
			{
				TopMost = Owner.TopMost;
			}
			this.Show();
		}
		
		/// <summary>
		/// The disable call runs on its own thread, keeping the native call off the UI thread,
		/// while the window hides at once.
		/// </summary>
		public void HideForm()
		{
			(new  System.Threading.Thread(DisableViewImage)).Start();
			this.Hide();
		}

		public void UpdateForm()
		{
			if(mpFormUpdate != null)
			{
				//Check if calling thread was not Windows thread
				if(this.InvokeRequired)
				{

					if(mUpdateRequested == false)
					{
						mUpdateRequested = true;
						BeginInvoke(new MethodInvoker(UpdateForm));
					}
				}
				else
				{					
					// Cleared first, so cross-thread calls made during the update queue another.
					mUpdateRequested = false;
					if(mpFormUpdate.IsCurrentlyUpdating() == false)
					{
						mpFormUpdate.Update();
					}
				}
			}
		}
		
		private void PositionControl()
		{
			if(this.Visible == true && this.WindowState != FormWindowState.Minimized)
			{
				this.SuspendLayout();					
				// Integer division splits the space left beside the splitter evenly: with a width
				// of 801 and a splitter of 5, Panel1 gets 398 and Panel2 gets the remaining 398.
				this.mpCameraSplitContainer.SplitterDistance = (mpCameraSplitContainer.Width-mpCameraSplitContainer.SplitterWidth)/2;
				this.ResumeLayout();
			}
		}

		/// <summary>
		/// Runs on a worker thread: index 0 maps to Camera0, 1 to Camera1 and 2 to Both, and any
		/// other index leaves the mode unchanged.
		/// </summary>
		unsafe private void SetViewImageMode()
		{
			if(mpCTrackManager!=null)
			{
				int lSelectedIndex = mSelectedViewIndex;
				if(lSelectedIndex == 0)
				{
					CTrackManagerFunctions.SetViewImageMode(mpCTrackManager,CTrackManager.ViewImageMode.Mode.Camera0);
				}
				else if(lSelectedIndex == 1)
				{
					CTrackManagerFunctions.SetViewImageMode(mpCTrackManager,CTrackManager.ViewImageMode.Mode.Camera1);
				}
				else if(lSelectedIndex == 2)
				{
					CTrackManagerFunctions.SetViewImageMode(mpCTrackManager,CTrackManager.ViewImageMode.Mode.Both);
				}
			}
			UpdateForm();
		}

		unsafe private void DisableViewImage()
		{
			if(mpCTrackManager!=null)
			{
				CTrackManagerFunctions.SetViewImageMode(mpCTrackManager,CTrackManager.ViewImageMode.Mode.Disable);
			}
			UpdateForm();
		}

		private void mpViewComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skips the change while the combo box's updater is filling it in code, so a
			// programmatic refresh does not send a mode change back.
			if(ControlUpdateBase.GetUpdater(mpViewComboBox).IsCurrentlyUpdating() == false)
			{
				mSelectedViewIndex = mpViewComboBox.SelectedIndex;
				(new  System.Threading.Thread(SetViewImageMode)).Start();
			}
		}

		private void mpStartContinousButton_Click(object sender, System.EventArgs e)
		{
			mSelectedViewIndex = mpViewComboBox.SelectedIndex;
			(new  System.Threading.Thread(SetViewImageMode)).Start();
		}

		private void mpStopContinousButton_Click(object sender, System.EventArgs e)
		{
			(new  System.Threading.Thread(DisableViewImage)).Start();
		}

		private void mpContrastTrackBarControl_VxTrackBarControl_ValueChanged() 
		{
			// The slider runs from 0 to 100 and maps to a contrast of 0 down to -1.0; for example,
			// 50 gives -0.5.
			mpCamera0PhotoDisplay.Contrast = (float)(-mpContrastTrackBarControl.VxTrackBarControlValue/100.0);
			mpCamera1PhotoDisplay.Contrast = (float)(-mpContrastTrackBarControl.VxTrackBarControlValue/100.0);
			
		}

		private void mpBrightnessTrackBarControl_VxTrackBarControl_ValueChanged() 
		{
			// The slider runs from 0 to 100 and maps to a brightness of 0 to 0.5; for example, 50
			// gives 0.25.
			mpCamera0PhotoDisplay.Brightness = (float)(mpBrightnessTrackBarControl.VxTrackBarControlValue/200.0);
			mpCamera1PhotoDisplay.Brightness = (float)(mpBrightnessTrackBarControl.VxTrackBarControlValue/200.0);
		}

		private void TrackerViewImagesForm_Resize(object sender, System.EventArgs e)
		{
			PositionControl();
		}
		
		private void TrackerViewImagesForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing by the user only hides the window, so the same instance can be shown again with
			// ShowForm.
			if(e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				HideForm();
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackerViewImagesForm));
			this.mpCameraSplitContainer = new System.Windows.Forms.SplitContainer();
			this.mpCamera0PhotoDisplay = new PhotoDisplay.PhotoDisplayControl();
			this.mpCamera1PhotoDisplay = new PhotoDisplay.PhotoDisplayControl();
			this.mpViewComboBox = new System.Windows.Forms.ComboBox();
			this.mpTaskPane = new XPExplorerBar.TaskPane();
			this.mpPropertiesExpando = new XPExplorerBar.Expando();
			this.mpBrightnessTrackBarControl = new UtilitiesGui.VxTrackBarControl();
			this.mpContrastTrackBarControl = new UtilitiesGui.VxTrackBarControl();
			this.mpViewModeLabel = new System.Windows.Forms.Label();
			this.mpLeftPanel = new System.Windows.Forms.Panel();
			this.mpCameraSplitContainer.Panel1.SuspendLayout();
			this.mpCameraSplitContainer.Panel2.SuspendLayout();

			this.mpCameraSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).BeginInit();
			this.mpTaskPane.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpPropertiesExpando)).BeginInit();
			this.mpPropertiesExpando.SuspendLayout();

			this.mpLeftPanel.SuspendLayout();

			this.SuspendLayout();
			//
			// mpCameraSplitContainer
			//
			this.mpCameraSplitContainer.AccessibleDescription = null;
			this.mpCameraSplitContainer.AccessibleName = null;
			resources.ApplyResources(this.mpCameraSplitContainer, "mpCameraSplitContainer");
			this.mpCameraSplitContainer.BackgroundImage = null;
			this.mpCameraSplitContainer.Font = null;
			this.mpCameraSplitContainer.Name = "mpCameraSplitContainer";
			//
			// mpCameraSplitContainer.Panel1
			//
			this.mpCameraSplitContainer.Panel1.AccessibleDescription = null;
			this.mpCameraSplitContainer.Panel1.AccessibleName = null;
			resources.ApplyResources(this.mpCameraSplitContainer.Panel1, "mpCameraSplitContainer.Panel1");
			this.mpCameraSplitContainer.Panel1.BackgroundImage = null;
			this.mpCameraSplitContainer.Panel1.Controls.Add(this.mpCamera0PhotoDisplay);
			this.mpCameraSplitContainer.Panel1.Font = null;
			//
			// mpCameraSplitContainer.Panel2
			//
			this.mpCameraSplitContainer.Panel2.AccessibleDescription = null;
			this.mpCameraSplitContainer.Panel2.AccessibleName = null;
			resources.ApplyResources(this.mpCameraSplitContainer.Panel2, "mpCameraSplitContainer.Panel2");
			this.mpCameraSplitContainer.Panel2.BackgroundImage = null;
			this.mpCameraSplitContainer.Panel2.Controls.Add(this.mpCamera1PhotoDisplay);
			this.mpCameraSplitContainer.Panel2.Font = null;
			//
			// mpCamera0PhotoDisplay
			//
			this.mpCamera0PhotoDisplay.AccessibleDescription = null;
			this.mpCamera0PhotoDisplay.AccessibleName = null;
			resources.ApplyResources(this.mpCamera0PhotoDisplay, "mpCamera0PhotoDisplay");
			this.mpCamera0PhotoDisplay.BackgroundImage = null;
			this.mpCamera0PhotoDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpCamera0PhotoDisplay.Brightness = 0F;
			this.mpCamera0PhotoDisplay.Contrast = 0F;
			this.mpCamera0PhotoDisplay.Font = null;
			this.mpCamera0PhotoDisplay.Name = "mpCamera0PhotoDisplay";
			this.mpCamera0PhotoDisplay.ShowGrayLevel = true;
			this.mpCamera0PhotoDisplay.ShowImageName = true;
			this.mpCamera0PhotoDisplay.ShowPixelCorrdinate = true;
			this.mpCamera0PhotoDisplay.ShowZoomValue = true;
			//
			// mpCamera1PhotoDisplay
			//
			this.mpCamera1PhotoDisplay.AccessibleDescription = null;
			this.mpCamera1PhotoDisplay.AccessibleName = null;
			resources.ApplyResources(this.mpCamera1PhotoDisplay, "mpCamera1PhotoDisplay");
			this.mpCamera1PhotoDisplay.BackgroundImage = null;
			this.mpCamera1PhotoDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mpCamera1PhotoDisplay.Brightness = 0F;
			this.mpCamera1PhotoDisplay.Contrast = 0F;
			this.mpCamera1PhotoDisplay.Font = null;
			this.mpCamera1PhotoDisplay.Name = "mpCamera1PhotoDisplay";
			this.mpCamera1PhotoDisplay.ShowGrayLevel = true;
			this.mpCamera1PhotoDisplay.ShowImageName = true;
			this.mpCamera1PhotoDisplay.ShowPixelCorrdinate = true;
			this.mpCamera1PhotoDisplay.ShowZoomValue = true;
			//
			// mpViewComboBox
			//
			this.mpViewComboBox.AccessibleDescription = null;
			this.mpViewComboBox.AccessibleName = null;
			resources.ApplyResources(this.mpViewComboBox, "mpViewComboBox");
			this.mpViewComboBox.BackgroundImage = null;
			this.mpViewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpViewComboBox.Font = null;
			this.mpViewComboBox.FormattingEnabled = true;
			this.mpViewComboBox.Items.AddRange(new object[] {
			resources.GetString("mpViewComboBox.Items"),
			resources.GetString("mpViewComboBox.Items1"),
			resources.GetString("mpViewComboBox.Items2")});
			this.mpViewComboBox.Name = "mpViewComboBox";
			this.mpViewComboBox.SelectedIndexChanged += new System.EventHandler(this.mpViewComboBox_SelectedIndexChanged);
			//
			// mpTaskPane
			//
			this.mpTaskPane.AccessibleDescription = null;
			this.mpTaskPane.AccessibleName = null;
			resources.ApplyResources(this.mpTaskPane, "mpTaskPane");
			this.mpTaskPane.Expandos.AddRange(new XPExplorerBar.Expando[] {
			this.mpPropertiesExpando});
			this.mpTaskPane.Font = null;
			this.mpTaskPane.Name = "mpTaskPane";
			//
			// mpPropertiesExpando
			//
			this.mpPropertiesExpando.AccessibleDescription = null;
			this.mpPropertiesExpando.AccessibleName = null;
			resources.ApplyResources(this.mpPropertiesExpando, "mpPropertiesExpando");
			this.mpPropertiesExpando.Available = true;
			this.mpPropertiesExpando.CanCollapse = false;
			this.mpPropertiesExpando.ExpandedHeight = 240;
			this.mpPropertiesExpando.Items.AddRange(new System.Windows.Forms.Control[] {
			this.mpBrightnessTrackBarControl,
			this.mpContrastTrackBarControl,
			this.mpViewModeLabel,
			this.mpViewComboBox});
			this.mpPropertiesExpando.Name = "mpPropertiesExpando";
			//
			// mpBrightnessTrackBarControl
			//
			this.mpBrightnessTrackBarControl.AccessibleDescription = null;
			this.mpBrightnessTrackBarControl.AccessibleName = null;
			resources.ApplyResources(this.mpBrightnessTrackBarControl, "mpBrightnessTrackBarControl");
			this.mpBrightnessTrackBarControl.BackgroundImage = null;
			this.mpBrightnessTrackBarControl.Font = null;
			this.mpBrightnessTrackBarControl.Name = "mpBrightnessTrackBarControl";
			this.mpBrightnessTrackBarControl.VxTrackBarControlLargeChange = 20;
			this.mpBrightnessTrackBarControl.VxTrackBarControlMaximum = 100;
			this.mpBrightnessTrackBarControl.VxTrackBarControlMinimum = 0;
			this.mpBrightnessTrackBarControl.VxTrackBarControlSmallChange = 10;
			this.mpBrightnessTrackBarControl.VxTrackBarControlTickFrequency = 10;
			this.mpBrightnessTrackBarControl.VxTrackBarControlValue = 0;
			//
			// mpContrastTrackBarControl
			//
			this.mpContrastTrackBarControl.AccessibleDescription = null;
			this.mpContrastTrackBarControl.AccessibleName = null;
			resources.ApplyResources(this.mpContrastTrackBarControl, "mpContrastTrackBarControl");
			this.mpContrastTrackBarControl.BackgroundImage = null;
			this.mpContrastTrackBarControl.Font = null;
			this.mpContrastTrackBarControl.Name = "mpContrastTrackBarControl";
			this.mpContrastTrackBarControl.VxTrackBarControlLargeChange = 20;
			this.mpContrastTrackBarControl.VxTrackBarControlMaximum = 100;
			this.mpContrastTrackBarControl.VxTrackBarControlMinimum = 0;
			this.mpContrastTrackBarControl.VxTrackBarControlSmallChange = 10;
			this.mpContrastTrackBarControl.VxTrackBarControlTickFrequency = 10;
			this.mpContrastTrackBarControl.VxTrackBarControlValue = 0;
			//
			// mpViewModeLabel
			//
			this.mpViewModeLabel.AccessibleDescription = null;
			this.mpViewModeLabel.AccessibleName = null;
			resources.ApplyResources(this.mpViewModeLabel, "mpViewModeLabel");
			this.mpViewModeLabel.Font = null;
			this.mpViewModeLabel.Name = "mpViewModeLabel";
			//
			// mpLeftPanel
			//
			this.mpLeftPanel.AccessibleDescription = null;
			this.mpLeftPanel.AccessibleName = null;
			resources.ApplyResources(this.mpLeftPanel, "mpLeftPanel");
			this.mpLeftPanel.BackgroundImage = null;
			this.mpLeftPanel.Controls.Add(this.mpTaskPane);
			this.mpLeftPanel.Font = null;
			this.mpLeftPanel.Name = "mpLeftPanel";
			//
			// TrackerViewImagesForm
			//
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
			this.Controls.Add(this.mpCameraSplitContainer);
			this.Controls.Add(this.mpLeftPanel);
			this.Font = null;
			this.Icon = null;
			this.Name = "TrackerViewImagesForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrackerViewImagesForm_FormClosing);
			this.Resize += new System.EventHandler(this.TrackerViewImagesForm_Resize);
			this.mpCameraSplitContainer.Panel1.ResumeLayout(false);
			this.mpCameraSplitContainer.Panel2.ResumeLayout(false);

			this.mpCameraSplitContainer.ResumeLayout(false);

			((System.ComponentModel.ISupportInitialize)(this.mpTaskPane)).EndInit();
			this.mpTaskPane.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mpPropertiesExpando)).EndInit();
			this.mpPropertiesExpando.ResumeLayout(false);
			this.mpPropertiesExpando.PerformLayout();

			this.mpLeftPanel.ResumeLayout(false);

			this.ResumeLayout(false);

		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// ReleaseResources sits inside try so that base.Dispose still runs if it throws.
			if( disposing )
			{
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(disposing);
                }
			}
			else
			{
                base.Dispose(disposing);
			}
		}
	}
}
