/*
 * Holds model parameters tied to the tracking model of the form's current scan. Most getters and
 * setters first call CheckModelIndex, which calls ResetParameters when the scan's model pointer
 * differs from the last one seen, so values come from the current model. Setters mark the
 * parameters as changed, which sends Send_ModelParametersChanged. The offset pose is a native
 * object released in Dispose through DeleteModelOffset.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui {
    public partial class UserParametersModel : UserParametersBase, IDisposable {
        private int mMinimumTargetToDetect;
        private OriginOffsetType.Type mOriginOffsetType;
        private string mpOriginReferenceName;
        /// <summary>
        /// A native pose owned by this object. The offset angle getter and setter read and write
        /// through it, and DeleteModelOffset frees it.
        /// </summary>
        private unsafe Pose3d* mpModelOffset;
        /// <summary>
        /// Compared by pointer identity in CheckModelIndex to detect that the scan now holds a
        /// different model.
        /// </summary>
        private unsafe TrackingModel* mpLastModel;

        /// <summary>
        /// Runs avt and then frees the pose, then clears the field so a second call does nothing.
        /// </summary>
        private unsafe void DeleteModelOffset() {
            Pose3d* offset = mpModelOffset;
            if (offset != null) {
                Module1.avt(offset);
                Module1.delete(offset);
                mpModelOffset = null;
            }
        }

        public override UpdateResults ValidateParameters() {
            return UpdateResults.ParametersValid;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsSingleCodedFeature() {
            // Returns false while no model has been seen.
            CheckModelIndex();
            TrackingModel* model = mpLastModel;
            if (model != null) {
                return Module1.avz(model);
            }
            return false;
        }

        public int GetMinimumTargetToDetect() {
            CheckModelIndex();
            return mMinimumTargetToDetect;
        }

        public void SetMinimumTargetToDetect(int pMinimum) {
            CheckModelIndex();
            mMinimumTargetToDetect = pMinimum;
            SetParametersChanged(true);
        }

        public OriginOffsetType.Type GetOriginOffsetType() {
            CheckModelIndex();
            return mOriginOffsetType;
        }

        /// <summary>
        /// Unlike the other accessors, this does not call CheckModelIndex. It can therefore return
        /// a name set before the model changed.
        /// </summary>
        public string GetOriginReferenceName() {
            return mpOriginReferenceName;
        }

        public void SetOriginReferenceName(string ppName) {
            CheckModelIndex();
            mpOriginReferenceName = ppName;
            SetParametersChanged(true);
        }

        public unsafe void GetOffsetAngleValue(float* prX, float* prY, float* prZ) {
            CheckModelIndex();
            Module1.avw(mpModelOffset, prX, prY, prZ);
        }

        public unsafe void SetOffsetAngleValue(float pX, float pY, float pZ) {
            CheckModelIndex();
            Module1.avv(mpModelOffset, pX, pY, pZ);
            SetParametersChanged(true);
        }

        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged) {
            if (pChanged) {
                mParametersChanged = true;
            }
            else {
                mParametersChanged = false;
            }

            mpManager.Send_ModelParametersChanged();
        }

        /// <summary>
        /// Does nothing when there is no scan, or when the scan's model is null. In those cases the
        /// previously seen model and its parameters stay in place. Parameters are reset only when a
        /// new, non-null model appears.
        /// </summary>
        private unsafe void CheckModelIndex() {
            if (mpConfigurationGuiForm.GetScan() != null) {
                Scan* scan = (Scan*)mpConfigurationGuiForm.GetScan();
                if ((Module1.apf(scan) != null) && (mpLastModel != Module1.apf(scan))) {
                    mpLastModel = Module1.apf(scan);
                    ResetParameters();
                }
            }
        }

        /// <summary>
        /// Starts from the section's first reference through avc and advances with auz until it
        /// returns null. For each reference whose entity name equals mpOriginReferenceName, it
        /// applies that reference's avu value to the offset through awb. mpOriginReferenceName must
        /// not be null, because Equals is called on it.
        /// </summary>
        private unsafe void OriginOnReference() {
            if (mpConfigurationGuiForm.GetScan() != null) {
                ScanSection* section = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
                if (section != null) {
                    Reference* reference = (Reference*)Module1.avc(section, EntityType.Type.Reference);
                    if (reference != null) {
                        do {
                            if (mpOriginReferenceName.Equals(EntityUtilities.GetEntityName((void*)reference, (void*)section))) {
                                Module1.awb(mpModelOffset, Module1.avu(reference));
                            }
                            reference = (Reference*)Module1.auz(section);
                        }
                        while (reference != null);
                    }
                }
            }
        }

        /// <summary>
        /// When disposing, frees the native offset pose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DeleteModelOffset();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
