/*
 * Modal dialog that lets the user pick a process DLL from the application's startup folder.
 * SelectDll fills the list from files that match a given prefix, shows the dialog, and reads the
 * choice back once the dialog is hidden. The OK button and a double-click clear mCancel before
 * hiding. Cancel and the close box only hide, so the true value set by SelectDll stays. Closing is
 * cancelled and turned into Hide, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace ProcessGui
{
	public class DllChangeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// SelectDll sets this true before showing the dialog, and only OK or a double-click clears
		/// it. It is read after ShowDialog returns to choose between Cancel and OK.
		/// </summary>
		private bool mCancel;
		/// <summary>
		/// Holds the last result of SelectDll; it is empty after a cancel.
		/// </summary>
		private string mpDllName;
		private System.Windows.Forms.ListBox mpDllListBox;
		private System.Windows.Forms.Button mpCancelButton;
		private System.Windows.Forms.Button mpOkButton;
		private System.ComponentModel.Container components = null;

		public DllChangeForm()
		{
			mCancel = false;
			mpDllName = "";

			try
			{
				// *** Attach language
				UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();

				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				Icon Icon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if(Icon == null)
				{
					this.ShowIcon = false;
				}
				else
				{
					this.Icon = Icon;
					this.ShowIcon = true;
				}

				this.StartPosition = FormStartPosition.Manual;
			}
			catch (System.Exception except)
			{
				// Releases the partly built form before the exception is passed on to the caller.
				this.Dispose(true);

				throw except;
			}
		}

		public System.String DllName
		{
			get
			{
				return mpDllName;
			}

			set
			{
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Example: with ppType "Probe" and files ProbeA.dll and ProbeGui.dll in the startup
		/// folder, the list shows only ProbeA, and OK returns OK with DllName "ProbeA". With no
		/// matching files, OK gives "ProbeEmptyProcess".
		/// </summary>
		public DialogResult SelectDll(string ppType)
		{
			mCancel = true;
			mpDllName = "";
			this.FillDllList(ppType);
			// Blocks until one of the handlers hides the form; hiding a modal form ends
			// ShowDialog.
			this.ShowDialog();

			if(mCancel)
			{
				return DialogResult.Cancel;
			}
			else
			{
				if(mpDllListBox.Items.Count > 0)
				{
					mpDllName = mpDllListBox.Items[mpDllListBox.SelectedIndex].ToString();
				}
				else
				{
					mpDllName = ppType + "EmptyProcess";
				}

				return DialogResult.OK;
			}
		}

		private void FillDllList(string ppType)
		{
			mpDllListBox.Items.Clear();

			// The pattern is the prefix plus "*.dll", searched only in the startup folder and not
			// in its subfolders.
			string[] paths = Directory.GetFiles(System.Windows.Forms.Application.StartupPath, ppType + "*.dll");
			// A file whose name contains "Gui" or "Xml" is skipped; the folder part is ignored.
			// The match is case-sensitive.
			for(int i = 0; i < paths.Length; i++)
			{
				// *** Skip GUI and XML dlls
				if(Path.GetFileName(paths[i]).LastIndexOf("Gui") <= -1
					&& Path.GetFileName(paths[i]).LastIndexOf("Xml") <= -1)
				{
					this.mpDllListBox.Items.Add(Path.GetFileNameWithoutExtension(paths[i]));
				}
			}

			// Selecting the first entry gives SelectedIndex a valid value when SelectDll reads it
			// after OK.
			if(mpDllListBox.Items.Count > 0)
			{
				mpDllListBox.SelectedIndex = 0;
			}
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
			mCancel = false;
			this.Hide();
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void mpDllListBox_DoubleClick(object sender, System.EventArgs e)
		{
			mCancel = false;
			this.Hide();
		}

		private void DllChangeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Makes the close box act as a cancel: the form is hidden instead of destroyed,
			// mCancel keeps the true value set by SelectDll, and the instance stays usable for the
			// next call.
			e.Cancel = true;

			this.Hide();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpDllListBox = new System.Windows.Forms.ListBox();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpDllListBox
			// 
			this.mpDllListBox.Location = new System.Drawing.Point(8, 8);
			this.mpDllListBox.Name = "mpDllListBox";
			this.mpDllListBox.Size = new System.Drawing.Size(280, 173);
			this.mpDllListBox.TabIndex = 0;
			this.mpDllListBox.DoubleClick += new System.EventHandler(this.mpDllListBox_DoubleClick);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.Location = new System.Drawing.Point(224, 192);
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Size = new System.Drawing.Size(64, 24);
			this.mpCancelButton.TabIndex = 1;
			this.mpCancelButton.Text = "Cancel";
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpOkButton
			// 
			this.mpOkButton.Location = new System.Drawing.Point(154, 192);
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Size = new System.Drawing.Size(64, 24);
			this.mpOkButton.TabIndex = 2;
			this.mpOkButton.Text = "OK";
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			// 
			// DllChangeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 223);
			this.Controls.Add(this.mpOkButton);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpDllListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DllChangeForm";
			this.Text = "Select New DLL";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DllChangeForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
