/*
 * Holds the positioning feature type chosen on the features page and reports changes to the
 * parameters manager. Each setter marks the parameters as changed, which always sends
 * Send_FeaturesParametersChanged. Validation always passes. The supported type count comes from
 * Module1 calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui {
    public partial class UserParametersFeatures : UserParametersBase, IDisposable {
        /// <summary>
        /// Used until SetPositioningFeatureType is called.
        /// </summary>
        private Positioning3dFeatureType.Type mFeatureType = Positioning3dFeatureType.Type.BundleAdjustmentFeatures;

        public UserParametersFeatures(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
            : base(ppConfigurationGuiForm, ppManager) {
        }

        private void ReleaseResources() {
        }

        public override UpdateResults ValidateParameters() {
            return UpdateResults.ParametersValid;
        }

        /// <summary>
        /// Returns 0 when amb(amd()) yields null. Otherwise it returns the count that arf reports
        /// for that object.
        /// </summary>
        public unsafe uint GetSupportedPositioningFeatureTypeCount() {
            if (Module1.amb(Module1.amd()) != null) {
                return Module1.arf(Module1.amb(Module1.amd()));
            }
            return 0;
        }

        public Positioning3dFeatureType.Type GetPositioningFeatureType() {
            return mFeatureType;
        }

        public void SetPositioningFeatureType(Positioning3dFeatureType.Type pType) {
            mFeatureType = pType;
            SetParametersChanged(true);
        }

        /// <summary>
        /// The manager is notified on both branches, so clearing the flag also sends a
        /// features-changed event.
        /// </summary>
        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged) {
            if (pChanged) {
                mParametersChanged = true;
            }
            else {
                mParametersChanged = false;
            }

            mpManager.Send_FeaturesParametersChanged();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                ReleaseResources();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
