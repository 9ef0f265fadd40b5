using System;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;
using ProcessGui;

namespace Viewer3d
{
	/// <summary>
	/// Modal color editor. It lists Color3d entries, shows the selected color's RGBA values, and
	/// previews it in a Viewer3dControl. Edits are held in the Color3d objects and only committed
	/// by ApplyColor when Close is pressed.
	/// </summary>
	public class Viewer3dColorForm : System.Windows.Forms.Form
	{
        #region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public Viewer3dColorForm()
		{
			// Set only after every constructor step succeeds. The finally block uses it to tell a
			// normal exit from an exception.
			Boolean finalizeInitializationCalled = false;

			mpSubRegistryPath = null;
        	mEnable3dColorDisplay = true;

			// Initialize the Viewer3dControl objects to null. We don't want
			// to construct/populate these objects until the F5 Colors... dialog
			// is displayed because 1) we want to make sure the views are initialized
			// to the current part loaded in the app, and 2) we want a user to
			// see any color changes reflected in the shown 3D geometry before they
			// finally commit to a color change.
			mpShowColorViewer3d = null;

			// If anything in this block throws, the caller never gets a reference to the form and
			// so cannot call Dispose on it. The finally block releases it instead.
			try
			{
				//
				// Required for Win Form Designer support
				//
				InitializeComponent();

				// Update the form title with the product name.
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;

				
				// Used as the 2D fallback background when no color is selected, so it must exist
				// before UpdateColorForm runs below.
				mpDefaultDisplayColor = new Color3d("Default", SystemColors.Control);
				//
				// Instantiate the Viewer3d objects now that the forms have been initialized
				//
				CreateViewer3d();

				//
				// Force an update of the color form with the current color state.
				// This would be a "no-op" unless the form is shown more than once in a session.
				//
				UpdateColorForm();

				finalizeInitializationCalled = true;
			}
			finally
			{
				//
				// We must dispose on construcor throw, since Dispose() is not called if the constructor throws.
				//
				if (!finalizeInitializationCalled)
				{
					// Calls base.Dispose directly, which skips this class's override, so
					// components is not disposed on this path.
					base.Dispose(true);
				}
			}
		}
		#endregion

        #region Public Methods
        /// <summary>
        /// This method is responsible for updating the
        /// color controls and buttons. Can be called externally to force
        /// an update of the form to synchronize with the current state of the
        /// form.
        /// </summary>
        public void UpdateColorForm()
        {
			//
            // If the list box has any items and the it does not already have an item
            // selected, then arbitrarily select the first item in the list box.
			//
			if (mpColorListBox.Items.Count > 0 && GetSelectedColor() == null)
			{
				// Setting SelectedIndex raises SelectedIndexChanged. That handler only re-enters
				// UpdateColorForm when the form is visible and the list has focus, which prevents
				// recursion here.
				mpColorListBox.SelectedIndex = 0;
			}
			
			//
			// If the selected color is not null, then update the text values of the RGBA
			// check controls with the new color and enable disable any color related buttons
			// and update the viewer states based upon whether or not the selected color is
			// actually the default color or not.
			//
            Color3d lColor3d = GetSelectedColor();
			if (lColor3d != null)
			{
				// Rebuilds the preview before the text boxes are refreshed. The RGBA boxes are
				// read-only and only display the values.
				UpdateViewer3dCommands(lColor3d);
				
				mpRTextBox.Text = (lColor3d.GetColor().R).ToString();
            	
				mpGTextBox.Text = (lColor3d.GetColor().G).ToString();
            	
				mpBTextBox.Text = (lColor3d.GetColor().B).ToString();
            	
				mpATextBox.Text = (lColor3d.GetColor().A).ToString();

	            mpEditColorButton.Enabled = true;
				mpRestoreColorButton.Enabled = true;
				mpDefaultColorButton.Enabled = true;
			}
			else
			{
				// A null color still rebuilds the preview: a background-only scene in 3D mode, or
				// the default color in 2D mode.
				UpdateViewer3dCommands(null);

				mpRTextBox.Text = "";
            	
				mpGTextBox.Text = "";
            	
				mpBTextBox.Text = "";
            	
				mpATextBox.Text = "";

				mpEditColorButton.Enabled = false;
				mpRestoreColorButton.Enabled = false;
				mpDefaultColorButton.Enabled = false;
			}
			
			// Reset All depends only on whether the list has entries, not on the current
			// selection.
			if (mpColorListBox.Items.Count <= 0)
			{
				mpDefaultAllColorButton.Enabled = false;
			}
			else
			{
				mpDefaultAllColorButton.Enabled = true;
			}
        }

