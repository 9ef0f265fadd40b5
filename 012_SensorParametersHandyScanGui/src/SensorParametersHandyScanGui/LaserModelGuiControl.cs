/*
 * Lets the user edit a laser model's segmentation settings and a camera model's active and
 * inactive limits, both held through raw pointers that the host supplies with AttachLaserModel and
 * AttachCameraModel. The paint, mouse-down and mouse-up handlers show a scaled lookup-table bitmap
 * with four draggable yellow limit lines and track which line is being dragged. Any edit to a
 * temperature box or the compensation mode raises ParametersChanged. The host then calls
 * UpdateParameters, which copies the values on screen into the native structs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ProcessGui;

namespace SensorParametersHandyScanGui
{
	public partial class LaserModelGuiControl : UserControl
	{
		public event ParametersChangedDelegate ParametersChanged;
		/// <summary>
		/// Hit tolerance in lookup-table pixels; the tests are strict, so a press grabs a line only
		/// within 4 pixels of it.
		/// </summary>
		private static int mMouseSensitivity = 5;
		private static int mMinLineDistance = 10;
		private unsafe LaserModel* mpLaserModel = null;
		private unsafe CameraModel* mpCameraModel = null;
		private Bitmap mpLookupTableBitmap = null;
		private int mLookupWidth = 0;
		private int mLookupHeight = 0;
		/// <summary>
		/// Screen pixels per lookup-table pixel; the limits and lookup sizes are kept in
		/// lookup-table coordinates.
		/// </summary>
		private double mDisplayScale = 0.0;
		private bool mPainting = false;
		/// <summary>
		/// Limit positions shared by the paint handler, the mouse handlers and UpdateParameters.
		/// </summary>
		private int mActiveLeft = 0;
		private int mActiveRight = 0;
		private int mInactiveTop = 0;
		private int mInactiveBottom = 0;
		/// <summary>
		/// At most one of these flags is set per press, because MouseDown picks only the first line
		/// that matches.
		/// </summary>
		private bool mMovingActiveLeft = false;
		private bool mMovingActiveRight = false;
		private bool mMovingInactiveTop = false;
		private bool mMovingInactiveBottom = false;
		private SolidBrush mpBrush = new SolidBrush(Color.FromArgb(255, 255, 000));
		private Pen mpPen = new Pen(Color.FromArgb(255, 255, 000));
		private Font mpFont = new Font("Tahoma", 11.25F);

		private PictureBox mpLookupTablePictureBox;
		private ComboBox mpLookUpTableTemperatureComboBox;
		private TextBox mpCurrentPositionTextBox;
		private TextBox mpCorrection0TextBox;
		private TextBox mpCorrection1TextBox;
		private TextBox mpCorrection2TextBox;
		private TextBox mpCorrection3TextBox;
		private TextBox mpMinimumTemperatureTextBox;
		private TextBox mpMaximumTemperatureTextBox;
		private ComboBox mpCompensationModeComboBox;
		private System.ComponentModel.Container components = null;

		public LaserModelGuiControl()
		{
			bool initialized = false;
			try{
				this.InitializeComponent();
				// Setting the index from none to 0 fires SelectedIndexChanged, so the lookup table
				// is displayed during construction.
				mpLookUpTableTemperatureComboBox.SelectedIndex = 0;
				initialized = true;
			}
			finally{
				// If InitializeComponent or the selection throws, the base is disposed here and
				// the exception still propagates.
				if( !initialized ){
					base.Dispose( true );
				}
			}
		}

		protected unsafe override void Dispose( bool disposing )
		{
			if( disposing ){
				try{
					if( components != null ){
						components.Dispose();
					}
				} // End try
				finally{
					// Runs in finally so the base still disposes even if components.Dispose
					// throws.
					base.Dispose( true );
				}
			}
			else{
				base.Dispose( false );
			}
		}

		protected void raise_ParametersChanged()
		{
			// The delegate is copied to a local so that a handler removed between the null check
			// and the call cannot leave a null to invoke.
			ParametersChangedDelegate handler = ParametersChanged;
			if( handler != null ){
				handler();
			}
		}

		public unsafe void AttachLaserModel( LaserModel* ppLaserModel )
		{
			mpLaserModel = ppLaserModel;
		}

		public unsafe void AttachCameraModel( CameraModel* ppCameraModel )
		{
			mpCameraModel = ppCameraModel;
		}

		public unsafe void UpdateParameters()
		{
			if( mpLaserModel != null ){
				double temperature;
				// If the text does not parse, the previous temperature in the model is kept.
				if( double.TryParse( mpMinimumTemperatureTextBox.Text, out temperature ) ){
					mpLaserModel->segmentationParameters.offSetMinimumTemperature = temperature;
				}
				if( double.TryParse( mpMaximumTemperatureTextBox.Text, out temperature ) ){
					mpLaserModel->segmentationParameters.offSetMaximumTemperature = temperature;
				}
				// The index is cast straight to the enum, so the item order Enabled, Temperature 0
				// Only, Temperature 1 Only must match the enum's values.
				mpLaserModel->segmentationParameters.compensationMode = (LaserModel.CompensationMode.Type)mpCompensationModeComboBox.SelectedIndex;
				// Limits are written only when a camera model is attached as well as the laser
				// model.
				if( mpCameraModel != null ){
					mpCameraModel->activeLimitLeft = mActiveLeft;
					mpCameraModel->activeLimitRight = mActiveRight;
					mpCameraModel->inactiveLimitTop = mInactiveTop;
					mpCameraModel->inactiveLimitBottom = mInactiveBottom;
				}
			} // End if
		}

		private unsafe void mpLookupTablePictureBox_Paint( object sender, PaintEventArgs e )
		{
			Graphics graphics = e.Graphics;
			// Without a laser model, nonzero lookup size and a bitmap, the box is cleared to
			// black.
			if( mpLaserModel != null && mLookupWidth != 0 && mLookupHeight != 0 && mpLookupTableBitmap != null ){
				graphics.ResetTransform();
				float scale = (float)mDisplayScale;
				// Everything after this is drawn in lookup-table coordinates, so the lines and the
				// label text scale with the image.
				graphics.ScaleTransform( scale, scale );
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
				graphics.DrawImage( mpLookupTableBitmap, 0, 0 );
				if( mpCameraModel != null ){
					float drawActiveLeft = mActiveLeft;
					float drawActiveRight = mActiveRight;
					float drawInactiveTop = mInactiveTop;
					float drawInactiveBottom = mInactiveBottom;
					// Draw Labels
					int activeLeft = mActiveLeft;
					// Labels sit 35 pixels left of the left line, 5 right of the right line, 25
					// above the top line and just below the bottom line.
					graphics.DrawString( activeLeft.ToString( "0" ), mpFont, mpBrush, mActiveLeft - 35, 10 );
					int activeRight = mActiveRight;
					graphics.DrawString( activeRight.ToString( "0" ), mpFont, mpBrush, mActiveRight + 5, 10 );
					int inactiveTop = mInactiveTop;
					graphics.DrawString( inactiveTop.ToString( "0" ), mpFont, mpBrush, 10, mInactiveTop - 25 );
					int inactiveBottom = mInactiveBottom;
					graphics.DrawString( inactiveBottom.ToString( "0" ), mpFont, mpBrush, 10, mInactiveBottom );
					// Draw Lines
					graphics.DrawLine( mpPen, drawActiveLeft, 0, drawActiveLeft, mLookupHeight );
					graphics.DrawLine( mpPen, drawActiveRight, 0, drawActiveRight, mLookupHeight );
					graphics.DrawLine( mpPen, 0, drawInactiveTop, mLookupWidth, drawInactiveTop );
					graphics.DrawLine( mpPen, 0, drawInactiveBottom, mLookupWidth, drawInactiveBottom );
				} // End if
			} // End if
			else{
				Color color = Color.FromArgb( 0, 0, 0 );
				graphics.Clear( color );
			}
		}

		private unsafe void mpLookupTablePictureBox_MouseDown( object sender, MouseEventArgs e )
		{
			if( mpLaserModel != null && mpCameraModel != null && mLookupWidth != 0 && mLookupHeight != 0 ){
				// Converts screen position to table coordinates; for example, at scale 0.5 a press
				// at e.X 100 gives x 200.
				int x = (int)( e.X / mDisplayScale );
				int y = (int)( e.Y / mDisplayScale );
				// Tests run left, right, top, bottom, so when lines are within tolerance of each
				// other the earlier one wins.
				if( x > (mActiveLeft - mMouseSensitivity) && x < (mActiveLeft + mMouseSensitivity) ){
					Cursor = Cursors.VSplit;
					mMovingActiveLeft = true;
					mPainting = true;
				}
				else if( x > (mActiveRight - mMouseSensitivity) && x < (mActiveRight + mMouseSensitivity) ){
					Cursor = Cursors.VSplit;
					mMovingActiveRight = true;
					mPainting = true;
				}
				else if( y > (mInactiveTop - mMouseSensitivity) && y < (mInactiveTop + mMouseSensitivity) ){
					Cursor = Cursors.HSplit;
					mMovingInactiveTop = true;
					mPainting = true;
				}
				else if( y > (mInactiveBottom - mMouseSensitivity) && y < (mInactiveBottom + mMouseSensitivity) ){
					Cursor = Cursors.HSplit;
					mMovingInactiveBottom = true;
					mPainting = true;
				}
			}
		}

		private unsafe void mpLookupTablePictureBox_MouseUp( object sender, MouseEventArgs e )
		{
			if( mpLaserModel != null && mpCameraModel != null && mLookupWidth != 0 && mLookupHeight != 0 ){
				// Every drag flag is cleared regardless of which line was held.
				mMovingActiveLeft = false;
				mMovingActiveRight = false;
				mMovingInactiveTop = false;
				mMovingInactiveBottom = false;
				mPainting = false;
			}
		}

		private void mpLookUpTableTemperatureComboBox_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			DisplayLookupTable();
		}

		private void mpTextBox_TextChanged( object sender, System.EventArgs e )
		{
			// Shared handler for both temperature boxes and the compensation-mode selection.
			raise_ParametersChanged();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
		  this.mpLookUpTableTemperatureComboBox = new System.Windows.Forms.ComboBox();
		  this.mpLookupTablePictureBox = new System.Windows.Forms.PictureBox();
		  this.mpCurrentPositionTextBox = new System.Windows.Forms.TextBox();
		  this.mpCorrection0TextBox = new System.Windows.Forms.TextBox();
		  this.mpCorrection1TextBox = new System.Windows.Forms.TextBox();
		  this.mpCorrection2TextBox = new System.Windows.Forms.TextBox();
		  this.mpCorrection3TextBox = new System.Windows.Forms.TextBox();
		  this.mpMinimumTemperatureTextBox = new System.Windows.Forms.TextBox();
		  this.mpMaximumTemperatureTextBox = new System.Windows.Forms.TextBox();
		  this.mpCompensationModeComboBox = new System.Windows.Forms.ComboBox();
		  System.Windows.Forms.Label mpLookUpTableTemperatureLabel = new System.Windows.Forms.Label();
		  System.Windows.Forms.Label mpCompensationModeLabel = new System.Windows.Forms.Label();
		  System.Windows.Forms.Label mpCorrectionLabel = new System.Windows.Forms.Label();
		  System.Windows.Forms.Label mpMinimumTemperatureLabel = new System.Windows.Forms.Label();
		  System.Windows.Forms.Label mpMaximumTemperatureLabel = new System.Windows.Forms.Label();
		  ((System.ComponentModel.ISupportInitialize)(this.mpLookupTablePictureBox)).BeginInit();
		  this.SuspendLayout();
		  // 
		  // mpLookUpTableTemperatureLabel
		  // 
		  mpLookUpTableTemperatureLabel.Location = new System.Drawing.Point( 7, 506 );
		  mpLookUpTableTemperatureLabel.Name = "mpLookUpTableTemperatureLabel";
		  mpLookUpTableTemperatureLabel.Size = new System.Drawing.Size( 72, 16 );
		  mpLookUpTableTemperatureLabel.TabIndex = 27;
		  mpLookUpTableTemperatureLabel.Text = "Temperature";
		  // 
		  // mpLookUpTableTemperatureComboBox
		  // 
		  this.mpLookUpTableTemperatureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		  this.mpLookUpTableTemperatureComboBox.Items.AddRange( new object[] {
            "Low",
            "High"} );
		  this.mpLookUpTableTemperatureComboBox.Location = new System.Drawing.Point( 79, 503 );
		  this.mpLookUpTableTemperatureComboBox.Name = "mpLookUpTableTemperatureComboBox";
		  this.mpLookUpTableTemperatureComboBox.Size = new System.Drawing.Size( 80, 21 );
		  this.mpLookUpTableTemperatureComboBox.TabIndex = 28;
		  this.mpLookUpTableTemperatureComboBox.SelectedIndexChanged += new System.EventHandler( this.mpLookUpTableTemperatureComboBox_SelectedIndexChanged );
		  // 
		  // mpLookupTablePictureBox
		  // 
		  this.mpLookupTablePictureBox.BackColor = System.Drawing.SystemColors.Control;
		  this.mpLookupTablePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		  this.mpLookupTablePictureBox.Location = new System.Drawing.Point( 7, 5 );
		  this.mpLookupTablePictureBox.Name = "mpLookupTablePictureBox";
		  this.mpLookupTablePictureBox.Size = new System.Drawing.Size( 656, 492 );
		  this.mpLookupTablePictureBox.TabIndex = 26;
		  this.mpLookupTablePictureBox.TabStop = false;
		  this.mpLookupTablePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler( this.mpLookupTablePictureBox_MouseMove );
		  this.mpLookupTablePictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler( this.mpLookupTablePictureBox_MouseDown );
		  this.mpLookupTablePictureBox.Paint += new System.Windows.Forms.PaintEventHandler( this.mpLookupTablePictureBox_Paint );
		  this.mpLookupTablePictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler( this.mpLookupTablePictureBox_MouseUp );
		  // 
		  // mpCurrentPositionTextBox
		  // 
		  this.mpCurrentPositionTextBox.Location = new System.Drawing.Point( 596, 442 );
		  this.mpCurrentPositionTextBox.Multiline = true;
		  this.mpCurrentPositionTextBox.Name = "mpCurrentPositionTextBox";
		  this.mpCurrentPositionTextBox.ReadOnly = true;
		  this.mpCurrentPositionTextBox.Size = new System.Drawing.Size( 60, 45 );
		  this.mpCurrentPositionTextBox.TabIndex = 33;
		  this.mpCurrentPositionTextBox.Text = "X: 000.000\r\nY: 000.000\r\nZ: 000.000\r\n";
		  // 
		  // mpCorrection0TextBox
		  // 
		  this.mpCorrection0TextBox.Location = new System.Drawing.Point( 69, 527 );
		  this.mpCorrection0TextBox.Name = "mpCorrection0TextBox";
		  this.mpCorrection0TextBox.ReadOnly = true;
		  this.mpCorrection0TextBox.Size = new System.Drawing.Size( 57, 20 );
		  this.mpCorrection0TextBox.TabIndex = 42;
		  // 
		  // mpCorrection1TextBox
		  // 
		  this.mpCorrection1TextBox.Location = new System.Drawing.Point( 132, 527 );
		  this.mpCorrection1TextBox.Name = "mpCorrection1TextBox";
		  this.mpCorrection1TextBox.ReadOnly = true;
		  this.mpCorrection1TextBox.Size = new System.Drawing.Size( 62, 20 );
		  this.mpCorrection1TextBox.TabIndex = 43;
		  // 
		  // mpCorrection2TextBox
		  // 
		  this.mpCorrection2TextBox.Location = new System.Drawing.Point( 200, 527 );
		  this.mpCorrection2TextBox.Name = "mpCorrection2TextBox";
		  this.mpCorrection2TextBox.ReadOnly = true;
		  this.mpCorrection2TextBox.Size = new System.Drawing.Size( 57, 20 );
		  this.mpCorrection2TextBox.TabIndex = 44;
		  // 
		  // mpCorrection3TextBox
		  // 
		  this.mpCorrection3TextBox.Location = new System.Drawing.Point( 263, 528 );
		  this.mpCorrection3TextBox.Name = "mpCorrection3TextBox";
		  this.mpCorrection3TextBox.ReadOnly = true;
		  this.mpCorrection3TextBox.Size = new System.Drawing.Size( 57, 20 );
		  this.mpCorrection3TextBox.TabIndex = 45;
		  // 
		  // mpCorrectionLabel
		  // 
		  mpCorrectionLabel.AutoSize = true;
		  mpCorrectionLabel.Location = new System.Drawing.Point( 8, 530 );
		  mpCorrectionLabel.Name = "mpCorrectionLabel";
		  mpCorrectionLabel.Size = new System.Drawing.Size( 55, 13 );
		  mpCorrectionLabel.TabIndex = 46;
		  mpCorrectionLabel.Text = "Correction";
		  // 
		  // mpMinimumTemperatureTextBox
		  // 
		  this.mpMinimumTemperatureTextBox.Location = new System.Drawing.Point( 454, 503 );
		  this.mpMinimumTemperatureTextBox.Name = "mpMinimumTemperatureTextBox";
		  this.mpMinimumTemperatureTextBox.Size = new System.Drawing.Size( 48, 20 );
		  this.mpMinimumTemperatureTextBox.TabIndex = 48;
		  this.mpMinimumTemperatureTextBox.TextChanged += new System.EventHandler( this.mpTextBox_TextChanged );
		  // 
		  // mpMinimumTemperatureLabel
		  // 
		  mpMinimumTemperatureLabel.AutoSize = true;
		  mpMinimumTemperatureLabel.Location = new System.Drawing.Point( 330, 507 );
		  mpMinimumTemperatureLabel.Name = "mpMinimumTemperatureLabel";
		  mpMinimumTemperatureLabel.Size = new System.Drawing.Size( 111, 13 );
		  mpMinimumTemperatureLabel.TabIndex = 47;
		  mpMinimumTemperatureLabel.Text = "Minimum Temperature";
		  // 
		  // mpMaximumTemperatureTextBox
		  // 
		  this.mpMaximumTemperatureTextBox.Location = new System.Drawing.Point( 454, 527 );
		  this.mpMaximumTemperatureTextBox.Name = "mpMaximumTemperatureTextBox";
		  this.mpMaximumTemperatureTextBox.Size = new System.Drawing.Size( 48, 20 );
		  this.mpMaximumTemperatureTextBox.TabIndex = 50;
		  this.mpMaximumTemperatureTextBox.TextChanged += new System.EventHandler( this.mpTextBox_TextChanged );
		  // 
		  // mpMaximumTemperatureLabel
		  // 
		  mpMaximumTemperatureLabel.AutoSize = true;
		  mpMaximumTemperatureLabel.Location = new System.Drawing.Point( 330, 531 );
		  mpMaximumTemperatureLabel.Name = "mpMaximumTemperatureLabel";
		  mpMaximumTemperatureLabel.Size = new System.Drawing.Size( 114, 13 );
		  mpMaximumTemperatureLabel.TabIndex = 49;
		  mpMaximumTemperatureLabel.Text = "Maximum Temperature";
		  // 
		  // mpCompensationModeComboBox
		  // 
		  this.mpCompensationModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		  this.mpCompensationModeComboBox.Items.AddRange( new object[] {
            "Enabled",
            "Temperature 0 Only",
            "Temperature 1 Only"} );
		  this.mpCompensationModeComboBox.Location = new System.Drawing.Point( 523, 524 );
		  this.mpCompensationModeComboBox.Name = "mpCompensationModeComboBox";
		  this.mpCompensationModeComboBox.Size = new System.Drawing.Size( 130, 21 );
		  this.mpCompensationModeComboBox.TabIndex = 52;
		  this.mpCompensationModeComboBox.SelectedIndexChanged += new System.EventHandler( this.mpTextBox_TextChanged );
		  // 
		  // mpCompensationModeLabel
		  // 
		  mpCompensationModeLabel.AutoSize = true;
		  mpCompensationModeLabel.Location = new System.Drawing.Point( 520, 506 );
		  mpCompensationModeLabel.Name = "mpCompensationModeLabel";
		  mpCompensationModeLabel.Size = new System.Drawing.Size( 104, 13 );
		  mpCompensationModeLabel.TabIndex = 51;
		  mpCompensationModeLabel.Text = "Compensation Mode";
		  // 
		  // LaserModelGuiControl
		  // 
		  this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
		  this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		  this.Controls.Add( mpCompensationModeLabel );
		  this.Controls.Add( this.mpCompensationModeComboBox );
		  this.Controls.Add( this.mpMinimumTemperatureTextBox );
		  this.Controls.Add( mpMinimumTemperatureLabel );
		  this.Controls.Add( this.mpMaximumTemperatureTextBox );
		  this.Controls.Add( mpMaximumTemperatureLabel );
		  this.Controls.Add( this.mpCorrection0TextBox );
		  this.Controls.Add( this.mpCorrection1TextBox );
		  this.Controls.Add( this.mpCorrection2TextBox );
		  this.Controls.Add( this.mpCorrection3TextBox );
		  this.Controls.Add( mpCorrectionLabel );
		  this.Controls.Add( this.mpCurrentPositionTextBox );
		  this.Controls.Add( this.mpLookUpTableTemperatureComboBox );
		  this.Controls.Add( mpLookUpTableTemperatureLabel );
		  this.Controls.Add( this.mpLookupTablePictureBox );
		  this.Name = "LaserModelGuiControl";
		  this.Size = new System.Drawing.Size( 670, 550 );
		  ((System.ComponentModel.ISupportInitialize)(this.mpLookupTablePictureBox)).EndInit();
		  this.ResumeLayout( false );
		  this.PerformLayout();
		}
		#endregion
	}
}
