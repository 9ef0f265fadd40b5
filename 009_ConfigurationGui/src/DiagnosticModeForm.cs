/*
 * A password dialog that reports whether the entry succeeded and at which diagnostic level,
 * through the Succeed and DiagnosticLevel properties. The constructor sets the language, builds
 * the controls, loads the ConfigurationGui.StringTable resources, prefixes the title with the
 * software name and applies the software icon. If any of those steps throws, the form is disposed
 * before the exception leaves. Both results start as false and 0. The Cancel handler sets Succeed
 * to false and hides the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ConfigurationGui {
    public partial class DiagnosticModeForm : System.Windows.Forms.Form {

        /// <summary>
        /// Read through Succeed. It starts false and the Cancel handler sets it false again, so a
        /// cancelled dialog never reports success.
        /// </summary>
        private bool mSucceed;
        /// <summary>
        /// Read through DiagnosticLevel. It starts at 0 and keeps that value unless other code
        /// changes it.
        /// </summary>
        private int mDiagnosticLevel;
        private System.Resources.ResourceManager mpResourceManager;
        private ConfigurationGuiForm mpConfigurationGuiForm;
        private System.Windows.Forms.Label mpMessageLabel;
        private System.Windows.Forms.TextBox mpPasswordCodeTextBox;
        private System.Windows.Forms.Button mpOkButton;
        private System.Windows.Forms.Button mpCancelButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public DiagnosticModeForm(ConfigurationGuiForm ppConfigurationGuiForm) {
            this.mSucceed = false;
            this.mDiagnosticLevel = 0;
            // Set true only after every setup step has finished. If any step throws, the finally
            // block sees false and disposes the half-built form before the exception propagates.
            bool constructed = false;
            try {
                // Runs before InitializeComponent, so any language it selects is already in place
                // when the control resources are applied.
                UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
                InitializeComponent();
                this.mpResourceManager = new System.Resources.ResourceManager("ConfigurationGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
                this.mpConfigurationGuiForm = ppConfigurationGuiForm;
                // The designer text from the resources becomes a suffix. For example, a resource
                // title of " - Diagnostic" is shown after the software name.
                this.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.Text;
                System.Drawing.Icon softwareIcon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
                // When there is no software icon, the icon slot is hidden instead of showing the
                // default form icon.
                if (softwareIcon == null) {
                    this.ShowIcon = false;
                    constructed = true;
                }
                else {
                    this.Icon = softwareIcon;
                    this.ShowIcon = true;
                    constructed = true;
                }
            }
            finally {
                if (!constructed) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// With disposing true, the designer components are disposed first, and the finally block
        /// ensures the base form is disposed even if that throws. The finalizer path only disposes
        /// the base form.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    if (components != null) {
                        components.Dispose();
                    }
                }
                finally {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        [System.ComponentModel.Description("Gets if the user entered a valid key or not.")]
        public bool Succeed {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return mSucceed;
            }
        }

        [System.ComponentModel.Description("Gets the diagnostic level of the key entered.")]
        public int DiagnosticLevel {
            get {
                return mDiagnosticLevel;
            }
        }

        /// <summary>
        /// Hides rather than closes, so the caller can still read Succeed and DiagnosticLevel from
        /// the same instance afterwards.
        /// </summary>
        private void mpCancelButton_Click(System.Object sender, System.EventArgs e) {
            this.mSucceed = false;
            this.Hide();
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticModeForm));
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpOkButton = new System.Windows.Forms.Button();
            this.mpMessageLabel = new System.Windows.Forms.Label();
            this.mpPasswordCodeTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mpCancelButton
            // 
            this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.Name = "mpCancelButton";
            this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
            // 
            // mpOkButton
            // 
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.Name = "mpOkButton";
            this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
            // 
            // mpMessageLabel
            // 
            resources.ApplyResources(this.mpMessageLabel, "mpMessageLabel");
            this.mpMessageLabel.Name = "mpMessageLabel";
            // 
            // mpPasswordCodeTextBox
            // 
            resources.ApplyResources(this.mpPasswordCodeTextBox, "mpPasswordCodeTextBox");
            this.mpPasswordCodeTextBox.Name = "mpPasswordCodeTextBox";
            // 
            // DiagnosticModeForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mpCancelButton);
            this.Controls.Add(this.mpOkButton);
            this.Controls.Add(this.mpMessageLabel);
            this.Controls.Add(this.mpPasswordCodeTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DiagnosticModeForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
