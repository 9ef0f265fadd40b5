/*
 * Runs a companion window for the Aicon process and drives it through the owning
 * ConfigurationGuiForm and its positioning GUI: start and stop, reset, creating and editing a
 * model, and applying or cancelling parameters. The constructor subscribes to the owner's start,
 * stop and sensor plug events, to a shortcut manager and to the toolbar, and ReleaseResources
 * detaches the same handlers on dispose. One state field moves between Stopped, AllDisabled,
 * Running and SensorDisconnected as those events arrive, and each change is followed by
 * UpdateInterface, which refreshes through AiconFormUpdate. ShowForm disables the owner and raises
 * FormOpened, and HideForm re-enables the owner and raises FormClosed with the accept flag. A
 * close request is always cancelled: the form either hides, or first stops a running process and
 * hides once the stop completes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Resourcing = System.Resources;
using UtilitiesGui;

using ProcessGui;

using PhotogrammetryGui;
using PhotoDisplay;

namespace ConfigurationGui
{
	public partial class AiconForm : Form
	{
		#region Constructor/destructor.
		public AiconForm(ConfigurationGuiForm ppConfigurationGuiForm)
		{
			this.mAiconState = AiconForm.AiconState.Stopped;
			this.mAiconVisible = false;
			this.mpImageManager = null;
			this.mpResourceManager = null;
			this.mShowPopUps = true;
			this.mClosing = false;
			this.mpFormUpdater = null;
			// If any step below throws, the finally disposes only the base form so the half-built
			// window releases its handles, and the exception still propagates. It skips
			// ReleaseResources, whose unsubscriptions would touch fields that may still be null.
			bool lConstructed = false;
			try
			{
				UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
				this.ReadRegistry();
				this.InitializeComponent();
				ResourceManager resourceManager = new ResourceManager(typeof(ConfigurationGui.AiconForm));
				// The title is the software name followed by the localized "$this.Text" suffix
				// from this form's resources. ShowForm rebuilds it the same way on every show.
				this.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + resourceManager.GetString("$this.Text");
				this.mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());
				this.mpImageManager = new ResourceManager("ConfigurationGui.ImageTable", Assembly.GetExecutingAssembly());
				this.mpConfigurationGuiForm = ppConfigurationGuiForm;
				// These six owner events must match the six removals in ReleaseResources, or the
				// owner keeps calling into a disposed form.
				this.mpConfigurationGuiForm.AiconStartRequested += new ConfigurationGuiForm.AiconStartRequestedDelegate(this.mpConfigurationGuiForm_AiconStartRequested);
				this.mpConfigurationGuiForm.AiconStartCompleted += new ConfigurationGuiForm.AiconStartCompletedDelegate(this.mpConfigurationGuiForm_AiconStartCompleted);
				this.mpConfigurationGuiForm.AiconStopRequested += new ConfigurationGuiForm.AiconStopRequestedDelegate(this.mpConfigurationGuiForm_AiconStopRequested);
				this.mpConfigurationGuiForm.AiconStopCompleted += new ConfigurationGuiForm.AiconStopCompletedDelegate(this.mpConfigurationGuiForm_AiconStopCompleted);
				this.mpConfigurationGuiForm.SensorPlugged += new ConfigurationGuiForm.SensorPluggedDelegate(this.mpConfigurationGuiForm_SensorPlugged);
				this.mpConfigurationGuiForm.SensorUnplugged += new ConfigurationGuiForm.SensorUnpluggedDelegate(this.mpConfigurationGuiForm_SensorUnplugged);
				// Space toggles the photo process and Ctrl+R resets. CreateModel and EditModel
				// have cases in the KeyPressed handler but no key bound here.
				ShortcutManagerKeyFunctionBindings[] array = new ShortcutManagerKeyFunctionBindings[2];
				array[0] = new ShortcutManagerKeyFunctionBindings(Keys.Space, (int)AiconForm.ShortcutManagerFunctions.TogglePhoto);
				array[1] = new ShortcutManagerKeyFunctionBindings(Keys.R | Keys.Control, (int)AiconForm.ShortcutManagerFunctions.Reset);
				this.mpShortcutManager = new ShortcutManager(array);
				this.mpShortcutManager.KeyPressed += new ShortcutManager.KeyPressedDelegate(this.mpShortcutManager_KeyPressed);
				this.mpShortcutManager.SpecialKeyDown += new ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
				this.mpShortcutManager.SpecialKeyUp += new ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
				// The updater is created last, and UpdateInterface and UpdateParameters skip the
				// refresh while it is still null.
				this.mpFormUpdater = new AiconFormUpdate(this);
				this.mpAiconToolbar.AttachForm(this);
				this.mpAiconToolbar.ButtonClick += new AiconToolbar.ButtonClickDelegate(this.mpAiconToolbar_ButtonClick);
				lConstructed = true;
			}
			finally
			{
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		private void ReleaseResources()
		{
			this.mpAiconToolbar.ButtonClick -= new AiconToolbar.ButtonClickDelegate(this.mpAiconToolbar_ButtonClick);
			this.mpShortcutManager.KeyPressed -= new ShortcutManager.KeyPressedDelegate(this.mpShortcutManager_KeyPressed);
			this.mpShortcutManager.SpecialKeyDown -= new ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
			this.mpShortcutManager.SpecialKeyUp -= new ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
			// The shortcut manager is disposed only if it implements IDisposable; otherwise it is
			// just released.
			IDisposable lpDisposable = this.mpShortcutManager as IDisposable;
			if (lpDisposable != null)
			{
				lpDisposable.Dispose();
			}
			this.mpConfigurationGuiForm.AiconStartRequested -= new ConfigurationGuiForm.AiconStartRequestedDelegate(this.mpConfigurationGuiForm_AiconStartRequested);
			this.mpConfigurationGuiForm.AiconStartCompleted -= new ConfigurationGuiForm.AiconStartCompletedDelegate(this.mpConfigurationGuiForm_AiconStartCompleted);
			this.mpConfigurationGuiForm.AiconStopRequested -= new ConfigurationGuiForm.AiconStopRequestedDelegate(this.mpConfigurationGuiForm_AiconStopRequested);
			this.mpConfigurationGuiForm.AiconStopCompleted -= new ConfigurationGuiForm.AiconStopCompletedDelegate(this.mpConfigurationGuiForm_AiconStopCompleted);
			this.mpConfigurationGuiForm.SensorPlugged -= new ConfigurationGuiForm.SensorPluggedDelegate(this.mpConfigurationGuiForm_SensorPlugged);
			this.mpConfigurationGuiForm.SensorUnplugged -= new ConfigurationGuiForm.SensorUnpluggedDelegate(this.mpConfigurationGuiForm_SensorUnplugged);
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}

		/// <summary>
		/// On the managed path the base Dispose runs even if ReleaseResources throws, because it is
		/// in the finally.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseResources();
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
		#endregion

		#region Public.
		public void EnablePopUps()
		{
			this.mShowPopUps = true;
		}

		public void DisablePopUps()
		{
			this.mShowPopUps = false;
		}

		public bool GetShowToolBarTextLabel()
		{
			return this.mShowToolBarTextLabel;
		}

		/// <summary>
		/// Resizes the form so the toolbar, the button panel, the existing controls and the new
		/// control fit in the client area, then adds the control; null is ignored. For example,
		/// with a 40 px button panel, a 30 px toolbar, one existing 100 px control and a new 200 px
		/// control, the height needed is 370; a 300 px client height makes the form grow by 70. The
		/// width follows only the new control plus the left and right dock padding.
		/// </summary>
		public void AddControl(Control pControl)
		{
			if (pControl != null)
			{
				int lExtraHeight;
				IEnumerator lpEnumerator = this.mpMainPanel.Controls.GetEnumerator();
				int lHeightDifference, lWidthDifference, lHeightRoom;

				lHeightRoom = this.mpButtonPanel.Height + this.mpAiconToolbar.Height;
				lExtraHeight = pControl.Height + lHeightRoom;
				int lNewWidth = pControl.Width;
				while (lpEnumerator.MoveNext())
				{
					lExtraHeight += (lpEnumerator.Current as Control).Height;
				}

				lWidthDifference = this.DockPadding.Right + this.DockPadding.Left + lNewWidth - this.ClientSize.Width;
				this.Width += lWidthDifference;

				lHeightDifference = lExtraHeight - this.ClientSize.Height;
				this.Height += lHeightDifference;
				this.mpMainPanel.Controls.Add(pControl);
			}
		}

		/// <summary>
		/// The controls are removed but not disposed, and the form keeps its current size.
		/// </summary>
		public void RemoveAllControls()
		{
			this.mpMainPanel.Controls.Clear();
		}

		public void AttachOwner(Form ppForm)
		{
			this.Owner = ppForm;
		}

		public ConfigurationGuiForm GetConfigurationGuiForm()
		{
			return this.mpConfigurationGuiForm;
		}

		public void ShowForm(int pMouseMode)
		{
			// To make sure there is no leftover from the previous scan.
			if (this.mpConfigurationGuiForm.IsScannerCreated())
			{
				PhotogrammetryGui.MeasureGui.Instance().HideImage("Aicon");
			}

			// The registry is read again so the toolbar label setting is current for each show.
			this.ReadRegistry();

			this.mClosing = false;
			this.mMouseMode = pMouseMode;
			if (this.Owner != null)
			{
				// Matching the owner's TopMost keeps this window from falling behind its owner.
				this.TopMost = this.Owner.TopMost;
			}

			ResourceManager lpResourceManager = new ResourceManager(typeof(ConfigurationGui.AiconForm));
			this.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResourceManager.GetString("$this.Text");

			System.Drawing.Icon lpIcon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
			if (lpIcon == null)
			{
				this.ShowIcon = false;
			}
			else
			{
				this.Icon = lpIcon;
				this.ShowIcon = true;
			}

			this.mpConfigurationGuiForm.GetPositioningGui().SetAiconMouseMode(this.mMouseMode);

			// Set the position of the form.
			int FormToScreenBottom;
			Rectangle lFormRectangle = Screen.PrimaryScreen.Bounds;

			// Leave some space on the taskbar for the button.
			FormToScreenBottom = lFormRectangle.Height - (this.Location.Y + this.Height) - 40;
			if (FormToScreenBottom < 0 && this.Owner != null)
			{
				if (this.Location.Y + FormToScreenBottom > 0)
				{
					Point lNewLocation = new Point(this.Location.X, this.Location.Y + FormToScreenBottom);
					this.Location = lNewLocation;
				}
			}

			this.EnableAllButton(true);

			this.Visible = true;

			this.WindowState = FormWindowState.Normal;

			this.GetConfigurationGuiForm().GetPositioningGui().AiconFormShown();

			// The state is reset to Stopped on every show, before the first refresh, whatever
			// state the last session ended in.
			this.mAiconState = AiconForm.AiconState.Stopped;

			this.UpdateInterface(false);

			if (this.Owner != null)
			{
				// Disabling the owner makes this non-modal window act as a modal one. HideForm
				// re-enables the owner.
				this.Owner.Enabled = false;
			}

			this.raise_FormOpened();
		}

		public void HideForm(bool pAccept)
		{
			// Hiding is ignored while a start, stop or reset is in progress, while the process
			// runs, or while a model is being created or edited. The buttons disabled here stay
			// disabled until the next ShowForm enables them.
			if (this.GetAiconState() != AiconForm.AiconState.AllDisabled && this.GetAiconState() != AiconForm.AiconState.Running && !this.mAiconVisible)
			{
				this.EnableAllButton(false);
				ProcessGui.WaitingForm lpWaitingForm = new ProcessGui.WaitingForm(this.mShowPopUps);
				lpWaitingForm.ShowFormDialog(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("GenericFormClosingWindowTitle"), this, false);
				// Pumps messages so the waiting window paints before the positioning calls below
				// block the thread.
				Application.DoEvents();

				if (!pAccept)
				{
					// Only a cancel reverts the Aicon parameters. An accept leaves them as already
					// applied.
					this.GetConfigurationGuiForm().GetPositioningGui().CancelAiconParameters(false);
				}

				this.mpConfigurationGuiForm.GetPositioningGui().AiconFormHidden();
				lpWaitingForm.CloseForm();

				this.Visible = false;
				if (this.Owner != null)
				{
					this.Owner.Enabled = true;
				}

				this.raise_FormClosed(pAccept);
			}
		}

		public void UpdateInterface(bool pLocalOnly)
		{
			// Does nothing until a scanner exists and Aicon is supported. With pLocalOnly true,
			// only this form refreshes; with false, the positioning GUI refreshes as well.
			if (this.mpConfigurationGuiForm.IsScannerCreated() && this.mpConfigurationGuiForm.IsAiconSupported())
			{
				if (this.mpFormUpdater != null) // If we constructed ok in the first place!
				{
					this.mpFormUpdater.Update();
				}

				if (!pLocalOnly)
				{
					this.mpConfigurationGuiForm.GetPositioningGui().UpdateInterface();
				}
			}
		}

		public void UpdateParameters()
		{
			if (this.mpConfigurationGuiForm.IsScannerCreated())
			{
				// The positioning parameters are updated before this form refreshes, so the
				// refresh shows the new values. Unlike UpdateInterface, this does not check Aicon
				// support.
				this.mpConfigurationGuiForm.GetPositioningGui().UpdateParameters();

				if (this.mpFormUpdater != null) // If we constructed ok in the first place!
				{
					this.mpFormUpdater.Update();
				}
			}
		}

		public AiconForm.AiconState GetAiconState()
		{
			return this.mAiconState;
		}

		public bool IsAiconVisible()
		{
			return this.mAiconVisible;
		}
		public ShortcutManager GetShortcutManager()
		{
			return this.mpShortcutManager;
		}

		public void SaveAiconParameters()
		{
			// Applies with true, then writes the positioning settings into the template, then
			// refreshes.
			this.mpConfigurationGuiForm.GetPositioningGui().ApplyAiconParameters(true);
			this.mpConfigurationGuiForm.SavePositioningToTemplate();
			this.UpdateInterface(false);
		}
		public void ApplyAiconParameters()
		{
			this.mpConfigurationGuiForm.GetPositioningGui().ApplyAiconParameters(false);
			this.UpdateInterface(false);
		}
		public void ResetAiconParameters()
		{
			// The 2D add/delete feature tool is switched off before the parameters are cancelled
			// with true.
			PhotogrammetryGui.MeasureGui.Instance().DisableToolMode(PhotoDisplay.FunctionMode.AddDeleteFeatures2D);
			this.mpConfigurationGuiForm.GetPositioningGui().CancelAiconParameters(true);
			this.UpdateInterface(false);
		}
		public void CancelAiconParameters()
		{
			this.mpConfigurationGuiForm.GetPositioningGui().CancelAiconParameters(false);
			this.UpdateInterface(false);
		}
		#endregion
		
		#region Overriden methods.
		// PreProcessMessage needs to be overriden to have key shortcut working - normally only through form menus.
		public override bool PreProcessMessage(ref Message m)
		{
			// Not event handled here - not compatible event handler built using the designer!
			if (m.Msg == 257 || m.Msg == 261) // WM_KEYUP || WM_SYSKEYUP
			{
				this.mpShortcutManager.ProcessKeyPreview(ref m);
			}
			// Base processing always runs, whether or not the shortcut manager acted on the key.
			return base.PreProcessMessage(ref m);
		}
		#endregion

		#region Private methods.
		protected void TogglePhoto()
		{
			// Only Stopped and Running act; other states ignore the toggle. The state itself
			// changes only when the owner's Requested and Completed events arrive.
			if (this.GetAiconState() == AiconForm.AiconState.Stopped) // Will start after dialog processing.
			{
				this.mpConfigurationGuiForm.AiconStart();
				return;
			}
			if (this.GetAiconState() == AiconForm.AiconState.Running) // Will stop after dialog processing.
			{
				this.mpConfigurationGuiForm.Stop();
			}
		}

		protected void Reset()
		{
			// Resets only when stopped. The confirmation box appears only when pop-ups are
			// enabled, and choosing Cancel leaves everything unchanged.
			if (this.GetAiconState() == AiconForm.AiconState.Stopped && (!this.mShowPopUps || MessageBox.Show(this, this.mpResourceManager.GetString("AiconFormResetMessage"), UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpResourceManager.GetString("AiconFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK))
			{
				// AllDisabled is held while ResetAicon runs so the local interface shows
				// everything disabled, then Stopped and a full refresh restore it.
				this.mAiconState = AiconForm.AiconState.AllDisabled;
				this.UpdateInterface(true);
				this.GetConfigurationGuiForm().GetPositioningGui().ResetAicon();
				this.mAiconState = AiconForm.AiconState.Stopped;
				this.UpdateInterface(false);
			}
		}

		protected void CreateModel()
		{
			// Parameters are applied first so the model is built from the current settings.
			// mAiconVisible stays true for the duration, which makes HideForm ignore hide
			// requests.
			this.ApplyAiconParameters();
			this.mAiconVisible = true;
			this.UpdateInterface(false);
			this.GetConfigurationGuiForm().GetPositioningGui().CreateAiconModel(this.GetConfigurationGuiForm().GetScanName());
			this.mAiconVisible = false;
			this.UpdateInterface(false);
		}

		protected void EditModel()
		{
			this.mAiconVisible = true;
			this.UpdateInterface(false);
			this.GetConfigurationGuiForm().GetPositioningGui().EditAiconModel(this.GetConfigurationGuiForm().GetScanName());
			this.mAiconVisible = false;
			this.UpdateInterface(false);
		}

		// We need to override ProcessCmdKey as if a control is focused (TextBox, CheckBox, etc,...) it gets sent straight
		// to the focused control's PreProcessMessage so we will not have a change to intercept, therefore we need to do it
		// before it gets sent to the focused control.
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// The base class sees the key only if the shortcut manager did not handle it.
			return this.mpShortcutManager.ProcessCmdKey(ref msg, keyData) || base.ProcessCmdKey(ref msg, keyData);
		}

		// We need to override ProcessKeyPreview as if a control is focused (TextBox, CheckBox, etc,...) it gets sent straight
		// to the focused control's PreProcessMessage so we will not have a change to intercept, therefore we need to do it
		// before it gets sent to the focused control.
		protected override bool ProcessKeyPreview(ref Message m)
		{
			this.mpShortcutManager.ProcessKeyPreview(ref m);
			return base.ProcessKeyPreview(ref m);
		}
		#endregion

		#region Event handlers.
		#region ConfigurationGuiForm

		internal void mpConfigurationGuiForm_AiconStartRequested()
		{
			// Start and stop requests put the form in AllDisabled until the matching completion
			// event arrives.
			this.mAiconState = AiconForm.AiconState.AllDisabled;
			this.UpdateInterface(true);
		}

		internal void mpConfigurationGuiForm_AiconStartCompleted(uint pData)
		{
			this.mAiconState = AiconForm.AiconState.Running;
			// Activation brings this window back to the front after the process starts.
			this.Activate();
			this.UpdateInterface(true);
		}

		internal void mpConfigurationGuiForm_AiconStopRequested()
		{
			this.mAiconState = AiconForm.AiconState.AllDisabled;
			this.UpdateInterface(true);
		}

		internal void mpConfigurationGuiForm_AiconStopCompleted(uint pData)
		{
			this.mAiconState = AiconForm.AiconState.Stopped;
			this.Activate();
			this.UpdateInterface(true);
			// If a close was requested while running, the form hides now with cancel semantics.
			if (this.mClosing)
			{
				this.HideForm(false);
			}
		}
		internal void mpConfigurationGuiForm_SensorPlugged(uint pData)
		{
			// To retore the situation as before (if it was stopped, no polling occured).
			this.mAiconState = this.mPreviousAiconState;
			this.UpdateInterface(true);
		}

		internal void mpConfigurationGuiForm_SensorUnplugged(uint pData)
		{
			if (this.mAiconState == AiconForm.AiconState.Running)
			{
				// A running state is remembered as Stopped, so plugging the sensor back in never
				// returns to Running on its own.
				this.mPreviousAiconState = AiconForm.AiconState.Stopped;
			}
			else
			{
				this.mPreviousAiconState = this.mAiconState;
			}
			this.mAiconState = AiconForm.AiconState.SensorDisconnected;
			this.UpdateInterface(true);
		}
		#endregion

		#region ShortcutManager
		internal bool mpShortcutManager_KeyPressed(int pFunction)
		{
			// Unknown function codes return false without a refresh. The handled ones refresh
			// locally and return true.
			switch (pFunction)
			{
			case (int)AiconForm.ShortcutManagerFunctions.TogglePhoto:
				this.TogglePhoto();
				break;
			case (int)AiconForm.ShortcutManagerFunctions.Reset:
				this.Reset();
				break;
			case (int)AiconForm.ShortcutManagerFunctions.CreateModel:
				this.CreateModel();
				break;
			case (int)AiconForm.ShortcutManagerFunctions.EditModel:
				this.EditModel();
				break;
			default:
				return false;
			}
			this.UpdateInterface(true);
			return true;
		}

		internal void mpShortcutManager_SpecialKeyDown(ProcessGui.SpecialKey pKey)
		{
			this.GetConfigurationGuiForm().GetPositioningGui().AiconSpecialKeyDown(pKey);
		}

		internal void mpShortcutManager_SpecialKeyUp(ProcessGui.SpecialKey pKey)
		{
			this.GetConfigurationGuiForm().GetPositioningGui().AiconSpecialKeyUp(pKey);
		}
		#endregion
		private void EnableAllButton(bool pEnabled)
		{
			// Only the accept/cancel button panel is toggled, along with the wait cursor; the
			// toolbar stays as it is.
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

		private void ReadRegistry()
		{
			// The configuration id is set before the read so the toolbar label flag comes from
			// that configuration.
			UtilitiesGui.RegistryManager.Instance.SetConfigurationId(893448941);
			this.mShowToolBarTextLabel = UtilitiesGui.RegistryManager.Instance.ShowToolbarTextLabel.GetBool();
		}

		#endregion

		#region Private events handling.
		private void mpAiconToolbar_ButtonClick(AiconToolbar.ButtonID pButtonID)
		{
			// Unlike the shortcut path, toolbar clicks do no local refresh here beyond what each
			// action does itself.
			switch (pButtonID)
			{
			case AiconToolbar.ButtonID.Photo:
				this.TogglePhoto();
				return;
			case AiconToolbar.ButtonID.Reset:
				this.Reset();
				return;
			case AiconToolbar.ButtonID.CreateModel:
				this.CreateModel();
				return;
			case AiconToolbar.ButtonID.EditModel:
				this.EditModel();
				return;
			default:
				return;
			}
		}

		private void mpButtonPanel_SizeChanged(object sender, EventArgs e)
		{
			this.UpdateInterface(true);
		}

		private void mpCancelButton_Click(object sender, EventArgs e)
		{
			this.HideForm(false);
		}

		private void AiconForm_Closing(object sender, CancelEventArgs e)
		{
			// The close is always cancelled, so the form is never destroyed this way. A running
			// process is stopped first, and the hide waits for AiconStopCompleted through
			// mClosing. In any other state HideForm decides whether to hide.
			e.Cancel = true;
			if (this.GetAiconState() == AiconForm.AiconState.Running)
			{
				this.mClosing = true;
				if (this.GetAiconState() == AiconForm.AiconState.Running)
				{
					this.mpConfigurationGuiForm.Stop();
				}
			}
			else
			{
				this.HideForm(false);
			}
		}
		#endregion

		#region Windows Forms Stuff.
		/// <summary>
		/// Builds the two panels, the two buttons and the toolbar, and applies their layout from
		/// the form's resources. Because the cancel button is the form's CancelButton, Escape calls
		/// HideForm(false) through its click handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationGui.AiconForm));
			this.mpButtonPanel = new System.Windows.Forms.Panel();
			this.mpAcceptButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpAiconToolbar = new AiconToolbar();
			this.mpMainPanel = new System.Windows.Forms.Panel();
			this.mpButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// mpButtonPanel
			this.mpButtonPanel.Controls.Add(this.mpAcceptButton);
			this.mpButtonPanel.Controls.Add(this.mpCancelButton);
			componentResourceManager.ApplyResources(this.mpButtonPanel, "mpButtonPanel");
			this.mpButtonPanel.Name = "mpButtonPanel";
			this.mpButtonPanel.SizeChanged += new System.EventHandler(this.mpButtonPanel_SizeChanged);
			// mpAcceptButton
			componentResourceManager.ApplyResources(this.mpAcceptButton, "mpAcceptButton");
			this.mpAcceptButton.Name = "mpAcceptButton";
			this.mpAcceptButton.Click += new System.EventHandler(this.mpAcceptButton_Click);
			// mpCancelButton
			componentResourceManager.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// mpAiconToolbar
			componentResourceManager.ApplyResources(this.mpAiconToolbar, "mpAiconToolbar");
			this.mpAiconToolbar.Name = "mpAiconToolbar";
			// mpMainPanel
			System.Drawing.Color control = System.Drawing.SystemColors.Control;
			this.mpMainPanel.BackColor = control;
			componentResourceManager.ApplyResources(this.mpMainPanel, "mpMainPanel");
			this.mpMainPanel.Name = "mpMainPanel";
			// This!
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mpCancelButton;
			this.Controls.Add(this.mpMainPanel);
			this.Controls.Add(this.mpAiconToolbar);
			this.Controls.Add(this.mpButtonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AiconForm";
			this.ShowInTaskbar = false;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AiconForm_Closing);
			this.mpButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// AllDisabled marks a start, stop or reset in progress. SensorDisconnected lasts until the
		/// sensor is plugged back in.
		/// </summary>
		public enum AiconState
		{
			AllDisabled,
			Stopped,
			Running,
			SensorDisconnected
		}
		/// <summary>
		/// These values are the integer function codes given to the shortcut bindings and passed
		/// back to the KeyPressed handler.
		/// </summary>
		public enum ShortcutManagerFunctions
		{
			TogglePhoto,
			Reset,
			CreateModel,
			EditModel
		}

		/// <summary>
		/// The bool is marshalled as a single byte.
		/// </summary>
		public delegate void FormClosedDelegate([MarshalAs(UnmanagedType.U1)] bool pModelAccepted);
		public delegate void FormOpenedDelegate();
		private FormOpenedDelegate mFormOpenedHandlers;

		// Generic
		private ConfigurationGuiForm mpConfigurationGuiForm;
		internal AiconToolbar mpAiconToolbar;
		internal Panel	mpMainPanel;
		internal Panel  mpButtonPanel;
		internal Button mpAcceptButton;
		internal Button mpCancelButton;
		internal Resourcing.ResourceManager	mpImageManager;
		internal Resourcing.ResourceManager	mpResourceManager;
		internal ShortcutManager mpShortcutManager;
		internal AiconState mAiconState;
		internal AiconState mPreviousAiconState; // Used to store the state of Aicon prior to the plug event.
		/// <summary>
		/// True while a model is being created or edited; it makes HideForm ignore hide requests.
		/// </summary>
		internal bool mAiconVisible;
		private bool mShowPopUps;
		private bool mShowToolBarTextLabel;

		/// <summary>
		/// Set when a close is requested while running; ShowForm clears it.
		/// </summary>
		private bool mClosing;
		/// <summary>
		/// The mouse mode is passed to the positioning GUI on each show.
		/// </summary>
		private int mMouseMode;

		private FormClosedDelegate mFormClosedHandlers;
		private AiconFormUpdate mpFormUpdater;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Handlers are combined under a lock on this form so that concurrent adds and removes
		/// don't lose each other.
		/// </summary>
		public event FormClosedDelegate FormClosed
		{
			add
			{
				lock (this)
				{
					this.mFormClosedHandlers = (FormClosedDelegate)System.Delegate.Combine(this.mFormClosedHandlers, value);
				}
			}
			remove
			{
				lock (this)
				{
					this.mFormClosedHandlers = (FormClosedDelegate)System.Delegate.Remove(this.mFormClosedHandlers, value);
				}
			}
		}

		public event FormOpenedDelegate FormOpened
		{
			add
			{
				lock (this)
				{
					this.mFormOpenedHandlers = (FormOpenedDelegate)System.Delegate.Combine(this.mFormOpenedHandlers, value);
				}
			}
			remove
			{
				lock (this)
				{
					this.mFormOpenedHandlers = (FormOpenedDelegate)System.Delegate.Remove(this.mFormOpenedHandlers, value);
				}
			}
		}
		
		protected void raise_FormOpened()
		{
			// Copying the handler to a local means a concurrent remove cannot null it between the
			// check and the call.
			FormOpenedDelegate lpHandler = this.mFormOpenedHandlers;
			if (lpHandler != null)
				lpHandler();
		}
		protected void raise_FormClosed([MarshalAs(UnmanagedType.U1)] bool pModelAccepted)
		{
			FormClosedDelegate lpHandler = this.mFormClosedHandlers;
			if (lpHandler != null)
				lpHandler(pModelAccepted);
		}
	}
}
