/*
 * A fixed-size Windows Forms control that shows and edits a point as an integer code plus X, Y and
 * Z values, read-only until ReadOnly is cleared. The constructor caches the current culture's
 * decimal separator and negative sign. Key filters use them to restrict typing, and the getters
 * use them to normalize ',' or '.' before parsing. Disposal unhooks the key handlers before the
 * base control is released.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace ProcessGui
{
	public class ZentenoPointControl : System.Windows.Forms.UserControl
	{
		private bool mUseSxSySzValue = true;
		private bool mReadOnly = true;
		/// <summary>
		/// Numeric format string used by SetXYZValue; changing it does not reformat text already
		/// shown.
		/// </summary>
		private string mpUnitFormat = "0.00";
		private NumberFormatInfo mpNumberFormatInfo;
		private string mpDecimalSeparator;
		private string mpNegativeSign;

		private System.Windows.Forms.Label mpCodeLabel = null;

		private System.Windows.Forms.TextBox mpCodeTextBox = null;
		private System.Windows.Forms.TextBox mpXTextBox = null;
		private System.Windows.Forms.TextBox mpYTextBox = null;
		private System.Windows.Forms.TextBox mpZTextBox = null;

		private System.Windows.Forms.Label mpXUnitLabel = null;
		private System.ComponentModel.Container components = null;

		[Category("Parameters"), Description("Use Sx, Sy, Sz value"), DefaultValue(true)]
		public bool UseSxSySzValue
		{
			get
			{
				return mUseSxSySzValue;
			}
			set
			{
				mUseSxSySzValue = value;
				UpdateControl();
			}
		}

		[Category("Parameters"), Description("ReadOnly"), DefaultValue(true)]
		public bool ReadOnly
		{
			get
			{
				return mReadOnly;
			}
			set
			{
				mReadOnly = value;
				UpdateControl();
			}
		}

		[Category("Parameters"), DefaultValue("mm"), Description("Unit Text")]
		public string UnitText
		{
			get
			{
				return mpXUnitLabel.Text;
			}
			set
			{
				mpXUnitLabel.Text = value;
			}
		}

		[Category("Parameters"), DefaultValue("0.00"), Description("Unit Format")]
		public string UnitFormat
		{
			get
			{
				return mpUnitFormat;
			}
			set
			{
				mpUnitFormat = value;
			}
		}
		public ZentenoPointControl()
		{
			// pCleanup becomes true only when every step succeeds. The finally block therefore
			// disposes the half-built control only when construction threw, and the exception
			// still propagates.
			bool pCleanup = false;
			try
			{
				InitializeComponent();

				// The culture is read once here, so a later culture change does not affect this
				// instance.
				mpNumberFormatInfo = CultureInfo.CurrentCulture.NumberFormat;
				mpDecimalSeparator = mpNumberFormatInfo.NumberDecimalSeparator;
				mpNegativeSign = mpNumberFormatInfo.NegativeSign;

				mpXTextBox.KeyPress += new KeyPressEventHandler(mpTextBox_KeyPress);
				mpYTextBox.KeyPress += new KeyPressEventHandler(mpTextBox_KeyPress);
				mpZTextBox.KeyPress += new KeyPressEventHandler(mpTextBox_KeyPress);

				UpdateControl();

				pCleanup = true;
			}
			finally
			{
				if (pCleanup == false)
				{
					base.Dispose(true);
				}
			}
		}

		private void DisposePointers()
		{
			mpXTextBox.KeyPress -= new KeyPressEventHandler(mpTextBox_KeyPress);
			mpYTextBox.KeyPress -= new KeyPressEventHandler(mpTextBox_KeyPress);
			mpZTextBox.KeyPress -= new KeyPressEventHandler(mpTextBox_KeyPress);

			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Returns true when any of the four boxes is empty; text made only of spaces counts as
		/// present.
		/// </summary>
		public bool IsPointInfoMissing()
		{
			bool missing = mpCodeTextBox.Text.Equals(string.Empty);
			missing = mpXTextBox.Text.Equals(string.Empty) || missing;
			missing = mpYTextBox.Text.Equals(string.Empty) || missing;
			missing = mpZTextBox.Text.Equals(string.Empty) || missing;
			return missing;
		}

		public UInt32 GetPointCode()
		{
			if (mpCodeTextBox.Text.Equals(string.Empty))
			{
				return 0;
			}
			else
			{
				// Convert.ToInt32 parses with the current culture and throws FormatException on
				// text that is not an integer. The unchecked cast maps negatives onto the high
				// range, so "-1" becomes 4294967295.
				return unchecked((UInt32)Convert.ToInt32(mpCodeTextBox.Text.Replace(",", mpDecimalSeparator).Replace(".", mpDecimalSeparator)));
			}
		}

		public void SetPointCode(UInt32 ppCode)
		{
			mpCodeTextBox.Text = Convert.ToString(ppCode);
		}

		/// <summary>
		/// Each pointer must be writable, and empty text gives 0.0. Both ',' and '.' become the
		/// culture's separator before parsing, so under a ',' culture the text "1.25" becomes
		/// "1,25" and yields 1.25.
		/// </summary>
		unsafe public void GetXYZValue(Double* prX, Double* prY, Double* prZ)
		{
			if (mpXTextBox.Text.Equals(string.Empty))
			{
				*prX = 0.0;
			}
			else
			{
				*prX = Convert.ToDouble(mpXTextBox.Text.Trim().Replace(",", mpDecimalSeparator).Replace(".", mpDecimalSeparator));
			}

			if (mpYTextBox.Text.Equals(string.Empty))
			{
				*prY = 0.0;
			}
			else
			{
				*prY = Convert.ToDouble(mpYTextBox.Text.Trim().Replace(",", mpDecimalSeparator).Replace(".", mpDecimalSeparator));
			}

			if (mpZTextBox.Text.Equals(string.Empty))
			{
				*prZ = 0.0;
			}
			else
			{
				*prZ = Convert.ToDouble(mpZTextBox.Text.Trim().Replace(",", mpDecimalSeparator).Replace(".", mpDecimalSeparator));
			}
		}

		public void SetXYZValue(Double pX, Double pY, Double pZ)
		{
			// With "0.00" the value 1.5 shows as "1.50", written with the current culture's
			// separator.
			mpXTextBox.Text = pX.ToString(mpUnitFormat);
			mpYTextBox.Text = pY.ToString(mpUnitFormat);
			mpZTextBox.Text = pZ.ToString(mpUnitFormat);
		}

		public void ResetToNewPoint()
		{
			// The "0.0" literals still read back as zero under any culture, because GetXYZValue
			// normalizes '.' first.
			mpCodeTextBox.Text = "0";
			mpXTextBox.Text = "0.0";
			mpYTextBox.Text = "0.0";
			mpZTextBox.Text = "0.0";
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// In the designer, the child controls are removed and the surface is filled with
			// ControlDark instead of normal painting.
			if (this.DesignMode)
			{
				this.Controls.Clear();
				Graphics g = e.Graphics;
				g.Clear(System.Drawing.SystemColors.ControlDark);
			}
			else
			{
				base.OnPaint(e);
			}
		}

		private void UpdateControl()
		{
			mpCodeTextBox.ReadOnly = mReadOnly;
			mpXTextBox.ReadOnly = mReadOnly;
			mpYTextBox.ReadOnly = mReadOnly;
			mpZTextBox.ReadOnly = mReadOnly;
		}

		/// <summary>
		/// Only the X, Y and Z boxes are checked; the result is null when none of them has focus.
		/// </summary>
		private TextBox GetFocusedTextBox()
		{
			if (mpXTextBox.Focused)
			{
				return mpXTextBox;
			}
			if (mpYTextBox.Focused)
			{
				return mpYTextBox;
			}
			if (mpZTextBox.Focused)
			{
				return mpZTextBox;
			}

			return null;
		}

		private void mpTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			string charString;
			charString = e.KeyChar.ToString();

			if (Char.IsDigit(e.KeyChar))
			{
			}
			else if (charString.Equals(mpDecimalSeparator))
			{
				// The separator is refused only when the focused box already contains one, so
				// typing adds at most one.
				if (GetFocusedTextBox() != null && GetFocusedTextBox().Text.Contains(mpDecimalSeparator))
				{
					e.Handled = true;
				}
			}
			else if (charString.Equals(mpNegativeSign))
			{
				TextBox pTextBox = sender as TextBox;
				// The sign passes only when the caret is at 0 and the text after the selection
				// length holds no sign. With "-5" and no selection it is refused, but selecting
				// the leading "-" and typing "-" replaces it.
				if (pTextBox != null && (pTextBox.SelectionStart != 0 || pTextBox.Text.Substring(pTextBox.SelectionLength).Contains(mpNegativeSign)))
				{
					e.Handled = true;
				}
			}
			else if (e.KeyChar == '\b')
			{
			}
			else if (Char.IsControl(e.KeyChar))
			{
			}
			else
			{
				// Anything not a digit, separator, sign or control key is swallowed; the sign is
				// accepted only once, at the start of the text.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Attached to the code box in InitializeComponent, this handler lets only digits and
		/// control keys through, so no sign or separator can be typed there.
		/// </summary>
		private void mpTextBox_Int_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsDigit(e.KeyChar))
			{
			}
			else if (e.KeyChar == '\b')
			{
			}
			else if (Char.IsControl(e.KeyChar))
			{
			}
			else
			{
				e.Handled = true;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Text and layout come from the control's resources; minimum and maximum size are both
		/// 230x50, which fixes the size.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZentenoPointControl));
			this.mpCodeLabel = new System.Windows.Forms.Label();
			this.mpXUnitLabel = new System.Windows.Forms.Label();
			this.mpXTextBox = new System.Windows.Forms.TextBox();
			this.mpYTextBox = new System.Windows.Forms.TextBox();
			this.mpZTextBox = new System.Windows.Forms.TextBox();
			this.mpCodeTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mpCodeLabel
			// 
			resources.ApplyResources(this.mpCodeLabel, "mpCodeLabel");
			this.mpCodeLabel.Name = "mpCodeLabel";
			// 
			// mpXUnitLabel
			// 
			resources.ApplyResources(this.mpXUnitLabel, "mpXUnitLabel");
			this.mpXUnitLabel.Name = "mpXUnitLabel";
			// 
			// mpXTextBox
			// 
			resources.ApplyResources(this.mpXTextBox, "mpXTextBox");
			this.mpXTextBox.Name = "mpXTextBox";
			// 
			// mpYTextBox
			// 
			resources.ApplyResources(this.mpYTextBox, "mpYTextBox");
			this.mpYTextBox.Name = "mpYTextBox";
			// 
			// mpZTextBox
			// 
			resources.ApplyResources(this.mpZTextBox, "mpZTextBox");
			this.mpZTextBox.Name = "mpZTextBox";
			// 
			// mpCodeTextBox
			// 
			resources.ApplyResources(this.mpCodeTextBox, "mpCodeTextBox");
			this.mpCodeTextBox.Name = "mpCodeTextBox";
			this.mpCodeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpTextBox_Int_KeyPress);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpCodeTextBox);
			this.Controls.Add(this.mpZTextBox);
			this.Controls.Add(this.mpYTextBox);
			this.Controls.Add(this.mpXTextBox);
			this.Controls.Add(this.mpXUnitLabel);
			this.Controls.Add(this.mpCodeLabel);
			this.MaximumSize = new System.Drawing.Size(230, 50);
			this.MinimumSize = new System.Drawing.Size(230, 50);
			this.Name = "ZentenoPointControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Key handlers and components are released before the base disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing == true)
			{
				DisposePointers();
				base.Dispose(true);
			}
			else
			{
				base.Dispose(false);
			}
		}

	}
}
