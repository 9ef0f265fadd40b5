using System;
using System.Windows.Forms;

namespace UtilitiesGui
{
	public partial class PositionControl
	{
		/// <summary>
		/// Last position given (millimeters, x y z); shown while the position info is active.
		/// </summary>
		float[] mpLastPosition = new float[3];

		/// <summary>
		/// Takes a new position (three floats, millimeters) from any thread; the timer shows it.
		/// </summary>
		public unsafe void SetPosition(float* pfPosition)
		{
			this.mpPositionMutex.WaitOne();
			for (int i = 0; i < 3; ++i)
			{
				this.mpLastPosition[i] = pfPosition[i];
			}
			this.mpPositionArray->mActive = 1;
			this.mpPositionArray->mPositionId++;
			this.mPositionLost = false;
			this.mpPositionMutex.ReleaseMutex();
		}

		/// <summary>
		/// Shows the last position in the current length unit, or "-" while it is lost or not yet
		/// given.
		/// </summary>
		private unsafe void UpdatePosition()
		{
			Label[] xLabels = { this.mpXValueLabel, this.mpYValueLabel, this.mpZValueLabel };
			this.mpPositionMutex.WaitOne();
			bool xShow = !this.mPositionLost && this.mpPositionArray != null && this.mpPositionArray->mActive != 0;
			for (int i = 0; i < 3; ++i)
			{
				xLabels[i].Text = xShow ? UnitsManager.MillimeterToLengthUnit(this.mpLastPosition[i]).ToString(UnitsManager.LengthUnitSmallFormat()) : "-";
			}
			this.mpPositionMutex.ReleaseMutex();
		}
	}
}
