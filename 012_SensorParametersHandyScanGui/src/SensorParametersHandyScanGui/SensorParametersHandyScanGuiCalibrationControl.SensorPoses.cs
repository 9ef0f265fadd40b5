namespace SensorParametersHandyScanGui
{
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	public partial class SensorParametersHandyScanGuiCalibrationControl
	{
		public SensorParametersHandyScanGuiCalibrationControl()
		{
			mpResourceManager = new ResourceManager("SensorParametersHandyScanGui.StringTable", typeof(SensorParametersHandyScanGuiCalibrationControl).Assembly);
			InitializeComponent();
			UpdateViewerCommands();
			ResetResults();
		}

		private static unsafe tvmet.m* NewVector()
		{
			tvmet.m* prVector = (tvmet.m*) NativeModule.New((uint) sizeof(tvmet.m));
			*prVector = default(tvmet.m);
			return prVector;
		}

		private static unsafe Pose3d* NewPose()
		{
			return Pose3d.Construct((Pose3d*) NativeModule.New((uint) sizeof(Pose3d)));
		}

		private static unsafe void DeletePose(ref Pose3d* prPose)
		{
			NativeModule.DestroyPose(prPose);
			NativeModule.Delete((void*) prPose);
			prPose = null;
		}

		/// <summary>
		/// Reads where the sensor is, with camera 2, the laser and the laser's projection; without
		/// one from the recalibrator the pose is released, so nothing is drawn for it.
		/// </summary>
		internal unsafe void GetCurrentSensorPose()
		{
			if (mpRecalibrator == null)
				return;
			if (mpCurrentSensorPose == null)
				mpCurrentSensorPose = NewPose();
			if (mpCurrentCamera2Position == null)
				mpCurrentCamera2Position = NewVector();
			if (mpCurrentLaserPosition == null)
				mpCurrentLaserPosition = NewVector();
			if (mpCurrentLaserProjection == null)
				mpCurrentLaserProjection = NewVector();
			if (!mpRecalibrator->GetCurrentSensorPose(mpCurrentSensorPose, mpCurrentCamera2Position, mpCurrentLaserPosition, mpCurrentLaserProjection))
				DeletePose(ref mpCurrentSensorPose);
		}

		/// <summary>
		/// Reads where the recalibration wants the sensor next, as GetCurrentSensorPose.
		/// </summary>
		internal unsafe void GetNextSensorPose()
		{
			if (mpRecalibrator == null)
				return;
			if (mpNextSensorPose == null)
				mpNextSensorPose = NewPose();
			if (mpNextCamera2Position == null)
				mpNextCamera2Position = NewVector();
			if (mpNextLaserPosition == null)
				mpNextLaserPosition = NewVector();
			if (!mpRecalibrator->GetNextSensorPose(mpNextSensorPose, mpNextCamera2Position, mpNextLaserPosition))
				DeletePose(ref mpNextSensorPose);
		}

		/// <summary>
		/// The laser seen from above: where it is wanted next (green), then where it is (red), with
		/// the line from the laser to its projection.
		/// </summary>
		internal unsafe void mpLaserPictureBox_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(Color.Black);
			if (mpNextSensorPose != null)
				DrawLaser(e.Graphics, Pens.Lime, mpNextLaserPosition, null);
			if (mpCurrentSensorPose != null)
				DrawLaser(e.Graphics, Pens.Red, mpCurrentLaserPosition, mpCurrentLaserProjection);
		}

		private unsafe void DrawLaser(Graphics ppGraphics, Pen ppPen, tvmet.m* prLaserPosition, tvmet.m* prLaserProjection)
		{
			float lX, lY;
			ProjectPointOnPictureBox(prLaserPosition, &lX, &lY);
			ppGraphics.DrawEllipse(ppPen, lX - 4.0f, lY - 4.0f, 8.0f, 8.0f);
			if (prLaserProjection != null)
			{
				float lProjectionX, lProjectionY;
				ProjectPointOnPictureBox(prLaserProjection, &lProjectionX, &lProjectionY);
				ppGraphics.DrawLine(ppPen, lX, lY, lProjectionX, lProjectionY);
			}
		}
	}
}
