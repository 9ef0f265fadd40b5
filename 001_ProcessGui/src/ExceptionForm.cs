/*
 * Error dialog shown through the static Show method. Show builds a form and sets its caption to
 * the software name plus a localized suffix. It shows the catch message alone or, when the
 * registry flag for stack traces is on, also the full exception text in a taller layout. The
 * dialog runs modally on a separate thread, while the calling thread pumps messages with
 * Application.DoEvents until mVisible turns false after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;

using UtilitiesGui;

namespace ProcessGui
{
	#region ExceptionForm

	public class ExceptionForm : System.Windows.Forms.Form
	{

		#region methods

		public static void Show(System.String ppCatchMessage, System.String ppExceptionMessage, System.Windows.Forms.IWin32Window ppOwner)
		{
			ExceptionForm lpExceptionForm = new ExceptionForm();
			lpExceptionForm.mpOwner = ppOwner;

			lpExceptionForm.mpCatchMessageLabel.Text = ppCatchMessage;

			lpExceptionForm.OkButton.Location = new System.Drawing.Point(288, 64);
			lpExceptionForm.mpExceptionMessageLabel.Hide();
			lpExceptionForm.mpExceptionMessageTextBox.Hide();
			// Compact layout: 132 pixels tall with OK at y 64. The branch below enlarges it to 405
			// with OK at y 344 when the exception text is shown.
			lpExceptionForm.Height = 132;

			ResourceManager lpResourceManager = new ResourceManager(typeof(ExceptionForm));
			lpExceptionForm.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + lpResourceManager.GetString("$this.Text");

			if (UtilitiesGui.RegistryManager.Instance.ShowExceptionStackTrace.GetBool())
			{
				lpExceptionForm.mpExceptionMessageTextBox.Text = ppExceptionMessage;

				lpExceptionForm.mpExceptionMessageLabel.Show();
				lpExceptionForm.mpExceptionMessageTextBox.Show();
				lpExceptionForm.Height = 405;
				lpExceptionForm.OkButton.Location = new System.Drawing.Point(288, 344);
			}

			Thread lpThread = new Thread(new System.Threading.ThreadStart(lpExceptionForm.ShowDialogDelegate));
			lpThread.Start();

			// Keeps the caller's UI responsive while waiting. Show returns only after OkButton or
			// the close box ends the dialog.
			while (lpExceptionForm.mVisible)
			{
				Application.DoEvents();
			}
		}

		private ExceptionForm()
		{
			// Starts true so that the wait loop in Show runs until ShowDialogDelegate clears it.
			mVisible = true;

			try
			{
				// *** Attach language
				LocalizationManager.Instance().AttachRegistryLanguage();

				//
				// *** Required for Windows Form Designer support
				//
				InitializeComponent();

				System.Drawing.Icon Icon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				if (Icon == null)
				{
					this.ShowIcon = false;
				}
				else
				{
					this.Icon = Icon;
					this.ShowIcon = true;
				}
			}
			catch (System.Exception except)
			{
				this.Dispose(true);

				throw except;
			}
		}

		/// <summary>
		/// *** Clean up any resources being used.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void ShowDialogDelegate()
		{
			this.ShowDialog(mpOwner);
			// Runs after the dialog closes; this write is what ends the loop in Show.
			this.mVisible = false;
		}

		#endregion // *** methods


		#region event handlers

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion // *** event handlers


		#region component designer

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
			this.mpExceptionMessageTextBox = new System.Windows.Forms.TextBox();
			this.OkButton = new System.Windows.Forms.Button();
			this.mpExceptionMessageLabel = new System.Windows.Forms.Label();
			this.mpCatchMessageLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mpExceptionMessageTextBox
			// 
			this.mpExceptionMessageTextBox.AccessibleDescription = null;
			this.mpExceptionMessageTextBox.AccessibleName = null;
			resources.ApplyResources(this.mpExceptionMessageTextBox, "mpExceptionMessageTextBox");
			this.mpExceptionMessageTextBox.BackgroundImage = null;
			this.mpExceptionMessageTextBox.Font = null;
			this.mpExceptionMessageTextBox.Name = "mpExceptionMessageTextBox";
			this.mpExceptionMessageTextBox.ReadOnly = true;
			// 
			// OkButton
			// 
			this.OkButton.AccessibleDescription = null;
			this.OkButton.AccessibleName = null;
			resources.ApplyResources(this.OkButton, "OkButton");
			this.OkButton.BackgroundImage = null;
			this.OkButton.Font = null;
			this.OkButton.Name = "OkButton";
			this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// mpExceptionMessageLabel
			// 
			this.mpExceptionMessageLabel.AccessibleDescription = null;
			this.mpExceptionMessageLabel.AccessibleName = null;
			resources.ApplyResources(this.mpExceptionMessageLabel, "mpExceptionMessageLabel");
			this.mpExceptionMessageLabel.Font = null;
			this.mpExceptionMessageLabel.Name = "mpExceptionMessageLabel";
			// 
			// mpCatchMessageLabel
			// 
			this.mpCatchMessageLabel.AccessibleDescription = null;
			this.mpCatchMessageLabel.AccessibleName = null;
			resources.ApplyResources(this.mpCatchMessageLabel, "mpCatchMessageLabel");
			this.mpCatchMessageLabel.BackColor = System.Drawing.Color.White;
			this.mpCatchMessageLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mpCatchMessageLabel.ForeColor = System.Drawing.Color.Black;
			this.mpCatchMessageLabel.Name = "mpCatchMessageLabel";
			// 
			// $this
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.mpExceptionMessageLabel);
			this.Controls.Add(this.OkButton);
			this.Controls.Add(this.mpExceptionMessageTextBox);
			this.Controls.Add(this.mpCatchMessageLabel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExceptionForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion // *** component designer


		#region members

		private System.Windows.Forms.TextBox mpExceptionMessageTextBox;
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Label mpExceptionMessageLabel;
		private System.Windows.Forms.Label mpCatchMessageLabel;
		private System.Windows.Forms.IWin32Window mpOwner;

		private bool mVisible;
		private System.ComponentModel.Container components = null;

		#endregion // *** members

	}

	#endregion // *** ExceptionForm
}
