/*
 * Gives each parameter category the Apply and Reset pair described above. ApplyParameters
 * validates first, writes each field with ConfigurationGuiNative.SetParameter under a dotted key,
 * and clears the changed flag. ResetParameters reads the same keys back, where the second argument
 * is the default used when nothing is stored. Constructors first allocate the native storage that
 * ResetParameters writes through, and then call ResetParameters. The model and model-feature
 * categories store their values against mpLastModel, so there is one set per model. The texture
 * category keeps the contrast and brightness values that preceded a change, and notifies the
 * manager only when one of them was applied.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui
{
    // Applying a category stores its values in the engine; resetting it (Cancel) reloads the values
    // last applied, or the defaults when none were.

    public partial class UserParametersFeatures
    {
        /// <summary>
        /// U1 marshals the returned bool as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ApplyParameters()
        {
            // Written under the same key that ResetParameters reads back.
            ConfigurationGuiNative.SetParameter("Features.PositioningFeatureType", mFeatureType);
            SetParametersChanged(false);
            return true;
        }

        public override void ResetParameters()
        {
            // The default also fixes the generic type, so the stored value is read back as a
            // Positioning3dFeatureType.Type.
            mFeatureType = ConfigurationGuiNative.GetParameter("Features.PositioningFeatureType", Positioning3dFeatureType.Type.BundleAdjustmentFeatures);
            SetParametersChanged(false);
        }
    }

    public partial class UserParametersSurface
    {
        public unsafe UserParametersSurface(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
            // This is a raw allocation of sizeof(BoundingBox3d) bytes with no constructor run. It
            // has to come before ResetParameters, which fills the block by assignment.
            mpVolumeBoundingBox = (BoundingBox3d*)Module1.@new((uint)sizeof(BoundingBox3d));
            ResetParameters();
        }

        public UpdateResults ValidateOctreeResolution()
        {
            // Zero and negative resolutions are refused: 0.0 shows the message, while 0.001
            // passes.
            if (mOctreeResolution <= 0.0f)
            {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersSurfaceInvalidResolution"),
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            return UpdateResults.ParametersValid;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyParameters()
        {
            // A failed validation writes nothing and leaves the changed flag set, so the edits
            // stay pending.
            if (ValidateParameters() == UpdateResults.InvalidParameters)
                return false;
            ConfigurationGuiNative.SetParameter("Surface.ResolutionLevel", mResolutionLevel);
            ConfigurationGuiNative.SetParameter("Surface.FitVolumeMode", mSurfaceFitVolumeMode);
            ConfigurationGuiNative.SetParameter("Surface.UseAutomaticVolumePositioning", mUseAutomaticVolumePositioning);
            ConfigurationGuiNative.SetParameter("Surface.UseClippingPlanes", mUseClippingPlanes);
            ConfigurationGuiNative.SetParameter("Surface.DeletePointsOutsideClippingPlanes", mDeletePointsOutsideClippingPlanes);
            ConfigurationGuiNative.SetParameter("Surface.UseAutomaticOctree", mUseAutomaticOctree);
            ConfigurationGuiNative.SetParameter("Surface.OctreeResolution", mOctreeResolution);
            // The dereference stores the volume box by value.
            ConfigurationGuiNative.SetParameter("Surface.Volume", *mpVolumeBoundingBox);
            SetParametersChanged(false);
            return true;
        }

        public override unsafe void ResetParameters()
        {
            mResolutionLevel = ConfigurationGuiNative.GetParameter("Surface.ResolutionLevel", ResolutionLevel.Medium);
            mSurfaceFitVolumeMode = ConfigurationGuiNative.GetParameter("Surface.FitVolumeMode", FitVolumeMode.FitAllCurves);
            mUseAutomaticVolumePositioning = ConfigurationGuiNative.GetParameter("Surface.UseAutomaticVolumePositioning", true);
            mUseClippingPlanes = ConfigurationGuiNative.GetParameter("Surface.UseClippingPlanes", false);
            mDeletePointsOutsideClippingPlanes = ConfigurationGuiNative.GetParameter("Surface.DeletePointsOutsideClippingPlanes", false);
            mUseAutomaticOctree = ConfigurationGuiNative.GetParameter("Surface.UseAutomaticOctree", false);
            mOctreeResolution = ConfigurationGuiNative.GetParameter("Surface.OctreeResolution", 1.0f);
            *mpVolumeBoundingBox = ConfigurationGuiNative.GetParameter("Surface.Volume", ConfigurationGuiNative.DefaultVolume());
            // Any volume or clipping-plane move in progress ends with the reset.
            mMovingVolume = false;
            mMovingClippingPlanes = false;
            SetParametersChanged(false);
        }
    }

    public partial class UserParametersFacets
    {
        /// <summary>
        /// Facets parameters are the settings of the next facets job: the defaults, or the values
        /// last applied.
        /// </summary>
        private unsafe void ResetFacetsParameters()
        {
            mFillPositionningFeatures = ConfigurationGuiNative.GetParameter("Facets.FillPositioningFeatures", false);
            mSpikeFilterLevel = ConfigurationGuiNative.GetParameter("Facets.SpikeFilterLevel", 0.5);
            mDecimateTriangleThreshold = ConfigurationGuiNative.GetParameter("Facets.DecimateTriangleThreshold", 0.5);
            mRemoveIsolatedPatchesThreshold = ConfigurationGuiNative.GetParameter("Facets.RemoveIsolatedPatchesThreshold", 0.5);
            mBorderFilteringThreshold = ConfigurationGuiNative.GetParameter("Facets.BorderFilteringThreshold", 0.5);
            mFillHolesThreshold = ConfigurationGuiNative.GetParameter("Facets.FillHolesThreshold", 0.5);
            // The fill-type object is created only on the first reset, so later resets keep the
            // per-boundary fill types.
            if (mpBoundariesFillType == null)
                mpBoundariesFillType = BoundariesFillType.New();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyParameters()
        {
            if (ValidateParameters() == UpdateResults.InvalidParameters)
                return false;
            ConfigurationGuiNative.SetParameter("Facets.FillPositioningFeatures", mFillPositionningFeatures);
            ConfigurationGuiNative.SetParameter("Facets.SpikeFilterLevel", mSpikeFilterLevel);
            ConfigurationGuiNative.SetParameter("Facets.DecimateTriangleThreshold", mDecimateTriangleThreshold);
            ConfigurationGuiNative.SetParameter("Facets.RemoveIsolatedPatchesThreshold", mRemoveIsolatedPatchesThreshold);
            ConfigurationGuiNative.SetParameter("Facets.BorderFilteringThreshold", mBorderFilteringThreshold);
            ConfigurationGuiNative.SetParameter("Facets.FillHolesThreshold", mFillHolesThreshold);
            // All six values are stored before the scan is told to apply them.
            ConfigurationGuiNative.ApplyFacetsParameters((Scan*)mpConfigurationGuiForm.GetScan());
            SetParametersChanged(false);
            return true;
        }

        public override void ResetParameters()
        {
            // A reset does no validation; it only reloads the stored values or the defaults.
            ResetFacetsParameters();
            SetParametersChanged(false);
        }
    }

    public partial class UserParametersTexture
    {
        public unsafe UserParametersTexture(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
            // The primitive must exist before ResetParameters runs.
            mpTextureProjectionPrimitive = ConfigurationGuiNative.TextureProjectionPrimitive_New();
            ResetParameters();
        }

        public Single GetTextureResolutionMinimum()
        {
            return 0.1f;
        }

        public Single GetTextureResolutionMaximum()
        {
            return 10.0f;
        }

        public UpdateResults ValidateTextureResolution()
        {
            // The bounds are inclusive: 10.0 passes and 0.05 is refused.
            if (mTextureResolution < GetTextureResolutionMinimum() || mTextureResolution > GetTextureResolutionMaximum())
            {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersTextureInvalidResolution"),
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            return UpdateResults.ParametersValid;
        }

        public unsafe UpdateResults ValidateTextureProjectionPosition()
        {
            float lX, lY, lZ;
            ConfigurationGuiNative.Position3d_GetLocation(ConfigurationGuiNative.TextureProjectionPrimitive_GetPosition3d(mpTextureProjectionPrimitive), &lX, &lY, &lZ);
            // Each coordinate is compared by absolute value, so every coordinate must lie between
            // minus and plus the maximum.
            if (Math.Abs(lX) > GetTextureProjectionPositionMaximum() || Math.Abs(lY) > GetTextureProjectionPositionMaximum() || Math.Abs(lZ) > GetTextureProjectionPositionMaximum())
            {
                PopMessageBoxOk(
                    mpResourceManager.GetString("UserParametersTextureInvalidPosition"),
                    GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));
                return UpdateResults.InvalidParameters;
            }
            return UpdateResults.ParametersValid;
        }

        /// <summary>
        /// Contrast and brightness take effect on Apply; the values they replace are kept so that a
        /// reset puts them back.
        /// </summary>
        public void SetTextureContrast(double pContrast)
        {
            // The old value is taken only on the first change since the last Apply or Reset:
            // setting 0.3 and then 0.5 after 0.0 keeps 0.0 as the old contrast.
            if (!mTextureContrastChanged)
                mOldTextureContrast = mTextureContrast;
            mTextureContrast = pContrast;
            mTextureContrastChanged = true;
            SetParametersChanged(true);
        }

        public void SetTextureBrightness(double pBrightness)
        {
            if (!mTextureBrightnessChanged)
                mOldTextureBrightness = mTextureBrightness;
            mTextureBrightness = pBrightness;
            mTextureBrightnessChanged = true;
            SetParametersChanged(true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ApplyParameters()
        {
            if (ValidateParameters() == UpdateResults.InvalidParameters)
                return false;
            ConfigurationGuiNative.SetParameter("Texture.Enable", mEnableTexture);
            ConfigurationGuiNative.SetParameter("Texture.Resolution", mTextureResolution);
            ConfigurationGuiNative.SetParameter("Texture.EmptyRed", mEmptyRed);
            ConfigurationGuiNative.SetParameter("Texture.EmptyGreen", mEmptyGreen);
            ConfigurationGuiNative.SetParameter("Texture.EmptyBlue", mEmptyBlue);
            ConfigurationGuiNative.SetParameter("Texture.Contrast", mTextureContrast);
            ConfigurationGuiNative.SetParameter("Texture.Brightness", mTextureBrightness);
            ConfigurationGuiNative.SetParameter("Texture.PaintPositioningFeatures", mPaintPositioningFeatures);
            // Captured before the flags are cleared; the notification then goes out only when
            // contrast or brightness actually changed, after the changed flag is already false.
            bool lContrastBrightnessChanged = mTextureContrastChanged || mTextureBrightnessChanged;
            mTextureContrastChanged = false;
            mTextureBrightnessChanged = false;
            SetParametersChanged(false);
            if (lContrastBrightnessChanged)
                mpManager.Send_TextureContrastBrightnessApplied();
            return true;
        }

        public override void ResetParameters()
        {
            mEnableTexture = ConfigurationGuiNative.GetParameter("Texture.Enable", false);
            mTextureResolution = ConfigurationGuiNative.GetParameter("Texture.Resolution", 1.0f);
            // Each empty colour channel defaults to 128.
            mEmptyRed = ConfigurationGuiNative.GetParameter("Texture.EmptyRed", 128);
            mEmptyGreen = ConfigurationGuiNative.GetParameter("Texture.EmptyGreen", 128);
            mEmptyBlue = ConfigurationGuiNative.GetParameter("Texture.EmptyBlue", 128);
            mTextureContrast = ConfigurationGuiNative.GetParameter("Texture.Contrast", 0.0);
            mTextureBrightness = ConfigurationGuiNative.GetParameter("Texture.Brightness", 0.0);
            mPaintPositioningFeatures = ConfigurationGuiNative.GetParameter("Texture.PaintPositioningFeatures", false);
            // Making the old values equal the reloaded ones leaves no pending contrast or
            // brightness change.
            mOldTextureContrast = mTextureContrast;
            mOldTextureBrightness = mTextureBrightness;
            mTextureContrastChanged = false;
            mTextureBrightnessChanged = false;
            mMovingTextureProjectionPrimitive = false;
            SetParametersChanged(false);
        }
    }

    public partial class UserParametersModel
    {
        public unsafe UserParametersModel(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
            // The Pose3d block is both allocated and constructed here, unlike the raw volume box.
            // mpLastModel is null before the first reset, so that reset reads the values without a
            // model.
            mpModelOffset = Pose3d.Construct((Pose3d*)Module1.@new((uint)sizeof(Pose3d)));
            mpLastModel = null;
            ResetParameters();
        }

        public void SetOriginOffsetType(OriginOffsetType.Type pType)
        {
            CheckModelIndex();
            mOriginOffsetType = pType;
            SetParametersChanged(true);
        }

        /// <summary>The values belong to the tracking model last seen in the scan.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyParameters()
        {
            CheckModelIndex();
            // With no model nothing is written, false is returned and the changed flag stays set.
            if (mpLastModel == null)
                return false;
            // OriginOnReference runs before the values are stored, and only when a reference name
            // is set.
            if (mOriginOffsetType == OriginOffsetType.Type.Reference && mpOriginReferenceName != null)
                OriginOnReference();
            ConfigurationGuiNative.SetParameter(mpLastModel, "Model.MinimumTargetToDetect", mMinimumTargetToDetect);
            ConfigurationGuiNative.SetParameter(mpLastModel, "Model.OriginOffsetType", mOriginOffsetType);
            ConfigurationGuiNative.SetParameter(mpLastModel, "Model.OriginReferenceName", mpOriginReferenceName);
            ConfigurationGuiNative.SetParameter(mpLastModel, "Model.Offset", *mpModelOffset);
            SetParametersChanged(false);
            return true;
        }

        public override unsafe void ResetParameters()
        {
            // When a model stores nothing, the defaults are 3 targets, no origin offset and no
            // reference name.
            mMinimumTargetToDetect = ConfigurationGuiNative.GetParameter(mpLastModel, "Model.MinimumTargetToDetect", 3);
            mOriginOffsetType = ConfigurationGuiNative.GetParameter(mpLastModel, "Model.OriginOffsetType", OriginOffsetType.Type.None);
            mpOriginReferenceName = ConfigurationGuiNative.GetParameter<string>(mpLastModel, "Model.OriginReferenceName", null);
            *mpModelOffset = ConfigurationGuiNative.GetParameter(mpLastModel, "Model.Offset", *Pose3d.Construct(mpModelOffset));
            SetParametersChanged(false);
        }
    }

    public partial class UserParametersModelFeatures
    {
        /// <summary>The key of the feature last seen: its model, index and kind.</summary>
        private string FeatureKey()
        {
            // Feature 4 gives "ModelFeatures.Critical.4", or "ModelFeatures.Critical.4.Coded" when
            // it is coded. The model is not part of the key; it is passed to the parameter calls
            // separately.
            return "ModelFeatures.Critical." + mLastFeatureIndex + (mIsLastFeatureCoded ? ".Coded" : "");
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ApplyParameters()
        {
            CheckFeatureIndex();
            // With no model nothing is stored and the edit stays pending.
            if (mpLastModel == null)
                return false;
            ConfigurationGuiNative.SetParameter(mpLastModel, FeatureKey(), mCritical);
            SetParametersChanged(false);
            return true;
        }

        public override unsafe void ResetParameters()
        {
            // A feature with no stored value reads as not critical.
            mCritical = ConfigurationGuiNative.GetParameter(mpLastModel, FeatureKey(), false);
            SetParametersChanged(false);
        }
    }
}
