/*
 * Hosts a stack of sensor-settings panels beside a list of ".csc" configuration files kept in a
 * "Configuration" folder under the installation path. Button clicks go either to the owning
 * ConfigurationGuiForm or straight to ScannerNative, with EnableAllButton locking the button
 * panels while a step runs. Auto-adjust runs on two counters: a one-second timer ends it after
 * sixteen ticks, and every seventh image-processing pass calls AutoAdjust. Laser power and shutter
 * are tuned by halving a three-slot range. Closing the window is cancelled and routed to HideForm,
 * so the same instance is kept and reused.
 */
#define TRACE

#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Resources;

using UtilitiesGui;
using ProcessGui;

#endregion

namespace ConfigurationGui
{
	public partial class SensorConfigurationForm : System.Windows.Forms.Form
	{
		#region Delegates

		public delegate void FormOpenedDelegate();
		public delegate void FormClosedDelegate();

		#endregion

		#region Event

		public event FormOpenedDelegate FormOpened;
		/// <summary>
		/// Checks for subscribers first, so raising with no handlers attached does nothing.
		/// </summary>
		protected void raise_FormOpened()
		{
			if (this.FormOpened != null)
				FormOpened();
		}

		public event FormClosedDelegate FormClosed;
		protected void raise_FormClosed()
		{
			if (this.FormClosed != null)
				FormClosed();
		}

		#endregion

		#region Members

		// references
		ConfigurationGuiForm mpConfigurationGuiForm;

		// ressources
		System.Resources.ResourceManager mpResourceManager;

		// private data
		string		mpVxScanConfigurationDirectoryPath;
		/// <summary>
		/// Set to true, the image-processing ProcessDone handler counts passes and calls
		/// AutoAdjust; the timer sets it back to false.
		/// </summary>
		bool		mAutoAjustProcessing;
		bool		mUseShutter;
		bool		mShowPopUps;

		/// <summary>
		/// Counts timer ticks while auto-adjust runs; it is reset to zero when the run ends.
		/// </summary>
		int			mSecondTickCount;
		int			mProcessDoneCount;
		/// <summary>
		/// With a limit of 6, passes 1 to 6 raise the count from 0 to 6, and the seventh calls
		/// AutoAdjust and restarts the count.
		/// </summary>
		int			mProcessDoneCountMax;

		/// <summary>
		/// Slot 0 is the low bound, slot 1 the value in use and slot 2 the high bound;
		/// AutoAdjustLaserPower keeps the current value between the two bounds.
		/// </summary>
		double[]	mLaserPower;
		double[]	mShutter;

		/// <summary>
		/// One-shot flag read by the acquisition ProcessDone handler, which clears it and sets
		/// mResetingParametersDone after restoring the default laser power and shutter.
		/// </summary>
		bool		mNeedToResetParameters;
		bool		mResetingParametersDone;

		#endregion Members

		#region Controls

		private System.Windows.Forms.Panel mpLeftPanel;
		private System.Windows.Forms.GroupBox mpSensorConfigurationFilesGroupBox;
		private System.Windows.Forms.ListBox mpFilesListBox;
		private System.Windows.Forms.TextBox mpLoadedFileTextBox;
		private System.Windows.Forms.Panel mpConfigButtonsPanel;
		private System.Windows.Forms.Button mpOpenFileButton;
		private System.Windows.Forms.Button mpSaveFileButton;
		private System.Windows.Forms.Button mpDeleteFileButton;
		private System.Windows.Forms.Button mpAutoAdjustButton;
		private System.Windows.Forms.Panel mpButtonsPanel;
		private System.Windows.Forms.Button mpDefaultButton;
		private System.Windows.Forms.Button mpSetToDefaultButton;
		private System.Windows.Forms.Button mpResetButton;
		private System.Windows.Forms.Button mpCancelButton;
		private System.Windows.Forms.Button mpApplyButton;
		private System.Windows.Forms.Button mpOkButton;
		private System.Windows.Forms.Panel mpMainPanel;
		private System.Windows.Forms.Timer mpAutoAjustTimer;
		private System.ComponentModel.IContainer components;

