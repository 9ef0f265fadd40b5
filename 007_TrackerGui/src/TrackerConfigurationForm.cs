/*
 * Dialog that shows tracker settings read through NativeTrackerMethods from an attached native
 * TrackerManager, and writes edits back. Change events on the controls set mParametersChanged,
 * unless mCurrentlyUpdating shows the change came from a programmatic refresh. While that flag is
 * set, UpdateInterface stops overwriting the controls and only refreshes the button state through
 * TrackerConfigurationFormUpdate. Apply and OK push the edits and save them; Restore, Cancel and a
 * user close drop them; Default resets the native configuration. AttachTrackerManager must be
 * called before the form can show or save anything, because both update paths do nothing while the
 * pointer is null.
 */
namespace TrackerGui
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using UtilitiesGui;

	/// <summary>
	/// Summary description for TrackerConfigurationForm.
	/// </summary>
	public partial class TrackerConfigurationForm : System.Windows.Forms.Form
	{
		internal TrackerManagerGui mpTrackerManagerGui;

		/// <summary>
		/// Set by the control change handlers; while true, UpdateInterface leaves the controls as
		/// the user edited them and UpdateParameters writes them back.
		/// </summary>
		internal bool mParametersChanged;
		
		/// <summary>
		/// True only while UpdateInterface fills the controls, so the change events that filling
		/// raises do not mark the parameters as edited.
		/// </summary>
		internal bool mCurrentlyUpdating;

		/// <summary>
		/// The numeric order matters: UpdateDevelopperInterface compares with &gt;=, so a higher
		/// level includes every lower one.
		/// </summary>
		internal enum ParametersLevel : int
		{
			Developper	= 2,
			SuperUser	= 1,
			User		= 0
		}

		internal ParametersLevel mParametersLevel;

		/// <summary>
		/// Native manager, null until AttachTrackerManager; every native read or write in this
		/// class is skipped while it is null.
		/// </summary>
		private unsafe TrackerManager* mpTrackerManager;

		private ResourceManager mpStringManager;

		private TrackerConfigurationFormUpdate mpTrackerConfigurationFormUpdate;

		internal Button mpApplyButton;
		
		internal Button mpRestoreButton;
		
		internal Button mpDefaultButton;
		
		internal Button mpOkButton;
		
		internal Button mpCancelButton;
		
		private System.Windows.Forms.Panel mpMainPanel;
		private System.Windows.Forms.TabControl mpTabControl;
		private System.Windows.Forms.Panel mpButtonPanel;
		private System.Windows.Forms.Panel mpGeneralPanel;
		private System.Windows.Forms.TabPage mpGeneralTabPage;
		private System.Windows.Forms.CheckBox mpLocalServerMonitoringCheckBox;
		private System.Windows.Forms.Label mpIpAddressLabel;
		private UtilitiesGui.IpAddressControl mpIpAddressControl;
		private System.Windows.Forms.CheckBox mpAllowVolumeChangeCheckBox;
		private System.Windows.Forms.CheckBox mpInacurrateCheckBox;
		private System.Windows.Forms.Label mpDaysCalibrationValidLabel;
		private System.Windows.Forms.TextBox mpDaysCalibrationValidTextBox;
		private System.Windows.Forms.Label mpProbingThresholdLabel;
		private System.Windows.Forms.Label mpProbingThresholdTightLabel;
		private System.Windows.Forms.Label mpProbingThresholdLooseLabel;
		private System.Windows.Forms.TrackBar mpProbingThresholdTrackBar;
		private System.Windows.Forms.TabPage mpCTrackTabPage;
		private System.Windows.Forms.Panel mpCTrackPanel;
		private System.Windows.Forms.TabPage mpProbingTabPage;
		private System.Windows.Forms.Panel mpProbingPanel;
		private System.Windows.Forms.TabPage mpProbeTabPage;
		private System.Windows.Forms.Panel mpProbePanel;
		private System.Windows.Forms.TabPage mpDevelopperTabPage;
		private System.Windows.Forms.Panel mpDevelopperPanel;
		private System.Windows.Forms.TextBox mpSensorIdTextBox;
		private System.Windows.Forms.CheckBox mpProbeEmulatorCheckBox;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public delegate void UpdateTemplateWithConfigurationRequestedDelegate(Form ppOwner);

		public event UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;

		public delegate void UpdateConfigurationWithTemplateRequestedDelegate(Form ppOwner);

		public event UpdateConfigurationWithTemplateRequestedDelegate UpdateConfigurationWithTemplateRequested;

		public unsafe TrackerConfigurationForm(TrackerManagerGui ppTrackerManagerGui)
		{
			this.mpTrackerManagerGui = ppTrackerManagerGui;

			mParametersChanged = false;

			mParametersLevel = ParametersLevel.User;

			mpTrackerManager = null;

			mpStringManager = ppTrackerManagerGui.GetStringManager();

			mpTrackerConfigurationFormUpdate = null;

			// On any failure the partly built form is disposed before the exception is rethrown to
			// the caller.
			try
			{
				InitializeComponent();

				Icon vpIcon;

				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
	
				vpIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
		
				if (vpIcon == null)
				{
					ShowIcon = false;
				}
				else
				{
					Icon = vpIcon;
					ShowIcon = true;
				}

				mpTrackerConfigurationFormUpdate = new TrackerConfigurationFormUpdate(this);

				RegistryManager vpRegistryManager;

				vpRegistryManager = RegistryManager.Instance;

				vpRegistryManager.SetConfigurationId(893448941);

				// Developer mode wins when both registry flags are set; with neither set, the
				// level stays User.
				if (vpRegistryManager.ShowDevelopperParameters.GetBool() == true)
				{
					mParametersLevel = ParametersLevel.Developper;
				}
				else if (vpRegistryManager.SuperUserMode.GetBool() == true)
				{
					mParametersLevel = ParametersLevel.SuperUser;
				}

				switch (mParametersLevel)
				{
					case TrackerConfigurationForm.ParametersLevel.User:
					case TrackerConfigurationForm.ParametersLevel.SuperUser:

						// Below developer level the tabs are hidden: the general panel moves out
						// of its tab page into the main panel, since a WinForms control has only
						// one parent, and is docked to fill it.
						this.mpMainPanel.Controls.Remove(this.mpTabControl);
						this.mpMainPanel.Controls.Add(this.mpGeneralPanel);
						this.mpGeneralPanel.Dock = System.Windows.Forms.DockStyle.Fill;
						break;
					default:
						break;
				}
				// These three pages are dropped at every level, so a developer sees only the
				// General and Developper tabs.
				this.mpTabControl.Controls.Remove(this.mpCTrackTabPage);
				this.mpTabControl.Controls.Remove(this.mpProbingTabPage);
				this.mpTabControl.Controls.Remove(this.mpProbeTabPage);
			
				// Cleared again so that change events raised while the controls were being built
				// do not leave the form marked as edited.
				mParametersChanged = false;

				UpdateInterface();
			}
			catch
			{
				this.Dispose();
				throw;
			}
			
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		public void AttachOwner(Form ppForm)
		{
			Owner = ppForm;
		}

		public unsafe void AttachTrackerManager(TrackerManager * ppTrackerManager)
		{
			this.mpTrackerManager = ppTrackerManager;
		}

		public unsafe void UpdateInterface()
		{
			// Needs both the native manager and the button updater; the constructor calls this
			// before AttachTrackerManager can have run, so that first call does nothing.
			if (mpTrackerManager != null && mpTrackerConfigurationFormUpdate != null)
			{
				if (mParametersChanged == false)
				{
					mCurrentlyUpdating = true;
					
					UpdateGeneralInterface();

					UpdateDevelopperInterface();

					mCurrentlyUpdating = false;
				}

				// Runs even while edits are pending, so the button states always follow
				// mParametersChanged.
				mpTrackerConfigurationFormUpdate.Update();
			}
		}

		public unsafe void UpdateParameters()
		{
			if (mpTrackerManager != null)
			{
				// Pushes the edited controls into the native configuration, saves it, clears the
				// flag, and asks listeners to copy the configuration into the template. With no
				// pending edits it only refreshes the controls.
				if (mParametersChanged == true)
				{
					UpdateGeneralParameters();

					UpdateDevelopperParameters();

					NativeTrackerMethods.SaveConfiguration(NativeTrackerMethods.GetConfiguration(mpTrackerManager));

					mParametersChanged = false;

					if (UpdateTemplateWithConfigurationRequested != null)
						UpdateTemplateWithConfigurationRequested(this);
				}
				UpdateInterface();
			}
		}

		private unsafe void UpdateGeneralInterface()
		{
			double vProbingThreshold;
			uint vDaysCalibrationValid;

			TrackerManager * 
			vpTrackerManager = this.mpTrackerManager;

			if (vpTrackerManager != null && !mParametersChanged)
			{
				mpLocalServerMonitoringCheckBox.Checked = NativeTrackerMethods.IsLocalServerMonitoring(mpTrackerManager);
			
				// The IP field is editable only when local server monitoring is off.
				byte checkBoxEnable = (byte)(!NativeTrackerMethods.IsLocalServerMonitoring(mpTrackerManager) ? 1 : 0);
				mpIpAddressControl.Enabled = checkBoxEnable != 0;

				mpIpAddressControl.Value = new string(NativeTrackerMethods.GetServerIpAddress(mpTrackerManager));
				mpAllowVolumeChangeCheckBox.Checked = NativeTrackerMethods.IsVolumeChangeAllowed(NativeTrackerMethods.GetConfiguration(mpTrackerManager));
				mpInacurrateCheckBox.Checked = NativeTrackerMethods.IsInaccurateAllowed(NativeTrackerMethods.GetConfiguration(mpTrackerManager), true);

				vDaysCalibrationValid = NativeTrackerMethods.GetDaysCalibrationValid(NativeTrackerMethods.GetConfiguration(mpTrackerManager), true);
				mpDaysCalibrationValidTextBox.Text = vDaysCalibrationValid.ToString();

				vProbingThreshold = NativeTrackerMethods.GetProbingThreshold(NativeTrackerMethods.GetProbingConfiguration(mpTrackerManager));
				// Maps the threshold to a track bar position. A negative value goes to 4, the
				// maximum; up to 0.26 gives 0, up to 1.01 gives 1, up to 2.51 gives 2, and
				// anything above gives 3. For example, 1.5 gives position 2.
				if (vProbingThreshold < 0.0)
					mpProbingThresholdTrackBar.Value = 4;			
				else if (vProbingThreshold <= 0.26) 
					mpProbingThresholdTrackBar.Value = 0;
				else if (vProbingThreshold <= 1.01) 
					mpProbingThresholdTrackBar.Value = 1;
				else if (vProbingThreshold <= 2.51)
					mpProbingThresholdTrackBar.Value = 2;
				else
					mpProbingThresholdTrackBar.Value = 3;
			}

		}

		private void UpdateCTrackInterface()
		{
		}

		private void UpdateCTrackParameters()
		{

		}

		private void UpdateProbingInterface()
		{
		}

		private void UpdateProbingParameters()
		{
		}


		private void UpdateProbeInterface()
		{
		}

		private void UpdateProbeParameters()
		{

		}

		private unsafe void UpdateDevelopperInterface()
		{
			// Developer fields are filled only at developer level, since below it their tab is
			// never shown.
			if (mParametersChanged == false && mParametersLevel >= ParametersLevel.Developper)
			{
				mpSensorIdTextBox.Text = new string(NativeTrackerMethods.GetSensorId(NativeTrackerMethods.GetConfiguration(mpTrackerManager)));
				mpProbeEmulatorCheckBox.Checked = mpTrackerManagerGui.IsProbeEmulatorStarted();
			}
		}

		private void mpIpAddressControl_ValueChanged()
		{
			if (mCurrentlyUpdating == false)
			{
				mParametersChanged = true;
				UpdateInterface();
			}
		}

		/// <summary>
		/// Shared handler of the editable controls; changes made by UpdateInterface itself are
		/// ignored through mCurrentlyUpdating.
		/// </summary>
		private void ParametersControl_Changed(object sender, System.EventArgs e)
		{
			if (mCurrentlyUpdating == false)
			{
				mParametersChanged = true;
				UpdateInterface();
			}		
		}
	
		private void mpLocalServerMonitoringCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Ticking local monitoring puts in the same value the designer gives the IP field and
			// locks it; unticking puts in a fixed other address and unlocks it. This is skipped
			// during a refresh, where UpdateGeneralInterface sets the value itself.
			if (mCurrentlyUpdating == false)
			{
				if (mpLocalServerMonitoringCheckBox.Checked)
				{
					mpIpAddressControl.Value = "127.0.0.1";
					mpIpAddressControl.Enabled = false;
				}
				else
				{
					mpIpAddressControl.Value = "203.0.113.2";		
					mpIpAddressControl.Enabled = true;
				}
			}
		}

		private void mpApplyButton_Click(object sender, System.EventArgs e)
		{
			UpdateParameters();
		}

		private void mpRestoreButton_Click(object sender, System.EventArgs e)
		{
			// Clearing the flag makes UpdateInterface reload every control from the native
			// configuration, discarding the edits.
			mParametersChanged = false;
			UpdateInterface();
		}

		private unsafe void mpDefaultButton_Click(object sender, System.EventArgs e)
		{
			// Resets both the general and probing configurations natively; listeners then update
			// the template and the controls reload.
			if (mpTrackerManager != null)
			{
				NativeTrackerMethods.SetConfigurationDefaults(NativeTrackerMethods.GetConfiguration(mpTrackerManager));
				NativeTrackerMethods.SetProbingDefaults(NativeTrackerMethods.GetProbingConfiguration(mpTrackerManager));
			}

			if (UpdateTemplateWithConfigurationRequested != null)
				UpdateTemplateWithConfigurationRequested(this);

			mParametersChanged = false;
			UpdateInterface();
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
			// Hides the form first, then applies and saves any pending edits.
			Hide();
	
			UpdateParameters();
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// Asks listeners to copy the template back into the configuration before the edits are
			// dropped and the controls reloaded.
			Hide();

			if (UpdateConfigurationWithTemplateRequested != null)
				UpdateConfigurationWithTemplateRequested(this);
			
			mParametersChanged = false;
			UpdateInterface();
		}

		private void NumericalTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Filters key presses so the days text box takes numeric input only.
			Utilities.NumericOnly(e,
				false,
				false);
		}

		private void TrackerConfigurationForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A user close is cancelled, so the form is only hidden and the same instance can be
			// shown again. Pending edits are discarded as they are on Restore.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
				mParametersChanged = false;
				UpdateInterface();
			}
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackerConfigurationForm));
			this.mpIpAddressLabel = new System.Windows.Forms.Label();
			this.mpDaysCalibrationValidLabel = new System.Windows.Forms.Label();
			this.mpProbingThresholdLabel = new System.Windows.Forms.Label();
			this.mpApplyButton = new System.Windows.Forms.Button();
			this.mpDefaultButton = new System.Windows.Forms.Button();
			this.mpRestoreButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpTabControl = new System.Windows.Forms.TabControl();
			this.mpGeneralTabPage = new System.Windows.Forms.TabPage();
			this.mpGeneralPanel = new System.Windows.Forms.Panel();
			this.mpAllowVolumeChangeCheckBox = new System.Windows.Forms.CheckBox();
			this.mpProbingThresholdTrackBar = new System.Windows.Forms.TrackBar();
			this.mpProbingThresholdTightLabel = new System.Windows.Forms.Label();
			this.mpProbingThresholdLooseLabel = new System.Windows.Forms.Label();
			this.mpDaysCalibrationValidTextBox = new System.Windows.Forms.TextBox();
			this.mpInacurrateCheckBox = new System.Windows.Forms.CheckBox();
			this.mpLocalServerMonitoringCheckBox = new System.Windows.Forms.CheckBox();
			this.mpIpAddressControl = new UtilitiesGui.IpAddressControl();
			this.mpCTrackTabPage = new System.Windows.Forms.TabPage();
			this.mpCTrackPanel = new System.Windows.Forms.Panel();
			this.mpProbingTabPage = new System.Windows.Forms.TabPage();
			this.mpProbingPanel = new System.Windows.Forms.Panel();
			this.mpProbeTabPage = new System.Windows.Forms.TabPage();
			this.mpProbePanel = new System.Windows.Forms.Panel();
			this.mpDevelopperTabPage = new System.Windows.Forms.TabPage();
			this.mpDevelopperPanel = new System.Windows.Forms.Panel();
			this.mpProbeEmulatorCheckBox = new System.Windows.Forms.CheckBox();
			this.mpSensorIdTextBox = new System.Windows.Forms.TextBox();
			this.mpButtonPanel = new System.Windows.Forms.Panel();
			this.mpMainPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label mpSensorIdLabel = new System.Windows.Forms.Label();
			this.mpTabControl.SuspendLayout();
			this.mpGeneralTabPage.SuspendLayout();
			this.mpGeneralPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpProbingThresholdTrackBar)).BeginInit();
			this.mpCTrackTabPage.SuspendLayout();
			this.mpProbingTabPage.SuspendLayout();
			this.mpProbeTabPage.SuspendLayout();
			this.mpDevelopperTabPage.SuspendLayout();
			this.mpDevelopperPanel.SuspendLayout();
			this.mpButtonPanel.SuspendLayout();
			this.mpMainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpSensorIdLabel
			// 
			resources.ApplyResources(mpSensorIdLabel, "mpSensorIdLabel");
			mpSensorIdLabel.Name = "mpSensorIdLabel";
			// 
			// mpIpAddressLabel
			// 
			resources.ApplyResources(this.mpIpAddressLabel, "mpIpAddressLabel");
			this.mpIpAddressLabel.Name = "mpIpAddressLabel";
			// 
			// mpDaysCalibrationValidLabel
			// 
			resources.ApplyResources(this.mpDaysCalibrationValidLabel, "mpDaysCalibrationValidLabel");
			this.mpDaysCalibrationValidLabel.Name = "mpDaysCalibrationValidLabel";
			// 
			// mpProbingThresholdLabel
			// 
			resources.ApplyResources(this.mpProbingThresholdLabel, "mpProbingThresholdLabel");
			this.mpProbingThresholdLabel.Name = "mpProbingThresholdLabel";
			// 
			// mpApplyButton
			// 
			resources.ApplyResources(this.mpApplyButton, "mpApplyButton");
			this.mpApplyButton.Name = "mpApplyButton";
			this.mpApplyButton.UseVisualStyleBackColor = true;
			this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
			// 
			// mpDefaultButton
			// 
			resources.ApplyResources(this.mpDefaultButton, "mpDefaultButton");
			this.mpDefaultButton.Name = "mpDefaultButton";
			this.mpDefaultButton.UseVisualStyleBackColor = true;
			this.mpDefaultButton.Click += new System.EventHandler(this.mpDefaultButton_Click);
			// 
			// mpRestoreButton
			// 
			resources.ApplyResources(this.mpRestoreButton, "mpRestoreButton");
			this.mpRestoreButton.Name = "mpRestoreButton";
			this.mpRestoreButton.UseVisualStyleBackColor = true;
			this.mpRestoreButton.Click += new System.EventHandler(this.mpRestoreButton_Click);
			// 
			// mpOkButton
			// 
			resources.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.UseVisualStyleBackColor = true;
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.UseVisualStyleBackColor = true;
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpTabControl
			// 
			this.mpTabControl.Controls.Add(this.mpGeneralTabPage);
			this.mpTabControl.Controls.Add(this.mpCTrackTabPage);
			this.mpTabControl.Controls.Add(this.mpProbingTabPage);
			this.mpTabControl.Controls.Add(this.mpProbeTabPage);
			this.mpTabControl.Controls.Add(this.mpDevelopperTabPage);
			resources.ApplyResources(this.mpTabControl, "mpTabControl");
			this.mpTabControl.Name = "mpTabControl";
			this.mpTabControl.SelectedIndex = 0;
			this.mpTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			// 
			// mpGeneralTabPage
			// 
			this.mpGeneralTabPage.Controls.Add(this.mpGeneralPanel);
			resources.ApplyResources(this.mpGeneralTabPage, "mpGeneralTabPage");
			this.mpGeneralTabPage.Name = "mpGeneralTabPage";
			this.mpGeneralTabPage.UseVisualStyleBackColor = true;
			// 
			// mpGeneralPanel
			// 
			resources.ApplyResources(this.mpGeneralPanel, "mpGeneralPanel");
			this.mpGeneralPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mpGeneralPanel.Controls.Add(this.mpAllowVolumeChangeCheckBox);
			this.mpGeneralPanel.Controls.Add(this.mpProbingThresholdTrackBar);
			this.mpGeneralPanel.Controls.Add(this.mpProbingThresholdTightLabel);
			this.mpGeneralPanel.Controls.Add(this.mpProbingThresholdLooseLabel);
			this.mpGeneralPanel.Controls.Add(this.mpProbingThresholdLabel);
			this.mpGeneralPanel.Controls.Add(this.mpDaysCalibrationValidLabel);
			this.mpGeneralPanel.Controls.Add(this.mpDaysCalibrationValidTextBox);
			this.mpGeneralPanel.Controls.Add(this.mpInacurrateCheckBox);
			this.mpGeneralPanel.Controls.Add(this.mpLocalServerMonitoringCheckBox);
			this.mpGeneralPanel.Controls.Add(this.mpIpAddressControl);
			this.mpGeneralPanel.Controls.Add(this.mpIpAddressLabel);
			this.mpGeneralPanel.Name = "mpGeneralPanel";
			// 
			// mpAllowVolumeChangeCheckBox
			// 
			resources.ApplyResources(this.mpAllowVolumeChangeCheckBox, "mpAllowVolumeChangeCheckBox");
			this.mpAllowVolumeChangeCheckBox.Name = "mpAllowVolumeChangeCheckBox";
			this.mpAllowVolumeChangeCheckBox.UseVisualStyleBackColor = true;
			this.mpAllowVolumeChangeCheckBox.CheckStateChanged += new System.EventHandler(this.ParametersControl_Changed);
			// 
			// mpProbingThresholdTrackBar
			// 
			resources.ApplyResources(this.mpProbingThresholdTrackBar, "mpProbingThresholdTrackBar");
			this.mpProbingThresholdTrackBar.LargeChange = 1;
			this.mpProbingThresholdTrackBar.Maximum = 4;
			this.mpProbingThresholdTrackBar.Name = "mpProbingThresholdTrackBar";
			this.mpProbingThresholdTrackBar.ValueChanged += new System.EventHandler(this.ParametersControl_Changed);
			// 
			// mpProbingThresholdTightLabel
			// 
			resources.ApplyResources(this.mpProbingThresholdTightLabel, "mpProbingThresholdTightLabel");
			this.mpProbingThresholdTightLabel.Name = "mpProbingThresholdTightLabel";
			// 
			// mpProbingThresholdLooseLabel
			// 
			resources.ApplyResources(this.mpProbingThresholdLooseLabel, "mpProbingThresholdLooseLabel");
			this.mpProbingThresholdLooseLabel.Name = "mpProbingThresholdLooseLabel";
			// 
			// mpDaysCalibrationValidTextBox
			// 
			resources.ApplyResources(this.mpDaysCalibrationValidTextBox, "mpDaysCalibrationValidTextBox");
			this.mpDaysCalibrationValidTextBox.Name = "mpDaysCalibrationValidTextBox";
			this.mpDaysCalibrationValidTextBox.TabStop = false;
			this.mpDaysCalibrationValidTextBox.TextChanged += new System.EventHandler(this.ParametersControl_Changed);
			this.mpDaysCalibrationValidTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpInacurrateCheckBox
			// 
			resources.ApplyResources(this.mpInacurrateCheckBox, "mpInacurrateCheckBox");
			this.mpInacurrateCheckBox.Name = "mpInacurrateCheckBox";
			this.mpInacurrateCheckBox.UseVisualStyleBackColor = true;
			this.mpInacurrateCheckBox.CheckStateChanged += new System.EventHandler(this.ParametersControl_Changed);
			// 
			// mpLocalServerMonitoringCheckBox
			// 
			resources.ApplyResources(this.mpLocalServerMonitoringCheckBox, "mpLocalServerMonitoringCheckBox");
			this.mpLocalServerMonitoringCheckBox.Name = "mpLocalServerMonitoringCheckBox";
			this.mpLocalServerMonitoringCheckBox.UseVisualStyleBackColor = true;
			this.mpLocalServerMonitoringCheckBox.CheckStateChanged += new System.EventHandler(this.ParametersControl_Changed);
			this.mpLocalServerMonitoringCheckBox.CheckedChanged += new System.EventHandler(this.mpLocalServerMonitoringCheckBox_CheckedChanged);
			// 
			// mpIpAddressControl
			// 
			resources.ApplyResources(this.mpIpAddressControl, "mpIpAddressControl");
			this.mpIpAddressControl.Name = "mpIpAddressControl";
			this.mpIpAddressControl.Value = "127.0.0.1";
			this.mpIpAddressControl.IpAddressControl_ValueChanged += new UtilitiesGui.IpAddressControl.IpAddressControl_ValueChangedDelegate(this.mpIpAddressControl_ValueChanged);
			// 
			// mpCTrackTabPage
			// 
			this.mpCTrackTabPage.Controls.Add(this.mpCTrackPanel);
			resources.ApplyResources(this.mpCTrackTabPage, "mpCTrackTabPage");
			this.mpCTrackTabPage.Name = "mpCTrackTabPage";
			this.mpCTrackTabPage.UseVisualStyleBackColor = true;
			// 
			// mpCTrackPanel
			// 
			this.mpCTrackPanel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpCTrackPanel, "mpCTrackPanel");
			this.mpCTrackPanel.Name = "mpCTrackPanel";
			// 
			// mpProbingTabPage
			// 
			this.mpProbingTabPage.Controls.Add(this.mpProbingPanel);
			resources.ApplyResources(this.mpProbingTabPage, "mpProbingTabPage");
			this.mpProbingTabPage.Name = "mpProbingTabPage";
			this.mpProbingTabPage.UseVisualStyleBackColor = true;
			// 
			// mpProbingPanel
			// 
			this.mpProbingPanel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpProbingPanel, "mpProbingPanel");
			this.mpProbingPanel.Name = "mpProbingPanel";
			// 
			// mpProbeTabPage
			// 
			this.mpProbeTabPage.Controls.Add(this.mpProbePanel);
			resources.ApplyResources(this.mpProbeTabPage, "mpProbeTabPage");
			this.mpProbeTabPage.Name = "mpProbeTabPage";
			this.mpProbeTabPage.UseVisualStyleBackColor = true;
			// 
			// mpProbePanel
			// 
			this.mpProbePanel.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.mpProbePanel, "mpProbePanel");
			this.mpProbePanel.Name = "mpProbePanel";
			// 
			// mpDevelopperTabPage
			// 
			this.mpDevelopperTabPage.Controls.Add(this.mpDevelopperPanel);
			resources.ApplyResources(this.mpDevelopperTabPage, "mpDevelopperTabPage");
			this.mpDevelopperTabPage.Name = "mpDevelopperTabPage";
			this.mpDevelopperTabPage.UseVisualStyleBackColor = true;
			// 
			// mpDevelopperPanel
			// 
			this.mpDevelopperPanel.BackColor = System.Drawing.SystemColors.Control;
			this.mpDevelopperPanel.Controls.Add(this.mpProbeEmulatorCheckBox);
			this.mpDevelopperPanel.Controls.Add(mpSensorIdLabel);
			this.mpDevelopperPanel.Controls.Add(this.mpSensorIdTextBox);
			resources.ApplyResources(this.mpDevelopperPanel, "mpDevelopperPanel");
			this.mpDevelopperPanel.Name = "mpDevelopperPanel";
			// 
			// mpProbeEmulatorCheckBox
			// 
			resources.ApplyResources(this.mpProbeEmulatorCheckBox, "mpProbeEmulatorCheckBox");
			this.mpProbeEmulatorCheckBox.Name = "mpProbeEmulatorCheckBox";
			this.mpProbeEmulatorCheckBox.UseVisualStyleBackColor = true;
			this.mpProbeEmulatorCheckBox.CheckedChanged += new System.EventHandler(this.ParametersControl_Changed);
			// 
			// mpSensorIdTextBox
			// 
			resources.ApplyResources(this.mpSensorIdTextBox, "mpSensorIdTextBox");
			this.mpSensorIdTextBox.Name = "mpSensorIdTextBox";
			this.mpSensorIdTextBox.TabStop = false;
			this.mpSensorIdTextBox.TextChanged += new System.EventHandler(this.ParametersControl_Changed);
			// 
			// mpButtonPanel
			// 
			this.mpButtonPanel.Controls.Add(this.mpOkButton);
			this.mpButtonPanel.Controls.Add(this.mpApplyButton);
			this.mpButtonPanel.Controls.Add(this.mpCancelButton);
			this.mpButtonPanel.Controls.Add(this.mpRestoreButton);
			this.mpButtonPanel.Controls.Add(this.mpDefaultButton);
			resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
			this.mpButtonPanel.Name = "mpButtonPanel";
			// 
			// mpMainPanel
			// 
			this.mpMainPanel.Controls.Add(this.mpTabControl);
			resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
			this.mpMainPanel.Name = "mpMainPanel";
			// 
			// TrackerConfigurationForm
			// 
			this.AcceptButton = this.mpOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.mpCancelButton;
			this.ControlBox = false;
			this.Controls.Add(this.mpMainPanel);
			this.Controls.Add(this.mpButtonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "TrackerConfigurationForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TrackerConfigurationForm_FormClosing);
			this.mpTabControl.ResumeLayout(false);
			this.mpGeneralTabPage.ResumeLayout(false);
			this.mpGeneralTabPage.PerformLayout();
			this.mpGeneralPanel.ResumeLayout(false);
			this.mpGeneralPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpProbingThresholdTrackBar)).EndInit();
			this.mpCTrackTabPage.ResumeLayout(false);
			this.mpProbingTabPage.ResumeLayout(false);
			this.mpProbeTabPage.ResumeLayout(false);
			this.mpDevelopperTabPage.ResumeLayout(false);
			this.mpDevelopperPanel.ResumeLayout(false);
			this.mpDevelopperPanel.PerformLayout();
			this.mpButtonPanel.ResumeLayout(false);
			this.mpMainPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
