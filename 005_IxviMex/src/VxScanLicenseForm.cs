using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using UtilitiesGui;

namespace IxviMex
{
	// class definition 
	public class VxScanLicenseForm : System.Windows.Forms.Form
	{
		// class members 
		private VxScanRichTextBox mpVxScanRichTextBox;
		/// <summary>
		/// Disabled in the constructor until the text has been scrolled to the end.
		/// </summary>
		private System.Windows.Forms.Button mpAgreeButton;
		private System.Windows.Forms.Button mpDisagreeButton;
		private System.ComponentModel.Container components;

		// public class method implementation (internal use only) 

		/// constructor 
		public VxScanLicenseForm()
		{
			bool fKeepFormAlive = false;

			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				//
				// Set the software name in the title	
				//
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;

				//
				// Set the Icon
				//
				Icon softwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (softwareIcon != null)
				{
					this.Icon = softwareIcon;
						this.ShowIcon = true;
				}
				else
				{
					this.ShowIcon = false;
				}

				mpAgreeButton.Enabled = false;
				mpDisagreeButton.Enabled = false;

				//
				// must disable this control before programattically load the text file.
				// otherwise the OnEnabledChanged will not be called automatically when the 
				// text file is loaded.
				// 
				mpVxScanRichTextBox.Enabled = false;
				// The resource name is built from the current culture, so each supported culture
				// needs an embedded "License_<culture>.rtf"; the resulting stream is passed
				// straight to LoadFile.
				mpVxScanRichTextBox.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("License_" + LocalizationManager.Instance().GetCurrentCulture() + ".rtf"), RichTextBoxStreamType.RichText);
				// Re-enabling fires EnabledChanged after the text is loaded, so the scroll bar
				// check sees the final content.
				mpVxScanRichTextBox.Enabled = true;
				fKeepFormAlive = true;

			}
			finally
			{
				// Any exception before this point leaves the flag false, so the form's resources
				// are released before the exception leaves the constructor.
				if (!fKeepFormAlive)
				{
					base.Dispose(true);
				}
			}
		}

		// protected class method implementation (internal use only) 

		/// dispose resources 
		private void DisposeMyManagedResource()
		{
			if (components != null)
				components.Dispose();
		}

		//
		// VScroll event to detect when a user is scrolling the text box
		//
		private void mpVxScanRichTextBox_VScroll(System.Object sender, System.EventArgs e)
		{
			// check if the ectual control is in the EOF position
			if (mpVxScanRichTextBox.IsVerticalScrollAtBottom())
			{
				// The buttons are only ever enabled here, never disabled again, so once the bottom
				// is reached they stay usable even if the user scrolls back up.
				mpAgreeButton.Enabled = true;
				mpDisagreeButton.Enabled = true;
			}
		}

		//
		// control event from the RichTextBox control
		// not used inside this function, but for diagnostic purpose
		//
		private void mpVxScanRichTextBox_TextChanged(object sender, System.EventArgs e)
		{
		}

		//
		// Event triggerred when the control is enabled or disabled
		// this is a workaround to detect if the text box has a vertical scroll bar
		// without the enabling the scroll bar, we can not detect if the scroll bar is visible.
		// this event is trgged when the form is load, or when the Enable property change
		// after the form load.
		//
		private void mpVxScanRichTextBox_EnabledChanged(object sender, System.EventArgs e)
		{
			//
			// if there is no vertical scroll bar, we should enable the buttons
			//
			bool fUserCanAgreeOrDisagree = !mpVxScanRichTextBox.IsVerticalScrollBarEnable();
			// Short text with no vertical scroll bar never raises VScroll, so the buttons are
			// enabled here instead.
			mpAgreeButton.Enabled = fUserCanAgreeOrDisagree;
			mpDisagreeButton.Enabled = fUserCanAgreeOrDisagree;
		}

		//
		// control event from the mpAgreeButton control
		//	
		private void mpAgreeButton_Click(System.Object sender, System.EventArgs e)
		{
			//
			// this registry value tells the caller if we need to show this form again
			//
			RegistryManager.Instance.ShowLicenseText.SetBool(false);
			// ShowForm reads the value again after the dialog closes, so it must be stored before
			// Close.
			Close();
		}

		//
		// control event from the mpDisagreeButton control
		//	
		private void mpDisagreeButton_Click(System.Object sender, System.EventArgs e)
		{
			//
			// this registry value tells the caller if we need to show this form again
			//
			RegistryManager.Instance.ShowLicenseText.Clear();
			// Clearing the value instead of storing true makes ShowForm return false, which tells
			// the caller to stop.
			Close();
		}

		// static public method (exposed to outside) 
		static public Boolean ShowForm()
		{
			//
			// if LicenseTextDontShow exist and = no, then show the form
			//
			if (RegistryManager.Instance.ShowLicenseText.GetBool() == true)
			{
				// Only shown while the stored value reads true; otherwise the result rests on the
				// value alone.
				VxScanLicenseForm mpVxScanLicenseForm = new VxScanLicenseForm();
				mpVxScanLicenseForm.ShowDialog();
			}

			//
			// return if we need to Stop executing the following codes
			//
			return !RegistryManager.Instance.ShowLicenseText.GetBool();
		}

		//
		// Component Designer Generated code
		//
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxScanLicenseForm));
			this.mpAgreeButton = new System.Windows.Forms.Button();
			this.mpDisagreeButton = new System.Windows.Forms.Button();
			this.mpVxScanRichTextBox = new VxScanRichTextBox();
			this.SuspendLayout();
			// 
			// mpAgreeButton
			// 
			resources.ApplyResources(this.mpAgreeButton, "mpAgreeButton");
			this.mpAgreeButton.Name = "mpAgreeButton";
			this.mpAgreeButton.Click += new System.EventHandler(this.mpAgreeButton_Click);
			// 
			// mpDisagreeButton
			// 
			this.mpDisagreeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.mpDisagreeButton, "mpDisagreeButton");
			this.mpDisagreeButton.Name = "mpDisagreeButton";
			this.mpDisagreeButton.Click += new System.EventHandler(this.mpDisagreeButton_Click);
			// 
			// mpVxScanRichTextBox
			// 
			resources.ApplyResources(this.mpVxScanRichTextBox, "mpVxScanRichTextBox");
			this.mpVxScanRichTextBox.Name = "mpVxScanRichTextBox";
			this.mpVxScanRichTextBox.VScroll += new System.EventHandler(this.mpVxScanRichTextBox_VScroll);
			this.mpVxScanRichTextBox.EnabledChanged += new System.EventHandler(this.mpVxScanRichTextBox_EnabledChanged);
			this.mpVxScanRichTextBox.TextChanged += new System.EventHandler(this.mpVxScanRichTextBox_TextChanged);
			// 
			// VxScanLicenseForm
			// 
			this.AcceptButton = this.mpAgreeButton;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.mpDisagreeButton;
			this.ControlBox = false;
			this.Controls.Add(this.mpVxScanRichTextBox);
			this.Controls.Add(this.mpDisagreeButton);
			this.Controls.Add(this.mpAgreeButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VxScanLicenseForm";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);

		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				// Release the managed resource
				try
				{
					DisposeMyManagedResource();
				}
				finally
				{
					// Runs even when releasing the components throws.
					base.Dispose(true);
				}
			}
			else
			{
				// Release the native unmanaged resource
				base.Dispose(false);
			}
			return;
		}
	} // end of class VxScanLicenseForm : System.Windows.Forms.Form

} // end of namespace IxviMex 
