/*
 * Shows X, Y and Z probe readings, and optionally a rotation column, as large labels in a table
 * that a 250 ms timer refreshes by calling UpdatePosition. Each constructor first builds the
 * designer layout. SetShowRotation then rearranges the table into two or three columns and sets
 * the width and aspect ratio. Two native VxPositionInfo records are then allocated and seeded.
 * SetPositionLost clears both records through VxHeap and raises mPositionLost, and Dispose frees
 * them through ReleaseResources; resizing rescales one shared font across all nine labels.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using UtilitiesGui;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace UtilitiesGui
{
	public partial class PositionControl : VxGenericToolControl
	{
		/// <summary>
		/// Width over height, recomputed by SetShowRotation and reported to the host through
		/// GetAspectRatio.
		/// </summary>
		internal float mAspectRatio;
		bool mShowRotation; //If it's big or small
		Label mpXLabel;
		Label mpYLabel;
		Label mpZLabel;
		Label mpXValueLabel;
		Label mpYValueLabel;
		Label mpZValueLabel;
		Label mpXRotationValueLabel;
		Label mpYRotationValueLabel;
		Label mpZRotationValueLabel;
		TableLayoutPanel mpValueTableLayoutPanel;
		System.Windows.Forms.Timer mpUpdateTimer;
		IContainer components;
		internal bool mAutoClear; //Automatically clear history
		internal bool mPositionLost;//Whether the position is no longer being read
		/// <summary>
		/// Native single-record blocks from VxMemory.malloc that stay null if allocation fails;
		/// ReleaseResources frees and nulls them.
		/// </summary>
		unsafe VxPositionInfo* mpPositionArray;
		unsafe VxPositionInfo* mpRotationArray;
		Mutex mpPositionMutex;
		ResourceManager mpStringManager;

		public unsafe PositionControl([MarshalAs(UnmanagedType.U1)] bool pShowRotation)
		{
			mAutoClear = true;
			mPositionLost = false;
			this.mpPositionMutex = new Mutex();

			LocalizationManager.Instance().AttachRegistryLanguage();
			this.mpStringManager = new ResourceManager("UtilitiesGui.StringTable", Assembly.GetExecutingAssembly());
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Must follow InitializeComponent, because it moves the labels created there and
			// changes the three column styles by index.
			SetShowRotation(pShowRotation);


			// On a null allocation the seeding below is skipped and the pointer stays null. The
			// record starts with sequence size 1024, recorded window 10 and max stack index -1,
			// and every other field zero.
			this.mpPositionArray = (VxPositionInfo*)VxMemory.malloc((uint)sizeof(VxPositionInfo));
			if (this.mpPositionArray != null)
			{
				this.mpPositionArray->mLogicalPosition = 0;
				this.mpPositionArray->mSpacePosition = 0;
				this.mpPositionArray->mTimeStamp = 0;
				this.mpPositionArray->mPositionId = 0;
				this.mpPositionArray->mSequenceSize = 1024;
				this.mpPositionArray->mMaxRecordedWindow = 10;
				this.mpPositionArray->mActive = 0;
				this.mpPositionArray->mStackIndex = 0;
				this.mpPositionArray->mMaxStackIndex = -1;
			}

			this.mpRotationArray = (VxPositionInfo*)VxMemory.malloc((uint)sizeof(VxPositionInfo));
			if (this.mpRotationArray != null)
			{
				this.mpRotationArray->mLogicalPosition = 0;
				this.mpRotationArray->mSpacePosition = 0;
				this.mpRotationArray->mTimeStamp = 0;
				this.mpRotationArray->mPositionId = 0;
				this.mpRotationArray->mSequenceSize = 1024;
				this.mpRotationArray->mMaxRecordedWindow = 10;
				this.mpRotationArray->mActive = 0;
				this.mpRotationArray->mStackIndex = 0;
				this.mpRotationArray->mMaxStackIndex = -1;
			}
		}
		public unsafe PositionControl()
		{
			mAutoClear = true;
			mPositionLost = false;
			this.mpPositionMutex = new Mutex();
			LocalizationManager.Instance().AttachRegistryLanguage();
			this.mpStringManager = new ResourceManager("UtilitiesGui.StringTable", Assembly.GetExecutingAssembly());

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// Same setup as the other constructor, fixed to the compact two-column layout.
			SetShowRotation(false);


			this.mpPositionArray = (VxPositionInfo*)VxMemory.malloc((uint)sizeof(VxPositionInfo));
			if (this.mpPositionArray != null)
			{
				this.mpPositionArray->mLogicalPosition = 0;
				this.mpPositionArray->mSpacePosition = 0;
				this.mpPositionArray->mTimeStamp = 0;
				this.mpPositionArray->mPositionId = 0;
				this.mpPositionArray->mSequenceSize = 1024;
				this.mpPositionArray->mMaxRecordedWindow = 10;
				this.mpPositionArray->mActive = 0;
				this.mpPositionArray->mStackIndex = 0;
				this.mpPositionArray->mMaxStackIndex = -1;
			}

			this.mpRotationArray = (VxPositionInfo*)VxMemory.malloc((uint)sizeof(VxPositionInfo));
			if (this.mpRotationArray != null)
			{
				this.mpRotationArray->mLogicalPosition = 0;
				this.mpRotationArray->mSpacePosition = 0;
				this.mpRotationArray->mTimeStamp = 0;
				this.mpRotationArray->mPositionId = 0;
				this.mpRotationArray->mSequenceSize = 1024;
				this.mpRotationArray->mMaxRecordedWindow = 10;
				this.mpRotationArray->mActive = 0;
				this.mpRotationArray->mStackIndex = 0;
				this.mpRotationArray->mMaxStackIndex = -1;
			}
		}

		public bool AutoClear
		{
			get
			{
				return this.mAutoClear;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.mAutoClear = value;
			}
		}
		public override Icon GetControlIcon()
		{
			Icon xReturn = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
			if (xReturn == null)
			{
				return null;
			}
			else
			{
				return xReturn;
			}
		}
		public override String GetControlTitle()
		{
			// Joins the software name, the localized ProbePositionTitle string, a dash and the
			// current length unit symbol.
			return GlobalDefinitionsBase.Instance().GetSoftwareName() + this.mpStringManager.GetString("ProbePositionTitle") + " - " + UnitsManager.LengthUnitSymbol();
		}
		public override bool IsTopMost()
		{
			return true;
		}
		public override float GetAspectRatio()
		{
			return this.mAspectRatio;
		}
		/// <summary>
		/// Colors all nine labels, the rotation ones included, so every label matches whichever
		/// layout is showing.
		/// </summary>
		public void SetFontColor(Color pColor)
		{
			this.mpXLabel.ForeColor = pColor;
			this.mpXValueLabel.ForeColor = pColor;
			this.mpXRotationValueLabel.ForeColor = pColor;

			this.mpYLabel.ForeColor = pColor;
			this.mpYValueLabel.ForeColor = pColor;
			this.mpYRotationValueLabel.ForeColor = pColor;

			this.mpZLabel.ForeColor = pColor;
			this.mpZValueLabel.ForeColor = pColor;
			this.mpZRotationValueLabel.ForeColor = pColor;
		}
		public unsafe void SetPositionLost()
		{
			// Hands both native records to VxHeap.Clear before raising the lost flag.
			VxHeap.Clear(this.mpPositionArray, VxResult.NORMAL);
			VxHeap.Clear(this.mpRotationArray, VxResult.NORMAL);
			this.mPositionLost = true;
		}

		unsafe private void ReleaseResources()
		{
			VxPositionInfo* xPtr;
			VxPositionInfo* vxPositionInfoPtr = this.mpPositionArray;
			if (vxPositionInfoPtr != null)
			{
				// Each record goes through VxHeap.Destroy before VxMemory.delete returns its
				// memory. Nulling the fields afterwards makes a second call skip both blocks.
				VxHeap.Destroy(vxPositionInfoPtr);
				VxMemory.delete((void*)vxPositionInfoPtr);
			}
			this.mpPositionArray = null;
			xPtr = this.mpRotationArray;
			if (xPtr != null)
			{
				VxHeap.Destroy(xPtr);
				VxMemory.delete((void*)xPtr);
			}
			this.mpRotationArray = null;
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		//Shrinks or expands the window based on whether or not rotation information is shown
		private void SetShowRotation([MarshalAs(UnmanagedType.U1)] bool pShow)
		{
			this.mShowRotation = pShow;
			// Clearing first stops labels from being added twice when the layout is rebuilt.
			// Column styles are changed by index, so the three styles added in InitializeComponent
			// must exist.
			this.mpValueTableLayoutPanel.Controls.Clear();
			if (this.mShowRotation)
			{
				this.mpValueTableLayoutPanel.ColumnCount = 3;
				this.mpValueTableLayoutPanel.ColumnStyles[0].Width = 10.0f;
				this.mpValueTableLayoutPanel.ColumnStyles[1].Width = 50.0f;
				this.mpValueTableLayoutPanel.ColumnStyles[2].Width = 35.0f;

				this.mpValueTableLayoutPanel.Controls.Add(this.mpXLabel	, 0, 0);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpYLabel	, 0, 1);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpZLabel	, 0, 2);

				this.mpValueTableLayoutPanel.Controls.Add(this.mpXValueLabel, 1, 0);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpYValueLabel, 1, 1);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpZValueLabel, 1, 2);
				
				this.mpValueTableLayoutPanel.Controls.Add(this.mpXRotationValueLabel, 2, 0);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpYRotationValueLabel, 2, 1);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpZRotationValueLabel, 2, 2);
				//Set the window to the larger size
				this.Width = 297;
			}
			else
			{
				// Only two columns are used here. The third style remains, but the rotation labels
				// are not added back, so they are not shown.
				this.mpValueTableLayoutPanel.ColumnCount = 2;
				this.mpValueTableLayoutPanel.ColumnStyles[0].Width = 20.0f;
				this.mpValueTableLayoutPanel.ColumnStyles[1].Width = 80.0f;

				this.mpValueTableLayoutPanel.Controls.Add(this.mpXLabel, 0, 0);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpYLabel, 0, 1);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpZLabel, 0, 2);

				this.mpValueTableLayoutPanel.Controls.Add(this.mpXValueLabel, 1, 0);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpYValueLabel, 1, 1);
				this.mpValueTableLayoutPanel.Controls.Add(this.mpZValueLabel, 1, 2);
				//Set the window to the smaller size
				this.Width = 247;
			}
			// Example with the designer height of 106: the wide layout gives 297 / 106 ≈ 2.80 and
			// the compact one gives 247 / 106 ≈ 2.33.
			double xRatio = (float)this.Width;
			this.mAspectRatio = (float)(xRatio / (float)this.Height);
		}

		private void mpUpdateTimer_Tick(Object sender, EventArgs e)
		{
			// Fires every 250 ms, the interval set in InitializeComponent, where the timer is
			// created already enabled.
			this.UpdatePosition();
		}
		void PositionControl_Resize(Object sender, EventArgs e)
		{
			// Font size in pixels follows the X label's height, so text grows and shrinks with the
			// row; every label shares this one font so all rows stay the same size. It is kept to
			// 0.8 of the height: Mono draws no text whose line is taller than its label.
			Font xNewFont = new Font(this.mpXLabel.Font.FontFamily, (float)this.mpXLabel.Height * 0.8f, GraphicsUnit.Pixel);
			this.mpXLabel.Font = xNewFont;
			this.mpXValueLabel.Font = xNewFont;
			this.mpXRotationValueLabel.Font = xNewFont;
			this.mpYLabel.Font = xNewFont;
			this.mpYValueLabel.Font = xNewFont;
			this.mpYRotationValueLabel.Font = xNewFont;
			this.mpZLabel.Font = xNewFont;
			this.mpZValueLabel.Font = xNewFont;
			this.mpZRotationValueLabel.Font = xNewFont;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mpYLabel = new System.Windows.Forms.Label();
			this.mpZLabel = new System.Windows.Forms.Label();
			this.mpXLabel = new System.Windows.Forms.Label();
			this.mpValueTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.mpYValueLabel = new System.Windows.Forms.Label();
			this.mpXValueLabel = new System.Windows.Forms.Label();
			this.mpZValueLabel = new System.Windows.Forms.Label();
			this.mpUpdateTimer = new System.Windows.Forms.Timer(this.components);
			this.mpXRotationValueLabel = new System.Windows.Forms.Label();
			this.mpYRotationValueLabel = new System.Windows.Forms.Label();
			this.mpZRotationValueLabel = new System.Windows.Forms.Label();
			this.mpValueTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpYLabel
			// 
			this.mpYLabel.BackColor = System.Drawing.Color.Black;
			this.mpYLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpYLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpYLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpYLabel.Location = new System.Drawing.Point(3, 35);
			this.mpYLabel.Name = "mpYLabel";
			this.mpYLabel.Size = new System.Drawing.Size(31, 35);
			this.mpYLabel.TabIndex = 2;
			this.mpYLabel.Text = "Y";
			this.mpYLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mpZLabel
			// 
			this.mpZLabel.BackColor = System.Drawing.Color.Black;
			this.mpZLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpZLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpZLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpZLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpZLabel.Location = new System.Drawing.Point(3, 70);
			this.mpZLabel.Name = "mpZLabel";
			this.mpZLabel.Size = new System.Drawing.Size(31, 36);
			this.mpZLabel.TabIndex = 4;
			this.mpZLabel.Text = "Z";
			this.mpZLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mpXLabel
			// 
			this.mpXLabel.BackColor = System.Drawing.Color.Black;
			this.mpXLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpXLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpXLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpXLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpXLabel.Location = new System.Drawing.Point(3, 0);
			this.mpXLabel.Name = "mpXLabel";
			this.mpXLabel.Size = new System.Drawing.Size(31, 35);
			this.mpXLabel.TabIndex = 0;
			this.mpXLabel.Text = "X";
			this.mpXLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// mpValueTableLayoutPanel
			// 
			this.mpValueTableLayoutPanel.BackColor = System.Drawing.Color.Black;
			this.mpValueTableLayoutPanel.ColumnCount = 3;
			this.mpValueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.mpValueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.5F));
			this.mpValueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.5F));
			this.mpValueTableLayoutPanel.Controls.Add(this.mpZLabel, 0, 2);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpYLabel, 0, 1);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpYValueLabel, 1, 1);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpXValueLabel, 1, 0);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpXLabel, 0, 0);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpZValueLabel, 1, 2);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpXRotationValueLabel, 2, 0);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpYRotationValueLabel, 2, 1);
			this.mpValueTableLayoutPanel.Controls.Add(this.mpZRotationValueLabel, 2, 2);
			this.mpValueTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpValueTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.mpValueTableLayoutPanel.Name = "mpValueTableLayoutPanel";
			this.mpValueTableLayoutPanel.RowCount = 3;
			this.mpValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.mpValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.mpValueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.mpValueTableLayoutPanel.Size = new System.Drawing.Size(247, 106);
			this.mpValueTableLayoutPanel.TabIndex = 7;
			// 
			// mpYValueLabel
			// 
			this.mpYValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpYValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpYValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpYValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpYValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpYValueLabel.Location = new System.Drawing.Point(40, 35);
			this.mpYValueLabel.Name = "mpYValueLabel";
			this.mpYValueLabel.Size = new System.Drawing.Size(98, 35);
			this.mpYValueLabel.TabIndex = 3;
			this.mpYValueLabel.Text = "-";
			this.mpYValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mpXValueLabel
			// 
			this.mpXValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpXValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpXValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpXValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpXValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpXValueLabel.Location = new System.Drawing.Point(40, 0);
			this.mpXValueLabel.Name = "mpXValueLabel";
			this.mpXValueLabel.Size = new System.Drawing.Size(98, 35);
			this.mpXValueLabel.TabIndex = 1;
			this.mpXValueLabel.Text = "-";
			this.mpXValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mpZValueLabel
			// 
			this.mpZValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpZValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpZValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpZValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpZValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpZValueLabel.Location = new System.Drawing.Point(40, 70);
			this.mpZValueLabel.Name = "mpZValueLabel";
			this.mpZValueLabel.Size = new System.Drawing.Size(98, 36);
			this.mpZValueLabel.TabIndex = 5;
			this.mpZValueLabel.Text = "-";
			this.mpZValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mpUpdateTimer
			// 
			this.mpUpdateTimer.Enabled = true;
			this.mpUpdateTimer.Interval = 250;
			this.mpUpdateTimer.Tick += new System.EventHandler(this.mpUpdateTimer_Tick);
			// 
			// mpXRotationValueLabel
			// 
			this.mpXRotationValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpXRotationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpXRotationValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpXRotationValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpXRotationValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpXRotationValueLabel.Location = new System.Drawing.Point(144, 0);
			this.mpXRotationValueLabel.Name = "mpXRotationValueLabel";
			this.mpXRotationValueLabel.Size = new System.Drawing.Size(100, 35);
			this.mpXRotationValueLabel.TabIndex = 6;
			this.mpXRotationValueLabel.Text = "-";
			this.mpXRotationValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mpYRotationValueLabel
			// 
			this.mpYRotationValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpYRotationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpYRotationValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpYRotationValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpYRotationValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpYRotationValueLabel.Location = new System.Drawing.Point(144, 35);
			this.mpYRotationValueLabel.Name = "mpYRotationValueLabel";
			this.mpYRotationValueLabel.Size = new System.Drawing.Size(100, 35);
			this.mpYRotationValueLabel.TabIndex = 7;
			this.mpYRotationValueLabel.Text = "-";
			this.mpYRotationValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mpZRotationValueLabel
			// 
			this.mpZRotationValueLabel.BackColor = System.Drawing.Color.Black;
			this.mpZRotationValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpZRotationValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.mpZRotationValueLabel.ForeColor = System.Drawing.Color.GreenYellow;
			this.mpZRotationValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.mpZRotationValueLabel.Location = new System.Drawing.Point(144, 70);
			this.mpZRotationValueLabel.Name = "mpZRotationValueLabel";
			this.mpZRotationValueLabel.Size = new System.Drawing.Size(100, 36);
			this.mpZRotationValueLabel.TabIndex = 8;
			this.mpZRotationValueLabel.Text = "-";
			this.mpZRotationValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PositionControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.mpValueTableLayoutPanel);
			this.Name = "PositionControl";
			this.Size = new System.Drawing.Size(247, 106);
			this.Resize += new System.EventHandler(this.PositionControl_Resize);
			this.mpValueTableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Native records and components are released only on the disposing path. The finally
			// block makes sure the base control is still disposed if ReleaseResources throws.
			if (disposing)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
