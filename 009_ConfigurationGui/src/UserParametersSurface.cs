/*
 * Holds the surface reconstruction parameters: a native volume bounding box plus the resolution
 * level, clipping plane, moving, automatic positioning and octree settings. Each setter marks the
 * parameters as changed, which sends Send_SurfaceParametersChanged. The exception is
 * SetFitVolumeMode, which sends nothing. ValidateParameters picks its checks by octree mode, and
 * each failing check shows a message box. FitVolume resizes the box from all points or from the
 * selected group. It disables the GUI while it runs and restores the previous state.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui {
    public partial class UserParametersSurface : UserParametersBase, IDisposable {
        /// <summary>
        /// A native box owned by this object. Its size, pose and clipping offsets are read and
        /// written through Module1 calls, and Dispose frees it.
        /// </summary>
        private unsafe BoundingBox3d* mpVolumeBoundingBox;
        private ResolutionLevel mResolutionLevel;
        private FitVolumeMode mSurfaceFitVolumeMode;
        private bool mUseAutomaticVolumePositioning;
        private bool mUseClippingPlanes;
        private bool mDeletePointsOutsideClippingPlanes;
        private bool mMovingVolume;
        private bool mMovingClippingPlanes;
        private bool mUseAutomaticOctree;
        private float mOctreeResolution;

        /// <summary>
        /// Calls two Module1 routines on the box before freeing it; the pointer is cleared
        /// afterwards, so a second call does nothing.
        /// </summary>
        private unsafe void DeleteVolumeBoundingBox() {
            BoundingBox3d* boundingBox = mpVolumeBoundingBox;
            if (boundingBox != null) {
                Module1.asz(boundingBox);
                Module1.delete(boundingBox);
                mpVolumeBoundingBox = null;
            }
        }

        /// <summary>
        /// With the automatic octree, only the octree resolution is checked. Otherwise the volume
        /// size is checked first and then the resolution level. The first failure returns at once,
        /// so later checks do not run.
        /// </summary>
        public override UpdateResults ValidateParameters() {
            if (mUseAutomaticOctree) {
                if (ValidateOctreeResolution() == UpdateResults.InvalidParameters) {
                    return UpdateResults.InvalidParameters;
                }
            }
            else {
                if (ValidateVolumeSize() == UpdateResults.InvalidParameters) {
                    return UpdateResults.InvalidParameters;
                }

                if (ValidateResolutionLevel() == UpdateResults.InvalidParameters) {
                    return UpdateResults.InvalidParameters;
                }
            }
            return UpdateResults.ParametersValid;
        }

        /// <summary>
        /// Returns the owned pointer itself. Callers must not free it or use it after Dispose.
        /// </summary>
        public unsafe void* GetVolumeBoundingBox() {
            return mpVolumeBoundingBox;
        }

        public unsafe float GetVolumeSize() {
            return Module1.axd(mpVolumeBoundingBox);
        }

        public unsafe void SetVolumeSize(float pSize) {
            Module1.axa(mpVolumeBoundingBox, pSize);
            SetParametersChanged(true);
        }

        /// <summary>
        /// This matches the literal 100 in ValidateVolumeSize and FitVolume, so a change here must
        /// also be made there.
        /// </summary>
        public float GetVolumeSizeMinimum() {
            return 100.0f;
        }

        /// <summary>
        /// This matches the literal 10000 in ValidateVolumeSize, so a change here must also be made
        /// there.
        /// </summary>
        public float GetVolumeSizeMaximum() {
            return 10000.0f;
        }

        /// <summary>
        /// Both bounds are inclusive: a size of 100 or 10000 passes, while 99.9 fails. The message
        /// converts the millimetre limit into the current display length unit before formatting it.
        /// </summary>
        public unsafe UpdateResults ValidateVolumeSize() {
            if (Module1.axd(mpVolumeBoundingBox) < 100.0) {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersSurfaceVolumeSizeTooLow") + " " + UnitsManager.MillimeterToLengthUnit(100.0).ToString(UnitsManager.LengthUnitLargeFormat()) + " " + UnitsManager.LengthUnitSymbol() + ".",
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            if (Module1.axd(mpVolumeBoundingBox) > 10000.0) {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersSurfaceVolumeSizeTooHigh") + " " + UnitsManager.MillimeterToLengthUnit(10000.0).ToString(UnitsManager.LengthUnitLargeFormat()) + " " + UnitsManager.LengthUnitSymbol() + ".",
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            return UpdateResults.ParametersValid;
        }

        public ResolutionLevel GetResolutionLevel() {
            return mResolutionLevel;
        }

        public void SetResolutionLevel(ResolutionLevel pLevel) {
            mResolutionLevel = pLevel;
            SetParametersChanged(true);
        }

        public UpdateResults ValidateResolutionLevel() {
            // Only High, Medium and Low pass. Any other value, such as an integer cast to
            // ResolutionLevel, shows the invalid-resolution message.
            if ((mResolutionLevel != ResolutionLevel.High) && (mResolutionLevel != ResolutionLevel.Medium) && (mResolutionLevel != ResolutionLevel.Low)) {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersSurfaceInvalidResolution"),
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            return UpdateResults.ParametersValid;
        }

        public unsafe void SetClippingPlanes(float pMinOffsetX, float pMaxOffsetX, float pMinOffsetY, float pMaxOffsetY, float pMinOffsetZ, float pMaxOffsetZ) {
            // Passes the box's current pose (axc) and size (axd) back into aws, so only the six
            // offsets change.
            Module1.aws(mpVolumeBoundingBox, Module1.axc(mpVolumeBoundingBox), Module1.axd(mpVolumeBoundingBox), pMinOffsetX, pMaxOffsetX, pMinOffsetY, pMaxOffsetY, pMinOffsetZ, pMaxOffsetZ);
            SetParametersChanged(true);
        }

        /// <summary>
        /// Min and max X, Y and Z map to indices 0 to 5 in awz. A value outside the six cases
        /// changes no plane, but it still marks the parameters as changed.
        /// </summary>
        public unsafe void SetClippingPlanes(ClippingPlanesType pClippingType, float pOffSet) {
            switch (pClippingType) {
                case ClippingPlanesType.MinimumX:
                    Module1.awz(mpVolumeBoundingBox, 0, pOffSet);
                    break;
                case ClippingPlanesType.MaximumX:
                    Module1.awz(mpVolumeBoundingBox, 1, pOffSet);
                    break;
                case ClippingPlanesType.MinimumY:
                    Module1.awz(mpVolumeBoundingBox, 2, pOffSet);
                    break;
                case ClippingPlanesType.MaximumY:
                    Module1.awz(mpVolumeBoundingBox, 3, pOffSet);
                    break;
                case ClippingPlanesType.MinimumZ:
                    Module1.awz(mpVolumeBoundingBox, 4, pOffSet);
                    break;
                case ClippingPlanesType.MaximumZ:
                    Module1.awz(mpVolumeBoundingBox, 5, pOffSet);
                    break;
            }
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMovingClippingPlanes() {
            return mMovingClippingPlanes;
        }

        public void SetMovingClippingPlanes([MarshalAs(UnmanagedType.U1)] bool pMoving) {
            mMovingClippingPlanes = pMoving;
            SetParametersChanged(true);
        }

        /// <summary>
        /// Toggles the flag. True becomes 0, which gives false, and false becomes 1, which gives
        /// true.
        /// </summary>
        public void SetMovingClippingPlanes() {
            byte toggled = ((byte)(mMovingClippingPlanes ? 0 : 1));
            mMovingClippingPlanes = ((toggled == 0 ? false : true));
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMovingVolume() {
            return mMovingVolume;
        }

        public void SetMovingVolume([MarshalAs(UnmanagedType.U1)] bool pMoving) {
            mMovingVolume = pMoving;
            SetParametersChanged(true);
        }

        public void SetMovingVolume() {
            byte toggled = ((byte)(mMovingVolume ? 0 : 1));
            mMovingVolume = ((toggled == 0 ? false : true));
            SetParametersChanged(true);
        }

        /// <summary>
        /// The angles are read from the box's pose and are not stored in this object.
        /// </summary>
        public unsafe void GetVolumeAngleValue(float* prX, float* prY, float* prZ) {
            Module1.avw(Module1.axc(mpVolumeBoundingBox), prX, prY, prZ);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetUseAutomaticVolumePositioning() {
            return mUseAutomaticVolumePositioning;
        }

        public void SetUseAutomaticVolumePositioning([MarshalAs(UnmanagedType.U1)] bool pUse) {
            mUseAutomaticVolumePositioning = pUse;
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetUseClippingPlanes() {
            return mUseClippingPlanes;
        }

        public void SetUseClippingPlanes([MarshalAs(UnmanagedType.U1)] bool pUse) {
            mUseClippingPlanes = pUse;
            // Disabling the clipping planes also clears the delete-outside flag. Enabling them
            // leaves that flag as it was.
            if (!pUse) {
                mDeletePointsOutsideClippingPlanes = false;
            }
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetDeletePointsOutsideClippingPlanes() {
            return mDeletePointsOutsideClippingPlanes;
        }

        public void SetDeletePointsOutsideClippingPlanes([MarshalAs(UnmanagedType.U1)] bool pDelete) {
            mDeletePointsOutsideClippingPlanes = pDelete;
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetUseAutomaticOctree() {
            return mUseAutomaticOctree;
        }

        public float GetOctreeResolution() {
            return mOctreeResolution;
        }

        public void SetOctreeResolution(float pResolution) {
            mOctreeResolution = pResolution;
            SetParametersChanged(true);
        }

        public FitVolumeMode GetFitVolumeMode() {
            return mSurfaceFitVolumeMode;
        }

        public void SetFitVolumeMode(FitVolumeMode pMode) {
            // A FitSelection request is ignored when the form does not support fitting to the
            // selection, and the previous mode is kept. No change notification is sent from here.
            if ((pMode != FitVolumeMode.FitSelection) || mpConfigurationGuiForm.IsFitVolumeToSelectionSupported()) {
                mSurfaceFitVolumeMode = pMode;
            }
        }

        public unsafe void FitVolume() {

            // Falls back to fitting all curves if the selection mode is set but selection fitting
            // is unsupported.
            if (!mpConfigurationGuiForm.IsFitVolumeToSelectionSupported() && (mSurfaceFitVolumeMode == FitVolumeMode.FitSelection)) {
                mSurfaceFitVolumeMode = FitVolumeMode.FitAllCurves;
            }

            // The state is saved so that both exits below can restore it after the GUI is fully
            // disabled during the computation.
            ConfigurationGuiForm.GuiState previousState = mpConfigurationGuiForm.GetGuiState();
            mpConfigurationGuiForm.SetGuiState(ConfigurationGuiForm.GuiState.AllDisabled);

            ScanSection* section = Module1.aqw((Scan*)(mpConfigurationGuiForm.GetScan()));
            // When this count is zero or less, the box is not resized, but the GUI state is still
            // restored and the change is still signalled.
            if (0 < *((int*)((IntPtr)Module1.amk(section) + 28))) {              // If we have points
                BoundingBox3d* boundingBox;

                if (mSurfaceFitVolumeMode == FitVolumeMode.FitAllCurves) {
                    boundingBox = Module1.awv(section);                     // Compute the BoundingBox of all the points

                } else {
                    // Check if there is a selected group
                    if (!Module1.awu(Module1.ami(section)) || (0 >= *((int*)((IntPtr)Module1.awr(Module1.ami(section)) + 28)))) { // If no selected group  
                        // Without a selected group, or with a selected group whose count is zero
                        // or less, this warns, restores the GUI state and returns without marking
                        // anything as changed.
                        MessageBox.Show((IWin32Window)mpConfigurationGuiForm.GetParentForm(),
                            mpResourceManager.GetString("UserParametersSurfaceNoSelection"),
                            GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("ConfigurationGuiFormMessageTitleWarning"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button1);
                        mpConfigurationGuiForm.SetGuiState(previousState);
                        return;
                    }
                    boundingBox = Module1.awt(section);                     // Compute the BoundingBox of the selected group
                }

                // The size is truncated toward zero and raised to at least 100. For example, 87.9
                // becomes 87 and then 100, and 250.6 becomes 250. No upper clamp is applied, so
                // 12000 stays 12000 and later fails ValidateVolumeSize.
                int volumeSize = (int)((double)Module1.axd(boundingBox));
                Pose3d* pose = Module1.axc(boundingBox);
                if (volumeSize < 100) {
                    volumeSize = 100; // Minimal volume size
                }

                // Called while the temporary box still exists, because the pose passed here was
                // read from it.
                Module1.aws(mpVolumeBoundingBox, pose, volumeSize);

                // The temporary box from awv or awt is released with the same two steps as
                // DeleteVolumeBoundingBox.
                if (boundingBox != null) {
                    Module1.asz(boundingBox);
                    Module1.delete(boundingBox);
                }
            }
            mpConfigurationGuiForm.SetGuiState(previousState);
            SetParametersChanged(true);
        }

        /// <summary>
        /// The manager is notified on both branches, so clearing the flag also sends a
        /// surface-changed event.
        /// </summary>
        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged) {
            if (pChanged) {
                mParametersChanged = true;
            }
            else {
                mParametersChanged = false;
            }

            mpManager.Send_SurfaceParametersChanged();
        }

        /// <summary>
        /// Maps each of the six clipping plane values to the reconstruction type of the same name.
        /// Any other value maps to MinimumX.
        /// </summary>
        private SurfaceReconstructionBase.ClippingPlanes.Type ParametersClippingPlanesTypeToProcessGuiClippingPlanesType(ClippingPlanesType pType) {
            switch (pType) {
                case ClippingPlanesType.MinimumX:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MinimumX;
                case ClippingPlanesType.MaximumX:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MaximumX;
                case ClippingPlanesType.MinimumY:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MinimumY;
                case ClippingPlanesType.MaximumY:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MaximumY;
                case ClippingPlanesType.MinimumZ:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MinimumZ;
                case ClippingPlanesType.MaximumZ:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MaximumZ;
                default:
                    return SurfaceReconstructionBase.ClippingPlanes.Type.MinimumX;
            }
        }

        /// <summary>
        /// When disposing, frees the native volume bounding box.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DeleteVolumeBoundingBox();
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
