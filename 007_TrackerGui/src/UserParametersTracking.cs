/*
 * Keeps an editable copy of the tracking settings between the user interface and the native
 * TrackingManager. ResetParameters loads the copy from the manager, the setters edit it, and
 * ApplyParameters writes all of it back. Every setter marks the copy as changed and raises
 * ParametersChanged. A successful apply clears the changed flag and then raises ParametersUpdated.
 * Until AttachTrackingManager is called, the constructor defaults are kept, reset loads nothing
 * and apply writes nothing.
 */
using System;

namespace TrackerGui
{
	unsafe public class UserParametersTracking : IDisposable
	{
		public delegate void ParametersChangedDelegate();
		/// <summary>
		/// Raised after each setter, after ResetParameters loads values, and whenever
		/// SetParametersChanged runs.
		/// </summary>
		public event ParametersChangedDelegate ParametersChanged;

		public delegate void ParametersUpdatedDelegate();
		public event ParametersUpdatedDelegate ParametersUpdated;
        /// <summary>
        /// ApplyParameters returns ParametersIdentical when nothing was set since the last load or
        /// apply, and otherwise returns the result of ValidateParameters.
        /// </summary>
        public enum UpdateResults
        {
            InvalidParameters = 0,
            ParametersValid = 1,
            ParametersIdentical = 2
        }
		
		/// <summary>
		/// A setter sets this to true even when the new value equals the old one. ResetParameters
		/// and ApplyParameters clear it.
		/// </summary>
		private bool mParametersChanged;
		
		private TrackingManager* mpTrackingManager;
		private TriggerType.Type mTriggerType;
		private TriggerPolarityType.Type mTriggerPolarityType; 
		/// <summary>
		/// Stored as a double but read and written as a float, so a set value keeps only float
		/// precision.
		/// </summary>
		private double mAcquisitionRate;
		private int mSamplingFactor;
		private int mFilterSize;

		private bool mLimitSequenceLength;
		private int mMaximumSequenceLength;
		private bool mStopAfterMaximumSequenceLengthReached;
		
		public UserParametersTracking()
		{
			mParametersChanged = false;
			
            mpTrackingManager = null;
			mTriggerType = TriggerType.Type.TriggerType_Off;
			mTriggerPolarityType = TriggerPolarityType.Type.TriggerPolarityType_Positive;
			// These defaults apply until ResetParameters reads the manager's values.
			mAcquisitionRate = 30.0;
			mSamplingFactor = 0;
			mFilterSize = 0;

			mLimitSequenceLength = false;		
			mMaximumSequenceLength = 30;
			mStopAfterMaximumSequenceLengthReached = false;
		}

		private void Free()
		{
		
		}

		public void AttachTrackingManager(TrackingManager* ppTrackingManager)
		{
			mpTrackingManager = ppTrackingManager;
		}

		public bool IsParametersChanged()
		{
			return mParametersChanged;
		}

		public UpdateResults ValidateParameters()
		{
			return UpdateResults.ParametersValid;
		}

		public void ResetParameters()
		{
			// Without a manager, nothing is loaded and no event is raised.
			if(mpTrackingManager != null)
			{
                mTriggerType = TrackingManagerFunctions.GetTriggerType(mpTrackingManager);
                mTriggerPolarityType = TrackingManagerFunctions.GetTriggerPolarityType(mpTrackingManager);
                mAcquisitionRate = TrackingManagerFunctions.GetAcquisitionRate(mpTrackingManager);
                mSamplingFactor = TrackingManagerFunctions.GetSamplingFactor(mpTrackingManager);
                mFilterSize = TrackingManagerFunctions.GetFilterSize(mpTrackingManager);

                mLimitSequenceLength = TrackingManagerFunctions.GetLimitSequenceLength(mpTrackingManager);
                mMaximumSequenceLength = TrackingManagerFunctions.GetMaximumSequenceLength(mpTrackingManager);
                mStopAfterMaximumSequenceLengthReached = TrackingManagerFunctions.GetStopAfterMaximumSequenceLengthReached(mpTrackingManager);

                // The flag is cleared before the event, so handlers see a state with no pending
                // changes.
                mParametersChanged = false;
        
				if(ParametersChanged != null)
				{
					ParametersChanged();
				}
			}
		}

