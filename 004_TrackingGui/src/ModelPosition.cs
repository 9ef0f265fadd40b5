using System;

using tvmet;
using UtilitiesGui;

namespace TrackingGui
{
	// a model position
	partial class ModelPosition: IDisposable
	{
		TrackingPosition mpPosition;
		VisibilityTimeArray mpTimeValid;

	   float mMinimumX;
	   float mMaximumX;
		float mMinimumY;
		float mMaximumY;
		float mMinimumZ;
		float mMaximumZ;

		// flag use to indicate that the maxmimuma are valid
		bool mMinMaxValid = false;
		// the model index
		int mModelIndex;
		// the feature index
		int mFeatureIndex;
		// true if the feature is coded
		bool mIsCoded;



		// the las timestamp...
		uint mLastTime = 0;

		/// <summary>
		/// Reads the sequence immediately, so the position data and min-max bounds are filled on
		/// construction.
		/// </summary>
		public ModelPosition(TrackingSequence ppSequence, int pModelIndex, int pFeatureIndex, bool pIsCoded)
		{
			mModelIndex = pModelIndex;
			mFeatureIndex = pFeatureIndex;
			mIsCoded = pIsCoded;
			mpPosition = new TrackingPosition();
			mpTimeValid = new VisibilityTimeArray();

			FillData(ppSequence);
		}

		// releases the position data
		protected void DisposeUnmanagedObject()
		{
			if (mpPosition != null)
			{
				mpPosition.Dispose();
			}
		}

		// returns the model index
		public int ModelIndex { get { return mModelIndex; } }

		// the minimum and maximum value ...
		// returns true if we've data..
		public bool GetMinimumMaximum(ref float prMinimumX, ref float prMaximumX, ref float prMinimumY, ref float prMaximumY, ref float prMinimumZ, ref float prMaximumZ)
		{
			// Leaves the referenced arguments unchanged when no data has been read.
			if (!mMinMaxValid) return false;
			prMinimumX = mMinimumX;
			prMinimumY = mMinimumY;
			prMinimumZ = mMinimumZ;
			prMaximumX = mMaximumX;
			prMaximumY = mMaximumY;
			prMaximumZ = mMaximumZ;
			return true;
		}

		// Update the sequence
		public void UpdateSequence(TrackingSequence ppSequence)
		{
			// After the new data is added, samples are dropped from the front while the last time
			// exceeds the sequence length, keeping history within it; position and visibility are
			// trimmed together so they stay aligned.
			FillData(ppSequence);
			// Skip non-bust sequence...
			if (ppSequence.IsBust())
			{
				uint repeat = mpPosition.LastTime;
				while (repeat > ppSequence.TotalTimeLength)
				{	
					mpPosition.SubtractFeatureData(0);
					mpTimeValid.SubtractVisibilityData(0);
					repeat = mpPosition.LastTime;
				}
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DisposeUnmanagedObject();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
