/*
 * Hosts a parameters control in a fixed dialog with Apply, Reset, OK and Cancel buttons.
 * AttachParametersGui places the control in the group box, loads the current values with
 * UpdateInterface and subscribes to ParametersChanged, which enables Apply and Reset until a
 * button handles the edit. Apply pushes the values with UpdateParameters and reloads them, Reset
 * only reloads, OK pushes and hides, and Cancel just hides. Closing the window is turned into a
 * hide, so the same form can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for ParametersGuiForm.
	/// </summary>
	public class ParametersGuiForm : System.Windows.Forms.Form
	{
		private ParametersGuiBase mpParametersGui;
		private System.Windows.Forms.GroupBox mpParametersGuiGroupBox;
		private System.Windows.Forms.Button mpApplyButton;
		private System.Windows.Forms.Button mpResetButton;
		private System.Windows.Forms.Button mpOkButton;
		private System.Windows.Forms.Button mpCancelButton;

		private System.ComponentModel.Container components = null;

		public ParametersGuiForm()
		{
			bool lLoaded=false;

			mpParametersGui = null;

			try
			{
				UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
				InitializeComponent();
				lLoaded = true;
			}
			finally
			{
				// Calling base.Dispose directly skips this class's override, whose Dispose2 would
				// touch a group box that may not exist yet when InitializeComponent failed.
				if (!lLoaded)
					base.Dispose(true);
			}
			
		}

		private void Dispose2()
		{
			mpParametersGuiGroupBox.Controls.Clear();
			mpParametersGui = null;

			if (components != null) 
				components.Dispose();
		}

		#region Windows Forms Designer generated code

		public void AttachParametersGui(ParametersGuiBase ppParametersGui)
		{
			mpParametersGui = ppParametersGui;
			mpParametersGuiGroupBox.Controls.Add(ppParametersGui.GetControl());
			mpParametersGui.GetControl().Top = 16;
			mpParametersGui.GetControl().Left = 16;
			// Each call adds one more handler, so attaching the same object twice subscribes it
			// twice.
			mpParametersGui.ParametersChanged +=new ParametersChangedDelegate(mpParametersGui_ParametersChanged);
			mpParametersGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}

		private void mpParametersGui_ParametersChanged()
		{
			mpApplyButton.Enabled = true;
			mpResetButton.Enabled = true;
		}

		private void mpApplyButton_Click(object sender, System.EventArgs e)
		{
			mpParametersGui.UpdateParameters();
			mpParametersGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}

		private void mpResetButton_Click(object sender, System.EventArgs e)
		{
			mpParametersGui.UpdateInterface();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
		}

		private void mpOkButton_Click(object sender, System.EventArgs e)
		{
			mpParametersGui.UpdateParameters();
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
			this.Hide();
		}

		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// do not apply anything ...
			mpApplyButton.Enabled = false;
			mpResetButton.Enabled = false;
			this.Hide();
		}


		private void ParametersGuiForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;	// prevent the user to close the window...
			this.Hide();
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpParametersGuiGroupBox = new System.Windows.Forms.GroupBox();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpApplyButton = new System.Windows.Forms.Button();
			this.mpResetButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpParametersGuiGroupBox
			// 
			this.mpParametersGuiGroupBox.Location = new System.Drawing.Point(8, 8);
			this.mpParametersGuiGroupBox.Name = "mpParametersGuiGroupBox";
			this.mpParametersGuiGroupBox.Size = new System.Drawing.Size(960, 616);
			this.mpParametersGuiGroupBox.TabIndex = 0;
			this.mpParametersGuiGroupBox.TabStop = false;
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.Location = new System.Drawing.Point(872, 632);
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
			this.mpOkButton.Location = new System.Drawing.Point(778, 632);
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.Size = new System.Drawing.Size(88, 24);
			this.mpOkButton.TabIndex = 4;
			this.mpOkButton.Text = "OK";
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			// 
			// ParametersGuiForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(976, 663);
			this.Controls.Add(this.mpOkButton);
			this.Controls.Add(this.mpResetButton);
			this.Controls.Add(this.mpApplyButton);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpParametersGuiGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "ParametersGuiForm";
			this.Text = "Parameters Configuration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ParametersGuiForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
		{
			if ( disposing )
			{
				try
				{
					// The finally block makes sure the base form is still disposed even if
					// clearing the group box or the components throws.
					Dispose2();
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}
	}
}
