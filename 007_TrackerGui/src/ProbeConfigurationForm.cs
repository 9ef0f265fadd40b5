/*
 * Presents a fixed-size dialog with a probe text box, a battery level control, a last-event box
 * and buzz duration, intensity and frequency sliders, plus apply, OK and cancel buttons. A
 * ProbeConfigurationUpdate built over the form refreshes these controls. UpdateForm runs that
 * refresh on the UI thread and queues at most one cross-thread request at a time. Attaching a
 * probing manager, showing the form and hiding it all go through UpdateForm. A user close, OK and
 * cancel each only hide the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Runtime.InteropServices;

using UtilitiesGui;
using TrackerManagerCS;

namespace TrackerGui
{
	public class ProbeConfigurationForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Fields are set before the try so that the Dispose in the catch sees a known state.
    /// UpdateForm does nothing until the last step creates mpProbeConfigurationUpdate.
    /// </summary>
    unsafe public ProbeConfigurationForm(TrackerManagerGui ppTrackerGui)
    {
      mpTrackerGui = ppTrackerGui;
      mpProbingManager = null;

      mUpdateRequested = false;

      mProbeParametersChanged = false;

      mpProbeConfigurationUpdate = null;

      try
      {
        // "LocalizationManager" must be called before "InitializeComponent"
        LocalizationManager.Instance().AttachRegistryLanguage();
        mpResourceManager = new ResourceManager(
          "TrackerGui.StringTable", Assembly.GetExecutingAssembly());

        InitializeComponent();

        // The software name comes first, followed by the title loaded from the resources. For
        // example, a name of "App" and a title of " - Probe" give "App - Probe".
        mBaseFormTitle = GlobalDefinitionsBase.Instance().GetSoftwareName() + 
          this.Text;
        this.Text = mBaseFormTitle;

        Icon lIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();

        // Without a software icon, the caption shows no icon instead of the default form icon.
        if (lIcon == null) 
        {
          ShowIcon = false;
        }
        else 
        {
          Icon = lIcon;
          ShowIcon      = true;
        }

        mpProbeConfigurationUpdate = new ProbeConfigurationUpdate(this);
      }
      catch      
      {
        Dispose();
        throw;
      }
    }

    /// <summary>
    /// The pointer is stored as given, null included, and ProbeTextBoxUpdate reads it through
    /// mpProbingManager.
    /// </summary>
    public unsafe void AttachProbingManager(ProbingManager * ppProbingManager)
    {
      mpProbingManager = ppProbingManager;
      UpdateForm();
    }

    /// <summary>
    /// Owner is set before Show, so the form opens already owned.
    /// </summary>
    public void ShowForm(System.Windows.Forms.Form ppFormOwner)
    {
      Owner = ppFormOwner;
      Show();
      UpdateForm();
    }

    /// <summary>
    /// The update runs while the form is still visible, before it is hidden.
    /// </summary>
    public void HideForm()
    {
      UpdateForm();

      this.Hide();
    }

    public void UpdateForm()
    {
      if (mpProbeConfigurationUpdate == null) 
      {
        return; 
      }
      // From another thread, the update is posted with BeginInvoke and re-enters this method on
      // the UI thread. While one request is pending, further requests are dropped.
      if (InvokeRequired)
      {
        if (!mUpdateRequested)
        {
          mUpdateRequested = true;
          BeginInvoke(new MethodInvoker(UpdateForm));
        }
      }
      else 
      {
        ProbeConfigurationUpdate lUpdate = mpProbeConfigurationUpdate;
        // mUpdateRequested is cleared before the update, so cross-thread requests made during
        // it queue another one.
        mUpdateRequested = false;
        // Skips the update while one is running, so a call made from inside Update does not start
        // a nested one.
        if (!lUpdate.IsCurrentlyUpdating())
        {
          lUpdate.Update();
        }
      }
    }

    /// <summary>
    /// Reports the mProbeParametersChanged flag as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ApplyProbeParameters()
    {
      return (mProbeParametersChanged ? true: false);
    }

    public void ResetProbeParameters()
    {
    }

    private void mpApplyButton_Click(object sender, System.EventArgs e)
    {
    }

    private void mpOkButton_Click(object sender, System.EventArgs e)
    {
      HideForm();
    }

    private void mpCloseButton_Click(object sender, System.EventArgs e)
    {
      HideForm();
    }

	  private void ProbeConfigurationForm_HelpButtonClicked(
      object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    private void ProbeConfigurationForm_FormClosing(
      object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // A user close only hides the form, so it can be shown again with its state kept.
      if (e.CloseReason != CloseReason.UserClosing)
      {
        return;
      }
      e.Cancel = true;
      HideForm();
    }

	  /// <summary>
	  /// Creates the controls, applies their texts, positions and sizes from the form's resources,
	  /// and wires the handlers. The cancel button uses mpCloseButton_Click, and each slider spans
	  /// 0 to 100 with steps of 1 and 10.
	  /// </summary>
	  private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new
              System.ComponentModel.ComponentResourceManager(typeof(ProbeConfigurationForm));
      this.mpProbeLabel = new System.Windows.Forms.Label();
      this.mpButtonPanel = new System.Windows.Forms.Panel();
      this.mpApplyButton = new System.Windows.Forms.Button();
      this.mpOkButton = new System.Windows.Forms.Button();
      this.mpCancelButton = new System.Windows.Forms.Button();
      this.mpProbeTextBox = new System.Windows.Forms.TextBox();
      this.mpBuzzGroupBox = new System.Windows.Forms.GroupBox();
      this.mpTestBuzzButton = new System.Windows.Forms.Button();
      this.mpDurationVxTrackBarControl = new UtilitiesGui.VxTrackBarControl();
      this.mpIntensityVxTrackBarControl = new UtilitiesGui.VxTrackBarControl();
      this.mpFrequencyTrackBarControl = new UtilitiesGui.VxTrackBarControl();
      this.mpBatteryLevelControl = new UtilitiesGui.BatteryLevelControl();
      this.mpLastEventLabel = new System.Windows.Forms.Label();
      this.mpLastEventTextBox = new System.Windows.Forms.TextBox();
      this.mpButtonPanel.SuspendLayout();
      this.mpBuzzGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // mpProbeLabel
      // 
      resources.ApplyResources(this.mpProbeLabel, "mpProbeLabel");
      this.mpProbeLabel.Name = "mpProbeLabel";
      // 
      // mpButtonPanel
      // 
      this.mpButtonPanel.Controls.Add(this.mpApplyButton);
      this.mpButtonPanel.Controls.Add(this.mpOkButton);
      this.mpButtonPanel.Controls.Add(this.mpCancelButton);
      resources.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
      this.mpButtonPanel.Name = "mpButtonPanel";
      // 
      // mpApplyButton
      // 
      resources.ApplyResources(this.mpApplyButton, "mpApplyButton");
      this.mpApplyButton.Name = "mpApplyButton";
      this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
      // 
      // mpOkButton
      // 
      resources.ApplyResources(this.mpOkButton, "mpOkButton");
      this.mpOkButton.Name = "mpOkButton";
      this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
      // 
      // mpCancelButton
      // 
      resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
      this.mpCancelButton.Name = "mpCancelButton";
      this.mpCancelButton.Click += new System.EventHandler(this.mpCloseButton_Click);
      // 
      // mpProbeTextBox
      // 
      resources.ApplyResources(this.mpProbeTextBox, "mpProbeTextBox");
      this.mpProbeTextBox.Name = "mpProbeTextBox";
      this.mpProbeTextBox.ReadOnly = true;
      // 
      // mpBuzzGroupBox
      // 
      this.mpBuzzGroupBox.Controls.Add(this.mpTestBuzzButton);
      this.mpBuzzGroupBox.Controls.Add(this.mpDurationVxTrackBarControl);
      this.mpBuzzGroupBox.Controls.Add(this.mpIntensityVxTrackBarControl);
      this.mpBuzzGroupBox.Controls.Add(this.mpFrequencyTrackBarControl);
      resources.ApplyResources(this.mpBuzzGroupBox, "mpBuzzGroupBox");
      this.mpBuzzGroupBox.Name = "mpBuzzGroupBox";
      this.mpBuzzGroupBox.TabStop = false;
      // 
      // mpTestBuzzButton
      // 
      resources.ApplyResources(this.mpTestBuzzButton, "mpTestBuzzButton");
      this.mpTestBuzzButton.Name = "mpTestBuzzButton";
      this.mpTestBuzzButton.UseVisualStyleBackColor = true;
      // 
      // mpDurationVxTrackBarControl
      // 
      resources.ApplyResources(this.mpDurationVxTrackBarControl, "mpDurationVxTrackBarControl");
      this.mpDurationVxTrackBarControl.Name = "mpDurationVxTrackBarControl";
      this.mpDurationVxTrackBarControl.VxTrackBarControlLargeChange = 10;
      this.mpDurationVxTrackBarControl.VxTrackBarControlMaximum = 100;
      this.mpDurationVxTrackBarControl.VxTrackBarControlMinimum = 0;
      this.mpDurationVxTrackBarControl.VxTrackBarControlSmallChange = 1;
      this.mpDurationVxTrackBarControl.VxTrackBarControlTickFrequency = 10;
      this.mpDurationVxTrackBarControl.VxTrackBarControlTitle = "Duration (ms)";
      this.mpDurationVxTrackBarControl.VxTrackBarControlValue = 0;
      // 
      // mpIntensityVxTrackBarControl
      // 
      resources.ApplyResources(this.mpIntensityVxTrackBarControl, "mpIntensityVxTrackBarControl");
      this.mpIntensityVxTrackBarControl.Name = "mpIntensityVxTrackBarControl";
      this.mpIntensityVxTrackBarControl.VxTrackBarControlLargeChange = 10;
      this.mpIntensityVxTrackBarControl.VxTrackBarControlMaximum = 100;
      this.mpIntensityVxTrackBarControl.VxTrackBarControlMinimum = 0;
      this.mpIntensityVxTrackBarControl.VxTrackBarControlSmallChange = 1;
      this.mpIntensityVxTrackBarControl.VxTrackBarControlTickFrequency = 10;
      this.mpIntensityVxTrackBarControl.VxTrackBarControlTitle = "Intensity";
      this.mpIntensityVxTrackBarControl.VxTrackBarControlValue = 0;
      // 
      // mpFrequencyTrackBarControl
      // 
      resources.ApplyResources(this.mpFrequencyTrackBarControl, "mpFrequencyTrackBarControl");
      this.mpFrequencyTrackBarControl.Name = "mpFrequencyTrackBarControl";
      this.mpFrequencyTrackBarControl.VxTrackBarControlLargeChange = 10;
      this.mpFrequencyTrackBarControl.VxTrackBarControlMaximum = 100;
      this.mpFrequencyTrackBarControl.VxTrackBarControlMinimum = 0;
      this.mpFrequencyTrackBarControl.VxTrackBarControlSmallChange = 1;
      this.mpFrequencyTrackBarControl.VxTrackBarControlTickFrequency = 10;
      this.mpFrequencyTrackBarControl.VxTrackBarControlTitle = "Frequency (Hz)";
      this.mpFrequencyTrackBarControl.VxTrackBarControlValue = 0;
      // 
      // mpBatteryLevelControl
      // 
      resources.ApplyResources(this.mpBatteryLevelControl, "mpBatteryLevelControl");
      this.mpBatteryLevelControl.MinimumSize = new System.Drawing.Size(22, 22);
      this.mpBatteryLevelControl.Name = "mpBatteryLevelControl";
      this.mpBatteryLevelControl.ShowText = false;
      this.mpBatteryLevelControl.ShowTextLocation = new System.Drawing.Point(26, 1);
      this.mpBatteryLevelControl.ShowTextWidth = 71;
      // 
      // mpLastEventLabel
      // 
      resources.ApplyResources(this.mpLastEventLabel, "mpLastEventLabel");
      this.mpLastEventLabel.Name = "mpLastEventLabel";
      // 
      // mpLastEventTextBox
      // 
      resources.ApplyResources(this.mpLastEventTextBox, "mpLastEventTextBox");
      this.mpLastEventTextBox.Name = "mpLastEventTextBox";
      this.mpLastEventTextBox.ReadOnly = true;
      // 
      // ProbeConfigurationForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mpLastEventTextBox);
      this.Controls.Add(this.mpLastEventLabel);
      this.Controls.Add(this.mpBatteryLevelControl);
      this.Controls.Add(this.mpBuzzGroupBox);
      this.Controls.Add(this.mpProbeTextBox);
      this.Controls.Add(this.mpButtonPanel);
      this.Controls.Add(this.mpProbeLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProbeConfigurationForm";
      this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ProbeConfigurationForm_HelpButtonClicked);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProbeConfigurationForm_FormClosing);
      this.mpButtonPanel.ResumeLayout(false);
      this.mpBuzzGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Disposes the designer container only when disposing managed resources. The base call sits in
    /// finally, so it still runs if that throws.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
    {
      if (e) 
      {
        try 
        {
          if (components != null) 
          {
            components.Dispose();
          }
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

    internal TrackerManagerGui mpTrackerGui;
    /// <summary>
    /// Raw pointer that Dispose does not release; it stays null until AttachProbingManager is
    /// called.
    /// </summary>
    internal unsafe ProbingManager * mpProbingManager;

    internal string mBaseFormTitle;
    internal ResourceManager mpResourceManager;
    internal System.Windows.Forms.Label mpProbeLabel;
    internal System.Windows.Forms.TextBox mpProbeTextBox;
    internal UtilitiesGui.BatteryLevelControl mpBatteryLevelControl;
    internal System.Windows.Forms.Label mpLastEventLabel;
    internal System.Windows.Forms.TextBox mpLastEventTextBox;
    internal System.Windows.Forms.GroupBox mpBuzzGroupBox;
    internal UtilitiesGui.VxTrackBarControl mpFrequencyTrackBarControl;
    internal UtilitiesGui.VxTrackBarControl mpIntensityVxTrackBarControl;
    internal UtilitiesGui.VxTrackBarControl mpDurationVxTrackBarControl;
    internal System.Windows.Forms.Button mpTestBuzzButton;
    internal System.Windows.Forms.Panel mpButtonPanel;
    internal System.Windows.Forms.Button mpApplyButton;
    internal System.Windows.Forms.Button mpOkButton;
    internal System.Windows.Forms.Button mpCancelButton;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// True while a posted UpdateForm is waiting to run on the UI thread.
    /// </summary>
    private bool mUpdateRequested;
    private bool mProbeParametersChanged;

    private ProbeConfigurationUpdate mpProbeConfigurationUpdate;
  }
}
