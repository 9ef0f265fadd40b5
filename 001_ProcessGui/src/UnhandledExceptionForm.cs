/*
 * Shows a modal report for an unhandled exception and lets the user save it, continue or quit.
 * Show fills the form with the stack trace, runs ShowDialog on a separate thread, and pumps the
 * caller's message loop with Application.DoEvents until that thread clears mVisible after the
 * dialog closes. The Quit button sets mQuit, which Show reads after the loop. The constructor
 * builds the localized message, sizes the window to fit it and reveals the stack trace box only
 * when the registry setting enables it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Threading;

using UtilitiesGui;

namespace ProcessGui
{
	public class UnhandledExceptionForm : Form
	{
		public static void Show (String ppStackTrace, IWin32Window ppOwner)
		{
			UnhandledExceptionForm vInstance = new UnhandledExceptionForm ();

			vInstance.mpOwner = ppOwner;

			vInstance.mpStackTraceTextBox.Text = ppStackTrace;
			// Places the caret at the start so no text is selected when the box appears.
			vInstance.mpStackTraceTextBox.Select (0, 0);

			System.Threading.Thread vThread = new System.Threading.Thread (new System.Threading.ThreadStart (vInstance.ShowDialogDelegate));
			vThread.Start ();

			// Ends only when ShowDialogDelegate clears mVisible; meanwhile DoEvents keeps handling
			// messages on the caller's thread.
			while (vInstance.mVisible)
			{
				Application.DoEvents ();
			}

			// Quit ends the application here, on the caller's thread that runs its windows.
			if (vInstance.mQuit)
			{
				Application.Exit ();
			}
		}



		#region Eigenschaften, private Eigenschaften und Membervariablen

		private  Boolean mVisible = true;
		private  Boolean mQuit;
		private  IWin32Window mpOwner;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel mpMessagePanel;
		private System.Windows.Forms.PictureBox mpIconPictureBox;
		private System.Windows.Forms.Label mpMessageLabel;
		private System.Windows.Forms.TextBox mpStackTraceTextBox;
		private System.Windows.Forms.Panel mpButtonsPanel;
		private System.Windows.Forms.Button mpSaveReportButton;
		private System.Windows.Forms.Button mpContinueButton;
		private System.Windows.Forms.Button mpQuitButton;

		#endregion



		#region Konstruktoren

		private UnhandledExceptionForm ()
		{
			Boolean vDisposeFlag = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				
				InitializeComponent();
				// Prepends the software name to the title loaded from resources.
				this.Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + this.Text;

				Icon vSoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (vSoftwareIcon == null)
				{
					this.ShowIcon = false;
				}
				else
				{
					this.ShowIcon = true;
					this.Icon = vSoftwareIcon;
				}

				this.mpIconPictureBox.BackgroundImage = SystemIcons.Error.ToBitmap();

				ResourceManager vResourceManager = new ResourceManager("ProcessGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
				this.mpMessageLabel.Text = vResourceManager.GetString("UnhandledExceptionMessage1");
				this.mpMessageLabel.Text = this.mpMessageLabel.Text + "\n\n";
				this.mpMessageLabel.Text = this.mpMessageLabel.Text + vResourceManager.GetString("UnhandledExceptionMessage2");
				// Two resource strings joined by a blank line, with the [SOFTNAME] placeholder
				// replaced by the software name.
				this.mpMessageLabel.Text = this.mpMessageLabel.Text.Replace("[SOFTNAME]", GlobalDefinitionsBase.Instance().GetSoftwareName());

				// Stacks the layout: the message panel takes the label's height (at least 68 by
				// the label's minimum size), the buttons sit directly below, and the client area
				// ends at the buttons.
				this.mpMessagePanel.Height = this.mpMessageLabel.Height;
				this.mpButtonsPanel.Top = this.mpMessagePanel.Bottom;
				this.ClientSize = new System.Drawing.Size (this.ClientSize.Width, this.mpButtonsPanel.Bottom);

				if (!RegistryManager.Instance.ShowExceptionStackTrace.GetBool())
				{
					vDisposeFlag = true;
				}
				else
				{
					// The stack trace box moves below the buttons and the window grows to 10
					// pixels past its bottom.
					mpStackTraceTextBox.Top = this.mpButtonsPanel.Bottom;
					mpStackTraceTextBox.Visible = true;
					ClientSize = new System.Drawing.Size (ClientSize.Width, mpStackTraceTextBox.Bottom + 10);

					vDisposeFlag = true;
				}
			}
			finally
			{
				if (!vDisposeFlag)
				{
					base.Dispose (true);
				}
			}
		}

		#endregion



		#region Dispose

		#region Clean up any resources being used.

		/// <summary>
		/// Clean up any resources being used.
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
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion

		#endregion



		#region Thread-Delegates

		private void ShowDialogDelegate ()
		{
			// Runs on the worker thread started by Show; ShowDialog blocks until the form closes,
			// and clearing mVisible then ends Show's wait loop.
			ShowDialog (mpOwner);
			mVisible = false;
		}

		#endregion



		#region Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht 
		/// mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnhandledExceptionForm));
			this.mpStackTraceTextBox = new System.Windows.Forms.TextBox();
			this.mpSaveReportButton = new System.Windows.Forms.Button();
			this.mpMessageLabel = new System.Windows.Forms.Label();
			this.mpIconPictureBox = new System.Windows.Forms.PictureBox();
			this.mpQuitButton = new System.Windows.Forms.Button();
			this.mpContinueButton = new System.Windows.Forms.Button();
			this.mpMessagePanel = new System.Windows.Forms.Panel();
			this.mpButtonsPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.mpIconPictureBox)).BeginInit();
			this.mpMessagePanel.SuspendLayout();
			this.mpButtonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpStackTraceTextBox
			// 
			resources.ApplyResources(this.mpStackTraceTextBox, "mpStackTraceTextBox");
			this.mpStackTraceTextBox.Name = "mpStackTraceTextBox";
			this.mpStackTraceTextBox.ReadOnly = true;
			// 
			// mpSaveReportButton
			// 
			resources.ApplyResources(this.mpSaveReportButton, "mpSaveReportButton");
			this.mpSaveReportButton.Name = "mpSaveReportButton";
			this.mpSaveReportButton.Click += new System.EventHandler(this.mpSaveReportButton_Click);
			// 
			// mpMessageLabel
			// 
			resources.ApplyResources(this.mpMessageLabel, "mpMessageLabel");
			this.mpMessageLabel.BackColor = System.Drawing.Color.Transparent;
			this.mpMessageLabel.MaximumSize = new System.Drawing.Size(390, 0);
			this.mpMessageLabel.MinimumSize = new System.Drawing.Size(390, 68);
			this.mpMessageLabel.Name = "mpMessageLabel";
			// 
			// mpIconPictureBox
			// 
			this.mpIconPictureBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mpIconPictureBox, "mpIconPictureBox");
			this.mpIconPictureBox.Name = "mpIconPictureBox";
			this.mpIconPictureBox.TabStop = false;
			// 
			// mpQuitButton
			// 
			resources.ApplyResources(this.mpQuitButton, "mpQuitButton");
			this.mpQuitButton.Name = "mpQuitButton";
			this.mpQuitButton.Click += new System.EventHandler(this.mpQuitButton_Click);
			// 
			// mpContinueButton
			// 
			resources.ApplyResources(this.mpContinueButton, "mpContinueButton");
			this.mpContinueButton.Name = "mpContinueButton";
			this.mpContinueButton.Click += new System.EventHandler(this.mpContinueButton_Click);
			// 
			// mpMessagePanel
			// 
			this.mpMessagePanel.BackColor = System.Drawing.Color.White;
			this.mpMessagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mpMessagePanel.Controls.Add(this.mpIconPictureBox);
			this.mpMessagePanel.Controls.Add(this.mpMessageLabel);
			resources.ApplyResources(this.mpMessagePanel, "mpMessagePanel");
			this.mpMessagePanel.Name = "mpMessagePanel";
			// 
			// mpButtonsPanel
			// 
			this.mpButtonsPanel.Controls.Add(this.mpSaveReportButton);
			this.mpButtonsPanel.Controls.Add(this.mpContinueButton);
			this.mpButtonsPanel.Controls.Add(this.mpQuitButton);
			resources.ApplyResources(this.mpButtonsPanel, "mpButtonsPanel");
			this.mpButtonsPanel.Name = "mpButtonsPanel";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mpButtonsPanel);
			this.Controls.Add(this.mpMessagePanel);
			this.Controls.Add(this.mpStackTraceTextBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UnhandledExceptionForm";
			((System.ComponentModel.ISupportInitialize)(this.mpIconPictureBox)).EndInit();
			this.mpMessagePanel.ResumeLayout(false);
			this.mpMessagePanel.PerformLayout();
			this.mpButtonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Ereignishandler

		private void mpSaveReportButton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog vSaveFileDialog = FileAccessControl.Instance ().GetErrorFileSaveDialog ();
			if (ModalDialog.ShowModalDialog (vSaveFileDialog, this) == DialogResult.OK)
			{
				// Uses the text box content, which Show fills even when the box stays hidden, so a
				// saved report holds the stack trace either way; the encrypted string is written
				// as UTF-8 with a byte order mark, and FileMode.Create overwrites an existing
				// file.
				String vEncryptedText = UtilitiesGui.Utilities.AESEncrypt (mpStackTraceTextBox.Text, "ERR");
				Byte[] vBytes = new UTF8Encoding (true).GetBytes (vEncryptedText);
				FileStream vStream = new FileStream (vSaveFileDialog.FileName, FileMode.Create);
				vStream.Write (vBytes, 0, vBytes.Length);
				vStream.Close ();
			}
		}

		private void mpQuitButton_Click(object sender, System.EventArgs e)
		{
			// Ends the whole application, not just this dialog: Show exits once the dialog is closed.
			mQuit = true;
			this.Close ();
		}

		private void mpContinueButton_Click(object sender, System.EventArgs e)
		{
			// Closing without setting mQuit lets Show return without exiting the application.
			this.Close ();
		}
		#endregion
	}
}
