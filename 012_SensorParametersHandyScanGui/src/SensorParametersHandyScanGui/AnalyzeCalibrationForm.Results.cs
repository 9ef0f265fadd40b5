using System;
using System.Drawing;
using System.Windows.Forms;

namespace SensorParametersHandyScanGui 
{
	public partial class AnalyzeCalibrationForm
	{
		/// <summary>
		/// The engine's expert-mode flag (0: off), which shows the colour results.
		/// </summary>
		private static unsafe int* ExpertModeFlag
		{
			get { return NativeModule.ExpertModeFlag; }
		}

		private static unsafe void ResetCalibrationErrorsRecorder( CalibrationErrorsRecorder* ppRecorder )
		{
			if( ppRecorder != null )
				ppRecorder->Reset();
		}

		/// <summary>
		/// Reads what the recorder holds and shows it: each series as a curve over its last
		/// sMaxCount frames, and as a grid row of its last, average, largest and smallest value, in
		/// the series' colour (a lighter shade in the grid). Colour series are drawn in their
		/// channel's colour.
		/// </summary>
		unsafe public void UpdateResults()
		{
			if( mpRecorder == null )
				return;

			mpStereoErrorsArray = mpRecorder->GetStereoErrors();
			mpLaserErrorsArray = mpRecorder->GetLaserErrors();
			mpColorErrorsArrayR = mpRecorder->GetColorErrors( 0 );
			mpColorErrorsArrayG = mpRecorder->GetColorErrors( 1 );
			mpColorErrorsArrayB = mpRecorder->GetColorErrors( 2 );
			mpTemperatureTextBox.Text = mpRecorder->GetTemperature().ToString( "0.0" );

			DisplayErrors( mpStereoErrorsDiagram, mpStereoDataGridView, new float[][][] { mpStereoErrorsArray }, new string[] { "" } );
			DisplayErrors( mpLaserErrorsDiagram, mpLaserDataGridView, new float[][][] { mpLaserErrorsArray }, new string[] { "" } );
			DisplayErrors( mpColorErrorsDiagram, mpColorDataGridView, new float[][][] { mpColorErrorsArrayR, mpColorErrorsArrayG, mpColorErrorsArrayB }, new string[] { "R ", "G ", "B " } );
		}

		/// <summary>
		/// ppErrors holds one group of series per colour (one group: a colour per series);
		/// ppGroupNames prefixes the row names, which number the series from 1.
		/// </summary>
		private void DisplayErrors( ProcessGui.DiagramDisplayControl ppDiagram, DataGridView ppGridView, float[][][] ppErrors, string[] ppGroupNames )
		{
			ppDiagram.PreventUpdates = true;
			ppDiagram.Reset();
			ppGridView.Rows.Clear();
			int lFrameCount = 1;
			float lMinimum = 0.0f;
			float lMaximum = 0.0f;
			int lPlot = 0;
			for( int lGroup = 0; lGroup < ppErrors.Length; lGroup++ )
			{
				for( int lSeries = 0; lSeries < ppErrors[lGroup].Length; lSeries++, lPlot++ )
				{
					float[] lpValues = ppErrors[lGroup][lSeries];
					int lColor = ( ppErrors.Length > 1 ? lGroup : lSeries ) % mpColors.Length;
					int lFirst = Math.Max( 0, lpValues.Length - sMaxCount );
					int lCount = lpValues.Length - lFirst;
					if( lCount == 0 )
						continue;
					float[] lpXValues = new float[lCount];
					float[] lpYValues = new float[lCount];
					float lSum = 0.0f;
					float lSeriesMinimum = float.MaxValue;
					float lSeriesMaximum = float.MinValue;
					for( int i = 0; i < lCount; i++ )
					{
						lpXValues[i] = i;
						lpYValues[i] = lpValues[lFirst + i];
						lSum += lpYValues[i];
						lSeriesMinimum = Math.Min( lSeriesMinimum, lpYValues[i] );
						lSeriesMaximum = Math.Max( lSeriesMaximum, lpYValues[i] );
					}
					ppDiagram.Plot( lPlot, lpXValues, lpYValues, lCount, mpColors[lColor] );
					lFrameCount = Math.Max( lFrameCount, lCount );
					lMinimum = Math.Min( lMinimum, lSeriesMinimum );
					lMaximum = Math.Max( lMaximum, lSeriesMaximum );

					int lRow = ppGridView.Rows.Add( lpYValues[lCount - 1], lSum / lCount, lSeriesMaximum, lSeriesMinimum );
					ppGridView.Rows[lRow].HeaderCell.Value = ppGroupNames[lGroup] + ( lSeries + 1 ).ToString();
					ppGridView.Rows[lRow].DefaultCellStyle.BackColor = mpLightColors[lColor];
				}
			}
			ppDiagram.SetXAxisRange( 0.0, lFrameCount );
			ppDiagram.SetYAxisRange( lMinimum, lMaximum > lMinimum ? lMaximum : lMinimum + 1.0 );
			ppDiagram.PreventUpdates = false;
			ppDiagram.Refresh();
		}
	}
}
