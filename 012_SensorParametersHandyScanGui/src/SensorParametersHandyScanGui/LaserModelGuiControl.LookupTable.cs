using System;
using System.Drawing;
using System.Windows.Forms;

namespace SensorParametersHandyScanGui
{
	public partial class LaserModelGuiControl
	{
		/// <summary>
		/// Shows the laser's temperature settings and the camera's limit lines, then the lookup
		/// table of the temperature chosen.
		/// </summary>
		public unsafe void UpdateInterface()
		{
			if( mpLaserModel != null ){
				mpMinimumTemperatureTextBox.Text = mpLaserModel->segmentationParameters.offSetMinimumTemperature.ToString();
				mpMaximumTemperatureTextBox.Text = mpLaserModel->segmentationParameters.offSetMaximumTemperature.ToString();
				mpCompensationModeComboBox.SelectedIndex = (int)mpLaserModel->segmentationParameters.compensationMode;
			}
			if( mpCameraModel != null ){
				mActiveLeft = mpCameraModel->activeLimitLeft;
				mActiveRight = mpCameraModel->activeLimitRight;
				mInactiveTop = mpCameraModel->inactiveLimitTop;
				mInactiveBottom = mpCameraModel->inactiveLimitBottom;
			}
			DisplayLookupTable();
		}

		/// <summary>
		/// Shows the laser's settings as another camera's tab holds them: both tabs edit the one laser.
		/// </summary>
		public void ShowLaserSettingsOf( LaserModelGuiControl ppLaserGui )
		{
			mpMinimumTemperatureTextBox.Text = ppLaserGui.mpMinimumTemperatureTextBox.Text;
			mpMaximumTemperatureTextBox.Text = ppLaserGui.mpMaximumTemperatureTextBox.Text;
			mpCompensationModeComboBox.SelectedIndex = ppLaserGui.mpCompensationModeComboBox.SelectedIndex;
		}

		/// <summary>
		/// Draws the lookup table of the chosen temperature as a gray image, brighter where the
		/// laser point is farther (z), black where the table holds no point; it is scaled to fit the
		/// picture box. The corrections of that temperature go to the four boxes.
		/// </summary>
		private unsafe void DisplayLookupTable()
		{
			mpLookupTableBitmap = null;
			mLookupWidth = 0;
			mLookupHeight = 0;
			int lTemperature = mpLookUpTableTemperatureComboBox.SelectedIndex;
			if( mpLaserModel != null && mpCameraModel != null && lTemperature >= 0 ){
				TextBox[] lpCorrectionTextBoxes = { mpCorrection0TextBox, mpCorrection1TextBox, mpCorrection2TextBox, mpCorrection3TextBox };
				for( int i = 0; i < lpCorrectionTextBoxes.Length; i++ ){
					lpCorrectionTextBoxes[i].Text = mpLaserModel->GetCorrection( lTemperature, i ).ToString( "0.000000" );
				}
				CameraModel.LookupTable lpTable = mpCameraModel->GetLaserLookupTable( lTemperature );
				if( lpTable.width > 0 && lpTable.height > 0 ){
					float lMinimum = float.MaxValue;
					float lMaximum = float.MinValue;
					for( int i = 2; i < lpTable.points.Length; i += 3 ){
						if( !float.IsNaN( lpTable.points[i] ) ){
							lMinimum = Math.Min( lMinimum, lpTable.points[i] );
							lMaximum = Math.Max( lMaximum, lpTable.points[i] );
						}
					}
					float lRange = lMaximum > lMinimum ? lMaximum - lMinimum : 1.0f;
					mpLookupTableBitmap = new Bitmap( lpTable.width, lpTable.height );
					for( int y = 0; y < lpTable.height; y++ ){
						for( int x = 0; x < lpTable.width; x++ ){
							float z = lpTable.points[(y * lpTable.width + x) * 3 + 2];
							int lGray = float.IsNaN( z ) ? 0 : 55 + (int)(200.0f * (z - lMinimum) / lRange);
							mpLookupTableBitmap.SetPixel( x, y, Color.FromArgb( lGray, lGray, lGray ) );
						}
					}
					mLookupWidth = lpTable.width;
					mLookupHeight = lpTable.height;
					mDisplayScale = Math.Min( (double)mpLookupTablePictureBox.ClientSize.Width / mLookupWidth, (double)mpLookupTablePictureBox.ClientSize.Height / mLookupHeight );
				}
			}
			mpLookupTablePictureBox.Invalidate();
		}

		/// <summary>
		/// Shows the laser point under the mouse; while a limit line is held it follows the mouse,
		/// kept inside the table and at least mMinLineDistance from its partner line.
		/// </summary>
		private unsafe void mpLookupTablePictureBox_MouseMove( object sender, MouseEventArgs e )
		{
			if( mpLaserModel == null || mpCameraModel == null || mLookupWidth == 0 || mLookupHeight == 0 ){
				return;
			}
			int x = (int)( e.X / mDisplayScale );
			int y = (int)( e.Y / mDisplayScale );
			if( x >= 0 && x < mLookupWidth && y >= 0 && y < mLookupHeight ){
				float[] lpPoints = mpCameraModel->GetLaserLookupTable( mpLookUpTableTemperatureComboBox.SelectedIndex ).points;
				int lIndex = (y * mLookupWidth + x) * 3;
				mpCurrentPositionTextBox.Text = "X: " + lpPoints[lIndex].ToString( "000.000" ) + "\r\nY: " + lpPoints[lIndex + 1].ToString( "000.000" ) + "\r\nZ: " + lpPoints[lIndex + 2].ToString( "000.000" ) + "\r\n";
			}
			if( !mPainting ){
				return;
			}
			if( mMovingActiveLeft ){
				mActiveLeft = Math.Max( 0, Math.Min( x, mActiveRight - mMinLineDistance ) );
			}
			else if( mMovingActiveRight ){
				mActiveRight = Math.Min( mLookupWidth - 1, Math.Max( x, mActiveLeft + mMinLineDistance ) );
			}
			else if( mMovingInactiveTop ){
				mInactiveTop = Math.Max( 0, Math.Min( y, mInactiveBottom - mMinLineDistance ) );
			}
			else if( mMovingInactiveBottom ){
				mInactiveBottom = Math.Min( mLookupHeight - 1, Math.Max( y, mInactiveTop + mMinLineDistance ) );
			}
			mpLookupTablePictureBox.Invalidate();
			raise_ParametersChanged();
		}
	}
}