        //**********************************************************************
        /// <summary>
        /// adds a color object to the internal color list
        /// </summary>
        //**********************************************************************
        public void AddColor(Color3d ppColor)
        {
            // The list box is Sorted, so the new item's index depends on its ToString value. This
            // does not refresh the form; callers need UpdateColorForm or the Shown handler for
            // that.
            mpColorListBox.Items.Add(ppColor);
        }

        //**********************************************************************
        /// <summary>
        /// Clears the color items from the list box
        /// </summary>
        //**********************************************************************
        public void ClearColor()
        {
            mpColorListBox.Items.Clear();
        	UpdateColorForm();
		}

        //**********************************************************************
        /// <summary>
        /// Sets sub registry path to store color information
        /// </summary>
        //**********************************************************************
        public void SetSubRegistryPath(String ppPath)
        {
            // Read only when the preview's background Color3d objects are created, so it must be
            // set before the preview is rebuilt to take effect.
            mpSubRegistryPath = ppPath;
        }

        //**********************************************************************
        /// <summary>
        /// Sets 3d color displaying or not
        /// </summary>
        //**********************************************************************
        public void Set3dColorDisplay(bool pEnable)
        {
            // Affects only later preview rebuilds; the current preview is not redrawn here.
            mEnable3dColorDisplay = pEnable;
        }
        #endregion Public Methods
        #region Protected Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				try
				{
					// components may stay null because the designer code never creates it, so this
					// check is required.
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
        #endregion Protected Methods
        #region Private Constants
        #endregion Private Constants
        #region Private Methods
        //**********************************************************************
        /// <summary>
        /// Returns a reference to the selected color
        /// </summary>
        //**********************************************************************
        private Color3d GetSelectedColor()
        {
            if (mpColorListBox.SelectedItem != null)
            {
                return (Color3d)mpColorListBox.SelectedItem;
            }

            return null;
        }


        /// <summary>
        /// This method updates the viewer 3d commands based upon the specified color,
        /// if the mpShowColorViewer3d object exists.
        /// </summary>
        private void UpdateViewer3dCommands(Color3d ppColor)
        {
            // Copied to a local because the close handler disposes the control and nulls the
            // field.
            Viewer3dControl lShowColorViewer3d = mpShowColorViewer3d;
            if (lShowColorViewer3d != null)
            {
        	    // Commands are batched between Begin and End so the viewer sees one complete scene
        	    // rather than a partial one. EndUpdateCommands must be reached on every path.
        	    lShowColorViewer3d.BeginUpdateCommands();

        	    lShowColorViewer3d.ClearCommands();

        	    if (mEnable3dColorDisplay)
        	    {
                // Display 3d Ball shape with gradient color support
                    Color3d topLeftColorPtr = new Color3d("Background Top Left",  // color name for Reset All
        		            SystemColors.Control,					         // system default color
        		            mpSubRegistryPath,	                             // sub register key
        		            "ColorOfBackgroundTopLeft");		            // color/ado array index
                    Color3d topRightColorPtr = new Color3d("Background Top Right",  // color name for Reset All
        		            SystemColors.Control,					         // system default color
        		            mpSubRegistryPath,	                             // sub register key
        		            "ColorOfBackgroundTopRight");		            // color/ado array index
                    Color3d bottomLeftColorPtr = new Color3d("Background Bottom Left",  // color name for Reset All
        		            SystemColors.Control,					         // system default color
        		            mpSubRegistryPath,	                             // sub register key
        		            "ColorOfBackgroundBottomLeft");		            // color/ado array index

                    Color3d bottomRightColorPtr = new Color3d("Background Bottom Right",  // color name for Reset All
        		            SystemColors.Control,					         // system default color
        		            mpSubRegistryPath,	                             // sub register key
        		            "ColorOfBackgroundBottomRight");		            // color/ado array index

                    // The four background Color3d objects are rebuilt on every refresh from the
                    // registry path, so the gradient reflects stored values and not the unsaved
                    // edits in the list.
                    lShowColorViewer3d.AddCommand(new DrawBackgroundCommand(topLeftColorPtr,    //add commands for background
                       topRightColorPtr, bottomLeftColorPtr, bottomRightColorPtr));

                // other color
                    if (ppColor != null)
                    {
                        // The sphere is drawn after the background so it renders over it. Its
                        // radius is fixed at 160.
                        lShowColorViewer3d.AddCommand(new DrawSphereAtCenterCommand(ppColor, // add commands
                           mSphereDefaultRadius));
                    }
                }
        	    else
        	    {

            // Display as 2d background style
                    if (ppColor != null)
                    {
                        lShowColorViewer3d.AddCommand(new DrawBackgroundCommand(ppColor));
                    }
        	        else
        	        {
        	            lShowColorViewer3d.AddCommand(new DrawBackgroundCommand(mpDefaultDisplayColor));
        	        }

        	    }
        	    lShowColorViewer3d.EndUpdateCommands();
            }
        }

        /// <summary>
        /// This method is intended to be called each time the dialog is shown.
        /// </summary>
        private void CreateViewer3d()
        {
            // The viewer is created only if absent. The constructor and the Shown handler both
            // call this, and closing the form sets the field back to null.
            if (mpShowColorViewer3d == null)
            {
                // Create the viewer and add it to the viewer panel
        	    mpShowColorViewer3d = new Viewer3dControl();
        	    mpShowColorViewer3d.Dock = DockStyle.Fill;
        	    mpShowColorViewer3d.Name = "mpShowColorViewer3d";
        	    mpShowColorViewer3d.BackColor = SystemColors.ControlDark;
        	    mpShowColorViewer3d.BorderStyle = BorderStyle.None;
        	    mpShowColorViewer3d.TabIndex = 4;

        	    // Layout is suspended while the viewer is docked into the panel, then resumed and
        	    // laid out once.
        	    mpViewerPanel.SuspendLayout();

                mpViewerPanel.BackColor = SystemColors.Control;
                mpViewerPanel.Controls.Add(mpShowColorViewer3d);

                mpViewerPanel.ResumeLayout(false);

                mpViewerPanel.PerformLayout();
            }

        	// The move mode and static viewpoint are reapplied on every call, including when an
        	// existing viewer is reused.
        	mpShowColorViewer3d.CurrentMoveMode = MoveMode.Move3D;
			//
            // Specify the static viewpoint
			//

			mpShowColorViewer3d.ChangeViewpointCommand(new SetStaticViewpointCommand());
        }

        /// <summary>
        /// This method handles a change of selection in the color list box. We want to refresh the
        /// display only if the focus is on the color list box. Calling UpdateColorForm will change
        /// the selections in the list box, and we don't want to get stuck in an infinite loop.
        /// </summary>
        private void mpColorListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Programmatic selection changes made while the form is hidden or unfocused are
			// ignored, which stops UpdateColorForm from recursing through its own SelectedIndex
			// assignment.
			if (Visible && mpColorListBox.Focused)
                UpdateColorForm();
		}

