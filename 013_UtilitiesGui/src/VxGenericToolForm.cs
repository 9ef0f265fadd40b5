/*
 * Hosts one user control in a small tool window and stores its place and size in a registry entry.
 * For a VxGenericToolControl it also keeps the window at the control's aspect ratio while the user
 * drags an edge. The constructor reads a saved "left:top[:width[:height]]" string, and AddControl
 * sizes the client area from it. The Resize handler keeps mClientWidth and mClientHeight current,
 * and SavePosition, called from Dispose, writes them back. RemoveControl undoes the event
 * subscriptions AddControl made.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

// using RadWindow.Forms; (nothing of it is used here; not served)
// using SyveNor.Utilities.Configuration; (nothing of it is used here; not served)

#endregion

namespace UtilitiesGui
{
	public class VxGenericToolForm : System.Windows.Forms.Form 
	{
		#region MEMBER VARIABLES
		public delegate void VxGenericToolFormClosedDelegate();
		public event VxGenericToolFormClosedDelegate VxGenericToolFormClosed;
		public enum Mode {NormalWindow=0,StateWindow=1,FixedStateWindow=2};

		private System.Windows.Forms.UserControl mpControl;
		private RegistryEntryBase mpPositionRegistryEntry;
		private float mAspectRatio;
		private bool mUseAspectRatio;
		private bool mIsResizable;
		private int mClientWidth;
		private int mClientHeight;
		private int mWidthOverhead;
		private int mHeightOverhead;

		#region GENERATED
		private System.ComponentModel.IContainer components = null;
		#endregion
		#endregion
		#region MEMBER FUNCTIONS

		protected VxGenericToolForm() 
		{
			InitializeComponent();
		}

		/// <summary>
		/// The entry holds the position SavePosition wrote ("left:top", then the client width and
		/// height when they were saved); an empty entry leaves the default place and size.
		/// </summary>
		public VxGenericToolForm(Mode pMode, RegistryEntryBase ppPositionRegistryEntry)
		{
			InitializeComponent();
			mpPositionRegistryEntry = ppPositionRegistryEntry;
			// Only FixedStateWindow is non-resizable, and the VxGenericToolControl overload of
			// AddControl turns resizing back on.
			mIsResizable = (pMode != Mode.FixedStateWindow);
			mClientWidth = ClientSize.Width;
			mClientHeight = ClientSize.Height;
			// The overheads are frame plus title bar, so WndProc can turn a client size into a
			// window rectangle: a 263-wide window around a 247-wide client gives 16.
			mWidthOverhead = Width - ClientSize.Width;
			mHeightOverhead = Height - ClientSize.Height;
			if(mpPositionRegistryEntry != null)
			{
				// Split of an empty string yields one element, so a single value sets nothing;
				// Int32.Parse throws if a part is not a number.
				string[] values = mpPositionRegistryEntry.Get().Split(':');
				if(values.Length >= 2)
				{
					StartPosition = FormStartPosition.Manual;
					Location = new Point(Int32.Parse(values[0]), Int32.Parse(values[1]));
				}
				// Three parts is the aspect-ratio save: only the width is restored, and AddControl
				// derives the height from the ratio.
				if(values.Length >= 3)
				{
					mClientWidth = Int32.Parse(values[2]);
				}
				if(values.Length >= 4)
				{
					mClientHeight = Int32.Parse(values[3]);
				}
			}
		}
		#region GENERATED
		protected override void Dispose( bool disposing ) 
		{
			// Saving happens only on an explicit dispose; the finally block still runs the base
			// dispose if the registry write throws.
			if( disposing ) 
			{
				try
				{
					SavePosition();
					if (components != null) 
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
				base.Dispose(false);
		}		


		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(247, 106);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(132, 70);
			this.Name = "VxGenericToolForm";
			this.ShowInTaskbar = false;
			this.Text = " - ";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VxGenericToolForm_FormClosing);
			this.Resize += new System.EventHandler(this.VxGenericToolForm_Resize);
			this.ResumeLayout(false);

		}
		#endregion

		private void SavePosition()
		{
			if(mpPositionRegistryEntry != null)
			{
				// Aspect-ratio windows save only the width, because the height follows from the
				// ratio, and fixed windows save only the location, matching the 2, 3 or 4 parts
				// the constructor parses.
				if(mUseAspectRatio)
				{
					mpPositionRegistryEntry.Set(Left.ToString() + ":" + Top.ToString() + ":" + mClientWidth.ToString());
				}
				else if(mIsResizable)
				{
					mpPositionRegistryEntry.Set(Left.ToString() + ":" + Top.ToString() + ":" + ClientSize.Width.ToString() + ":" + ClientSize.Height.ToString());
				}
				else
				{
					mpPositionRegistryEntry.Set(Left.ToString() + ":" + Top.ToString());
				}
			}
		}

		public void HideForm()
		{
			// The control is detached even when the form is already hidden.
			RemoveControl();
			if(this.Visible)
			{
				Owner = null;
				Hide();
			}
		}
		public void UpdateForm()
		{
			if(this.Visible && mpControl != null)
			{
				// Off the UI thread the call is re-run through Invoke, where InvokeRequired is
				// false.
				if(this.InvokeRequired)
				{
					this.Invoke(new MethodInvoker(UpdateForm));
				}
				else
				{
					if(mUseAspectRatio)
					{
						    ((VxGenericToolControl)mpControl).UpdateControl();
							mAspectRatio = ((VxGenericToolControl)mpControl).GetAspectRatio();
					}
				}
			}
		}
		public void AddControl(System.Windows.Forms.UserControl ppControl)
		{
			if(!(this.Controls.Contains(ppControl)))
			{						
				mUseAspectRatio = false;
				mpControl = ppControl;
				
				// The control sits 5 pixels down, which is why the fixed client height adds 5.
				ppControl.Top = 5;
				mpControl.Left = 0;

				this.Controls.Add(mpControl);			
				if(mIsResizable)
				{					
					ClientSize = new Size(mClientWidth, mClientHeight);					
				}
				else
				{
					ClientSize  = new Size(mpControl.Width, mpControl.Height + 5);
				}
				mpControl.Resize += new EventHandler(mpControl_Resize);
			}
		}
		/// <summary>
		/// C# picks this overload only when the argument's static type is VxGenericToolControl.
		/// </summary>
		public void AddControl(VxGenericToolControl ppControl)
		{
			if(!(this.Controls.Contains(ppControl)))
			{						
				mUseAspectRatio = true;
				mIsResizable = true;
				mpControl = ppControl;
				
				Text = ppControl.GetControlTitle();
				TopMost = ppControl.IsTopMost();
				mAspectRatio = ppControl.GetAspectRatio();

				if(ppControl.GetControlIcon() !=null)
				{
					Icon = ppControl.GetControlIcon();
					ShowIcon = true;
				}
				else
				{
					ShowIcon = false;
				}
				this.Controls.Add(mpControl);

				System.Drawing.Size minSize = MinimumSize;
				// The minimum height follows the minimum width and ratio: 132 at ratio 2 gives 66.
				MinimumSize = new Size(MinimumSize.Width,(int) (minSize.Width / mAspectRatio));
				// The height follows the width: 247 at ratio 2 gives 123.5, truncated to 123.
				ClientSize  = new Size(mClientWidth, (int)(mClientWidth / mAspectRatio));
				
				mpControl.Resize += new EventHandler(mpControl_Resize);
				((VxGenericToolControl)mpControl).VxGenericToolControlSizeChanged += new VxGenericToolControl.VxGenericToolControlSizeChangedDelegate(mpControl_VxGenericToolControlSizeChanged);
			}
		}
		public void RemoveControl()
		{
			if(mpControl != null)
			{
				if(mUseAspectRatio)
				{
					((VxGenericToolControl)mpControl).VxGenericToolControlSizeChanged -= new VxGenericToolControl.VxGenericToolControlSizeChangedDelegate(mpControl_VxGenericToolControlSizeChanged);
				}
				mpControl.Resize -= new EventHandler(mpControl_Resize);
			}
			mpControl = null;
			// Clear removes every child control, not only the hosted one.
			this.Controls.Clear();
		}
		protected override void WndProc(ref Message m)
		{
			// LParam points to the drag rectangle and WParam names the edge being dragged; editing
			// the rectangle before base.WndProc changes the size Windows applies.
			if(m.Msg == 532 && mUseAspectRatio) // WM_SIZING
			{
				unsafe 
				{
					tagRECT *pos = (tagRECT*)(int*)m.LParam; 
					switch(m.WParam.ToInt32())
					{
						case 1: // WMSZ_LEFT
						case 2: // WMSZ_RIGHT
							// Dragging a side edge sets the height from the current client width:
							// width 300 at ratio 1.5 gives bottom at top plus 200 plus the
							// overhead.
							pos->bottom = pos->top + (int)(ClientSize.Width / mAspectRatio) + mHeightOverhead;
							break;
						case 3:	// WMSZ_TOP
						case 6: // WMSZ_BOTTOM
							// Dragging the top or bottom edge sets the width from the current
							// client height, keeping the left edge fixed.
							pos->right = pos->left + (int)(ClientSize.Height * mAspectRatio) + mWidthOverhead;
							break;
						case 4: // WMSZ_TOPLEFT
							// The top-left corner moves the left edge, so the right edge stays
							// put.
							pos->left = pos->right - (int)(ClientSize.Height * mAspectRatio) - mWidthOverhead;
							break;
						case 7: // WMSZ_BOTTOMLEFT
							pos->bottom = pos->top + (int)(ClientSize.Width / mAspectRatio) + mHeightOverhead;
							break;
						case 5: // WMSZ_TOPRIGHT
							pos->right = pos->left + (int)(ClientSize.Height * mAspectRatio) + mWidthOverhead;
							break;
						case 8: // WMSZ_BOTTOMRIGHT
							pos->bottom = pos->top + (int)(ClientSize.Width / mAspectRatio) + mHeightOverhead;
							break;
						default:
							break;
					}
				}
			}
			
			base.WndProc(ref m);	
		}

		#region Event Handlers

		private void mpControl_Resize(object sender, EventArgs e)
		{
			if(mUseAspectRatio)
			{
				// An aspect-ratio control only refreshes the ratio here; a fixed window is
				// refitted to the control instead.
				mAspectRatio = ((VxGenericToolControl)mpControl).GetAspectRatio();
			}
			else
			{
				if(!mIsResizable)
				{
					ClientSize = new Size(mpControl.Width, mpControl.Height + 5);
				}
			}
		}
		private void mpControl_VxGenericToolControlSizeChanged()
		{
			float aspectRatio = ((VxGenericToolControl)mpControl).GetAspectRatio();
			mAspectRatio = aspectRatio;
			// The remembered width is kept and only the height is recomputed.
			ClientSize  = new Size(mClientWidth, (int)(mClientWidth / aspectRatio));
		}
		private void VxGenericToolForm_Resize(object sender, EventArgs e)
		{
			if(mpControl != null && this.Visible)
			{
				// The size is recorded only while the form is visible and hosts a control.
				mClientWidth = ClientSize.Width;
				mClientHeight = ClientSize.Height;
				UpdateForm();
			}
		}
		private void VxGenericToolForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A user close is cancelled so the form only hides and can be shown again; listeners are
			// told after the panel is removed.
			if(e.CloseReason != CloseReason.UserClosing)
			{
				return;
			}
			// Cancelling the close keeps the form alive, so it can be shown again with AddControl.
			e.Cancel = true;
			HideForm();		
			// The null check covers the case where nothing is subscribed.
			if(VxGenericToolFormClosed != null)
			{
				VxGenericToolFormClosed();
			}
		}
		#endregion
		#endregion
	}
}