		#endregion Controls

		#region Constructor/Destructor

		public SensorConfigurationForm(ConfigurationGuiForm ppConfigurationGuiForm)
		{
			// variables initialization
			mpResourceManager	= null;
			mAutoAjustProcessing= false;
			mUseShutter			= false;
			mShowPopUps			= true;

			mSecondTickCount	= 0;
			mProcessDoneCount	= 0;
			mProcessDoneCountMax= 6;

			mNeedToResetParameters	= false;
			mResetingParametersDone	= false;

			// Stays false if anything before the end of the try throws, so the finally block
			// disposes the half-built form while the exception still propagates.
			bool lInitialized = false;

			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				InitializeComponent();

				// The resources
				ResourceManager lpResourceManager;

				lpResourceManager = new ResourceManager(typeof(SensorConfigurationForm));
				// The window title joins the software name with the localized "$this.Text" suffix
				// from the form's own resources.
				this.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResourceManager.GetString("$this.Text");

				// A second manager reads message strings from the StringTable resource, separate
				// from the form's layout resources.
				mpResourceManager = new System.Resources.ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());

				mLaserPower = new double[3];
				mShutter	= new double[3];
				mpConfigurationGuiForm	= ppConfigurationGuiForm;
				mpVxScanConfigurationDirectoryPath = Path.Combine(ppConfigurationGuiForm.GetInstallationPath(), "Configuration");

