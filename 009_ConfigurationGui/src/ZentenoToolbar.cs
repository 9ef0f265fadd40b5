/*
 * A user control that lays out four toolbar buttons on one panel, turns each button's click into a
 * ButtonID value and raises ButtonClick with it. The constructor builds the controls, subscribes
 * to each button's click event and gives all buttons the same height. AttachForm pairs the toolbar
 * with a form by creating an AiconToolbarUpdate. Update hands its work to that AiconToolbarUpdate,
 * so Update does nothing until AttachForm has been called. Disposing with disposing set to true
 * removes the button subscriptions before the base control is released.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ConfigurationGui
{
	/// <summary>
	/// Toolbar of four buttons that reports clicks through ButtonClick; the attached form's state
	/// is applied through AiconToolbarUpdate on each Update call.
	/// </summary>
	public class AiconToolbar:System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The values are set explicitly, so their order here does not matter; subscribers get
		/// Photo as 0, Reset as 1, CreateModel as 2 and EditModel as 3.
		/// </summary>
		public enum ButtonID
		{
			EditModel 	= 3,
			CreateModel = 2,
			Photo		= 0,
			Reset		= 1
		}

        #region Delegates

		public delegate void ButtonClickDelegate(ButtonID pButtonID);
		public event ButtonClickDelegate ButtonClick;

        #endregion

        #region Non-Public Instances

		/// <summary>
		/// These stay null until AttachForm runs, and Update checks for null before using
		/// mpControlUpdate.
		/// </summary>
		internal AiconToolbarUpdate		mpControlUpdate = null;
		internal AiconForm				mpZentenoForm = null;
        #endregion

        #region Component Designer generated code

        internal System.Windows.Forms.Panel					mpStaticPanel;
        internal ProcessGui.VxScanToolBarButton 			mpPhotoButton;
        internal ProcessGui.VxScanToolBarButton 			mpResetButton;
        internal ProcessGui.VxScanToolBarButton 			mpCreateModelButton;
        internal ProcessGui.VxScanToolBarButton 			mpEditModelButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		#endregion

		//*******************************************************************************
		//
		//	ZentenoToolBar Constructor
		//
		//*******************************************************************************

		public AiconToolbar()
		{
			// ok becomes true only after every setup step has finished; if a step throws, the
			// finally block disposes the base control and the exception still propagates.
			bool ok = false;

			try{
				//
				// This call is required by the Windows.Forms Designer.
				//
				InitializeComponent();

				// Each subscription here is paired with a removal in VxRelease; keep the two lists
				// in step when adding or removing a button.
				mpPhotoButton.VxScanToolBarButton_Click += new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotoButton_VxScanToolBarButton_Click);
				mpResetButton.VxScanToolBarButton_Click += new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpResetButton_VxScanToolBarButton_Click);
				mpCreateModelButton.VxScanToolBarButton_Click += new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCreateModelButton_VxScanToolBarButton_Click);
				mpEditModelButton.VxScanToolBarButton_Click += new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpEditModelButton_VxScanToolBarButton_Click);

                // This has to follow InitializeComponent because it walks the panel and buttons
                // created there.
                SetToolBarHeight();

                // No form is attached yet, so at construction this only suspends and resumes
                // layout.
                Update();
				ok = true;
			}
			finally{
				if( !ok ){
					// Only the base Dispose runs here, so VxRelease is not called on this path.
					base.Dispose(true);
				}
			}
		}
        //*******************************************************************************
        //
        //	VxRelease
        //
        //*******************************************************************************

        private void VxRelease() { 
			// A newly created delegate for the same instance and method is equal to the one that
			// was added, so each -= removes the matching subscription.
			mpPhotoButton.VxScanToolBarButton_Click		-= new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpPhotoButton_VxScanToolBarButton_Click);
			mpResetButton.VxScanToolBarButton_Click		-= new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpResetButton_VxScanToolBarButton_Click);
			mpCreateModelButton.VxScanToolBarButton_Click	-= new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpCreateModelButton_VxScanToolBarButton_Click);
			mpEditModelButton.VxScanToolBarButton_Click	-= new ProcessGui.VxScanToolBarButton.VxScanToolBarButton_ClickDelegate(mpEditModelButton_VxScanToolBarButton_Click);

			// InitializeComponent never assigns components, so this check stops a null
			// dereference.
			if( components != null ){
				components.Dispose();
			}
        }


		//*******************************************************************************
		//
		//	AttachForm
		//
		//*******************************************************************************

		public void AttachForm(AiconForm	ppZentenoForm)
		{
            mpZentenoForm = ppZentenoForm;
            // Each call replaces both fields, so the toolbar follows only the most recently
            // attached form.
            mpControlUpdate = new AiconToolbarUpdate(ppZentenoForm, this);
		}

		#region " Update and Set up Validation Rules " 

		//*******************************************************************************
		//
		//	Update
		//
		//*******************************************************************************

		public new void Update()
		{
			// Because the new modifier hides Control.Update, only calls made through an
			// AiconToolbar reference reach this method; the SuspendLayout and ResumeLayout pair
			// batches the layout changes the updater makes.
			this.SuspendLayout();

			if (mpControlUpdate != null)
			{
				mpControlUpdate.Update();
			}

			this.ResumeLayout();
		}
		#endregion

        #region Button Click Handlers

		//********************************************************************************
		//
		//	OnButtonClick
		//
		//********************************************************************************

		private void OnButtonClick(ButtonID pButtonID)
		{
			// The local copy keeps the null check and the call on the same delegate, even if a
			// subscriber unsubscribes between the two.
			ButtonClickDelegate handler = ButtonClick;
			if (handler != null)
			{
				handler(pButtonID);
			}
		}

        //********************************************************************************
		//
		//	mpPhotoButton_VxScanToolBarButton_Click
		//
		//********************************************************************************

        internal void mpPhotoButton_VxScanToolBarButton_Click()
		{
			OnButtonClick(ButtonID.Photo);
		}
		//********************************************************************************
		//
		//	mpResetButton_VxScanToolBarButton_Click
		//
		//********************************************************************************

        internal void mpResetButton_VxScanToolBarButton_Click()
		{
			OnButtonClick(ButtonID.Reset);
		}
		//********************************************************************************
		//
		//	mpCreateModelButton_VxScanToolBarButton_Click
		//
		//********************************************************************************

        internal void mpCreateModelButton_VxScanToolBarButton_Click()
		{
			OnButtonClick(ButtonID.CreateModel);
		}
		//********************************************************************************
		//
		//	mpEditModelButton_VxScanToolBarButton_Click
		//
		//********************************************************************************

        internal void mpEditModelButton_VxScanToolBarButton_Click()
		{
			OnButtonClick(ButtonID.EditModel);
		}

        #endregion

        #region Event Handlers
 
        //*******************************************************************************
		//
		//	OnPaint
		//
		//*******************************************************************************

		protected override void OnPaint(PaintEventArgs e)
		{
			// In the designer, all child controls are removed from this instance and the surface
			// is filled with ControlDark.
			if ( this.DesignMode == true )
			{
				this.Controls.Clear();
				e.Graphics.Clear(System.Drawing.SystemColors.ControlDark);
			}
			else
			{
				base.OnPaint(e);
			}
		}
	
		#endregion
		private	void	SetToolBarHeight()
		{
			float maxHeight = 0f;

			// The first pass finds the largest VxScanButtonMinimumHeight among buttons that sit
			// directly inside a Panel child; the exact type comparison skips subclasses of Panel
			// and of the button. For example, minimums of 40, 52, 48 and 52 give 52.
			foreach (Control control in this.Controls)
			{
				if (control.GetType() == typeof(System.Windows.Forms.Panel))
				{
					foreach (Control child in control.Controls)
					{
						if (child.GetType() == typeof(ProcessGui.VxScanToolBarButton))
						{
							float minimumHeight = ((ProcessGui.VxScanToolBarButton)child).VxScanButtonMinimumHeight;
							if (minimumHeight > maxHeight)
							{
								maxHeight = minimumHeight;
							}
						}
					}
				}
			}

			// If no button is found, or every minimum is zero or negative, the button heights are
			// left unchanged.
			if (maxHeight > 0f)
			{
				// The second pass gives every matched button that height, and the int cast
				// truncates it, so 52.7 becomes 52.
				foreach (Control control in this.Controls)
				{
					if (control.GetType() == typeof(System.Windows.Forms.Panel))
					{
						foreach (Control child in control.Controls)
						{
							if (child.GetType() == typeof(ProcessGui.VxScanToolBarButton))
							{
								((ProcessGui.VxScanToolBarButton)child).VxScanButtonHeight = (int)maxHeight;
							}
						}
					}
				}
			}
		}
      


		#region " Windows Form Designer generated code "

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationGui.AiconToolbar));
            mpStaticPanel = new System.Windows.Forms.Panel();
            mpEditModelButton = new ProcessGui.VxScanToolBarButton();
            mpResetButton = new ProcessGui.VxScanToolBarButton();
            mpPhotoButton = new ProcessGui.VxScanToolBarButton();
            mpCreateModelButton = new ProcessGui.VxScanToolBarButton();
            mpStaticPanel.SuspendLayout();
            SuspendLayout();
            // 
            // mpStaticPanel
            // 
            mpStaticPanel.Controls.Add(mpEditModelButton);
            mpStaticPanel.Controls.Add(mpResetButton);
            mpStaticPanel.Controls.Add(mpPhotoButton);
            mpStaticPanel.Controls.Add(mpCreateModelButton);
            resources.ApplyResources(mpStaticPanel, "mpStaticPanel");
            mpStaticPanel.Name = "mpStaticPanel";
            mpStaticPanel.TabStop = true;
            // 
            // mpEditModelButton
            // 
            resources.ApplyResources(mpEditModelButton, "mpEditModelButton");
            mpEditModelButton.Name = "mpEditModelButton";
            mpEditModelButton.VxScanButtonShowText = true;
            mpEditModelButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            mpEditModelButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Bottom;
            mpEditModelButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpResetButton
            // 
            resources.ApplyResources(mpResetButton, "mpResetButton");
            mpResetButton.Name = "mpResetButton";
            mpResetButton.VxScanButtonShowText = true;
            mpResetButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            mpResetButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Bottom;
            mpResetButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpPhotoButton
            // 
            resources.ApplyResources(mpPhotoButton, "mpPhotoButton");
            mpPhotoButton.Name = "mpPhotoButton";
            mpPhotoButton.VxScanButtonShowText = true;
            mpPhotoButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            mpPhotoButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Bottom;
            mpPhotoButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // mpCreateModelButton
            // 
            resources.ApplyResources(mpCreateModelButton, "mpCreateModelButton");
            mpCreateModelButton.Name = "mpCreateModelButton";
            mpCreateModelButton.VxScanButtonShowText = true;
            mpCreateModelButton.VxScanImageAlign = ProcessGui.VxScanToolBarButton.ImageAlign.Center;
            mpCreateModelButton.VxScanTextAlign = ProcessGui.VxScanToolBarButton.TextAlign.Bottom;
            mpCreateModelButton.VxScanToolBarButtonStyle = ProcessGui.VxScanToolBarButton.ButtonStyle.Push;
            // 
            // ZentenoToolbar
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mpStaticPanel);
            Name = "ZentenoToolbar";
            mpStaticPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
		#endregion
		//*******************************************************************************
		//
		//	Dispose
		//
		//*******************************************************************************
		
		protected override void Dispose(bool disposing)
		{
			// With disposing set to true, the subscriptions and components are released first, and
			// the finally block still disposes the base control if VxRelease throws; with
			// disposing set to false, no managed object is touched.
			if( disposing ){
				try{
					VxRelease();
				}
				finally{
					base.Dispose(true);
				}
			}
			else{
				base.Dispose(false);
			}
        }
	}
}
