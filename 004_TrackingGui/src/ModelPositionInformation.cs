/*
 * Pairs a model index, a feature index and a coded flag with a PositionControl that it creates,
 * colours with the given font colour and owns. Disposing this object disposes that control, so the
 * control must not be used after Dispose.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

using UtilitiesGui;

namespace TrackingGui
{
	class ModelPositionInformation : IDisposable
	{
		private int mModelIndex;
		private int mFeatureIndex;
		private bool mIsCoded;
		private PositionControl mpPositionControl;

		public ModelPositionInformation(int pModelIndex, int pFeatureIndex, [MarshalAs(UnmanagedType.I1)] bool pIsCoded, Color pColor)
		{
			mModelIndex = pModelIndex;
			mFeatureIndex = pFeatureIndex;
			mIsCoded = pIsCoded;

			mpPositionControl = new PositionControl(true);
			mpPositionControl.SetFontColor(pColor);
		}

		public int ModelIndex
		{
			get
			{
				return mModelIndex;
			}
		}

		public int FeatureIndex
		{
			get
			{
				return mFeatureIndex;
			}
		}

		public bool IsCoded
		{
			[return: MarshalAs(UnmanagedType.I1)] get
			{
				return mIsCoded;
			}
		}

		public PositionControl PositionControl
		{
			get
			{
				return mpPositionControl;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Only a call with disposing true releases the control; with false nothing is freed.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
		{
			if(disposing)
			{
				if (mpPositionControl != null)
				{
					mpPositionControl.Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Dispose has already released the control, so finalization is not needed.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
