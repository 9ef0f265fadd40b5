/*
 * Provides a titled panel whose title bar holds a label and three icons that switch between
 * Hidden, Docked and Floating, with at most one hosted control in the main panel. A click on an
 * icon goes to SetState, which removes the hosted control unless the new state is Docked, redraws
 * the icons and raises StateChanged. Update picks each icon's bitmap by building a resource name
 * from the state and from hover flags that the MouseEnter and MouseLeave handlers toggle.
 * AddControl sizes the whole control so the main panel fits the hosted control, either by an
 * explicit height or by the control's aspect ratio.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UtilitiesGui
{
	public class VxExpandoControl : UserControl
	{
		public delegate void StateChangedDelegate();

		private StatusFormState mState;

		private ResourceManager mpImageManager;

		private ToolTip mpToolTip;

		private Panel mpTitlePanel;

		private Label mpTextLabel;

		private Panel mpStatePanel;

		private Panel mpMainPanel;

		private PictureBox mpHiddenPictureBox;

		private PictureBox mpDockedPictureBox;

		private PictureBox mpFloatingPictureBox;

		/// <summary>
		/// Hover flags, one per icon, read by Update to append "_MouseOver" to that icon's resource
		/// name.
		/// </summary>
		private bool mMouseOverHiddenPictureBox;

		private bool mMouseOverDockedPictureBox;

		private bool mMouseOverFloatingPictureBox;

		private Container components;

		public event VxExpandoControl.StateChangedDelegate StateChanged;

		public StatusFormState State
		{
			get
			{
				return this.mState;
			}
			set
			{
				this.SetState(value);
			}
		}

		[Localizable(true)]
		public string TitleText
		{
			get
			{
				return this.mpTextLabel.Text;
			}
			set
			{
				this.mpTextLabel.Text = value;
			}
		}

		public int TitleHeight
		{
			get
			{
				// With the designer's 21-pixel title panel this returns 24.
				return this.mpTitlePanel.Height + 3;
			}
		}

		/// <summary>
		/// Only shows or hides the floating icon; changing it does not change State.
		/// </summary>
		public bool CanUseFloatable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.mpFloatingPictureBox.Visible;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.mpFloatingPictureBox.Visible = value;
			}
		}

		public VxExpandoControl()
		{
			bool flag = false;
			// If any step throws, the finally block disposes the partly built control before the
			// exception propagates.
			try
			{
				this.InitializeComponent();
				this.mState = StatusFormState.Docked;
				this.mpToolTip = new ToolTip();
				LocalizationManager.Instance().AttachRegistryLanguage();
				ResourceManager resourceManager = new ResourceManager("UtilitiesGui.StringTable", Assembly.GetExecutingAssembly());
				this.mpImageManager = new ResourceManager("UtilitiesGui.ImageTable", Assembly.GetExecutingAssembly());
				this.mpToolTip.SetToolTip(this.mpHiddenPictureBox, resourceManager.GetString("StatusFormStateControlHiddenToolTip"));
				this.mpToolTip.SetToolTip(this.mpDockedPictureBox, resourceManager.GetString("StatusFormStateControlDockedToolTip"));
				this.mpToolTip.SetToolTip(this.mpFloatingPictureBox, resourceManager.GetString("StatusFormStateControlFloatingToolTip"));
				// Called after mState is set to Docked so the first drawing shows the docked icon
				// as active; this method hides Control.Update, so calls made through a Control
				// reference reach the base method instead.
				this.Update();
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		[SpecialName]
		protected void raise_StateChanged()
		{
			if (this.StateChanged != null)
			{
				this.StateChanged();
			}
		}

		/// <summary>
		/// Replaces any hosted control. A null argument leaves only the title showing; otherwise
		/// the height becomes title height plus pControlHeight, for example 21 + 100 = 121.
		/// </summary>
		public void AddControl(UserControl ppControl, int pControlHeight)
		{
			this.RemoveControl();
			if (ppControl != null)
			{
				base.Height = this.mpTitlePanel.Height + pControlHeight;
				this.mpMainPanel.Controls.Add(ppControl);
			}
		}

		public void AddControl(VxGenericToolControl ppControl)
		{
			this.RemoveControl();
			if (ppControl != null)
			{
				// The control is first set to title height + 15 so the main panel has a client
				// size to measure. The final height adds the gap between the desired client height
				// (width / aspect ratio, truncated) and the current client height. For example:
				// title 21, main panel 15 high with an 11-pixel client height, width 200 and
				// aspect 2.0. Then 200 / 2.0 = 100, so the height becomes 21 + 15 + 100 - 11 =
				// 125.
				base.Height = this.mpTitlePanel.Height + 15;
				Size clientSize = this.mpMainPanel.ClientSize;
				Size clientSize2 = this.mpMainPanel.ClientSize;
				int num = this.mpTitlePanel.Height + this.mpMainPanel.Height;
				int num2 = (int)((double)clientSize.Width / ppControl.GetAspectRatio());
				base.Height = num + num2 - clientSize2.Height;
				this.mpMainPanel.Controls.Add(ppControl);
				return;
			}
			base.Height = this.mpTitlePanel.Height;
		}

		public void RemoveControl()
		{
			this.mpMainPanel.Controls.Clear();
			base.Height = this.mpTitlePanel.Height;
		}

		public void Update()
		{
			// Each name starts inactive; only the icon matching mState switches to "_Active", and
			// hovered icons also get "_MouseOver".
			string text = "ControlHidden_Inactive";
			string text2 = "ControlDocked_Inactive";
			string text3 = "ControlFloating_Inactive";
			StatusFormState state = this.mState;
			if (state != StatusFormState.Hidden)
			{
				if (state != StatusFormState.Docked)
				{
					if (state == StatusFormState.Floating)
					{
						text3 = "ControlFloating_Active";
					}
				}
				else
				{
					text2 = "ControlDocked_Active";
				}
			}
			else
			{
				text = "ControlHidden_Active";
			}
			if (this.mMouseOverHiddenPictureBox)
			{
				text += "_MouseOver";
			}
			if (this.mMouseOverDockedPictureBox)
			{
				text2 += "_MouseOver";
			}
			if (this.mMouseOverFloatingPictureBox)
			{
				text3 += "_MouseOver";
			}
			this.mpHiddenPictureBox.BackgroundImage = Utilities.GetBitmapFromStringTable(text, this.mpImageManager);
			this.mpDockedPictureBox.BackgroundImage = Utilities.GetBitmapFromStringTable(text2, this.mpImageManager);
			this.mpFloatingPictureBox.BackgroundImage = Utilities.GetBitmapFromStringTable(text3, this.mpImageManager);
		}

		private void SetState(StatusFormState pState)
		{
			if (this.mState != pState)
			{
				this.mState = pState;
				// Leaving Docked drops the hosted control and collapses to the title; returning to
				// Docked does not restore it, so the caller must add it again.
				if (pState != StatusFormState.Docked)
				{
					this.RemoveControl();
				}
				this.Update();
				// Raised only on an actual change and after the icons are redrawn, so handlers see
				// the new State.
				this.raise_StateChanged();
			}
		}

		private void mpHiddenPictureBox_Click(object sender, EventArgs e)
		{
			this.SetState(StatusFormState.Hidden);
		}

		private void mpDockedPictureBox_Click(object sender, EventArgs e)
		{
			this.SetState(StatusFormState.Docked);
		}

		private void mpFloatingPictureBox_Click(object sender, EventArgs e)
		{
			this.SetState(StatusFormState.Floating);
		}

		private void mpHiddenPictureBox_MouseEnter(object sender, EventArgs e)
		{
			this.mMouseOverHiddenPictureBox = true;
			this.Update();
		}

		private void mpHiddenPictureBox_MouseLeave(object sender, EventArgs e)
		{
			this.mMouseOverHiddenPictureBox = false;
			this.Update();
		}

		private void mpDockedPictureBox_MouseEnter(object sender, EventArgs e)
		{
			this.mMouseOverDockedPictureBox = true;
			this.Update();
		}

		private void mpDockedPictureBox_MouseLeave(object sender, EventArgs e)
		{
			this.mMouseOverDockedPictureBox = false;
			this.Update();
		}

		private void mpFloatingPictureBox_MouseEnter(object sender, EventArgs e)
		{
			this.mMouseOverFloatingPictureBox = true;
			this.Update();
		}

		private void mpFloatingPictureBox_MouseLeave(object sender, EventArgs e)
		{
			this.mMouseOverFloatingPictureBox = false;
			this.Update();
		}

		/// <summary>
		/// Designer layout: three 21×21 icons are docked right inside a 63-pixel state panel, the
		/// label fills the rest of the 21-pixel title, and the main panel fills the area below it.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpStatePanel = new Panel();
			this.mpDockedPictureBox = new PictureBox();
			this.mpFloatingPictureBox = new PictureBox();
			this.mpHiddenPictureBox = new PictureBox();
			this.mpTitlePanel = new Panel();
			this.mpTextLabel = new Label();
			this.mpMainPanel = new Panel();
			this.mpStatePanel.SuspendLayout();
			((ISupportInitialize)this.mpDockedPictureBox).BeginInit();
			((ISupportInitialize)this.mpFloatingPictureBox).BeginInit();
			((ISupportInitialize)this.mpHiddenPictureBox).BeginInit();
			this.mpTitlePanel.SuspendLayout();
			base.SuspendLayout();
			this.mpStatePanel.Controls.Add(this.mpHiddenPictureBox);
			this.mpStatePanel.Controls.Add(this.mpDockedPictureBox);
			this.mpStatePanel.Controls.Add(this.mpFloatingPictureBox);
			this.mpStatePanel.Dock = DockStyle.Right;
			this.mpStatePanel.Location = new Point(154, 0);
			this.mpStatePanel.Name = "mpStatePanel";
			this.mpStatePanel.Size = new Size(63, 21);
			this.mpStatePanel.TabIndex = 16;
			this.mpDockedPictureBox.BackColor = Color.Transparent;
			this.mpDockedPictureBox.BackgroundImageLayout = ImageLayout.Center;
			this.mpDockedPictureBox.Cursor = Cursors.Hand;
			this.mpDockedPictureBox.Dock = DockStyle.Right;
			this.mpDockedPictureBox.Location = new Point(21, 0);
			this.mpDockedPictureBox.Name = "mpDockedPictureBox";
			this.mpDockedPictureBox.Size = new Size(21, 21);
			this.mpDockedPictureBox.TabIndex = 2;
			this.mpDockedPictureBox.TabStop = false;
			this.mpDockedPictureBox.MouseLeave += new EventHandler(this.mpDockedPictureBox_MouseLeave);
			this.mpDockedPictureBox.Click += new EventHandler(this.mpDockedPictureBox_Click);
			this.mpDockedPictureBox.MouseEnter += new EventHandler(this.mpDockedPictureBox_MouseEnter);
			this.mpFloatingPictureBox.BackColor = Color.Transparent;
			this.mpFloatingPictureBox.BackgroundImageLayout = ImageLayout.Center;
			this.mpFloatingPictureBox.Cursor = Cursors.Hand;
			this.mpFloatingPictureBox.Dock = DockStyle.Right;
			this.mpFloatingPictureBox.Location = new Point(42, 0);
			this.mpFloatingPictureBox.Name = "mpFloatingPictureBox";
			this.mpFloatingPictureBox.Size = new Size(21, 21);
			this.mpFloatingPictureBox.TabIndex = 1;
			this.mpFloatingPictureBox.TabStop = false;
			this.mpFloatingPictureBox.MouseLeave += new EventHandler(this.mpFloatingPictureBox_MouseLeave);
			this.mpFloatingPictureBox.Click += new EventHandler(this.mpFloatingPictureBox_Click);
			this.mpFloatingPictureBox.MouseEnter += new EventHandler(this.mpFloatingPictureBox_MouseEnter);
			this.mpHiddenPictureBox.BackColor = Color.Transparent;
			this.mpHiddenPictureBox.BackgroundImageLayout = ImageLayout.Center;
			this.mpHiddenPictureBox.Cursor = Cursors.Hand;
			this.mpHiddenPictureBox.Dock = DockStyle.Right;
			this.mpHiddenPictureBox.Location = new Point(0, 0);
			this.mpHiddenPictureBox.Name = "mpHiddenPictureBox";
			this.mpHiddenPictureBox.Size = new Size(21, 21);
			this.mpHiddenPictureBox.TabIndex = 0;
			this.mpHiddenPictureBox.TabStop = false;
			this.mpHiddenPictureBox.MouseLeave += new EventHandler(this.mpHiddenPictureBox_MouseLeave);
			this.mpHiddenPictureBox.Click += new EventHandler(this.mpHiddenPictureBox_Click);
			this.mpHiddenPictureBox.MouseEnter += new EventHandler(this.mpHiddenPictureBox_MouseEnter);
			this.mpTitlePanel.Controls.Add(this.mpTextLabel);
			this.mpTitlePanel.Controls.Add(this.mpStatePanel);
			this.mpTitlePanel.Dock = DockStyle.Top;
			this.mpTitlePanel.Location = new Point(0, 0);
			this.mpTitlePanel.Name = "mpTitlePanel";
			this.mpTitlePanel.Size = new Size(217, 21);
			this.mpTitlePanel.TabIndex = 17;
			this.mpTextLabel.Dock = DockStyle.Fill;
			this.mpTextLabel.Location = new Point(0, 0);
			this.mpTextLabel.Name = "mpTextLabel";
			this.mpTextLabel.Size = new Size(154, 21);
			this.mpTextLabel.TabIndex = 18;
			this.mpTextLabel.Text = "VxExpandoControl";
			this.mpTextLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.mpMainPanel.AutoSize = true;
			this.mpMainPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.mpMainPanel.BorderStyle = BorderStyle.Fixed3D;
			this.mpMainPanel.Dock = DockStyle.Fill;
			this.mpMainPanel.Location = new Point(0, 21);
			this.mpMainPanel.Name = "mpMainPanel";
			this.mpMainPanel.Size = new Size(217, 101);
			this.mpMainPanel.TabIndex = 18;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.mpMainPanel);
			base.Controls.Add(this.mpTitlePanel);
			base.Name = "VxExpandoControl";
			base.Size = new Size(217, 122);
			this.mpStatePanel.ResumeLayout(false);
			((ISupportInitialize)this.mpDockedPictureBox).EndInit();
			((ISupportInitialize)this.mpFloatingPictureBox).EndInit();
			((ISupportInitialize)this.mpHiddenPictureBox).EndInit();
			this.mpTitlePanel.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The return inside try still runs the finally block, so base.Dispose(true) runs
				// whether or not components exists.
				try
				{
					if (this.components != null)
					{
						this.components.Dispose();
					}
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}
	}
}