		/// <summary>
		/// Writes every option to the tracking manager, clears the changed flag and raises
		/// ParametersUpdated. Unchanged options are reported as identical and written nowhere.
		/// </summary>
		public UpdateResults ApplyParameters()
		{
			// Validation comes first. An invalid result returns at once, with no native call and
			// no event.
			UpdateResults lResult = ValidateParameters();
			if(lResult != UpdateResults.ParametersValid)
			{
				return lResult;
			}
			// When nothing changed, the method returns before any native write or event.
			if(!mParametersChanged)
			{
				return UpdateResults.ParametersIdentical;
			}
			// Without a manager, the native writes are skipped, but the flag is still cleared and
			// both events still fire.
			if(mpTrackingManager != null)
			{
				TrackingManagerFunctions.SetTriggerType(mpTrackingManager, mTriggerType);
				TrackingManagerFunctions.SetTriggerPolarityType(mpTrackingManager, mTriggerPolarityType);
				TrackingManagerFunctions.SetAcquisitionRate(mpTrackingManager, mAcquisitionRate);
				TrackingManagerFunctions.SetSamplingFactor(mpTrackingManager, mSamplingFactor);
				TrackingManagerFunctions.SetFilterSize(mpTrackingManager, mFilterSize);

				TrackingManagerFunctions.SetLimitSequenceLength(mpTrackingManager, mLimitSequenceLength);
				TrackingManagerFunctions.SetMaximumSequenceLength(mpTrackingManager, mMaximumSequenceLength);
				TrackingManagerFunctions.SetStopAfterMaximumSequenceLengthReached(mpTrackingManager, mStopAfterMaximumSequenceLengthReached);
			}

			// This raises ParametersChanged, so listeners hear ParametersChanged first and
			// ParametersUpdated after it.
			SetParametersChanged(false);

			if(ParametersUpdated != null)
			{
				ParametersUpdated();
			}
			// lResult can only be ParametersValid at this point.
			return lResult;
		}

		//********TriggerType************************************************************
		public TriggerType.Type GetTriggerType()
		{
			return mTriggerType;
		}

		public void SetTriggerType(TriggerType.Type pValue)
		{
			mTriggerType = pValue;
			mParametersChanged = true;
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}
		
		//********TriggerPolarityType****************************************************
		public TriggerPolarityType.Type GetTriggerPolarityType()
		{
			return mTriggerPolarityType;
		}
		
		public void SetTriggerPolarityType(TriggerPolarityType.Type pValue)
		{
			mTriggerPolarityType = pValue;
			mParametersChanged = true;
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}
		
		//********AcquisitionRate******************************************************
		public float GetAcquisitionRate()
		{
			return (float)mAcquisitionRate;
		}

		public void SetAcquisitionRate(float pValue)
		{
			mAcquisitionRate = pValue;
			mParametersChanged = true;
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}

		//********FilterSize*****************************************************
		public int GetFilterSize()
		{
			return mFilterSize;
		}
		
		public void SetFilterSize(int pValue)
		{
			// The limits are read from TrackingManagerAttributes on every call. Math.Min caps the
			// value at the maximum and Math.Max then lifts it to the minimum: with limits of 1 and
			// 15, an input of 20 becomes 15 and 0 becomes 1. If the minimum exceeded the maximum,
			// the minimum would win.
			mFilterSize = Math.Max(Math.Min(pValue, *TrackingManagerAttributes.FilterSizeMaximum_Get()), *TrackingManagerAttributes.FilterSizeMinimum_Get());
			mParametersChanged = true;
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}

		//********SamplingFactor**********************************************************
		public int GetSamplingFactor()
		{
			return mSamplingFactor;
		}
		
		public void SetSamplingFactor(int pValue)
		{
			// Clamped in the same way as the filter size, using the sampling factor limits.
			mSamplingFactor = Math.Max(Math.Min(pValue, *TrackingManagerAttributes.SamplingFactorMaximum_Get()), *TrackingManagerAttributes.SamplingFactorMinimum_Get());
			mParametersChanged = true;
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}

		//********LimitSequenceLength*****************************************************
		public bool GetLimitSequenceLength()
		{
			return mLimitSequenceLength;
		}
		
		public void SetLimitSequenceLength(bool pLimit)
		{
			mLimitSequenceLength = pLimit;
			mParametersChanged = true;

			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}

		//********MaximumSequenceLength***************************************************
		public int GetMaximumSequenceLength()
		{
			return mMaximumSequenceLength;
		}

		public void SetMaximumSequenceLength(int pLength)
		{
			// Stored without clamping, unlike the filter size and the sampling factor.
			mMaximumSequenceLength = pLength;
			mParametersChanged = true;

			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}
	
		//********StopAfterMaximumSequenceLengthReached***********************************
		public bool GetStopAfterMaximumSequenceLengthReached()
		{
			return mStopAfterMaximumSequenceLengthReached;
		}

		public void SetStopAfterMaximumSequenceLengthReached(bool pStop)
		{
			mStopAfterMaximumSequenceLengthReached = pStop;
			mParametersChanged = true;

			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}
		
		/// <summary>
		/// Sets the flag to pChanged and always raises ParametersChanged, even if the flag did not
		/// change.
		/// </summary>
		private void SetParametersChanged(bool pChanged)
		{
			if(pChanged == true)
			{
				mParametersChanged = true;
			}
			else
			{
				mParametersChanged = false;
			}
			
			if(ParametersChanged != null)
			{
				ParametersChanged();
			}
		}
		
		protected virtual void Dispose( bool pDisposing )
		{
			// Only the explicit Dispose path calls Free, because this class declares no finalizer.
			if( pDisposing )
			{
				// get rid of managed resources
				this.Free();
			}
		}

		
		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