				lInitialized = true;
			}
			finally
			{
				if (!lInitialized)
					base.Dispose(true);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Disposing components inside try makes base.Dispose run even if a component
				// throws.
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorConfigurationForm));
			this.mpLeftPanel = new System.Windows.Forms.Panel();
			this.mpSensorConfigurationFilesGroupBox = new System.Windows.Forms.GroupBox();
			this.mpFilesListBox = new System.Windows.Forms.ListBox();
			this.mpConfigButtonsPanel = new System.Windows.Forms.Panel();
			this.mpLoadedFileTextBox = new System.Windows.Forms.TextBox();
			this.mpDeleteFileButton = new System.Windows.Forms.Button();
			this.mpOpenFileButton = new System.Windows.Forms.Button();
			this.mpSaveFileButton = new System.Windows.Forms.Button();
			this.mpAutoAdjustButton = new System.Windows.Forms.Button();
			this.mpButtonsPanel = new System.Windows.Forms.Panel();
			this.mpSetToDefaultButton = new System.Windows.Forms.Button();
			this.mpDefaultButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpResetButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpApplyButton = new System.Windows.Forms.Button();
			this.mpMainPanel = new System.Windows.Forms.Panel();
			this.mpAutoAjustTimer = new System.Windows.Forms.Timer(this.components);
			this.mpLeftPanel.SuspendLayout();
			this.mpSensorConfigurationFilesGroupBox.SuspendLayout();
			this.mpConfigButtonsPanel.SuspendLayout();
			this.mpButtonsPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// mpLeftPanel
			//
			this.mpLeftPanel.Controls.Add(this.mpSensorConfigurationFilesGroupBox);
			this.mpLeftPanel.Controls.Add(this.mpButtonsPanel);
			resources.ApplyResources(this.mpLeftPanel, "mpLeftPanel");
			this.mpLeftPanel.Name = "mpLeftPanel";
			//
			// mpSensorConfigurationFilesGroupBox
			//
			this.mpSensorConfigurationFilesGroupBox.Controls.Add(this.mpFilesListBox);
			this.mpSensorConfigurationFilesGroupBox.Controls.Add(this.mpConfigButtonsPanel);
			resources.ApplyResources(this.mpSensorConfigurationFilesGroupBox, "mpSensorConfigurationFilesGroupBox");
			this.mpSensorConfigurationFilesGroupBox.Name = "mpSensorConfigurationFilesGroupBox";
			this.mpSensorConfigurationFilesGroupBox.TabStop = false;
			//
			// mpFilesListBox
			//
			resources.ApplyResources(this.mpFilesListBox, "mpFilesListBox");
			this.mpFilesListBox.Name = "mpFilesListBox";
			this.mpFilesListBox.DoubleClick += new System.EventHandler(this.mpFilesListBox_DoubleClick);
			//
			// mpConfigButtonsPanel
			//
			this.mpConfigButtonsPanel.Controls.Add(this.mpLoadedFileTextBox);
			this.mpConfigButtonsPanel.Controls.Add(this.mpDeleteFileButton);
			this.mpConfigButtonsPanel.Controls.Add(this.mpOpenFileButton);
			this.mpConfigButtonsPanel.Controls.Add(this.mpSaveFileButton);
			this.mpConfigButtonsPanel.Controls.Add(this.mpAutoAdjustButton);
			resources.ApplyResources(this.mpConfigButtonsPanel, "mpConfigButtonsPanel");
			this.mpConfigButtonsPanel.Name = "mpConfigButtonsPanel";
			//
			// mpLoadedFileTextBox
			//
			resources.ApplyResources(this.mpLoadedFileTextBox, "mpLoadedFileTextBox");
			this.mpLoadedFileTextBox.Name = "mpLoadedFileTextBox";
			//
			// mpDeleteFileButton
			//
			resources.ApplyResources(this.mpDeleteFileButton, "mpDeleteFileButton");
			this.mpDeleteFileButton.Name = "mpDeleteFileButton";
			this.mpDeleteFileButton.Click += new System.EventHandler(this.mpDeleteFileButton_Click);
			//
			// mpOpenFileButton
			//
			resources.ApplyResources(this.mpOpenFileButton, "mpOpenFileButton");
			this.mpOpenFileButton.Name = "mpOpenFileButton";
			this.mpOpenFileButton.Click += new System.EventHandler(this.mpOpenFileButton_Click);
			//
			// mpSaveFileButton
			//
			resources.ApplyResources(this.mpSaveFileButton, "mpSaveFileButton");
			this.mpSaveFileButton.Name = "mpSaveFileButton";
			this.mpSaveFileButton.Click += new System.EventHandler(this.mpSaveFileButton_Click);
			//
			// mpAutoAdjustButton
			//
			resources.ApplyResources(this.mpAutoAdjustButton, "mpAutoAdjustButton");
			this.mpAutoAdjustButton.Name = "mpAutoAdjustButton";
			this.mpAutoAdjustButton.Click += new System.EventHandler(this.mpAutoAdjustButton_Click);
			//
			// mpButtonsPanel
			//
			this.mpButtonsPanel.Controls.Add(this.mpSetToDefaultButton);
			this.mpButtonsPanel.Controls.Add(this.mpDefaultButton);
			this.mpButtonsPanel.Controls.Add(this.mpOkButton);
			this.mpButtonsPanel.Controls.Add(this.mpResetButton);
			this.mpButtonsPanel.Controls.Add(this.mpCancelButton);
			this.mpButtonsPanel.Controls.Add(this.mpApplyButton);
			resources.ApplyResources(this.mpButtonsPanel, "mpButtonsPanel");
			this.mpButtonsPanel.Name = "mpButtonsPanel";
			//
			// mpSetToDefaultButton
			//
			resources.ApplyResources(this.mpSetToDefaultButton, "mpSetToDefaultButton");
			this.mpSetToDefaultButton.Name = "mpSetToDefaultButton";
			this.mpSetToDefaultButton.UseVisualStyleBackColor = true;
			this.mpSetToDefaultButton.Click += new System.EventHandler(this.mpSetToDefaultButton_Click);
			//
			// mpDefaultButton
			//
			resources.ApplyResources(this.mpDefaultButton, "mpDefaultButton");
			this.mpDefaultButton.Name = "mpDefaultButton";
			this.mpDefaultButton.Click += new System.EventHandler(this.mpDefaultButton_Click);
			//
			// mpOkButton
			//
			resources.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			//
			// mpResetButton
			//
			resources.ApplyResources(this.mpResetButton, "mpResetButton");
			this.mpResetButton.Name = "mpResetButton";
			this.mpResetButton.Click += new System.EventHandler(this.mpResetButton_Click);
			//
			// mpCancelButton
			//
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			//
			// mpApplyButton
			//
			resources.ApplyResources(this.mpApplyButton, "mpApplyButton");
			this.mpApplyButton.Name = "mpApplyButton";
			this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
			//
			// mpMainPanel
			//
			resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
			this.mpMainPanel.Name = "mpMainPanel";
			this.mpMainPanel.SizeChanged += new System.EventHandler(this.mpMainPanel_SizeChanged);
			//
			// mpAutoAjustTimer
			//
			this.mpAutoAjustTimer.Interval = 1000;
			this.mpAutoAjustTimer.Tick += new System.EventHandler(this.mpAutoAjustTimer_Tick);
			//
			// SensorConfigurationForm
			//
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mpMainPanel);
			this.Controls.Add(this.mpLeftPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SensorConfigurationForm";
			this.ShowInTaskbar = false;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SensorConfigurationForm_Closing);
			this.mpLeftPanel.ResumeLayout(false);
			this.mpSensorConfigurationFilesGroupBox.ResumeLayout(false);
			this.mpConfigButtonsPanel.ResumeLayout(false);
			this.mpConfigButtonsPanel.PerformLayout();
			this.mpButtonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Authorize the pop up to be showed.
		/// </summary>
		public void EnablePopUps()
		{
            mShowPopUps = true;
		}

		/// <summary>
		/// Disable the pop up to be showed.
		/// </summary>
		public void DisablePopUps()
		{
            mShowPopUps = false;
		}

		/// <summary>
		/// Add a control to be displayed and resise the main panel.
		/// </summary>
		/// <param name="pControl">The control to add.</param>
		public void AddControl(Control pControl)
		{
			if (pControl != null)
			{
				// Sums the heights of the panels already hosted plus the new one, and never goes
				// below the client height. For example, panels of 200 and 150 plus a new one of
				// 100 give 450; with a client height of 400 the panel becomes 450 tall.
				int lValue = 0;

				foreach (Control lpControl in mpMainPanel.Controls)
				{
                    lValue = lpControl.Height + lValue;
				}

                lValue = pControl.Height + lValue;

				if (this.ClientSize.Height > lValue)
					lValue = this.ClientSize.Height;

                // The panel only widens to fit a wider control; it never shrinks here. The resize
                // fires mpMainPanel_SizeChanged, which refits the form.
                if (mpMainPanel.Width < pControl.Width)
                {
                    mpMainPanel.Size = new Size(pControl.Width, lValue);
                }
                else
                {
                    mpMainPanel.Size = new Size(mpMainPanel.Width, lValue);
                }

				pControl.Dock = DockStyle.Top;

                // add control to the form
                mpMainPanel.Controls.Add(pControl);
			}
		}

		/// <summary>
		/// Remove all the controls attached with the main panel.
		/// </summary>
		public void RemoveAllControls()
		{
			mpMainPanel.Controls.Clear();
		}

		/// <summary>
		/// Attach a form to this form.
		/// </summary>
		/// <param name="ppForm">The form to attach to @lt;@gt;this@lt;@gt;.</param>
		public void AttachOwner(Form ppForm)
		{
			this.Owner = ppForm;
		}

        /// <summary>
        /// Force the display of the spook, update the graphic objects and store
        /// any value that will be displayed.
        /// </summary>
		public void UpdateInterface()
		{
			// Child GUIs are refreshed only once a scanner exists, so calling this earlier does
			// nothing.
			if (mpConfigurationGuiForm.IsScannerCreated())
			{
				mpConfigurationGuiForm.GetAcquisitionGui().UpdateInterface();
				mpConfigurationGuiForm.GetImageProcessingGui().UpdateInterface();
			}
		}

        /// <summary>
        /// Update the internal parameters.
        /// </summary>
		public void UpdateParameters()
		{
            if (mpConfigurationGuiForm.IsScannerCreated())
			{
				mpConfigurationGuiForm.GetAcquisitionGui().UpdateParameters();
				mpConfigurationGuiForm.GetImageProcessingGui().UpdateParameters();
			}
		}

		#endregion Public methods

		#region Private methods

		private void ResetDefault()
		{
			// Unlike Reset, this restores the acquisition defaults through the owner and refreshes
			// only the acquisition GUI.
			EnableAllButton(false);
			mpConfigurationGuiForm.RestoreDefaultAcquisition();

			// Update the display group
			mpConfigurationGuiForm.GetAcquisitionGui().UpdateInterface();

			EnableAllButton(true);
		}

		private unsafe void Reset() 
		{
			EnableAllButton(false);

			// Resets the native scanner's parameters, then refreshes both acquisition and
			// image-processing GUIs through UpdateInterface.
			ScannerNative.ResetParameters(ScannerNative.GetScanner(), false);

			UpdateInterface();

			EnableAllButton(true);
		}

		private void AutoAdjustLaserPower(double pUnderExposedPercent, double pSaturatedPercent)
		{
			// Bisection step: when under-exposure is at least as large as saturation, the current
			// value becomes the new low bound and moves halfway up. From [0, 50, 100] this gives
			// [50, 75, 100]; the other branch gives [0, 25, 50].
			if (pUnderExposedPercent >= pSaturatedPercent)
			{
				mLaserPower[0] = mLaserPower[1];
				mLaserPower[1] = (mLaserPower[1]+mLaserPower[2])*0.5;
			}
			else
			{
				mLaserPower[2] = mLaserPower[1];
				mLaserPower[1] = (mLaserPower[1]+mLaserPower[0])*0.5;
			}

			// Only the middle slot is sent to the acquisition GUI; slots 0 and 2 stay here as
			// bounds for the next step.
			mpConfigurationGuiForm.GetAcquisitionGui().SetLaserPower(mLaserPower[1]);
		}

		/// <summary>
		/// Same halving rule as AutoAdjustLaserPower, applied to the shutter range.
		/// </summary>
		private void AutoAdjustShutter(double pUnderExposedPercent, double pSaturatedPercent)
		{
			if (pUnderExposedPercent >= pSaturatedPercent)
			{
				mShutter[0] = mShutter[1];
				mShutter[1] = (mShutter[1]+mShutter[2])*0.5;
			}
			else
			{
				mShutter[2] = mShutter[1];
				mShutter[1] = (mShutter[1]+mShutter[0])*0.5;
			}

			mpConfigurationGuiForm.GetAcquisitionGui().SetShutter(mShutter[1]);
		}

		private void OpenConfigurationFile(string ppFileName)
		{
			EnableAllButton(false);

			// A null name, which comes from the Open button with no selection, only shows the "no
			// configuration file" error.
			if (ppFileName == null)
			{
				MessageBox.Show(	this,
					mpResourceManager.GetString("SensorConfigurationFormMessageNoConfigurationFile"),
					GlobalDefinitionsBase.Instance().GetSoftwareName() +
					mpResourceManager.GetString("SensorConfigurationFormMessageTitleError"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			else
			{
                // The list shows names without extensions, so ".csc" is added back before the path
                // goes to the owner.
                string lPath = ppFileName + ".csc";

				mpConfigurationGuiForm.OpenSensorConfigurationFile(lPath);
			}
			EnableAllButton(true);
		}

		private void OpenConfigurationFile()
		{
			OpenConfigurationFile(null);
		}

		private void SaveConfigurationFile()
		{
			SaveConfigurationFile(null);
		}

		/// <summary>
		/// Rebuilds the list from disk, so it is called again after a delete.
		/// </summary>
		private void FillFilesListBox()
		{
			// clean the contents of the list box
			mpFilesListBox.Items.Clear();

			// If the directory does not exist, we create it
			if (!Directory.Exists(mpVxScanConfigurationDirectoryPath))
				Directory.CreateDirectory(mpVxScanConfigurationDirectoryPath);

			// The file controls are disabled only if the folder is still missing after the
			// creation attempt.
			if (Directory.Exists(mpVxScanConfigurationDirectoryPath))
			{
				IEnumerator sFiles;

                sFiles = Directory.GetFiles(mpVxScanConfigurationDirectoryPath, "*.csc").GetEnumerator();

				while (sFiles.MoveNext())
				{
					// Shows each file name with its directory and ".csc" extension stripped; the
					// open and delete handlers add the extension back.
					mpFilesListBox.Items.Add(
                        Path.GetFileNameWithoutExtension(sFiles.Current as string)
						);
				}
			}
			else
			{
				mpOpenFileButton.Enabled = false;
				mpSaveFileButton.Enabled = false;
				mpDeleteFileButton.Enabled = false;
				mpFilesListBox.Enabled = false;
			}
		}

		private void EnableAllButton(bool pEnabled)
		{
			// Shows a wait cursor while locked. Only the two button panels are toggled, so the
			// file list box stays usable.
			if (pEnabled == false)
                this.Cursor = Cursors.WaitCursor;
			else
                this.Cursor = Cursors.Default;

			mpConfigButtonsPanel.Enabled = pEnabled;
			mpButtonsPanel.Enabled = pEnabled;
		}

		#endregion Private methods

		#region Event handler

		void mpAcquisitionGui_ProcessDone()
		{
			if (mNeedToResetParameters)
			{
				// Need to be made one time only
				mNeedToResetParameters = false;

				// If the spool was open, it had to be reinitialise to clean any
				// temporary gain values from the scanner.
				mpConfigurationGuiForm.GetAcquisitionGui().SetDefaultLaserPower();
				mpConfigurationGuiForm.GetAcquisitionGui().SetDefaultShutter();

				mResetingParametersDone = true;
			}
		}

		void mpImageProcessingGui_ProcessDone()
		{
			// Check if we have to make automatic threshold adjustement.
			if (mAutoAjustProcessing)
			{
				if (mProcessDoneCount < mProcessDoneCountMax)
				{
					mProcessDoneCount++;
				}
				else
				{
					AutoAdjust();
					mProcessDoneCount = 0;
				}
			}
		}

		/// <summary>
		/// A double-click works like selecting a file and pressing Open; the loaded name is copied
		/// to the text box that the Save button uses.
		/// </summary>
		private void mpFilesListBox_DoubleClick(object sender, System.EventArgs e)
		{
			if (mpFilesListBox.SelectedIndex >= 0)
			{
				OpenConfigurationFile(mpFilesListBox.SelectedItem as string);
				mpLoadedFileTextBox.Text = mpFilesListBox.SelectedItem as string;
			}
		}

		private void mpOpenFileButton_Click(object sender, System.EventArgs e)
		{
			if (mpFilesListBox.SelectedIndex > -1)
			{
				OpenConfigurationFile(mpFilesListBox.SelectedItem as string);
				mpLoadedFileTextBox.Text = mpFilesListBox.SelectedItem as string;
			}
			else
			{
				OpenConfigurationFile();
			}
		}

		private void mpSaveFileButton_Click(object sender, System.EventArgs e)
		{
			// Saves under the name in the text box when there is one; otherwise the parameterless
			// overload passes null.
			if (mpLoadedFileTextBox.TextLength > 0)
			{
				SaveConfigurationFile(mpLoadedFileTextBox.Text);
			}
			else
			{
				SaveConfigurationFile();
			}
		}

		private void mpDeleteFileButton_Click(object sender, System.EventArgs e)
		{
			if (mpFilesListBox.SelectedIndex > -1)
			{
				if (MessageBox.Show(this, mpResourceManager.GetString("SensorConfigurationFormMessageDeleteFile"),
					GlobalDefinitionsBase.Instance().GetSoftwareName() +
					mpResourceManager.GetString("SensorConfigurationFormMessageTitleWarning"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Deletes the file from the configuration folder rather than the working
					// directory, then reloads the list so the deleted name goes away.
					File.Delete(Path.Combine(mpVxScanConfigurationDirectoryPath, (mpFilesListBox.SelectedItem as string) + ".csc"));
					FillFilesListBox();
				}
			}
			else
			{
				MessageBox.Show(	this,
					mpResourceManager.GetString("SensorConfigurationFormMessageNoConfigurationFile"),
					GlobalDefinitionsBase.Instance().GetSoftwareName() +
					mpResourceManager.GetString("SensorConfigurationFormMessageTitleError"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				mpFilesListBox.Focus();
			}
		}

		private void mpDefaultButton_Click(object sender, System.EventArgs e)
		{
			ResetDefault();
		}

		/// <summary>
		/// Applies the scanner parameters with argument 0 like Apply, then has the owner save the
		/// acquisition as its template instead of refreshing the GUIs.
		/// </summary>
		private unsafe void mpSetToDefaultButton_Click(object sender, System.EventArgs e)
		{
			ScannerNative.ApplyParameters(ScannerNative.GetScanner(), 0);
			mpConfigurationGuiForm.SaveAcquisitionToTemplate();
		}

		private void mpResetButton_Click(object sender, System.EventArgs e)
		{
			Reset();
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// Cancel and the window's close box both call HideForm(false); OK calls
			// HideForm(true).
			HideForm(false);
		}

		private unsafe void mpApplyButton_Click(object sender, System.EventArgs e)
		{
			ScannerNative.ApplyParameters(ScannerNative.GetScanner(), 0);
			UpdateInterface();
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
			HideForm(true);
		}

		private void mpAutoAjustTimer_Tick(object sender, System.EventArgs e)
		{
			// With a one-second interval, ticks 1 to 15 raise the count to 15, and the sixteenth
			// stops the run, clears the optimizing message and unlocks the buttons.
			if (mSecondTickCount < 15)
			{
				mSecondTickCount++;
			}
			else
			{
				mAutoAjustProcessing = false;
				mSecondTickCount = 0;

				mpAutoAjustTimer.Stop();
				mpConfigurationGuiForm.GetImageProcessingGui().DisableOptimizingParametersMessage();
				EnableAllButton(true);
			}
		}

		/// <summary>
		/// Refits the whole form around the main panel. The width adds the dock padding, both
		/// panels and the non-client border (Width minus ClientSize.Width).
		/// </summary>
		private void mpMainPanel_SizeChanged(object sender, System.EventArgs e)
		{
			// New size of the form
			int lSizeH = 0;
			int lSizeV = 0;

			int lDeltaV = 0;
			int lBorderSize = 0;

			// The form size is fixed :
			// - The vertical size of the form, added with the size of the Menu.
			// - The horizontal size of the window plus the size of the left panel and the borders.
			// NOTE : The left panel is normally always visible to the user.

			// Calculating the horizontal size.
			lSizeH += this.DockPadding.Right
				+ this.DockPadding.Left 
				+ mpMainPanel.Width
				+ mpLeftPanel.Width + this.Width - this.ClientSize.Width;
      
			// Calculating the vertical size.
			lDeltaV =  this.ClientSize.Height - this.ClientSize.Height;
			lSizeV += this.Height + lDeltaV;

			// Height grows only when the panel is taller than the client area. For example, with a
			// client height of 400 and a panel of 450, the form grows by 50.
			if (this.ClientSize.Height < mpMainPanel.Height)
			{
				lBorderSize = mpMainPanel.Height - this.ClientSize.Height;
				lSizeV = this.Height + lBorderSize;
			}
			
			this.Size = new Size(lSizeH, lSizeV);
		}

		private void SensorConfigurationForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the close keeps the instance alive; HideForm is used instead, so the form
			// can be shown again.
			e.Cancel = true;
            HideForm(false);
		}

		#endregion Event handler
    }
}