        private void mpEditColorButton_Click(object sender, System.EventArgs e)
		{
            if (GetSelectedColor() != null)
            {
                // The dialog result is stored whether the user pressed OK or Cancel. On Cancel the
                // ColorDialog normally keeps its starting color, so the value is unchanged.
                Color lStartingColor = GetSelectedColor().GetColor();
				//
				// Set the starting color selection and show the modal color dialog.
				//
				mpColorDialog.Color = lStartingColor;
                ModalDialog.ShowModalDialog( mpColorDialog, this);
                Color lEndingColor = mpColorDialog.Color;

                GetSelectedColor().SetColor(lEndingColor);

                UpdateColorForm();
            }
        }

        private void mpRestoreColorButton_Click(object sender, System.EventArgs e)
		{
            Color3d selectedColor = GetSelectedColor();
			if (selectedColor != null)
			{
				// RestoreColor and ToDefaultColor change only the in-memory Color3d. Nothing is
				// persisted until Close applies it.
				selectedColor.RestoreColor();
				UpdateColorForm();
			}
        }

        private void mpDefaultColorButton_Click(object sender, System.EventArgs e)
		{
            Color3d selectedColor = GetSelectedColor();
			if (selectedColor != null)
			{
				selectedColor.ToDefaultColor();
				UpdateColorForm();
			}
        }

