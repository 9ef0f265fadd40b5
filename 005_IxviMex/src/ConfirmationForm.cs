using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// Project:  Vx_Scan
/// File:  ConfirmationForm.cs
/// 
/// Description:  Confirmation Form
///
/// Abstract:
/// This script defines a small window, containing a message and two buttons.
/// LocalizationManager must be called to set the language of the window.

namespace IxviMex
{
    /// <summary>
    /// Summary description for ConfirmationForm.
    /// </summary>
    public class ConfirmationForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel mpMainPanel;
        private System.Windows.Forms.Button mpOkButton;
        private System.Windows.Forms.Button mpCancelButton;
        private System.Windows.Forms.Label mpMessageLabel;
        
        // Required designer variable.
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Attaches the language before InitializeComponent, because the localized resources are
        /// applied there.
        /// </summary>
        public ConfirmationForm(string pConfirmationText)
        {
            #region UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
            UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
            #endregion
            

            #region Icon and name of the vx product
            //Created by VS-designer
            InitializeComponent();

            // reads the XML file with all the resources of the form i.e. the string for each language and each controls on the form.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(ConfirmationForm));

            // The title is the software name followed by the localized "$this.Text" resource. The
            // parameterless constructor gets the same result by prefixing the text that
            // InitializeComponent already set.
            this.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + rm.GetString("$this.Text");
            // Change icon
            System.Drawing.Icon NewIcon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            // With no product icon, the icon box is hidden rather than showing the default form
            // icon.
            if(NewIcon == null)
            {
                this.ShowIcon = false;
            }
            else 
            {
                this.Icon = NewIcon;
                this.ShowIcon = true;
            }
            #endregion

            // Must follow InitializeComponent, because the label is created there.
            SetText(pConfirmationText);
        }
        #region Other constructor
        public ConfirmationForm()
        {
            #region UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
            UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
            #endregion

            #region Icon and name of the vx product
            //Created by VS-designer
            InitializeComponent();
            this.Text = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + this.Text;

            System.Drawing.Icon NewIcon = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareIcon();
            if(NewIcon == null)
            {
                this.ShowIcon = false;
            }
            else 
            {
                this.Icon = NewIcon;
                this.ShowIcon = true;
            }
            #endregion
        }
        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Set the text of the message.
        /// </summary>
        /// <param name="pMessage">New text</param>
        public void SetText(string pMessage)
        {
            mpMessageLabel.Text = pMessage;
        }
        
        /// <summary>
        /// Set the location of the form:
        /// the left, top, right or bottom of the box will be used to put the form 
        /// near its middle, relative to the middle of the box.
        /// </summary>
        /// <param name="pPoint">Point to which the form will be put near</param>
        /// <param name="pBox">Box used to know where on the 'other side' of the point to put the form</param>
        public void SetLocation(Point pPoint, Rectangle pBox)
        {
            Point lLocation = new Point(0, 0);
            
            // Horizontal location
            int lMiddle = pBox.Width/2 + pBox.Left;
            // The form goes on the side of the box that the point is on, with a 10 px gap. For
            // example, with Left=100 and Width=200 the middle is 200. A point at X=150 with a form
            // Width of 300 gives X = 100 - 10 - 300 = -210; a point at X=250 gives X = 300 + 10 =
            // 310. Negative results are allowed here and are pulled back on screen by the Load
            // handler, so call this before the form is first shown.
            if(pPoint.X < lMiddle)
            {
                int lDisplacement = -10 - Width;
                lLocation.X = pBox.Left + lDisplacement;
            }
            else
            {
                lLocation.X = pBox.Right + 10;
            }

            // Vertical location
            lMiddle = pBox.Height/2 + pBox.Top;
            if(pPoint.Y < lMiddle)
            {
                int lDisplacement = -10 - Height;
                lLocation.Y = pBox.Top + lDisplacement;
            }
            else
            {
                lLocation.Y = pBox.Bottom + 10;
            }

            Location = lLocation;
        }

        #region Events

        /// <summary>
        /// Clamps the form to the working area of the screen that holds it. Left is checked after
        /// right, and bottom after top. So a form wider than that area keeps its left edge visible,
        /// and a form taller than it keeps its bottom edge visible.
        /// </summary>
        private void ConfirmationForm_Load(object sender, System.EventArgs e)
        {
            Rectangle lScreenRectangle;
            Screen lScreen = Screen.FromControl(this);
            
            lScreenRectangle = lScreen.WorkingArea;
            if(Right > lScreenRectangle.Right)
            {
                lScreenRectangle = lScreen.WorkingArea;
                Left = lScreenRectangle.Right - Width;
            }
            lScreenRectangle = lScreen.WorkingArea;
            if(Left < lScreenRectangle.Left)
            {
                lScreenRectangle = lScreen.WorkingArea;
                Left = lScreenRectangle.Left;
            }
            lScreenRectangle = lScreen.WorkingArea;
            if(Top < lScreenRectangle.Top)
            {
                lScreenRectangle = lScreen.WorkingArea;
                Top = lScreenRectangle.Top;
            }
            lScreenRectangle = lScreen.WorkingArea;
            if(Bottom > lScreenRectangle.Bottom)
            {
                lScreenRectangle = lScreen.WorkingArea;
                Top = lScreenRectangle.Bottom - Height;
            }
        }

        #endregion Events

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmationForm));
            this.mpOkButton = new System.Windows.Forms.Button();
            this.mpCancelButton = new System.Windows.Forms.Button();
            this.mpMessageLabel = new System.Windows.Forms.Label();
            this.mpMainPanel = new System.Windows.Forms.Panel();
            this.mpMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpOkButton
            // 
            this.mpOkButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.mpOkButton, "mpOkButton");
            this.mpOkButton.Name = "mpOkButton";
            // 
            // mpCancelButton
            // 
            this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
            this.mpCancelButton.Name = "mpCancelButton";
            // 
            // mpMessageLabel
            // 
            resources.ApplyResources(this.mpMessageLabel, "mpMessageLabel");
            this.mpMessageLabel.Name = "mpMessageLabel";
            // 
            // mpMainPanel
            // 
            this.mpMainPanel.Controls.Add(this.mpCancelButton);
            this.mpMainPanel.Controls.Add(this.mpOkButton);
            this.mpMainPanel.Controls.Add(this.mpMessageLabel);
            resources.ApplyResources(this.mpMainPanel, "mpMainPanel");
            this.mpMainPanel.Name = "mpMainPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mpMainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmationForm";
            this.Load += new System.EventHandler(this.ConfirmationForm_Load);
            this.mpMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
