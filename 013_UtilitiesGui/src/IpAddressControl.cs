/*
 * A user control that edits a dotted four-part address in four text boxes separated by dot labels.
 * The Value setter splits the stored string into the boxes. The getter rebuilds the string from
 * the boxes and writes "0" into any empty box first. Key presses are limited to digits, backspace
 * and a dot that moves focus to the next box. Text changes clamp each part to 0..255, strip
 * leading zeros, move on after three digits and raise IpAddressControl_ValueChanged once the box
 * holds an accepted value.
 */
using System; 
using System.Windows.Forms;
 

namespace UtilitiesGui
{
	public class IpAddressControl : UserControl
	{
		public delegate void IpAddressControl_ValueChangedDelegate();
		public event IpAddressControl_ValueChangedDelegate IpAddressControl_ValueChanged;

		/// <summary>
		/// Holds the last synced address; it is refreshed from the boxes only when Value is read,
		/// not on every key stroke.
		/// </summary>
		private string mpValue;
		private System.Windows.Forms.TextBox mpIp4TextBox;
		private System.Windows.Forms.TextBox mpIp3TextBox;
		private System.Windows.Forms.TextBox mpIp2TextBox;
		private System.Windows.Forms.TextBox mpIp1TextBox;
		private System.ComponentModel.Container components = null;

		protected void RaiseIpAddressControl_ValueChanged() 
		{
			if ( IpAddressControl_ValueChanged != null )
			{
				IpAddressControl_ValueChanged();
			}
		}

		public IpAddressControl()
		{
			// Stays false if InitializeComponent or UpdateInterface throws, so the finally block
			// disposes the half-built control before the exception propagates.
			bool OkToInsertComponents = false;

			// Starting address; UpdateInterface spreads it over the four boxes.
			mpValue = "127.0.0.1";

			try 
			{
				InitializeComponent();
				UpdateInterface();
				OkToInsertComponents = true;
			}
			finally 
			{
				if(!OkToInsertComponents) 
					base.Dispose(true);
			}
		}

		//Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// The base is disposed in a finally block, so it is disposed even if disposing the
			// components throws.
			if( disposing )
			{
				try
				{
					if(components != null)
						components.Dispose();
				}finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}

		public string Value 
		{
			get 
			{
				// Reading has a side effect: empty boxes get "0", which fires TextChanged and the
				// change event.
				UpdateValue();
				return mpValue;
			}

			set 
			{
				mpValue = value;
				UpdateInterface();
			}
		}

		private void UpdateInterface()
		{
 
			String[] result;
			char[] seperator = {char.Parse(".")};

			result = mpValue.Split(seperator);

			// Only an exact four-part split fills the boxes; "10.0.1" gives three parts and clears
			// all four boxes.
			if ( result.GetLength(0) == 4 ) 
			{
				mpIp1TextBox.Text = result[0];
				mpIp2TextBox.Text = result[1];
				mpIp3TextBox.Text = result[2];
				mpIp4TextBox.Text = result[3];
 
			}else 
			{
				mpIp1TextBox.Text = "";
				mpIp2TextBox.Text = "";
				mpIp3TextBox.Text = "";
				mpIp4TextBox.Text = "";
 
			}
		}

		private void UpdateValue()
		{
			if ( string.IsNullOrEmpty(mpIp1TextBox.Text) )
				mpIp1TextBox.Text = "0";

			if ( string.IsNullOrEmpty(mpIp2TextBox.Text) )
				mpIp2TextBox.Text = "0";
 
			if ( string.IsNullOrEmpty(mpIp3TextBox.Text) )
				mpIp3TextBox.Text = "0";
 
			if ( string.IsNullOrEmpty(mpIp4TextBox.Text) )
				mpIp4TextBox.Text = "0";

			mpValue = mpIp1TextBox.Text + "." + mpIp2TextBox.Text + "." + mpIp3TextBox.Text + "." + mpIp4TextBox.Text;
		}
 

		private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox lbName = (TextBox) sender;

			// KeyChar 8 is backspace; it and digits are left unhandled so the box accepts them.
			if(e.KeyChar != 8)
			{            // if keypress is not BS
				if(char.IsDigit(e.KeyChar))
				{           // digit pressed
				}else if ( e.KeyChar == char.Parse(".") ) //'.'
				{
					// The dot moves focus only from a non-empty box with nothing selected, and
					// never out of the last box; it is swallowed in every case.
					if ( lbName.Text.Length > 0  &&  ( lbName.SelectionLength == 0 )  &&  ( lbName != mpIp4TextBox ) )
					{
						TextBox lb;
						// GetNextControl follows tab order (boxes have TabIndex 0 to 3); selecting
						// the next box's text lets typing replace it.
						lb = (TextBox) GetNextControl(lbName, true);
						lb.Focus();

						lb.SelectionStart = 0;
						lb.SelectionLength = lb.Text.Length;
					}
					// consume the key, otherwise the point will be in the txtbox.
					e.Handled = true;

				}else
				{
					// Any other character is discarded.
					e.Handled = true;
				}
			}
		}

		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			TextBox lbName;

			lbName = (TextBox) sender;