        private void mpDefaultAllColorButton_Click(object sender, System.EventArgs e)
		{
			int lCounter;

			if (mpColorListBox.Items.Count > 0)
			{
				// Items are cast to Color3d, so the list must hold only Color3d objects or this
				// throws InvalidCastException.
				for (lCounter = 0; lCounter < mpColorListBox.Items.Count; ++lCounter)
				{
					((Color3d)(mpColorListBox.Items[lCounter])).ToDefaultColor();
				}

				UpdateColorForm();
			}

        }

        private void mpCloseButton_Click(object sender, System.EventArgs e)
		{
			int lCounter;

			//
			// Apply the color selections shown in the list.
			//
			if (mpColorListBox.Items.Count > 0)
			{
				// This is the only commit point. Any other way of closing skips ApplyColor,
				// because ControlBox is disabled in the designer code.
				for (lCounter = 0; lCounter < mpColorListBox.Items.Count; ++lCounter)
				{
					((Color3d)(mpColorListBox.Items[lCounter])).ApplyColor();
				}
			}

			//
			// We want to dispose Viewer3dControl objects here so that we don't end
			// up with obsolete objects in memory when this dialog is not being displayed.
			//
			if (mpShowColorViewer3d != null)
			{
				// The viewer is disposed and the field nulled so a later Shown event rebuilds it
				// through CreateViewer3d.
				mpShowColorViewer3d.Dispose();
				mpShowColorViewer3d = null;
			}

			Close();
		}

