/*
 * A fixed dialog that hosts one ProcessGuiBase control inside a group box, with Apply, Reset, OK
 * and Cancel buttons. AttachProcessGui places the control and subscribes to its ParametersChanged
 * event, which enables Apply and Reset. UpdateParameters commits edits from the control, and
 * UpdateInterface reloads the control's view. Closing the window only hides it, so the same
 * instance can be shown again until it is disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using UtilitiesGui;

namespace ProcessGui
{
	/// <summary>
	/// Generic window for displaying process control GUI
	/// </summary>
	public class ProcessGuiForm : System.Windows.Forms.Form
	{
		private ProcessGuiBase mpProcessGui;
		private System.Windows.Forms.GroupBox mpProcessGuiGroupBox;
		private System.Windows.Forms.Button mpApplyButton;
		private System.Windows.Forms.Button mpResetButton;
		private System.Windows.Forms.Button mpOkButton;
		private System.Windows.Forms.Button mpCancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// If AttachRegistryLanguage or InitializeComponent throws, lInitialized stays false. The
		/// finally block then disposes the partly built form before the exception propagates.
		/// </summary>
		public ProcessGuiForm(){
			mpProcessGui = null;
			bool lInitialized = false;
			//
			// Required for Windows Form Designer support
			//
			try{
				LocalizationManager.Instance().AttachRegistryLanguage();
				InitializeComponent();
				lInitialized = true;
			}
			finally{
				if(!lInitialized)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Controls.Clear detaches the hosted process control without disposing it, so disposing
		/// this form leaves that control alive.
		/// </summary>
		private void ReleaseResources(){
			mpProcessGuiGroupBox.Controls.Clear();
			mpProcessGui = null;
			if (components != null){
				components.Dispose();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing){
			if(disposing){
				try{
					ReleaseResources();
				}
				finally{
					base.Dispose(true);
				}
			}
			else
				base.Dispose(false);
		}

		/// <summary>
		/// ppProcessGui must be non-null. Calling this again adds a further control and a further
		/// handler, and nothing removes the earlier ones.
		/// </summary>
		public void AttachProcessGui(ProcessGuiBase ppProcessGui){
			mpProcessGui = ppProcessGui;
			mpProcessGuiGroupBox.Controls.Add(ppProcessGui.GetControl());
			mpProcessGui.GetControl().Top = 8;
			mpProcessGui.GetControl().Left = 8;

			//attach to ParameterChanged event in GUI
			mpProcessGui.ParametersChanged += new ParametersChangedDelegate(mpProcessGui_ParametersChanged);
			// The view is loaded from the current parameters and the buttons are then disabled, so
			// a freshly attached GUI counts as unchanged.
			mpProcessGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.mpProcessGuiGroupBox = new System.Windows.Forms.GroupBox();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpApplyButton = new System.Windows.Forms.Button();
			this.mpResetButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpProcessGuiGroupBox
			// 
			this.mpProcessGuiGroupBox.Location = new System.Drawing.Point(8, 8);
			this.mpProcessGuiGroupBox.Name = "mpProcessGuiGroupBox";
			this.mpProcessGuiGroupBox.Size = new System.Drawing.Size(904, 616);
			this.mpProcessGuiGroupBox.TabIndex = 0;
			this.mpProcessGuiGroupBox.TabStop = false;
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.Location = new System.Drawing.Point(824, 632);
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Size = new System.Drawing.Size(88, 24);
			this.mpCancelButton.TabIndex = 1;
			this.mpCancelButton.Text = "Cancel";
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpApplyButton
			// 
			this.mpApplyButton.Location = new System.Drawing.Point(8, 632);
			this.mpApplyButton.Name = "mpApplyButton";
			this.mpApplyButton.Size = new System.Drawing.Size(88, 24);
			this.mpApplyButton.TabIndex = 2;
			this.mpApplyButton.Text = "Apply";
			this.mpApplyButton.Click += new System.EventHandler(this.mpApplyButton_Click);
			// 
			// mpResetButton
			// 
			this.mpResetButton.Location = new System.Drawing.Point(104, 632);
			this.mpResetButton.Name = "mpResetButton";
			this.mpResetButton.Size = new System.Drawing.Size(88, 24);
			this.mpResetButton.TabIndex = 3;
			this.mpResetButton.Text = "Reset";
			this.mpResetButton.Click += new System.EventHandler(this.mpResetButton_Click);
			// 
			// mpOkButton
			// 
			this.mpOkButton.Location = new System.Drawing.Point(730, 630);
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Size = new System.Drawing.Size(88, 24);
			this.mpOkButton.TabIndex = 4;
			this.mpOkButton.Text = "OK";
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			// 
			// ProcessGuiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(922, 663);
			this.Controls.Add(this.mpOkButton);
			this.Controls.Add(this.mpResetButton);
			this.Controls.Add(this.mpApplyButton);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpProcessGuiGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ProcessGuiForm";
			this.Text = "Process Configuration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProcessGuiForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Enables Apply and Reset once the hosted GUI reports an edit, until a button commits or
		/// discards it.
		/// </summary>
		private void mpProcessGui_ParametersChanged(){
			mpApplyButton.Enabled = true;
			mpResetButton.Enabled = true;
		}

		private void mpApplyButton_Click(object sender, System.EventArgs e){
			// The parameters are committed first and the view is then reloaded, so the control
			// shows the stored values.
			mpProcessGui.UpdateParameters();
			mpProcessGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}

		private void mpResetButton_Click(object sender, System.EventArgs e){
			// Only the view is reloaded, which discards uncommitted edits without calling
			// UpdateParameters.
			mpProcessGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}

		private void mpOkButton_Click(object sender, System.EventArgs e){
			// Unlike Apply, this does not reload the view before hiding the form.
			mpProcessGui.UpdateParameters();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
			this.Hide();
		}

		/// <summary>
		/// Nothing is reloaded here, so the discarded edits stay visible in the control the next
		/// time the form is shown.
		/// </summary>
		private void mpCancelButton_Click(object sender, System.EventArgs e){
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
			this.Hide();
		}

		private void ProcessGuiForm_Closing(object sender, System.ComponentModel.CancelEventArgs e){
			// Every close request is cancelled and turned into a hide, so the form outlives its
			// window.
			e.Cancel = true;
			this.Hide();
		}
	}
}
