/*
 * Emulates a tracking probe in a small window that always stays on top. The probe state is held in
 * three unmanaged buffers of three floats each: position, direction and measured position. Callers
 * read these buffers through the pointer properties, and the form raises events when it writes to
 * them or when a button is pressed. Start and Stop switch a timer whose ticks move the position.
 * Point writes a random measured point and raises the measure event, so handlers should read the
 * buffers from inside the event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using UtilitiesGui;

namespace TrackerGui
{
	/// <summary>
	/// Summary description for ProbeEmulatorForm.
	/// </summary>
	public class ProbeEmulatorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every raise in this class passes 0, so a handler learns what happened from which event
		/// fired, not from the argument.
		/// </summary>
		public delegate void ProbeEmulatorDelegate(uint pData);
		public event ProbeEmulatorDelegate MeasureEvent;
		public event ProbeEmulatorDelegate ProbePositionChangedEvent;
		public event ProbeEmulatorDelegate ValidateButtonEvent;
		public event ProbeEmulatorDelegate CancelButtonEvent;

		public event ProbeEmulatorDelegate LongValidateButtonEvent;
		public event ProbeEmulatorDelegate LongCancelButtonEvent;
#region Constructor
		unsafe public ProbeEmulatorForm()
		{
            float* pMeasuredPosition;
            float* pDirection;
            float* pPosition;		
            // Each 12-byte block holds three 4-byte floats for x, y and z.
            mpPosition = ((float*) (Marshal.AllocHGlobal(12)));
            mpDirection = ((float*) (Marshal.AllocHGlobal(12)));
            mpMeasuredPosition = ((float*) (Marshal.AllocHGlobal(12)));
			try
			{
				InitializeComponent();

                // The designer title starts with " - Probe Emulator", so putting the software name
                // in front gives a complete window title.
                Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;
                System.Drawing.Icon loIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
                if (loIcon == null)
                {
                    ShowIcon = false;
                }
                else
                {
                    this.Icon = loIcon;
                    ShowIcon = true;
                }                
                // The probe starts at (10, 10, 10), pointing along +z (0, 0, 1), with the measured
                // point at the origin.
                pPosition = mpPosition;
				*pPosition = 10;
				*(pPosition + 1) = 10;
				*(pPosition + 2) = 10;
                pDirection = mpDirection;
				*pDirection = 0;
				*(pDirection + 1) = 0;
				*(pDirection + 2) = 1;
                pMeasuredPosition = mpMeasuredPosition;
				*pMeasuredPosition = 0;
				*(pMeasuredPosition + 1) = 0;
				*(pMeasuredPosition + 2) = 0;
			}
			catch
			{
				// This calls the base Form dispose directly, which skips this class's override,
				// and then rethrows the original exception.
				base.Dispose(true);
				throw;
			}
		}
#endregion

#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing )
		{
			if( disposing )
			{
				// The finally block makes sure the base form is disposed even if disposing the
				// components throws.
				try
				{
					DisposeManaged();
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

		private void DisposeManaged()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
#endregion 

#region Properties

		public unsafe bool ProbeVisible
		{
			// Mirrors the checkbox, which the designer sets to checked, so this starts out true.
			[return:MarshalAs(UnmanagedType.U1)] 
            get
			{
				return mpProbeVisibleCheckBox.Checked;
			}
		}

		/// <summary>
		/// The address stays the same for the life of the form; only the contents change when the
		/// timer or the Point button writes to them.
		/// </summary>
		public unsafe float* Position
		{
			get
			{
				return mpPosition;
			}
		}

		public unsafe float* Direction
		{
			get
			{
				return mpDirection;
			}
		}

		public unsafe float* MeasuredPosition
		{
			get
			{
				return mpMeasuredPosition;
			}
		}

#endregion 

		/// <summary>
		/// Each raise helper checks for null first, so raising an event that has no subscribers
		/// does nothing.
		/// </summary>
		protected void raise_MeasureEvent(uint value0) { if (MeasureEvent != null) MeasureEvent(value0); } 
		protected void raise_ProbePositionChangedEvent(uint value0) { if (ProbePositionChangedEvent != null) ProbePositionChangedEvent(value0); } 
		protected void raise_ValidateButtonEvent(uint value0) { if (ValidateButtonEvent != null) ValidateButtonEvent(value0); } 
		protected void raise_CancelButtonEvent(uint value0) { if (CancelButtonEvent != null) CancelButtonEvent(value0); } 
		protected void raise_LongValidateButtonEvent(uint value0) { if (LongValidateButtonEvent != null) LongValidateButtonEvent(value0); } 
		protected void raise_LongCancelButtonEvent(uint value0) { if (LongCancelButtonEvent != null) LongCancelButtonEvent(value0); } 
		private void mpStartButton_Click(System.Object sender, System.EventArgs e)
		{
			// The designer sets no Interval, so the timer uses the Windows Forms default of 100
			// ms.
			mpProbePositionTimer.Enabled = true;
		}

		private void mpStopButton_Click(System.Object sender, System.EventArgs e)
		{
			mpProbePositionTimer.Enabled = false;
		}

		private void mpValidateButton_Click(System.Object sender, System.EventArgs e)
		{
			raise_ValidateButtonEvent(0);
		}

		/// <summary>
		/// Next(-100, 100) excludes its upper bound, giving -100 to 99. The z value keeps its last
		/// value, which is 0 from the constructor. Seeding with TickCount means two clicks within
		/// the same tick produce the same point.
		/// </summary>
		unsafe private void mpPointButton_Click(object sender, System.EventArgs e)
		{
			// we find a random position from -100 to 100 in x and y
			Random loRandom = new Random(Environment.TickCount);
			*mpMeasuredPosition = loRandom.Next(-100, 100);
			*(mpMeasuredPosition + 1) = loRandom.Next(-100, 100);
			raise_MeasureEvent(0);
		}

		private void mpCancelButton_Click(System.Object sender, System.EventArgs e)
		{
			raise_CancelButtonEvent(0);
		}

		unsafe private void mpProbePositionTimer_Tick(object sender, System.EventArgs e)
		{            
			float* pPosition;
			// Each tick adds 0.2 to every axis; for example, five ticks from (10, 10, 10) give
			// about (11, 11, 11).
			pPosition = mpPosition;
			*pPosition = *pPosition + 0.2f;
			*(pPosition + 1) = *(pPosition + 1) + 0.2f;
			*(pPosition + 2) = *(pPosition + 2) + 0.2f;
			raise_ProbePositionChangedEvent(0);
		}

		private void mpStopEmulatorButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Private Members

		private Button mpStartButton;
		private Button mpStopButton;
		private CheckBox mpProbeVisibleCheckBox;
		private Button mpValidateButton;
		private Button mpPointButton;
		private Button mpCancelButton;
		private Button mpStopEmulatorButton;
		/// <summary>
		/// The timer is created with the components container, so DisposeManaged disposes it.
		/// </summary>
		private Timer mpProbePositionTimer;
        private unsafe float* mpPosition;
        private unsafe float* mpDirection;
        private unsafe float* mpMeasuredPosition;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Windows Control Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProbeEmulatorForm));
			this.mpStartButton = new System.Windows.Forms.Button();
			this.mpStopButton = new System.Windows.Forms.Button();
			this.mpStopEmulatorButton = new System.Windows.Forms.Button();
			this.mpProbeVisibleCheckBox = new System.Windows.Forms.CheckBox();
			this.mpProbePositionTimer = new System.Windows.Forms.Timer(this.components);
			this.mpValidateButton = new System.Windows.Forms.Button();
			this.mpPointButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mpStartButton
			// 
			this.mpStartButton.Location = new System.Drawing.Point(5, 12);
			this.mpStartButton.Name = "mpStartButton";
			this.mpStartButton.Size = new System.Drawing.Size(52, 23);
			this.mpStartButton.TabIndex = 0;
			this.mpStartButton.Text = "Start";
			this.mpStartButton.UseVisualStyleBackColor = true;
			this.mpStartButton.Click += new System.EventHandler(this.mpStartButton_Click);
			// 
			// mpStopButton
			// 
			this.mpStopButton.Location = new System.Drawing.Point(63, 12);
			this.mpStopButton.Name = "mpStopButton";
			this.mpStopButton.Size = new System.Drawing.Size(52, 23);
			this.mpStopButton.TabIndex = 1;
			this.mpStopButton.Text = "Stop";
			this.mpStopButton.UseVisualStyleBackColor = true;
			this.mpStopButton.Click += new System.EventHandler(this.mpStopButton_Click);
			// 
			// mpStopEmulatorButton
			// 
			this.mpStopEmulatorButton.Location = new System.Drawing.Point(20, 90);
			this.mpStopEmulatorButton.Name = "mpStopEmulatorButton";
			this.mpStopEmulatorButton.Size = new System.Drawing.Size(190, 23);
			this.mpStopEmulatorButton.TabIndex = 2;
			this.mpStopEmulatorButton.Text = "Stop Emulator";
			this.mpStopEmulatorButton.UseVisualStyleBackColor = true;
			this.mpStopEmulatorButton.Click += new System.EventHandler(this.mpStopEmulatorButton_Click);
			// 
			// mpProbeVisibleCheckBox
			// 
			this.mpProbeVisibleCheckBox.AutoSize = true;
			this.mpProbeVisibleCheckBox.Checked = true;
			this.mpProbeVisibleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mpProbeVisibleCheckBox.Location = new System.Drawing.Point(121, 16);
			this.mpProbeVisibleCheckBox.Name = "mpProbeVisibleCheckBox";
			this.mpProbeVisibleCheckBox.Size = new System.Drawing.Size(96, 17);
			this.mpProbeVisibleCheckBox.TabIndex = 3;
			this.mpProbeVisibleCheckBox.Text = "Probe Visible ?";
			this.mpProbeVisibleCheckBox.UseVisualStyleBackColor = true;
			// 
			// mpProbePositionTimer
			// 
			this.mpProbePositionTimer.Tick += new System.EventHandler(this.mpProbePositionTimer_Tick);
			// 
			// mpValidateButton
			// 
			this.mpValidateButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpValidateButton.BackgroundImage")));
			this.mpValidateButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mpValidateButton.Location = new System.Drawing.Point(57, 50);
			this.mpValidateButton.Name = "mpValidateButton";
			this.mpValidateButton.Size = new System.Drawing.Size(25, 25);
			this.mpValidateButton.TabIndex = 4;
			this.mpValidateButton.UseVisualStyleBackColor = true;
			this.mpValidateButton.Click += new System.EventHandler(this.mpValidateButton_Click);
			// 
			// mpPointButton
			// 
			this.mpPointButton.Location = new System.Drawing.Point(88, 50);
			this.mpPointButton.Name = "mpPointButton";
			this.mpPointButton.Size = new System.Drawing.Size(47, 25);
			this.mpPointButton.TabIndex = 5;
			this.mpPointButton.Text = "Point";
			this.mpPointButton.UseVisualStyleBackColor = true;
			this.mpPointButton.Click += new System.EventHandler(this.mpPointButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mpCancelButton.BackgroundImage")));
			this.mpCancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.mpCancelButton.Location = new System.Drawing.Point(141, 50);
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Size = new System.Drawing.Size(25, 25);
			this.mpCancelButton.TabIndex = 6;
			this.mpCancelButton.UseVisualStyleBackColor = true;
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// ProbeEmulatorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(222, 126);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpPointButton);
			this.Controls.Add(this.mpValidateButton);
			this.Controls.Add(this.mpProbeVisibleCheckBox);
			this.Controls.Add(this.mpStopEmulatorButton);
			this.Controls.Add(this.mpStopButton);
			this.Controls.Add(this.mpStartButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProbeEmulatorForm";
			this.Text = " - Probe Emulator";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion 
	}
}
