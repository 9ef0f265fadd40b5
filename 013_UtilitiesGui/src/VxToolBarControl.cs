/*
 * A user control that lays out its child buttons and nested toolbars in one row, left to right.
 * UpdateToolBarControl pushes this toolbar's show-text setting down to each child of those two
 * exact types and lays out nested toolbars first. It places each child at a running x offset, and
 * only a visible child moves that offset on. The final offset becomes the toolbar's width.
 * SetToolBarHeight then gives the whole tree the tallest height found. Adding a child does not
 * start a layout pass, and nothing is laid out while the control is not Visible.
 */
using System;
using System.Windows.Forms;

namespace UtilitiesGui
{
	/// <summary>
	/// Summary description for VxToolBarControl.
	/// </summary>
	public class VxToolBarControl : System.Windows.Forms.UserControl
	{
		//+ ======================================================================================= 
		#region VxToolBarControl Property's and function

		private System.ComponentModel.Container components = null;

        // Properties
		[System.ComponentModel.Category("VxToolBarControl"),
		System.ComponentModel.Description("VxToolBarControl Show Button Text ?")]
		public bool VxToolBarControlShowText
		{ 
			get { return mShowTextInButton;	}
			set 
			{ 
				// Layout runs only on a real change, so setting the same value again costs
				// nothing.
				if (mShowTextInButton != value)
				{
					mShowTextInButton = value;
					UpdateToolBarControl();
				}
			}
        }
		private bool mShowTextInButton = true;

		[System.ComponentModel.Category("VxToolBarControl"),
		System.ComponentModel.DefaultValue(0),
		System.ComponentModel.Description("VxToolBarControl Padding to add after, on the right side ?")]
		public int VxToolBarPaddingToAdd
		{
			get
			{
				return mPaddingToAddAfter;
			}
			set
			{
				// No layout pass starts here; the parent reads this value on its next pass to
				// place the following sibling.
				mPaddingToAddAfter = value;
			}
		}
		private int mPaddingToAddAfter = 0;


        // Public methods
		public void AddButton( VxToolBarButton ppButton )
		{
			this.SuspendLayout();
			this.Controls.Add(ppButton);
			// ResumeLayout(false) does not force the pending layout now; the new child keeps its
			// own location until UpdateToolBarControl runs.
			this.ResumeLayout(false);
		}

		public void AddToolbar( VxToolBarControl ppToolBar )
		{
			this.SuspendLayout();
			this.Controls.Add(ppToolBar);
			this.ResumeLayout(false);
		}

        public void UpdateToolBarControl()
        {
            if (this.Visible)
            {
                int lXCurrent = 0;
                int lYCurrent = 0;

                // Stays 0 when there are no matching children; the toolbar then collapses to a
                // width and height of 0.
                int lToolBarHeight = 0;

                foreach (Control lControl in Controls)
                {
                    // The type must match exactly, so a class derived from either type takes
                    // neither branch and is never placed or resized.
                    if (lControl.GetType() == typeof(VxToolBarControl))
                    {
                        #region VxToolBarControl change it's defaut values to really matching value...

                        VxToolBarControl lToolBarContol = (VxToolBarControl)lControl;

                        // Going through the child's setter makes the child lay out its own
                        // children as well.
                        if (mShowTextInButton != ((VxToolBarControl)lControl).VxToolBarControlShowText)
                        {
                            ((VxToolBarControl)lControl).VxToolBarControlShowText = mShowTextInButton;
                        }

                        #endregion VxToolBarControl change it's defaut values to really matching value...

                        #region VxToolBarControl movements...

                        ((VxToolBarControl)lControl).UpdateToolBarControl();

                        // The nested toolbar was laid out just above, so the Width read below
                        // already covers its own children.
                        lControl.Location = new System.Drawing.Point(lXCurrent, 0);

                        // A hidden child is still moved to the current x but takes no room. For
                        // example, a visible 40 with padding 2, a hidden 30, and then a visible 50
                        // with padding 0 land at 0, 42 and 42, and the width comes to 92.
                        if (lControl.Visible)
                        {
                            lXCurrent = ((VxToolBarControl)lControl).VxToolBarPaddingToAdd + (lControl.Width + lXCurrent);
                        }

                        // Hidden nested toolbars still count toward the shared height.
                        lToolBarHeight = Math.Max(lToolBarHeight, lControl.Height);

                        #endregion
                    }
                    else if (lControl.GetType() == typeof(VxToolBarButton))
                    {
                        #region VxToolBarButton change it's defaut values to really matching value...

                        VxToolBarButton lToolBarButton = (VxToolBarButton)lControl;

                        if (mShowTextInButton != ((VxToolBarButton)lControl).VxButtonShowText)
                        {
                            ((VxToolBarButton)lControl).VxButtonShowText = mShowTextInButton;
                        }

                        #endregion VxToolBarButton change it's defaut values to really matching value...

                        #region VxToolBarButton movements...
                        lControl.Location = new System.Drawing.Point(lXCurrent, 0);

                        if (lControl.Visible)
                        {
                            lXCurrent = ((VxToolBarButton)lControl).VxButtonPaddingToAdd + (lControl.Width + lXCurrent);
                        }

                        // Buttons count by their minimum height, not their current one, because
                        // SetToolBarHeight below overwrites the current height with the shared row
                        // height.
                        lToolBarHeight = Math.Max(lToolBarHeight, ((VxToolBarButton)lControl).VxButtonMinimumHeight);

                        #endregion
                    }
                }

                // The width includes the trailing padding of the last visible child.
                this.Width = lXCurrent;

                SetToolBarHeight(lToolBarHeight);
            }
        }


        //+ ======================================================================================= 
        //! <summary>Public Constructor</summary>
        //+ ======================================================================================= 
        public VxToolBarControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Painting goes through an off-screen buffer, which reduces flicker while children
            // move.
            this.DoubleBuffered = true;
        } //! </VxToolBarControl::VxToolBarControl>

        /// <summary>
        /// Forces one height on the whole tree, so nested toolbars and their buttons lose the
        /// height they worked out for themselves.
        /// </summary>
        protected void SetToolBarHeight( int pHeight )
        {
            foreach (Control lControl in Controls)
            {
                if (lControl.GetType() == typeof(VxToolBarControl))
                {
                    ((VxToolBarControl)lControl).SetToolBarHeight( pHeight );
                }
                else if (lControl.GetType() == typeof(VxToolBarButton))
                {
                    ((VxToolBarButton)lControl).VxButtonHeight = pHeight;
                }
            }

            Height = pHeight;
        }

		#endregion VxToolBarControl Property's and function
		//+ ======================================================================================= 
		#region VxToolBarControl Declaration auto generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VxToolBarControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "VxToolBarControl";
			this.Size = new System.Drawing.Size(200, 78);
			this.ResumeLayout(false);
		}

		//! <summary>dispose method</summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if (components != null)
					{
						components.Dispose();
					}
				} 
			}
			finally
			{
				// Base disposal runs even if disposing the container throws.
				base.Dispose( disposing );
			}
		}	// Dispose

		#endregion VxVxToolBarControl Declaration auto generated code
	}
} // namespace UtilitiesGui
