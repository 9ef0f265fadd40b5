/*
 * Defines three windows: a rename dialog that applies a typed name to the selected entity in the
 * current scan's section, a static list of keyboard shortcuts, and an animated splash screen run
 * on its own thread. The two dialogs build themselves the same way: they attach the registry
 * language, build their controls from resources, put the software name before the title, take the
 * software icon when there is one, and dispose themselves if any step throws. The splash screen is
 * driven by the static ShowSplashScreen and CloseSplashScreen calls. A background thread creates
 * the window, pumps its messages, and lets a timer reveal module labels until a close has been
 * requested and a minimum number of ticks has passed.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using XPExplorerBar;
using UtilitiesGui;
using ConfigurationGui;
using PhotoDisplay;
using PhotogrammetryGui;
using System.Xml.XPath;
using System.Security.Principal;




namespace IxviMex
{
    /// <summary>
    /// Dialog that renames the selected entity; it is declared unsafe because the OK handler
    /// dereferences the scan pointer returned by the configuration form.
    /// </summary>
    unsafe public class RenameEntityForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the current scan through GetScan; stays null until the constructor has finished
        /// every other step.
        /// </summary>
        private ConfigurationGuiForm mpConfigurationGuiForm;
        private System.Windows.Forms.Label mpHelpTextLabel;
        private System.Windows.Forms.Button mpCancelButton;
        private System.Windows.Forms.Button mpOkButton;
        private System.Windows.Forms.Label mpReferenceTypeLabel;
        private System.Windows.Forms.TextBox mpReferenceTypeTextBox;

     

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The OK flag becomes true only after every step succeeds; if any step throws, the finally
        /// block disposes the half-built form and the exception still reaches the caller.
        /// </summary>
        public RenameEntityForm(ConfigurationGuiForm ppConfigurationGuiForm)
        {
            mpConfigurationGuiForm = null;
            bool OK = false;
			try
			{
				// Runs before InitializeComponent, so whatever language it attaches is already in
				// place when the designer code applies the localized resources.
				LocalizationManager.Instance().AttachRegistryLanguage();

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// The title loaded from resources is kept, placed after the software name.
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
				System.Drawing.Icon pIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (pIcon == null)
				{
					ShowIcon = false;
				}
				else
				{
					Icon = pIcon;
					ShowIcon = true;
				}
				// Set after the designer layout, so this fixed size overrides whatever size the
				// resources gave.
				Size = new System.Drawing.Size(304,176);
				
				mpConfigurationGuiForm = ppConfigurationGuiForm;
				OK = true;
			}
			finally
			{
				if (!OK)
				{
					this.Dispose();
				}
			}
        }

        /// <summary>
        /// components.Dispose sits inside try so base.Dispose still runs if it throws; the
        /// non-disposing path only calls the base.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
			if( disposing )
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
                    base.Dispose(disposing);
                }
			}
			else
			{
				base.Dispose(disposing);
			}
        }

		/// <summary>
		/// Lets other code close the dialog without going through either button.
		/// </summary>
		public void CloseForm()
		{			
			this.Close();
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel and makes it the form's
			// CancelButton, so pressing Esc ends up here too.
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
            // With no scan, nothing is renamed and DialogResult is left untouched; closing a form
            // shown with ShowDialog then reports Cancel.
            if ((void*)mpConfigurationGuiForm.GetScan() != null)
            {
                // Only an exactly empty box is refused; text made only of spaces is passed on as
                // the new name.
                if (!mpReferenceTypeTextBox.Text.Equals(""))
                {
                    // The name goes to whichever entity is selected in the scan's section; the
                    // dialog itself holds no entity.
                    EntityUtilities.RenameSelectedEntity(mpReferenceTypeTextBox.Text, ((Scan*)mpConfigurationGuiForm.GetScan())->GetScanSection());

                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }

            this.Close();
		}

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameEntityForm));
            this.mpHelpTextLabel = new System.Windows.Forms.Label();
            this.mpReferenceTypeLabel = new System.Windows.Forms.Label();
            this.mpReferenceTypeTextBox = new System.Windows.Forms.TextBox();
            this.mpOkButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mpHelpTextLabel
            // 
            this.mpHelpTextLabel.AccessibleDescription = null;
            this.mpHelpTextLabel.AccessibleName = null;
            resources.ApplyResources(this.mpHelpTextLabel, "mpHelpTextLabel");
            this.mpHelpTextLabel.Font = null;
            this.mpHelpTextLabel.Name = "mpHelpTextLabel";
            // 
            // mpReferenceTypeLabel
            // 
            this.mpReferenceTypeLabel.AccessibleDescription = null;
            this.mpReferenceTypeLabel.AccessibleName = null;
            resources.ApplyResources(this.mpReferenceTypeLabel, "mpReferenceTypeLabel");
            this.mpReferenceTypeLabel.Font = null;
            this.mpReferenceTypeLabel.Name = "mpReferenceTypeLabel";
            // 
            // mpReferenceTypeTextBox
            // 
            this.mpReferenceTypeTextBox.AccessibleDescription = null;
            this.mpReferenceTypeTextBox.AccessibleName = null;
            resources.ApplyResources(this.mpReferenceTypeTextBox, "mpReferenceTypeTextBox");
            this.mpReferenceTypeTextBox.BackgroundImage = null;
            this.mpReferenceTypeTextBox.Font = null;
            this.mpReferenceTypeTextBox.Name = "mpReferenceTypeTextBox";
            // 
            // mpOkButton
            // 
            this.mpOkButton.AccessibleDescription = null;
            this.mpOkButton.AccessibleName = null;
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.BackgroundImage = null;
            this.mpOkButton.Font = null;
            this.mpOkButton.Name = "mpOkButton";
            this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
            // 
            // mpCancelButton
            // 
            this.mpCancelButton.AccessibleDescription = null;
            this.mpCancelButton.AccessibleName = null;
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.BackgroundImage = null;
            this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mpCancelButton.Font = null;
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // RenameEntityForm
            // 
            this.AcceptButton = this.mpOkButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.mpCancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.mpCancelButton);
            this.Controls.Add(this.mpOkButton);
            this.Controls.Add(this.mpReferenceTypeTextBox);
            this.Controls.Add(this.mpReferenceTypeLabel);
            this.Controls.Add(this.mpHelpTextLabel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameEntityForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		#endregion

	}

	/// <summary>
	/// Read-only dialog that lists shortcut actions beside their key labels, with all texts and
	/// positions taken from resources; its only action is closing.
	/// </summary>
	public class ShortcutManagerListForm : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label mpShortcutListLabel;
		internal System.Windows.Forms.Label mpNewSessionLabel;
		internal System.Windows.Forms.Label mpNewSessionKeyLabel;
		internal System.Windows.Forms.Label mpOpenSessionLabel;
		internal System.Windows.Forms.Label mpOpenSessionKeyLabel;
		internal System.Windows.Forms.Label mpSaveSessionLabel;
		internal System.Windows.Forms.Label mpSaveSessionKeyLabel;
		internal System.Windows.Forms.Label mpToggleRunningLabel;
		internal System.Windows.Forms.Label mpToggleRunningKeyLabel;
		internal System.Windows.Forms.Label mpSaveFacetsLabel;
		internal System.Windows.Forms.Label mpSaveFacetsKeyLabel;
		internal System.Windows.Forms.Label mpAddProjectLabel;
		internal System.Windows.Forms.Label mpAddProjectKeyLabel;
		internal System.Windows.Forms.Label mpRemoveProjectLabel;
		internal System.Windows.Forms.Label mpRemoveProjectKeyLabel;
		internal System.Windows.Forms.Label mpResetProjectLabel;
		internal System.Windows.Forms.Label mpResetProjectKeyLabel;
		internal System.Windows.Forms.Label mpLockViewpointLabel;
		internal System.Windows.Forms.Label mpLockViewpointKeyLabel;
		internal System.Windows.Forms.Label mpLockZoomLabel;
		internal System.Windows.Forms.Label mpLockZoomKeyLabel;
		internal System.Windows.Forms.Label mpClearSelectionLabel;
		internal System.Windows.Forms.Label mpClearSelectionKeyLabel;
		internal System.Windows.Forms.Label mpEditFacetsLabel;
		internal System.Windows.Forms.Label mpEditFacetsKeyLabel;
        internal System.Windows.Forms.Label mpScannerConfigurationLabel;
         internal System.Windows.Forms.Label mpSensorConfigurationKeyLabel;
        internal System.Windows.Forms.Label mpResetViewpointLabel;
        internal System.Windows.Forms.Label mpResetViewpointKeyLabel;
        internal System.Windows.Forms.Button mpOkButton;
  
        internal System.ComponentModel.Container components = null;

		/// <summary>
		/// Same guarded construction as the rename dialog; OK is set in both icon branches, so only
		/// an exception makes the finally block dispose the form.
		/// </summary>
		public ShortcutManagerListForm()
		{
			bool OK = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();

                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
				System.Drawing.Icon pIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (pIcon == null)
				{
					ShowIcon = false;
					OK = true;
				}
				else
				{
					Icon = pIcon;
					ShowIcon = true;
					OK = true;
				}
			}
			finally
			{
				if (!OK)
				{
					this.Dispose();
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if(components != null)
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
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		internal void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShortcutManagerListForm));
            this.mpShortcutListLabel = new System.Windows.Forms.Label();
            this.mpNewSessionLabel = new System.Windows.Forms.Label();
            this.mpNewSessionKeyLabel = new System.Windows.Forms.Label();
            this.mpAddProjectKeyLabel = new System.Windows.Forms.Label();
            this.mpAddProjectLabel = new System.Windows.Forms.Label();
            this.mpSaveFacetsKeyLabel = new System.Windows.Forms.Label();
            this.mpSaveFacetsLabel = new System.Windows.Forms.Label();
            this.mpToggleRunningKeyLabel = new System.Windows.Forms.Label();
            this.mpToggleRunningLabel = new System.Windows.Forms.Label();
            this.mpSaveSessionKeyLabel = new System.Windows.Forms.Label();
            this.mpSaveSessionLabel = new System.Windows.Forms.Label();
            this.mpOpenSessionKeyLabel = new System.Windows.Forms.Label();
            this.mpOpenSessionLabel = new System.Windows.Forms.Label();
            this.mpLockZoomKeyLabel = new System.Windows.Forms.Label();
            this.mpLockZoomLabel = new System.Windows.Forms.Label();
            this.mpLockViewpointKeyLabel = new System.Windows.Forms.Label();
            this.mpLockViewpointLabel = new System.Windows.Forms.Label();
            this.mpResetProjectKeyLabel = new System.Windows.Forms.Label();
            this.mpResetProjectLabel = new System.Windows.Forms.Label();
            this.mpRemoveProjectKeyLabel = new System.Windows.Forms.Label();
            this.mpRemoveProjectLabel = new System.Windows.Forms.Label();
            this.mpResetViewpointKeyLabel = new System.Windows.Forms.Label();
            this.mpResetViewpointLabel = new System.Windows.Forms.Label();
            this.mpSensorConfigurationKeyLabel = new System.Windows.Forms.Label();
            this.mpScannerConfigurationLabel = new System.Windows.Forms.Label();
            this.mpEditFacetsKeyLabel = new System.Windows.Forms.Label();
            this.mpEditFacetsLabel = new System.Windows.Forms.Label();
            this.mpClearSelectionKeyLabel = new System.Windows.Forms.Label();
            this.mpClearSelectionLabel = new System.Windows.Forms.Label();
            this.mpOkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mpShortcutListLabel
            // 
            resources.ApplyResources(this.mpShortcutListLabel, "mpShortcutListLabel");
            this.mpShortcutListLabel.Name = "mpShortcutListLabel";
            // 
            // mpNewSessionLabel
            // 
            resources.ApplyResources(this.mpNewSessionLabel, "mpNewSessionLabel");
            this.mpNewSessionLabel.Name = "mpNewSessionLabel";
            // 
            // mpNewSessionKeyLabel
            // 
            resources.ApplyResources(this.mpNewSessionKeyLabel, "mpNewSessionKeyLabel");
            this.mpNewSessionKeyLabel.Name = "mpNewSessionKeyLabel";
            // 
            // mpAddProjectKeyLabel
            // 
            resources.ApplyResources(this.mpAddProjectKeyLabel, "mpAddProjectKeyLabel");
            this.mpAddProjectKeyLabel.Name = "mpAddProjectKeyLabel";
            // 
            // mpAddProjectLabel
            // 
            resources.ApplyResources(this.mpAddProjectLabel, "mpAddProjectLabel");
            this.mpAddProjectLabel.Name = "mpAddProjectLabel";
            // 
            // mpSaveFacetsKeyLabel
            // 
            resources.ApplyResources(this.mpSaveFacetsKeyLabel, "mpSaveFacetsKeyLabel");
            this.mpSaveFacetsKeyLabel.Name = "mpSaveFacetsKeyLabel";
            // 
            // mpSaveFacetsLabel
            // 
            resources.ApplyResources(this.mpSaveFacetsLabel, "mpSaveFacetsLabel");
            this.mpSaveFacetsLabel.Name = "mpSaveFacetsLabel";
            // 
            // mpToggleRunningKeyLabel
            // 
            resources.ApplyResources(this.mpToggleRunningKeyLabel, "mpToggleRunningKeyLabel");
            this.mpToggleRunningKeyLabel.Name = "mpToggleRunningKeyLabel";
            // 
            // mpToggleRunningLabel
            // 
            resources.ApplyResources(this.mpToggleRunningLabel, "mpToggleRunningLabel");
            this.mpToggleRunningLabel.Name = "mpToggleRunningLabel";
            // 
            // mpSaveSessionKeyLabel
            // 
            resources.ApplyResources(this.mpSaveSessionKeyLabel, "mpSaveSessionKeyLabel");
            this.mpSaveSessionKeyLabel.Name = "mpSaveSessionKeyLabel";
            // 
            // mpSaveSessionLabel
            // 
            resources.ApplyResources(this.mpSaveSessionLabel, "mpSaveSessionLabel");
            this.mpSaveSessionLabel.Name = "mpSaveSessionLabel";
            // 
            // mpOpenSessionKeyLabel
            // 
            resources.ApplyResources(this.mpOpenSessionKeyLabel, "mpOpenSessionKeyLabel");
            this.mpOpenSessionKeyLabel.Name = "mpOpenSessionKeyLabel";
            // 
            // mpOpenSessionLabel
            // 
            resources.ApplyResources(this.mpOpenSessionLabel, "mpOpenSessionLabel");
            this.mpOpenSessionLabel.Name = "mpOpenSessionLabel";
            // 
            // mpLockZoomKeyLabel
            // 
            resources.ApplyResources(this.mpLockZoomKeyLabel, "mpLockZoomKeyLabel");
            this.mpLockZoomKeyLabel.Name = "mpLockZoomKeyLabel";
            // 
            // mpLockZoomLabel
            // 
            resources.ApplyResources(this.mpLockZoomLabel, "mpLockZoomLabel");
            this.mpLockZoomLabel.Name = "mpLockZoomLabel";
            // 
            // mpLockViewpointKeyLabel
            // 
            resources.ApplyResources(this.mpLockViewpointKeyLabel, "mpLockViewpointKeyLabel");
            this.mpLockViewpointKeyLabel.Name = "mpLockViewpointKeyLabel";
            // 
            // mpLockViewpointLabel
            // 
            resources.ApplyResources(this.mpLockViewpointLabel, "mpLockViewpointLabel");
            this.mpLockViewpointLabel.Name = "mpLockViewpointLabel";
            // 
            // mpResetProjectKeyLabel
            // 
            resources.ApplyResources(this.mpResetProjectKeyLabel, "mpResetProjectKeyLabel");
            this.mpResetProjectKeyLabel.Name = "mpResetProjectKeyLabel";
            // 
            // mpResetProjectLabel
            // 
            resources.ApplyResources(this.mpResetProjectLabel, "mpResetProjectLabel");
            this.mpResetProjectLabel.Name = "mpResetProjectLabel";
            // 
            // mpRemoveProjectKeyLabel
            // 
            resources.ApplyResources(this.mpRemoveProjectKeyLabel, "mpRemoveProjectKeyLabel");
            this.mpRemoveProjectKeyLabel.Name = "mpRemoveProjectKeyLabel";
            // 
            // mpRemoveProjectLabel
            // 
            resources.ApplyResources(this.mpRemoveProjectLabel, "mpRemoveProjectLabel");
            this.mpRemoveProjectLabel.Name = "mpRemoveProjectLabel";
            // 
            // mpResetViewpointKeyLabel
            // 
            resources.ApplyResources(this.mpResetViewpointKeyLabel, "mpResetViewpointKeyLabel");
            this.mpResetViewpointKeyLabel.Name = "mpResetViewpointKeyLabel";
            // 
            // mpResetViewpointLabel
            // 
            resources.ApplyResources(this.mpResetViewpointLabel, "mpResetViewpointLabel");
            this.mpResetViewpointLabel.Name = "mpResetViewpointLabel";
            // 
            // mpSensorConfigurationKeyLabel
            // 
            resources.ApplyResources(this.mpSensorConfigurationKeyLabel, "mpSensorConfigurationKeyLabel");
            this.mpSensorConfigurationKeyLabel.Name = "mpSensorConfigurationKeyLabel";
            // 
            // mpScannerConfigurationLabel
            // 
            resources.ApplyResources(this.mpScannerConfigurationLabel, "mpScannerConfigurationLabel");
            this.mpScannerConfigurationLabel.Name = "mpScannerConfigurationLabel";
            // 
            // mpEditFacetsKeyLabel
            // 
            resources.ApplyResources(this.mpEditFacetsKeyLabel, "mpEditFacetsKeyLabel");
            this.mpEditFacetsKeyLabel.Name = "mpEditFacetsKeyLabel";
            // 
            // mpEditFacetsLabel
            // 
            resources.ApplyResources(this.mpEditFacetsLabel, "mpEditFacetsLabel");
            this.mpEditFacetsLabel.Name = "mpEditFacetsLabel";
            // 
            // mpClearSelectionKeyLabel
            // 
            resources.ApplyResources(this.mpClearSelectionKeyLabel, "mpClearSelectionKeyLabel");
            this.mpClearSelectionKeyLabel.Name = "mpClearSelectionKeyLabel";
            // 
            // mpClearSelectionLabel
            // 
            resources.ApplyResources(this.mpClearSelectionLabel, "mpClearSelectionLabel");
            this.mpClearSelectionLabel.Name = "mpClearSelectionLabel";
            // 
            // mpOkButton
            // 
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.Name = "mpOkButton";
            this.mpOkButton.UseVisualStyleBackColor = true;
            this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
            // 
            // ShortcutManagerListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpOkButton);
            this.Controls.Add(this.mpClearSelectionKeyLabel);
            this.Controls.Add(this.mpClearSelectionLabel);
            this.Controls.Add(this.mpEditFacetsKeyLabel);
            this.Controls.Add(this.mpEditFacetsLabel);
            this.Controls.Add(this.mpSensorConfigurationKeyLabel);
            this.Controls.Add(this.mpScannerConfigurationLabel);
            this.Controls.Add(this.mpResetViewpointKeyLabel);
            this.Controls.Add(this.mpResetViewpointLabel);
            this.Controls.Add(this.mpRemoveProjectKeyLabel);
            this.Controls.Add(this.mpRemoveProjectLabel);
            this.Controls.Add(this.mpResetProjectKeyLabel);
            this.Controls.Add(this.mpResetProjectLabel);
            this.Controls.Add(this.mpLockViewpointKeyLabel);
            this.Controls.Add(this.mpLockViewpointLabel);
            this.Controls.Add(this.mpLockZoomKeyLabel);
            this.Controls.Add(this.mpLockZoomLabel);
            this.Controls.Add(this.mpOpenSessionKeyLabel);
            this.Controls.Add(this.mpOpenSessionLabel);
            this.Controls.Add(this.mpSaveSessionKeyLabel);
            this.Controls.Add(this.mpSaveSessionLabel);
            this.Controls.Add(this.mpToggleRunningKeyLabel);
            this.Controls.Add(this.mpToggleRunningLabel);
            this.Controls.Add(this.mpSaveFacetsKeyLabel);
            this.Controls.Add(this.mpSaveFacetsLabel);
            this.Controls.Add(this.mpAddProjectKeyLabel);
            this.Controls.Add(this.mpAddProjectLabel);
            this.Controls.Add(this.mpNewSessionKeyLabel);
            this.Controls.Add(this.mpNewSessionLabel);
            this.Controls.Add(this.mpShortcutListLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShortcutManagerListForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Closing is all the OK button does; nothing is handed back to the caller.
		/// </summary>
		internal void mpOkButton_Click(object sender, System.EventArgs e)
		{
			this.Close();   
		}
        #endregion
	}

    /// <summary>
    /// Splash window drawn by hand in PerformPaint rather than with controls; at most one instance
    /// lives in the static fields, and the splash thread owns it.
    /// </summary>
    public class SplashScreen: VxFloatingWindow, IDisposable
    {
        /// <summary>
        /// Set by CloseSplashScreen on the caller's thread and read by the pump loop in ShowForm on
        /// the splash thread; ShowForm resets it to false when it starts.
        /// </summary>
        private static bool mExit = false;

        private System.Resources.ResourceManager mpImageManager = null;

        /// <summary>
        /// Fills the whole window; the label brushes below stay null until the timer creates them,
        /// and PerformPaint skips any that are null.
        /// </summary>
        private TextureBrush mpMainImageBrush = null;

        private TextureBrush mpDevBrush = null;
        private TextureBrush mpExpBrush = null;

        private TextureBrush mpVxScanBrush = null;
        private TextureBrush mpVxProbeBrush = null;
        private TextureBrush mpVxShotBrush = null;
        private TextureBrush mpVxTrackBrush = null;

        private TextureBrush mpRightsBrush = null;
        private TextureBrush mpTextBrush = null;

        private static VxFloatingWindow.AnimateMode OpenAnimation = VxFloatingWindow.AnimateMode.Slide_Top;
        private static VxFloatingWindow.AnimateMode CloseAnimation = VxFloatingWindow.AnimateMode.Slide_Top;

        /// <summary>
        /// Animation times in milliseconds, cast to uint for ShowAnimate and HideAnimate.
        /// </summary>
        private static int OpenAnimationTime = 1000;
        private static int CloseAnimationTime = 250;

        /// <summary>
        /// With a 500 ms interval and a minimum of 8 ticks, the splash stays up for at least about
        /// 4 seconds after StartTimer, even if a close is requested sooner.
        /// </summary>
        private static int SplashscreenTimerInterval = 500;
        private static int MinimalSplashscreenTickCount = 8;

        private Rectangle mDevPosition = new Rectangle(15, 620, 108, 21);
        private Rectangle mExpPosition = new Rectangle(15, 642, 108, 21);

        private static int LabelsHeight = 350;

        private static int VxScanPosition = 473;
        private static int VxProbePosition = 536;
        private static int VxShotPosition = 604;
        private static int VxTrackPosition = 664;

        private static int DefaultVersionPosition = 473;
        private static int MinVersionPosition = 439;
        private static int MaxVersionPosition = 740;

        /// <summary>
        /// These start with zero size; each is replaced by the label image's width and height once
        /// its brush exists.
        /// </summary>
        private Rectangle mVxScanPosition = new Rectangle(VxScanPosition, LabelsHeight, 0, 0);
        private Rectangle mVxProbePosition = new Rectangle(VxProbePosition, LabelsHeight, 0, 0);
        private Rectangle mVxShotPosition = new Rectangle(VxShotPosition, LabelsHeight, 0, 0);
        private Rectangle mVxTrackPosition = new Rectangle(VxTrackPosition, LabelsHeight, 0, 0);

        private Rectangle mRightsPosition = new Rectangle(391, 556, 697, 27);
        private Rectangle mTextPosition = new Rectangle(7, 589, 1080, 15);

        /// <summary>
        /// Overwritten in the constructor with DefaultVersionPosition as X and VersionPositionY as
        /// Y, giving (473, 375).
        /// </summary>
        private PointF mVersionPosition = new PointF(0, 0);

        private static int VersionPositionY = 375;

        /// <summary>
        /// ShowSplashScreen starts nothing while this is set, and ShowForm clears it after
        /// disposing the window.
        /// </summary>
        private static SplashScreen mpSplashScreen = null;
        private static Thread mpSplashScreenThread = null;

        /// <summary>
        /// The constructor uses it both as the window text and as the caption drawn on the fallback
        /// image.
        /// </summary>
        private static string mpCaption = null;

        private Font mpVersionFont = null;
        private string mpVersion = null;
        private SolidBrush mpVerstionBrush = null;

        private System.Windows.Forms.Timer mpTimer = null;

        private int mTimerTickCount = 0;

 
        /// <summary>
        /// mpTimer_Tick asks it whether tracking is supported; when it is null, the tracking label
        /// never appears.
        /// </summary>
        private static ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm = null;

        /// <summary>
        /// The splash window: the splash image ("SplashScreen" of the image table; without it a plain
        /// window with the caption) and the program's version over it.
        /// </summary>
        public SplashScreen()
        {
            // Images are looked up by name in this assembly's IxviMex.ImageTable resources; the
            // same manager later supplies the module label bitmaps.
            mpImageManager = new System.Resources.ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly.GetExecutingAssembly());
            Bitmap lpMainImage = null;
            // A missing resource table is swallowed here and then handled the same way as a
            // missing image.
            try
            {
                lpMainImage = mpImageManager.GetObject("SplashScreen") as Bitmap;
            }
            catch (System.Resources.MissingManifestResourceException)
            {
            }
            if (lpMainImage == null)
            {
                // Fallback canvas of 1095 by 670 pixels: white, with the caption drawn in 36-point
                // bold at (40, 250).
                lpMainImage = new Bitmap(1095, 670);
                using (Graphics lpGraphics = Graphics.FromImage(lpMainImage))
                using (Font lpFont = new Font(FontFamily.GenericSansSerif, 36.0f, FontStyle.Bold))
                {
                    lpGraphics.Clear(Color.White);
                    lpGraphics.DrawString(mpCaption, lpFont, Brushes.SteelBlue, 40.0f, 250.0f);
                }
            }
            // Clamp stops the image from tiling, and sizing the client area to the image makes the
            // brush cover the window exactly once.
            mpMainImageBrush = new TextureBrush(lpMainImage, System.Drawing.Drawing2D.WrapMode.Clamp);
            ClientSize = lpMainImage.Size;
            Text = mpCaption;

            // Drawn in gray 10-point text at mVersionPosition on every paint.
            mpVersion = VxScanForm.GetVxScanFormVersion();
            mpVersionFont = new Font(FontFamily.GenericSansSerif, 10.0f);
            mpVerstionBrush = new SolidBrush(Color.Gray);
            mVersionPosition = new PointF(DefaultVersionPosition, VersionPositionY);
        }

		/// <summary>
		/// The window is created on the new thread, not here, so mpSplashScreen may still be null
		/// right after this returns; IsBackground keeps the thread from holding the process open.
		/// </summary>
		public static void ShowSplashScreen(string ppCaption, ConfigurationGui.ConfigurationGuiForm ppConfigurationGuiForm)
		{
			if (mpSplashScreen == null)
			{
				mpCaption = ppCaption;
				mpConfigurationGuiForm = ppConfigurationGuiForm;
				mpSplashScreenThread = new System.Threading.Thread(new ThreadStart(ShowForm));
				mpSplashScreenThread.IsBackground = true;
				mpSplashScreenThread.ApartmentState = ApartmentState.MTA;
				mpSplashScreenThread.Start();
			}
		}

		public static void CloseSplashScreen()
		{
			// Waits for the splash thread to assign mpSplashScreen, so a close issued right after
			// ShowSplashScreen is not overwritten by the reset at the start of ShowForm.
			if (mpSplashScreenThread != null)
			{
				while (mpSplashScreen == null && mpSplashScreenThread.IsAlive)
				{
					Thread.Sleep(5);
				}
				mExit = true;
				mpSplashScreenThread.Join();
			}
		}

		/// <summary>
		/// Returns null before the splash thread has created the window and after ShowForm has
		/// cleared it.
		/// </summary>
		public static IWin32Window WindowInstance()
		{
			return mpSplashScreen;
		}

        /// <summary> 
        /// Starts the timer that reveals the module labels one by one.
        /// </summary>
        private void StartTimer()
        {
            // Resets the count, so the minimum display time is measured from this call rather than
            // from construction.
            mTimerTickCount = 0;
            mpTimer = new System.Windows.Forms.Timer();
            mpTimer.Tick += new System.EventHandler(this.mpTimer_Tick);
            mpTimer.Interval = SplashscreenTimerInterval;
            mpTimer.Enabled = true;    
        }

 		/// <summary>
 		/// Body of the splash thread. A Windows Forms timer raises Tick on the thread that created
 		/// it, and only while that thread's messages are pumped, so the DoEvents loop here drives
 		/// both the timer and the painting.
 		/// </summary>
 		private static void ShowForm()
		{
            mExit = false;
			mpSplashScreen = new SplashScreen();
            mpSplashScreen.ShowAnimate(SplashScreen.OpenAnimation, (uint)OpenAnimationTime);

            Module1.MouseCursor_WaitCursor();

			mpSplashScreen.StartTimer();

            // Exits only when a close has been requested and at least 8 ticks have passed; for
            // example, a close after 1 second still waits for the eighth tick, at about 4 seconds.
            while (mExit == false || mpSplashScreen.mTimerTickCount < MinimalSplashscreenTickCount)
			{
				System.Windows.Forms.Application.DoEvents();
				Module1.Sleep(5);
			}

            // The cursor returns to the default only after the hide animation, matching the wait
            // cursor set after the show animation.
            mpSplashScreen.HideAnimate(SplashScreen.CloseAnimation, (uint)CloseAnimationTime);

            Module1.MouseCursor_DefaultCursor();

			mpSplashScreen.Close();
            if (mpSplashScreen != null)
            {
                mpSplashScreen.Dispose();
            }
			// Cleared last so that a later ShowSplashScreen call can start a new splash.
			mpSplashScreen = null;
		}

        /// <summary>
        /// Paints in layers: the main image over the whole bound, then each label brush that
        /// exists, then the version string on top.
        /// </summary>
        protected override void PerformPaint(PaintEventArgs e)
        {
            Graphics pGraphics = e.Graphics;
            pGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            
            Rectangle rec = base.Bound;

            pGraphics.FillRectangle(mpMainImageBrush, rec);

            // Each label brush was translated to its rectangle's corner; without that, filling the
            // rectangle at (473, 350) would sample the image from that offset and, with Clamp,
            // show nothing.
            if (mpVxScanBrush != null)
            {
                pGraphics.FillRectangle(mpVxScanBrush, mVxScanPosition);
            }
            if (mpVxProbeBrush != null)
            {
                pGraphics.FillRectangle(mpVxProbeBrush, mVxProbePosition);
            }
            if (mpVxShotBrush != null)
            {
                pGraphics.FillRectangle(mpVxShotBrush, mVxShotPosition);
            }
            if (mpVxTrackBrush != null)
            {
                pGraphics.FillRectangle(mpVxTrackBrush, mVxTrackPosition);
            }

            if (mpRightsBrush != null)
            {
                pGraphics.FillRectangle(mpRightsBrush, mRightsPosition);
            }

            if (mpTextBrush != null)
            {
                pGraphics.FillRectangle(mpTextBrush, mTextPosition);
            }

            if (mpDevBrush != null)
            {
                pGraphics.FillRectangle(mpDevBrush, mDevPosition);
            }
            if (mpExpBrush != null)
            {
                pGraphics.FillRectangle(mpExpBrush, mExpPosition);
            }
            pGraphics.DrawString(mpVersion, mpVersionFont, mpVerstionBrush, new PointF(mVersionPosition.X, mVersionPosition.Y));
        }

        /// <summary>
        /// Ticks reveal labels in order: tick 2 the scan module, tick 3 probe, tick 4 shot and tick
        /// 5 tracking, each only if its registry state is 1 or tracking is supported. The
        /// conditions stay true on later ticks, so an enabled label's brush is rebuilt and the
        /// window invalidated on every tick after its first.
        /// </summary>
        protected void mpTimer_Tick(object sender, System.EventArgs e)
        {
            mTimerTickCount++;
            if (mTimerTickCount > 1)
            {
                if (RegistryManager.Instance.VXscanModuleState.GetInt() == 1)
                {
                    mpVxScanBrush = new TextureBrush(Utilities.GetBitmapFromStringTable("SplashVxScanOn", mpImageManager), System.Drawing.Drawing2D.WrapMode.Clamp);
                    // Sizes the rectangle to the image at its fixed X and the shared Y of 350,
                    // which matches the brush translation on the next line.
                    mVxScanPosition = new Rectangle(VxScanPosition, LabelsHeight, mpVxScanBrush.Image.Width, mpVxScanBrush.Image.Height);
                    mpVxScanBrush.TranslateTransform(VxScanPosition, LabelsHeight);
                    Invalidate();
                }
            }
            if (mTimerTickCount > 2)
            {
                if (RegistryManager.Instance.VXprobeModuleState.GetInt() == 1)
                {
                    mpVxProbeBrush = new TextureBrush(Utilities.GetBitmapFromStringTable("SplashVxProbeOn", mpImageManager), System.Drawing.Drawing2D.WrapMode.Clamp);
                    mVxProbePosition = new Rectangle(VxProbePosition, LabelsHeight, mpVxProbeBrush.Image.Width, mpVxProbeBrush.Image.Height);
                    mpVxProbeBrush.TranslateTransform(VxProbePosition, LabelsHeight);
                    Invalidate();
                }
            }
            if (mTimerTickCount > 3)
            {
                if (RegistryManager.Instance.VXshotModuleState.GetInt() == 1)
                {
                    mpVxShotBrush = new TextureBrush(Utilities.GetBitmapFromStringTable("SplashVxShotOn", mpImageManager), System.Drawing.Drawing2D.WrapMode.Clamp);
                    mVxShotPosition = new Rectangle(VxShotPosition, LabelsHeight, mpVxShotBrush.Image.Width, mpVxShotBrush.Image.Height);
                    mpVxShotBrush.TranslateTransform(VxShotPosition, LabelsHeight);
                    Invalidate();
                }
            }
            if (mTimerTickCount > 4)
            {
                if (mpConfigurationGuiForm != null)
                {
                    // Checked only when a configuration form was passed to ShowSplashScreen.
                    if (mpConfigurationGuiForm.IsTrackingSupported())
                    {
                        mpVxTrackBrush = new TextureBrush(Utilities.GetBitmapFromStringTable("SplashVxTrackOn", mpImageManager), System.Drawing.Drawing2D.WrapMode.Clamp);
                        mVxTrackPosition = new Rectangle(VxTrackPosition, LabelsHeight, mpVxTrackBrush.Image.Width, mpVxTrackBrush.Image.Height);
                        mpVxTrackBrush.TranslateTransform(VxTrackPosition, LabelsHeight);
                        Invalidate();
                    }
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Runs the Dispose(bool) overload with true, then suppresses finalization of this
        /// instance.
        /// </summary>
        public sealed override void Dispose()
        {
            // dispose managed and unmanaged objects within this object
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
