/*
 * Hosts calibration controls supplied by callers in a stacked main panel above an OK/Cancel strip,
 * and resizes the form so they fit. ShowForm activates calibration through the owning
 * configuration form's sensor parameters GUI when the scanner is ready, refreshes the title and
 * icon, and raises FormOpened. HideForm deactivates calibration, then either saves parameters to
 * the template (OK) or restores the activate log (Cancel), hides the form and raises FormClosed.
 * Closing the window hides it the Cancel way instead of destroying it. Key messages pass through a
 * ShortcutManager whose special key events are forwarded to the sensor parameters GUI.
 */
namespace ConfigurationGui
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Resources;
	using System.Windows.Forms;
    using System.Reflection;
    using ProcessGui;
    using UtilitiesGui;

	public class SensorCalibrationForm : Form
	{
		public delegate void FormOpenedDelegate();
        public event FormOpenedDelegate FormOpened;
		public delegate void FormClosedDelegate();
        public event FormClosedDelegate FormClosed;

		protected void raise_FormOpened()
		{
            // The delegate is copied to a local so an unsubscribe between the null check and the
            // call cannot make the invocation hit null.
            var local = this.FormOpened;
            if (local != null)
            {
                local();
            }
		}

		protected void raise_FormClosed()
		{
            var local = this.FormClosed;
            if (local != null)
            {
                local();
            }
		}

		private ShortcutManager mpShortcutManager;
		private ResourceManager mpResourceManager = null;
		/// <summary>
		/// Passed to the WaitingForm built in HideForm; EnablePopUps and DisablePopUps toggle it.
		/// </summary>
		private bool mShowPopUps = true;
		private ConfigurationGuiForm mpConfigurationGuiForm;
		private Panel mpMainPanel;
		private Panel mpButtonPanel;
		private Button mpOkButton;
		private Button mpCancelButton;
		private Container components;

		public void EnablePopUps()
		{
			mShowPopUps = true;
		}

		public void DisablePopUps()
		{
			mShowPopUps = false;
		}

		/// <summary>
		/// Null is ignored. The form width changes so the client width equals the control width
		/// plus left and right dock padding, e.g. control 300, padding 4+4, client 250 gives +58;
		/// the height is then recomputed from all stacked controls.
		/// </summary>
		public void AddControl(Control pControl)
		{
			if (pControl != null)
			{
				// Read before docking and adding, which stretch the control to the panel width.
				int widthIncrement = pControl.Width;
				pControl.Dock = DockStyle.Top;
				mpMainPanel.Controls.Add(pControl);
				Size formClientSize = this.ClientSize;
				int formWidthIncrement = ((this.DockPadding.Right + this.DockPadding.Left) + widthIncrement) - formClientSize.Width;
				this.Width += formWidthIncrement;
				this.SetFormHeight();
			}
		}

		public void RemoveAllControls()
		{
			mpMainPanel.Controls.Clear();
		}

		public void AttachOwner(Form ppForm)
		{
			this.Owner = ppForm;
		}

		public void ShowForm()
		{
            // Calibration is activated only when the scanner is ready, after the activate log is
            // disabled.
            if (mpConfigurationGuiForm.IsScannerReady())
            {
                ActivateLogConfigurationManager.DisableActivateLog();
				mpConfigurationGuiForm.GetSensorParametersGui().ActivateCalibration(mpConfigurationGuiForm.IsAnalyzeCalibrationEnabled());
				this.SetFormHeight();
			}
			// Copying the owner's TopMost keeps this dialog from falling behind a topmost owner.
			if (this.Owner != null)
			{
				this.TopMost = this.Owner.TopMost;
			}
            ResourceManager localizedResourceManager = new ResourceManager(typeof(SensorCalibrationForm));
            this.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + localizedResourceManager.GetString("$this.Text");
            Icon softwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if (softwareIcon == null)
            {
                this.ShowIcon = false;
            }
            else
            {
                this.Icon = softwareIcon;
                this.ShowIcon = true;
            }
			this.UpdateInterface();
			this.EnableAllButton(true);
			this.Visible = true;
			this.WindowState = FormWindowState.Normal;
			this.raise_FormOpened();
		}

		/// <summary>
		/// Buttons are disabled and a waiting form is shown; DoEvents lets it paint before the
		/// deactivate and save work. Buttons are not re-enabled here, ShowForm does that on the
		/// next show.
		/// </summary>
		public void HideForm(bool pKeepConfiguration)
		{
			this.EnableAllButton(false);
			WaitingForm waitingForm = new WaitingForm(this.mShowPopUps);
			waitingForm.ShowFormDialog(GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("GenericFormClosingWindowTitle"), this, false);
			Application.DoEvents();
			// The visibility check means a second call on an already hidden form skips calibration
			// teardown.
			if (this.Visible && this.mpConfigurationGuiForm.IsScannerReady())
			{
				this.mpConfigurationGuiForm.GetSensorParametersGui().DeactivateCalibration();
				if (pKeepConfiguration)
				{
                    ActivateLogConfigurationManager.DisableActivateLog();
					this.mpConfigurationGuiForm.SaveSensorParametersToTemplate();
				}
				else
				{
                    ActivateLogConfigurationManager.RestoreActivateLog();
				}
			}
			waitingForm.CloseForm();
			this.Visible = false;
			this.raise_FormClosed();
		}

		public void UpdateInterface()
		{
			if (this.mpConfigurationGuiForm.IsScannerCreated())
			{
				this.mpConfigurationGuiForm.GetSensorParametersGui().UpdateInterface();
			}
		}

		public void UpdateParameters()
		{
			if (this.mpConfigurationGuiForm.IsScannerCreated())
			{
				this.mpConfigurationGuiForm.GetSensorParametersGui().UpdateParameters();
			}
		}

		public void EnabledOkButton(bool pEnabled)
		{
			this.mpOkButton.Enabled = pEnabled;
		}

		public override bool PreProcessMessage(ref Message m)
		{
			// Only these two message codes are forwarded to the shortcut manager; every message
			// still reaches the base preprocessing.
			if (((m.Msg == 0x101) || (m.Msg == 0x105)))
			{
				this.mpShortcutManager.ProcessKeyPreview(ref m);
			}
			return base.PreProcessMessage(ref m);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// A key handled by the shortcut manager returns true so the base does not process it
			// again.
			if (this.mpShortcutManager.ProcessCmdKey(ref msg, keyData))
			{
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			this.mpShortcutManager.ProcessKeyPreview(ref m);
			return base.ProcessKeyPreview(ref m);
		}

		private void EnableAllButton(bool pEnabled)
		{
			if (!pEnabled)
			{
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
			this.mpButtonPanel.Enabled = pEnabled;
		}

		private void mpShortcutManager_SpecialKeyDown(SpecialKey pSpecialKey)
		{
			this.mpConfigurationGuiForm.GetSensorParametersGui().SpecialKeyDown(pSpecialKey);
		}

		private void mpShortcutManager_SpecialKeyUp(SpecialKey pSpecialKey)
		{
			this.mpConfigurationGuiForm.GetSensorParametersGui().SpecialKeyUp(pSpecialKey);
		}

		private void SetFormHeight()
		{
			// The total starts with the button panel height and adds each stacked control's
			// height, e.g. 40 + 100 + 120 = 260; with a client height of 230 the form grows by 30.
			// An empty main panel leaves only the button panel height.
			int heightIncrement = this.mpButtonPanel.Height;
			IEnumerator enumerator = this.mpMainPanel.Controls.GetEnumerator();
			if (enumerator.MoveNext())
			{
				do
				{
					heightIncrement = (enumerator.Current as Control).Height + heightIncrement;
				}
				while (enumerator.MoveNext());
			}
			Size formClientSize = this.ClientSize;
			int formHeightIncrement = heightIncrement - formClientSize.Height;
			this.Height += formHeightIncrement;
		}

		private void mpMainPanel_Scroll(object sender, ScrollEventArgs e)
		{
			this.mpMainPanel.Refresh();
		}

		private void mpButtonPanel_SizeChanged(object sender, EventArgs e)
		{
			// Cancel is right-aligned with an 8 px margin and OK sits 8 px to its left, both
			// clamped at 0; a 200 px panel with 75 px buttons gives Cancel at 117 and OK at 34.
			this.mpCancelButton.Left = Math.Max(0x0, (this.mpButtonPanel.Width - this.mpCancelButton.Width) - 0x8);
			this.mpOkButton.Left = Math.Max(0x0, (this.mpCancelButton.Left - this.mpOkButton.Width) - 0x8);
		}

		private void mpCancelButton_Click(object sender, EventArgs e)
		{
			this.HideForm(false);
		}

		private void mpOkButton_Click(object sender, EventArgs e)
		{
			this.HideForm(true);
		}

		private void SensorCalibrationForm_Closing(object sender, CancelEventArgs e)
		{
			// Cancelling the close keeps the form alive for reuse; the window is hidden as if
			// Cancel were pressed.
			e.Cancel = true;
			this.HideForm(false);
		}

		public SensorCalibrationForm(ConfigurationGuiForm ppConfigurationGuiForm)
		{
			// If any step throws, the finally block disposes the base form before the exception
			// propagates; it calls base.Dispose directly, so DisposePrivate does not run against a
			// shortcut manager that may not exist yet.
			bool bConstructorSucceeded = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				this.InitializeComponent();
				ResourceManager localizedResourceManager = new ResourceManager(typeof(SensorCalibrationForm));
				this.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + localizedResourceManager.GetString("$this.Text");
				this.mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());
				// The shortcut manager is built with an empty binding array; its special key
				// events are still wired below.
				ShortcutManagerKeyFunctionBindings[] pShortcutManagerKeyFunctionBindings = new ShortcutManagerKeyFunctionBindings[] { };
				this.mpShortcutManager = new ShortcutManager(pShortcutManagerKeyFunctionBindings);
				this.mpShortcutManager.SpecialKeyDown += new ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
				this.mpShortcutManager.SpecialKeyUp += new ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
				this.mpConfigurationGuiForm = ppConfigurationGuiForm;
				bConstructorSucceeded = true;
			}
			finally
			{
				if (!bConstructorSucceeded)
				{
					base.Dispose(true);
				}
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SensorCalibrationForm));
			this.mpButtonPanel = new Panel();
			this.mpOkButton = new Button();
			this.mpCancelButton = new Button();
			this.mpMainPanel = new Panel();
			this.mpButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpButtonPanel
			// 
			this.mpButtonPanel.AccessibleDescription = null;
			this.mpButtonPanel.AccessibleName = null;
			resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
			this.mpButtonPanel.BackgroundImage = null;
			this.mpButtonPanel.Controls.Add(this.mpOkButton);
			this.mpButtonPanel.Controls.Add(this.mpCancelButton);
			this.mpButtonPanel.Font = null;
			this.mpButtonPanel.Name = "mpButtonPanel";
			this.mpButtonPanel.SizeChanged += new EventHandler(this.mpButtonPanel_SizeChanged);
			// 
			// mpOkButton
			// 
			this.mpOkButton.AccessibleDescription = null;
			this.mpOkButton.AccessibleName = null;
			resources.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.BackgroundImage = null;
			this.mpOkButton.Font = null;
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Click += new EventHandler(this.mpOkButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.AccessibleDescription = null;
			this.mpCancelButton.AccessibleName = null;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.BackgroundImage = null;
			this.mpCancelButton.Font = null;
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Click += new EventHandler(this.mpCancelButton_Click);
			// 
			// mpMainPanel
			// 
			this.mpMainPanel.AccessibleDescription = null;
			this.mpMainPanel.AccessibleName = null;
			resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
			this.mpMainPanel.BackgroundImage = null;
			this.mpMainPanel.Font = null;
			this.mpMainPanel.Name = "mpMainPanel";
			this.mpMainPanel.Scroll += new ScrollEventHandler(this.mpMainPanel_Scroll);
			// 
			// SensorCalibrationForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.mpMainPanel);
			this.Controls.Add(this.mpButtonPanel);
			this.Font = null;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SensorCalibrationForm";
			this.ShowInTaskbar = false;
			this.Closing += new CancelEventHandler(this.SensorCalibrationForm_Closing);
			this.mpButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// DisposePrivate runs first, and the finally block ensures base disposal still happens
			// if it throws.
			if (disposing)
			{
				try
				{
					this.DisposePrivate();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		private void DisposePrivate()
		{
			if (components != null)
			{
				components.Dispose();
			}
			// Unsubscribing drops the shortcut manager's references to this form; a fresh delegate
			// matches because delegate equality compares target and method.
			this.mpShortcutManager.SpecialKeyDown -= new ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
			this.mpShortcutManager.SpecialKeyUp -= new ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
		}
	}
}
