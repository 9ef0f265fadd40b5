using System;

using tvmet;

namespace TrackingGui
{
	// simple queue item
	class DataQueueItem: IDisposable
	{
		// pose for model ... in sequence reference
		public Pose3d mpModelPose;
		// model index
		public int mModelIndex;
		// feature index
		public int mFeatureIndex;
		// is feature coded
		public bool mIsCoded;
		// time for the entry
		public uint mTime;
		// first column index
		public int mFirstColumnIndex;
		// the feature position
		public f3 mpFeaturePosition;
		// the first time in the sequence ( needed to do the right marker corresponance..)
		public uint mSequenceFirstTime;

		/// <summary>
		/// Copies the feature position and the pose into new objects, so the item owns and disposes
		/// of them.
		/// </summary>
		// The pose comes by reference (in): Mono garbles a struct with a fixed buffer passed by value.
		public DataQueueItem(in Pose3d prPose, f3 prFeaturePosition, int pModelIndex, int pFeatureIndex, bool pIsCoded, uint pTime, int pFirstColumnIndex, uint pSequenceFirstTime)
		{
			mModelIndex = pModelIndex;
			mFeatureIndex = pFeatureIndex;
			mIsCoded = pIsCoded;
			mTime = pTime;
			mFirstColumnIndex = pFirstColumnIndex;

			mpFeaturePosition = new f3();
			mpFeaturePosition.x = prFeaturePosition.x;
			mpFeaturePosition.y = prFeaturePosition.y;
			mpFeaturePosition.z = prFeaturePosition.z;
			mSequenceFirstTime = pSequenceFirstTime;
			mpModelPose = new Pose3d(prPose);
		}

		/// <summary>
		/// Pose-only entry: the feature index is -1 and there is no feature position.
		/// </summary>
		public DataQueueItem(in Pose3d prPose, int pModelIndex, uint pTime, int pFirstColumnIndex, uint pSequenceFirstTime)
		{
			mModelIndex = pModelIndex;
			mFeatureIndex = -1;
			mTime = pTime;
			mFirstColumnIndex = pFirstColumnIndex;
			mpFeaturePosition = null;
			mSequenceFirstTime = pSequenceFirstTime;
			mpModelPose = new Pose3d(prPose);
		}

		protected virtual void Dispose(bool e)
		{
			if (e)
			{
				mpModelPose.Dispose();
				if (mpFeaturePosition != null) mpFeaturePosition.Dispose();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