        /// <summary>
        /// Called when this dialog is shown
        /// </summary>
        private void Viewer3dColorForm_Shown(object sender, System.EventArgs e)
        {
            //
            // So the 3D viewer is created before the entire form is shown
            // so that the console's initial background color is not shown
            //
            CreateViewer3d();

            //
            // Select the first item in the list (but not the entire list contents)
            //
			if (mpColorListBox.Items.Count > 0)
			{
                // Forces index 0 each time the form is shown, overriding any selection from an
                // earlier session.
                mpColorListBox.SelectedIndex = 0;
			}
			UpdateColorForm();
        }

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Viewer3dColorForm));
			this.mpColorListBox = new System.Windows.Forms.ListBox();
			this.mpColorGroupBox = new System.Windows.Forms.GroupBox();
			this.mpALabel = new System.Windows.Forms.Label();
			this.mpATextBox = new System.Windows.Forms.TextBox();
			this.mpBLabel = new System.Windows.Forms.Label();
			this.mpBTextBox = new System.Windows.Forms.TextBox();
			this.mpGLabel = new System.Windows.Forms.Label();
			this.mpGTextBox = new System.Windows.Forms.TextBox();
			this.mpRLabel = new System.Windows.Forms.Label();
			this.mpEditColorButton = new System.Windows.Forms.Button();
			this.mpRestoreColorButton = new System.Windows.Forms.Button();
			this.mpRTextBox = new System.Windows.Forms.TextBox();
			this.mpDefaultColorButton = new System.Windows.Forms.Button();
			this.mpCloseButton = new System.Windows.Forms.Button();
			this.mpDefaultAllColorButton = new System.Windows.Forms.Button();
			this.mpColorDialog = new System.Windows.Forms.ColorDialog();
			this.mpViewerPanel = new System.Windows.Forms.Panel();
			this.mpColorGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpColorListBox
			// 
			this.mpColorListBox.FormattingEnabled = true;
			resources.ApplyResources(this.mpColorListBox, "mpColorListBox");
			this.mpColorListBox.Name = "mpColorListBox";
			this.mpColorListBox.Sorted = true;
			this.mpColorListBox.SelectedIndexChanged += new System.EventHandler(this.mpColorListBox_SelectedIndexChanged);
			// 
			// mpColorGroupBox
			// 
			this.mpColorGroupBox.Controls.Add(this.mpViewerPanel);
			this.mpColorGroupBox.Controls.Add(this.mpALabel);
			this.mpColorGroupBox.Controls.Add(this.mpATextBox);
			this.mpColorGroupBox.Controls.Add(this.mpBLabel);
			this.mpColorGroupBox.Controls.Add(this.mpBTextBox);
			this.mpColorGroupBox.Controls.Add(this.mpGLabel);
			this.mpColorGroupBox.Controls.Add(this.mpGTextBox);
			this.mpColorGroupBox.Controls.Add(this.mpRLabel);
			this.mpColorGroupBox.Controls.Add(this.mpEditColorButton);
			this.mpColorGroupBox.Controls.Add(this.mpRestoreColorButton);
			this.mpColorGroupBox.Controls.Add(this.mpRTextBox);
			this.mpColorGroupBox.Controls.Add(this.mpDefaultColorButton);
			resources.ApplyResources(this.mpColorGroupBox, "mpColorGroupBox");
			this.mpColorGroupBox.Name = "mpColorGroupBox";
			this.mpColorGroupBox.TabStop = false;
			// 
			// mpALabel
			// 
			resources.ApplyResources(this.mpALabel, "mpALabel");
			this.mpALabel.Name = "mpALabel";
			// 
			// mpATextBox
			// 
			resources.ApplyResources(this.mpATextBox, "mpATextBox");
			this.mpATextBox.Name = "mpATextBox";
			this.mpATextBox.ReadOnly = true;
			this.mpATextBox.TabStop = false;
			// 
			// mpBLabel
			// 
			resources.ApplyResources(this.mpBLabel, "mpBLabel");
			this.mpBLabel.Name = "mpBLabel";
			// 
			// mpBTextBox
			// 
			resources.ApplyResources(this.mpBTextBox, "mpBTextBox");
			this.mpBTextBox.Name = "mpBTextBox";
			this.mpBTextBox.ReadOnly = true;
			this.mpBTextBox.TabStop = false;
			// 
			// mpGLabel
			// 
			resources.ApplyResources(this.mpGLabel, "mpGLabel");
			this.mpGLabel.Name = "mpGLabel";
			// 
			// mpGTextBox
			// 
			resources.ApplyResources(this.mpGTextBox, "mpGTextBox");
			this.mpGTextBox.Name = "mpGTextBox";
			this.mpGTextBox.ReadOnly = true;
			this.mpGTextBox.TabStop = false;
			// 
			// mpRLabel
			// 
			resources.ApplyResources(this.mpRLabel, "mpRLabel");
			this.mpRLabel.Name = "mpRLabel";
			// 
			// mpEditColorButton
			// 
			resources.ApplyResources(this.mpEditColorButton, "mpEditColorButton");
			this.mpEditColorButton.Name = "mpEditColorButton";
			this.mpEditColorButton.UseVisualStyleBackColor = true;
			this.mpEditColorButton.Click += new System.EventHandler(this.mpEditColorButton_Click);
			// 
			// mpRestoreColorButton
			// 
			resources.ApplyResources(this.mpRestoreColorButton, "mpRestoreColorButton");
			this.mpRestoreColorButton.Name = "mpRestoreColorButton";
			this.mpRestoreColorButton.UseVisualStyleBackColor = true;
			this.mpRestoreColorButton.Click += new System.EventHandler(this.mpRestoreColorButton_Click);
			// 
			// mpRTextBox
			// 
			resources.ApplyResources(this.mpRTextBox, "mpRTextBox");
			this.mpRTextBox.Name = "mpRTextBox";
			this.mpRTextBox.ReadOnly = true;
			this.mpRTextBox.TabStop = false;
			// 
			// mpDefaultColorButton
			// 
			resources.ApplyResources(this.mpDefaultColorButton, "mpDefaultColorButton");
			this.mpDefaultColorButton.Name = "mpDefaultColorButton";
			this.mpDefaultColorButton.UseVisualStyleBackColor = true;
			this.mpDefaultColorButton.Click += new System.EventHandler(this.mpDefaultColorButton_Click);
			// 
			// mpCloseButton
			// 
			resources.ApplyResources(this.mpCloseButton, "mpCloseButton");
			this.mpCloseButton.Name = "mpCloseButton";
			this.mpCloseButton.UseVisualStyleBackColor = true;
			this.mpCloseButton.Click += new System.EventHandler(this.mpCloseButton_Click);
			// 
			// mpDefaultAllColorButton
			// 
			resources.ApplyResources(this.mpDefaultAllColorButton, "mpDefaultAllColorButton");
			this.mpDefaultAllColorButton.Name = "mpDefaultAllColorButton";
			this.mpDefaultAllColorButton.UseVisualStyleBackColor = true;
			this.mpDefaultAllColorButton.Click += new System.EventHandler(this.mpDefaultAllColorButton_Click);
			// 
			// mpColorDialog
			// 
			this.mpColorDialog.AnyColor = true;
			this.mpColorDialog.FullOpen = true;
			// 
			// mpViewerPanel
			// 
			this.mpViewerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.mpViewerPanel, "mpViewerPanel");
			this.mpViewerPanel.Name = "mpViewerPanel";
			// 
			// Viewer3dColorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.mpDefaultAllColorButton);
			this.Controls.Add(this.mpCloseButton);
			this.Controls.Add(this.mpColorGroupBox);
			this.Controls.Add(this.mpColorListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Viewer3dColorForm";
			this.Shown += new System.EventHandler(this.Viewer3dColorForm_Shown);
			this.mpColorGroupBox.ResumeLayout(false);
			this.mpColorGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion Private Methods
		#region Private Members
        private String mpSubRegistryPath;
        private bool mEnable3dColorDisplay;

        /// <summary>
        /// Sphere radius for the preview, in the viewer's units.
        /// </summary>
        private const float mSphereDefaultRadius = 160.0f; //!< The default sphere ball radius

        private Color3d mpDefaultDisplayColor;

        //
        //GUI Resource Items
        //
        private System.Windows.Forms.ListBox mpColorListBox;
		private System.Windows.Forms.GroupBox mpColorGroupBox;
        private System.Windows.Forms.Panel mpViewerPanel;
		/// <summary>
		/// Created at runtime by CreateViewer3d rather than by the designer code. It is null after
		/// the form is closed.
		/// </summary>
		private Viewer3dControl mpShowColorViewer3d;
		private System.Windows.Forms.Button mpEditColorButton;
		private System.Windows.Forms.Button mpRestoreColorButton;
		private System.Windows.Forms.Button mpDefaultColorButton;
		private System.Windows.Forms.Label mpALabel;
		private System.Windows.Forms.TextBox mpATextBox;
		private System.Windows.Forms.Label mpBLabel;
		private System.Windows.Forms.TextBox mpBTextBox;
		private System.Windows.Forms.Label mpGLabel;
		private System.Windows.Forms.TextBox mpGTextBox;
		private System.Windows.Forms.Label mpRLabel;
		private System.Windows.Forms.TextBox mpRTextBox;
		private System.Windows.Forms.Button mpDefaultAllColorButton;
		private System.Windows.Forms.Button mpCloseButton;
		private System.Windows.Forms.ColorDialog mpColorDialog;
		private System.ComponentModel.Container components;
		#endregion Private Members
	}
}
