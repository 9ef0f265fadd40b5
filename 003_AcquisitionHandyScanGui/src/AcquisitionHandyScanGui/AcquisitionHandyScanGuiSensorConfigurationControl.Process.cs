using System;
using ProcessGui;

#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
  public partial class AcquisitionHandyScanGuiSensorConfigurationControl
  {
    /// <summary>
    /// Shows the laser power (percent of full power) and the shutter (ms, the first camera's; the
    /// track bar counts hundredths of a millisecond) of the attached process.
    /// </summary>
    unsafe public void UpdateInterface()
    {
      if( mpProcess != null )
      {
        double vLaserPower = mpProcess->parameters.laserPower;
        mpLaserPowerTrackbar.Value = (int) Math.Round( vLaserPower * mpLaserPowerTrackbar.Maximum );
        mpLaserPowerCurrentValueLabel.Text = vLaserPower.ToString( "0 %" );

        double vShutter = mpProcess->cameras[0].shutter.value;
        mpShutterTrackbar.Value = Math.Min( mpShutterTrackbar.Maximum, Math.Max( mpShutterTrackbar.Minimum, (int) Math.Round( vShutter * 100 ) ) );
        mpShutterCurrentValueLabel.Text = vShutter.ToString( "0.00 ms" );
      }
    } // AcquisitionHandyScanGuiSensorConfigurationControl.UpdateInterface


    /// <summary>
    /// The settings panel has no apply step (UpdateParameters does nothing): a moved track bar
    /// goes straight to the process.
    /// </summary>
    unsafe private void mpLaserPowerTrackbar_Scroll( object sender, EventArgs e )
    {
      double vLaserPower = (double) mpLaserPowerTrackbar.Value / (double) mpLaserPowerTrackbar.Maximum;
      mpLaserPowerCurrentValueLabel.Text = vLaserPower.ToString( "0 %" );
      if( mpProcess != null )
      {
        mpProcess->parameters.laserPower = vLaserPower;
      }
      raise_ParametersChanged();
    } // AcquisitionHandyScanGuiSensorConfigurationControl.mpLaserPowerTrackbar_Scroll


    /// <summary>
    /// The shutter is set on every camera.
    /// </summary>
    unsafe private void mpShutterTrackbar_Scroll( object sender, EventArgs e )
    {
      double vShutter = mpShutterTrackbar.Value / 100.0;
      mpShutterCurrentValueLabel.Text = vShutter.ToString( "0.00 ms" );
      if( mpProcess != null )
      {
        foreach( AcquisitionHandyScan.Camera vCamera in mpProcess->cameras )
        {
          vCamera.shutter.value = vShutter;
        }
      }
      raise_ParametersChanged();
    } // AcquisitionHandyScanGuiSensorConfigurationControl.mpShutterTrackbar_Scroll
  } // AcquisitionHandyScanGuiSensorConfigurationControl
} // AcquisitionHandyScanGui

#pragma warning restore 1591
