using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace PhotogrammetryGui
{
	/// <summary>
	/// The members of the working parameter set that the part calls and its files did not hold:
	/// creation, apply, and the rebuild of scale bars and reference frames from the configuration.
	/// </summary>
	public partial class UserParametersPhotogrammetry
	{
		public unsafe UserParametersPhotogrammetry()
		{
			mpPhotogrammetryManager = null;
			mpConfiguration = (cpe.configuration*)Marshal.AllocHGlobal(sizeof(cpe.configuration));
			*mpConfiguration = default(cpe.configuration);
			mParametersChanged = false;
			mpScaleBarList = new ArrayList();
			mSelectedReferenceFrameIndex = 0;
			mpAllReferenceFrameId = new ArrayList();
		}

		/// <summary>
		/// Writes the scale bars and the frame choice into the working configuration and hands it to
		/// the project. Invalid scale bars stop it; nothing is applied without a project.
		/// </summary>
		public unsafe bool ApplyParameters()
		{
			if( ValidateParameters() == UpdateResults.InvalidParameters )
			{
				return false;
			}
			if( ( mpPhotogrammetryManager != null ) && ( mpPhotogrammetryManager->GetProject() != null ) )
			{
				StoreScaleBar();
				mpConfiguration->reference_frame_selected = mSelectedReferenceFrameIndex;
				cpe.configuration_glue_apply( mpPhotogrammetryManager->GetProject(), mpConfiguration );
				mParametersChanged = false;
				raise_ParametersChanged();
				raise_ParametersUpdated();
				raise_UpdateTemplateWithConfigurationRequested();
			}
			return true;
		}

		/// <summary>
		/// One working copy per scale bar of the configuration, in its order.
		/// </summary>
		unsafe private void ResetScaleBar()
		{
			mpScaleBarList.Clear();
			for( int i = 0; i < mpConfiguration->scale_bar_count; ++i )
			{
				mpScaleBarList.Add( new ManagedScaleBar( mpConfiguration->scale_bar_selected[i] != 0,
					mpConfiguration->GetScaleBarName( i ),
					mpConfiguration->scale_bar_id[i],
					mpConfiguration->scale_bar_first[i],
					mpConfiguration->scale_bar_second[i],
					mpConfiguration->scale_bar_length[i] ) );
			}
		}

		/// <summary>
		/// Bars past the configuration's capacity are not kept.
		/// </summary>
		unsafe private void StoreScaleBar()
		{
			int lCount = Math.Min( mpScaleBarList.Count, cpe.MaxScaleBars );
			mpConfiguration->scale_bar_count = lCount;
			for( int i = 0; i < lCount; ++i )
			{
				ManagedScaleBar lScaleBar = (ManagedScaleBar)mpScaleBarList[i];
				mpConfiguration->scale_bar_selected[i] = (byte)( lScaleBar.mSelected ? 1 : 0 );
				mpConfiguration->SetScaleBarName( i, lScaleBar.mpName );
				mpConfiguration->scale_bar_id[i] = lScaleBar.mId;
				mpConfiguration->scale_bar_first[i] = lScaleBar.mFirstFeatureId;
				mpConfiguration->scale_bar_second[i] = lScaleBar.mSecondFeatureId;
				mpConfiguration->scale_bar_length[i] = lScaleBar.mLength;
			}
		}

		/// <summary>
		/// Entry 0 of the full id list is the project's own frame (id 0), followed by the project's
		/// reference frames; the configuration's choice indexes that list.
		/// </summary>
		unsafe private void ResetReferenceFrame()
		{
			mpAllReferenceFrameId.Clear();
			mpAllReferenceFrameId.Add( 0 );
			for( int i = 0; i < mpConfiguration->reference_frame_count; ++i )
			{
				mpAllReferenceFrameId.Add( mpConfiguration->reference_frame_id[i] );
			}
			mSelectedReferenceFrameIndex = mpConfiguration->reference_frame_selected;
			if( ( mSelectedReferenceFrameIndex < 0 ) || ( mSelectedReferenceFrameIndex >= mpAllReferenceFrameId.Count ) )
			{
				mSelectedReferenceFrameIndex = 0;
			}
		}
	}
}
