using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    /// <summary>
    /// User parameters for model features
    /// </summary>
    public partial class UserParametersModelFeatures : UserParametersBase, IDisposable
    {
        //---------- Class variables

        /// <summary>
        /// Flags the current Feature as critical to accept
        /// </summary>
        private bool mCritical;

        /// <summary>
        /// Keeps track of the currently stored model
        /// </summary>
        unsafe private TrackingModel* mpLastModel;

        /// <summary>
        /// Keeps track of the currently stored feature index
        /// </summary>
        int mLastFeatureIndex;

        /// <summary>
        /// Keeps track of whether the currently stored feature is coded
        /// </summary>
        bool mIsLastFeatureCoded;


        //---------- Constructor

        public unsafe UserParametersModelFeatures(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager) :
                base(ppConfigurationGuiForm, ppManager)
        {
            // The -1 index and null model ensure that the first CheckFeatureIndex with a valid
            // selection reloads the values.
            mpLastModel = null;
            mLastFeatureIndex = -1;
            mIsLastFeatureCoded = false;
        }

        private void InitializeComponent()
        {
        }

        #region Validation methods

        public override UpdateResults ValidateParameters()
        {
            return (UpdateResults.ParametersValid);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsSelectedFeatureValid()
        {
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                Scan* spScan = (Scan*) mpConfigurationGuiForm.GetScan();
                // A selection counts as valid only when both the model index and the feature index
                // are non-negative.
                if (ConfigurationGuiNative.Scan_GetModelIndex(spScan) >= 0 && ConfigurationGuiNative.Scan_GetFeatureIndex(spScan) >= 0)
                {
                    return (true);
                }
            }
            return (false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsCritical()
        {
            // Reloads the stored values first if the selected feature changed, so the answer
            // belongs to the current feature.
            CheckFeatureIndex();
            return(mCritical);
        }

        /// <summary>
        /// Sets the critical value
        /// </summary>
        /// <param name="pCritical">The value to set</param>
        public void SetCritical([MarshalAs(UnmanagedType.U1)] bool pCritical)
        {
            // The check must come before the assignment. Otherwise a pending reload from
            // ResetParameters would overwrite the new value.
            CheckFeatureIndex();

            mCritical = pCritical;
            SetParametersChanged(true);
        }

        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged)
        {
            if (pChanged)
            {
                mParametersChanged = true;
            }
            else
            {
                mParametersChanged = false;
            }
            mpManager.Send_ModelFeaturesParametersChanged();
        }

        #endregion

        //---------- Private methods

        unsafe private void CheckFeatureIndex()
        {
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                Scan* spScan = (Scan*)mpConfigurationGuiForm.GetScan();
                if (ConfigurationGuiNative.Scan_GetModelIndex(spScan) >= 0 && ConfigurationGuiNative.Scan_GetFeatureIndex(spScan) >= 0)
                {
                    // Test if the model or feature index are not equal
                    if (mpLastModel != ConfigurationGuiNative.Scan_GetTrackingModelMaybe(spScan) || mLastFeatureIndex != ConfigurationGuiNative.Scan_GetFeatureIndex(spScan)
                        || (mIsLastFeatureCoded != ConfigurationGuiNative.Scan_IsCodedFeature(spScan)))
                    {
                        mpLastModel = ConfigurationGuiNative.Scan_GetTrackingModelMaybe(spScan);
                        mLastFeatureIndex = ConfigurationGuiNative.Scan_GetFeatureIndex(spScan);
                        mIsLastFeatureCoded = ConfigurationGuiNative.Scan_IsCodedFeature(spScan);
                        // Reload the values from the file
                        ResetParameters();
                    }
                }
            }
        }

        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                InitializeComponent();
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Implementation of the Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
