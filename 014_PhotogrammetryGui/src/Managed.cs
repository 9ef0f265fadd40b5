/*
 * ManagedScaleBar is a plain record for one scale bar. UserParametersPhotogrammetry holds the
 * editable working copy of the parameters: a native configuration, the scale bar list and the
 * selected reference frame. Every edit sets the changed flag and raises ParametersChanged;
 * ResetParameters reloads everything from the project and clears the flag. ValidateParameters
 * checks the scale bars before changes are applied, and Dispose frees the native configuration.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualC;

using Viewer3d;
using ProcessGui;
using UtilitiesGui;

namespace PhotogrammetryGui
{
	public class ManagedScaleBar
	{
		public bool mSelected;
		public String mpName;
		public int mId;
		public int mFirstFeatureId;
		public int mSecondFeatureId;
		public double mLength;

		public ManagedScaleBar( bool pSelected,
			String ppName,
			int pId,
			int pFirstFeatureId,
			int pSecondFeatureId,
			double pLength )
		{
			mSelected = pSelected;
			mpName = ppName;
			mId = pId;
			mFirstFeatureId = pFirstFeatureId;
			mSecondFeatureId = pSecondFeatureId;
			mLength = pLength;
		}
		/// <summary>
		/// The defaults are an empty name, ids of -1 and a length of -1, all of which
		/// ValidateScaleBar rejects, so a newly added bar must be filled in before validation
		/// passes.
		/// </summary>
		public ManagedScaleBar()
		{
			mSelected = false;
			mpName = "";
			mId = -1;
			mFirstFeatureId = -1;
			mSecondFeatureId = -1;
			mLength = -1.0f;
		}
	}

	public partial class UserParametersPhotogrammetry : IDisposable
	{
		private unsafe PhotogrammetryManager* mpPhotogrammetryManager;
		/// <summary>
		/// Native working configuration, released with FreeHGlobal in Cleanup.
		/// </summary>
		private unsafe cpe.configuration* mpConfiguration;
		/// <summary>
		/// Read through IsParametersChanged to enable the Apply and Cancel buttons.
		/// </summary>
		private bool mParametersChanged;
		private ArrayList mpScaleBarList;
		/// <summary>
		/// Index into mpAllReferenceFrameId.
		/// </summary>
		private int mSelectedReferenceFrameIndex;
		private ArrayList mpAllReferenceFrameId;

		public delegate void ParametersChangedDelegate();
		public event ParametersChangedDelegate ParametersChanged;
		protected void raise_ParametersChanged()
		{
			// The event is copied to a local before the null check, so a handler removed between
			// the check and the call cannot leave a null delegate to invoke.
			ParametersChangedDelegate pChanged = ParametersChanged;
			if( pChanged != null )
			{ 
				pChanged();
			}
		}

		public delegate void ParametersUpdatedDelegate();
		public event ParametersUpdatedDelegate ParametersUpdated;
		protected void raise_ParametersUpdated()
		{
			ParametersUpdatedDelegate pUpdated = ParametersUpdated;
			if( pUpdated != null )
			{ 
				pUpdated();
			}
		}

		public delegate void UpdateTemplateWithConfigurationRequestedDelegate();
		public event UpdateTemplateWithConfigurationRequestedDelegate UpdateTemplateWithConfigurationRequested;
		protected void raise_UpdateTemplateWithConfigurationRequested()
		{
			UpdateTemplateWithConfigurationRequestedDelegate PUpdateTemplateWithConfigurationRequested;
			PUpdateTemplateWithConfigurationRequested = UpdateTemplateWithConfigurationRequested;
			if( PUpdateTemplateWithConfigurationRequested != null )
			{ 
				PUpdateTemplateWithConfigurationRequested();
			}
		}

		unsafe public void AttachPhotogrammetryManager( PhotogrammetryManager* ppPhotogrammetryManager )
		{
			mpPhotogrammetryManager = ppPhotogrammetryManager;
		}

		public bool IsParametersChanged() { return mParametersChanged; }

		public enum UpdateResults
		{
			ParametersIdentical = 2,
			ParametersValid = 1,
			InvalidParameters = 0
		}

		/// <summary>
		/// Never returns ParametersIdentical; the result depends only on the scale bar check.
		/// </summary>
		public UpdateResults ValidateParameters()
		{
			if( ValidateScaleBar() != UpdateResults.InvalidParameters )
			{
				return UpdateResults.ParametersValid;
			}
			return UpdateResults.InvalidParameters;
		}

		/// <summary>
		/// Does nothing, and raises no event, unless both a manager and a project exist. Otherwise
		/// it reloads the configuration, scale bars and reference frame, then clears the flag and
		/// raises ParametersChanged.
		/// </summary>
		unsafe public void ResetParameters()
		{
			if( mpPhotogrammetryManager != null )
			{
				PhotogrammetryProject* pProject = mpPhotogrammetryManager->GetProject();
				if( pProject != null )
				{
					cpe.configuration_glue_replace_and_reset( mpConfiguration, pProject->GetConfigurationGlue() );
					ResetScaleBar();
					ResetReferenceFrame();
					mParametersChanged = false;
					ParametersChangedDelegate pChanged = ParametersChanged;
					if( pChanged != null )
					{ 
						pChanged();
					}
		}
			}
		}
		public int GetScaleBarCount()
		{
			return mpScaleBarList.Count;
		}
		/// <summary>
		/// An out-of-range index returns null instead of throwing.
		/// </summary>
		public ManagedScaleBar GetScaleBar( int pIndex )
		{
			if( ( pIndex >= 0 ) && ( pIndex < mpScaleBarList.Count ) )
			{
				return (ManagedScaleBar)mpScaleBarList[pIndex];
			}
			return null;
		}
		public void AddScaleBar()
		{
			mpScaleBarList.Add( new ManagedScaleBar() );
			mParametersChanged = true;
			ParametersChangedDelegate pChanged = ParametersChanged;
			if( pChanged != null )
			{ 
				pChanged();
			}
		}
		/// <summary>
		/// ArrayList.RemoveRange throws for a negative index or count, or for a range past the end,
		/// in which case the flag is left unchanged.
		/// </summary>
		public void RemoveScaleBar( int pIndex, int pCount )
		{
			mpScaleBarList.RemoveRange( pIndex, pCount );
			mParametersChanged = true;
			ParametersChangedDelegate pChanged = ParametersChanged;
			if( pChanged != null )
			{ 
				pChanged();
			}
		}
		/// <summary>
		/// Stops at the first bad bar and shows a message. An empty list is valid. Ids must be
		/// above zero, so a bar named "A" with ids 3 and 0 fails.
		/// </summary>
		public UpdateResults ValidateScaleBar()
		{
			bool ValidScaleBar;
			foreach( ManagedScaleBar ScaleBar in mpScaleBarList )
			{
				ValidScaleBar = true;
				ValidScaleBar &= !String.IsNullOrEmpty( ScaleBar.mpName );
				ValidScaleBar &= ( ScaleBar.mFirstFeatureId > 0 );
				ValidScaleBar &= ( ScaleBar.mSecondFeatureId > 0 );
				ValidScaleBar &= ( ScaleBar.mLength > 0.0 );
				if( !ValidScaleBar )
				{
					MessageBox.Show( "You have an invalid scale bar", "Error" );
					return UpdateResults.InvalidParameters;
				}
			}
			return UpdateResults.ParametersValid;
		}
		public int GetSelectedReferenceFrameIndex() { return mSelectedReferenceFrameIndex; }
		/// <summary>
		/// An out-of-range index is ignored: no change to the flag and no event.
		/// </summary>
		public void SetSelectedReferenceFrameIndex( int pIndex )
		{
			if( ( pIndex >= 0 ) && ( pIndex < mpAllReferenceFrameId.Count ) )
			{
				mSelectedReferenceFrameIndex = pIndex;
				mParametersChanged = true;
				ParametersChangedDelegate pChanged = ParametersChanged;
				if( pChanged != null )
				{ 
					pChanged();
				}
			}
		}

		/// <summary>
		/// When the project has references, the alternate index is shifted up by one, so alternate
		/// 0 selects index 1; otherwise it is passed through unchanged.
		/// </summary>
		unsafe public void SetSelectedReferenceFrameFromAlternateIndex( int pIndex )
		{
			if(    ( mpPhotogrammetryManager != null )
				&& ( mpPhotogrammetryManager->GetProject() != null )
				&& ( mpPhotogrammetryManager->GetProject()->GetReferences() != null ) )
			{
				pIndex += 1;
			}
			SetSelectedReferenceFrameIndex ( pIndex );
		}
		public ArrayList GetReferenceFrameId() { return mpAllReferenceFrameId; }

		internal unsafe cpe.configuration* GetConfiguration() { return mpConfiguration; }
		/// <summary>
		/// Raises ParametersChanged even when the flag already held the requested value.
		/// </summary>
		internal void SetParametersChanged( bool pChanged )
		{
			if( pChanged != false )
			{
				mParametersChanged = true;
			}
			else
			{
				mParametersChanged = false;
			}
			ParametersChangedDelegate pChangedDelegate = ParametersChanged;
			if( pChangedDelegate != null )
			{ 
				pChangedDelegate();
			}
		}

        private void Cleanup()
        {
            unsafe
            {
                // The working configuration was allocated by the constructor.
                System.Runtime.InteropServices.Marshal.FreeHGlobal( (IntPtr)mpConfiguration );
                // Nulling the pointer means a second Dispose passes IntPtr.Zero, which FreeHGlobal
                // ignores.
                mpConfiguration = null;
            }
        }

#region IDisposable implementation
        
        /// <summary>
        /// With disposing false, nothing is freed.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Free managed resources
                Cleanup();
             }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

#endregion
	}
		
}