			if ( !string.IsNullOrEmpty(lbName.Text) )
			{
				uint lNumber;
				// Pasted text such as "-1" or "abc" fails the uint parse; clearing the box
				// re-enters this handler with empty text, which raises the event.
				if ( !uint.TryParse(lbName.Text, out lNumber) )
				{
					lbName.Text = "";
					return;
				}

				if ( lNumber > 255 ) 
				{
					// "300" becomes "255"; the assignment re-enters this handler, which then
					// raises the event for the clamped text.
					lbName.Text = "255";
				}else
				{
 
					// "007" becomes "7"; the method returns because the assignment re-enters the
					// handler with the normalized text.
					if ( lbName.Text.Length > 0  &&  !lbName.Text.Equals( Convert.ToInt32(lbName.Text).ToString() ) )
					{
						lbName.Text = Convert.ToInt32(lbName.Text).ToString(); // leading zeroes are removed
						return;
					}

					// Move to next field of IP address on 3 digits in field
					if (  ( lbName.Text.Length == 3 )  &&  ( lbName != this.mpIp4TextBox ) ) 
					{
						TextBox lbTemp;
						// After three digits focus moves on, except from the last box.
						lbTemp =(TextBox) this.GetNextControl(lbName,true); 
						lbTemp.Focus();
						lbTemp.SelectionStart = 0;
						lbTemp.SelectionLength = lbTemp.Text.Length;
					}

					RaiseIpAddressControl_ValueChanged();
				}

			}else
			{
				RaiseIpAddressControl_ValueChanged();
			}
		}

		#region Component Designer generated code
		//Required method for Designer support - do not
		//modify the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.mpIp4TextBox = new System.Windows.Forms.TextBox();
			this.mpIp3TextBox = new System.Windows.Forms.TextBox();
			this.mpIp2TextBox = new System.Windows.Forms.TextBox();
			this.mpIp1TextBox = new System.Windows.Forms.TextBox();
			Label mpIpDot3Label = new System.Windows.Forms.Label();
			Label mpIpDot2Label = new System.Windows.Forms.Label();
			Label mpIpDot1Label = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mpIpDot3Label
			// 
			mpIpDot3Label.AutoSize = true;
			mpIpDot3Label.Location = new System.Drawing.Point(127, 9);
			mpIpDot3Label.Margin = new System.Windows.Forms.Padding( 4, 0, 4, 0);
			mpIpDot3Label.Name = "mpIpDot3Label";
			mpIpDot3Label.Size = new System.Drawing.Size(12, 17);
			mpIpDot3Label.TabIndex = 6;
			mpIpDot3Label.Text = ".";
			// 
			// mpIpDot2Label
			// 
			mpIpDot2Label.AutoSize = true;
			mpIpDot2Label.Location = new System.Drawing.Point(80, 9);
			mpIpDot2Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			mpIpDot2Label.Name = "mpIpDot2Label";
			mpIpDot2Label.Size = new System.Drawing.Size(12, 17);
			mpIpDot2Label.TabIndex = 5;
			mpIpDot2Label.Text = ".";
			// 
			// mpIpDot1Label
			// 
			mpIpDot1Label.AutoSize = true;
			mpIpDot1Label.Location = new System.Drawing.Point(33, 9);
			mpIpDot1Label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			mpIpDot1Label.Name = "mpIpDot1Label";
			mpIpDot1Label.Size = new System.Drawing.Size(12, 17);
			mpIpDot1Label.TabIndex = 4;
			mpIpDot1Label.Text = ".";
			// 
			// mpIp4TextBox
			// 
			this.mpIp4TextBox.Location = new System.Drawing.Point(140, 0);
			this.mpIp4TextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.mpIp4TextBox.Name = "mpIp4TextBox";
			this.mpIp4TextBox.Size = new System.Drawing.Size(32, 22);
			this.mpIp4TextBox.TabIndex = 3;
			this.mpIp4TextBox.Text = "000";
			this.mpIp4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpIp4TextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.mpIp4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// mpIp3TextBox
			// 
			this.mpIp3TextBox.Location = new System.Drawing.Point(93, 0);
			this.mpIp3TextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.mpIp3TextBox.Name = "mpIp3TextBox";
			this.mpIp3TextBox.Size = new System.Drawing.Size(32, 22);
			this.mpIp3TextBox.TabIndex = 2;
			this.mpIp3TextBox.Text = "000";
			this.mpIp3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpIp3TextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.mpIp3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// mpIp2TextBox
			// 
			this.mpIp2TextBox.Location = new System.Drawing.Point(47, 0);
			this.mpIp2TextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.mpIp2TextBox.Name = "mpIp2TextBox";
			this.mpIp2TextBox.Size = new System.Drawing.Size(32, 22);
			this.mpIp2TextBox.TabIndex = 1;
			this.mpIp2TextBox.Text = "000";
			this.mpIp2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpIp2TextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.mpIp2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// mpIp1TextBox
			// 
			this.mpIp1TextBox.Location = new System.Drawing.Point(0, 0);
			this.mpIp1TextBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.mpIp1TextBox.Name = "mpIp1TextBox";
			this.mpIp1TextBox.Size = new System.Drawing.Size(32, 22);
			this.mpIp1TextBox.TabIndex = 0;
			this.mpIp1TextBox.Text = "000";
			this.mpIp1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.mpIp1TextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			this.mpIp1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			// 
			// IpAddressControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.mpIp4TextBox);
			this.Controls.Add(mpIpDot3Label);
			this.Controls.Add(this.mpIp3TextBox);
			this.Controls.Add(mpIpDot2Label);
			this.Controls.Add(this.mpIp2TextBox);
			this.Controls.Add(mpIpDot1Label);
			this.Controls.Add(this.mpIp1TextBox);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "IpAddressControl";
			this.Size = new System.Drawing.Size(176, 26);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
