/*
 * Gives the parameter and selection classes access to the scan's current section, read through
 * Module1.aqw or GetSection; every method treats a missing section as empty and either returns a
 * neutral value or does nothing. Parameter setters end with SetParametersChanged(true), which
 * marks a pending edit that Apply or Reset later clears. The boundary fill types live in a list
 * held by the engine under mpBoundariesFillType's handle. FillTypes pads that list to the
 * section's boundary count before any reader or writer uses it. The selected-feature actions share
 * one walk, ForSelectedFeatures, and notify the selection manager once the whole walk is done.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    public partial class UserParametersSurface
    {
        public void SetUseAutomaticOctree([MarshalAs(UnmanagedType.U1)] bool pUse)
        {
            mUseAutomaticOctree = pUse;
            // Marks a pending edit that ApplyParameters or ResetParameters clears.
            SetParametersChanged(true);
        }

        /// <summary>The offset of one clipping plane of the volume.</summary>
        public unsafe float GetClippingPlanes(ClippingPlanesType pClippingType)
        {
            // The clipping type is passed to Module1.axb as a plain int index.
            return Module1.axb(mpVolumeBoundingBox, (int)pClippingType);
        }

        /// <summary>Moves the volume onto the centre of the scan's facets, keeping its size and orientation.</summary>
        public unsafe void CenterVolume()
        {
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            // Nothing moves when there is no section or volume 0 has no facets.
            if (lpSection != null && lpSection->GetFacetCountPerVolumeIndex(0) > 0)
            {
                BoundingBox3d* lpBox = Module1.awv(lpSection);
                Pose3d lPose = *Module1.axc(mpVolumeBoundingBox);
                // Both poses are read as arrays of doubles; only elements 3, 7 and 11 are copied
                // from the facets box, so every other element of the volume's pose stays as it
                // was.
                double* lpMatrix = (double*)&lPose;
                double* lpCenter = (double*)Module1.axc(lpBox);
                lpMatrix[3] = lpCenter[3];
                lpMatrix[7] = lpCenter[7];
                lpMatrix[11] = lpCenter[11];
                // The pose goes back together with the volume's own Module1.axd value, which is
                // unchanged.
                Module1.aws(mpVolumeBoundingBox, &lPose, Module1.axd(mpVolumeBoundingBox));
                // lpCenter points into lpBox, so the box is freed only after the three copies
                // above.
                Module1.delete(lpBox);
                SetParametersChanged(true);
            }
        }
    }

    public partial class UserParametersFacets
    {
        /// <summary>The fill type of each boundary of the surface, and which boundaries are selected, from the engine.</summary>
        private unsafe List<FillType.Type> FillTypes()
        {
            List<FillType.Type> lpTypes = Engine.Native.State<List<FillType.Type>>(mpBoundariesFillType->mHandle);
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            int lCount = lpSection == null ? 0 : Engine.Native.Of<ScanSection.State>(lpSection).mpBoundarySelected.Count;
            // The list only grows: it is padded with None up to the boundary count and never
            // trimmed, so 5 stored entries with 3 boundaries stay 5, while miCount becomes 3.
            while (lpTypes.Count < lCount)
                lpTypes.Add(FillType.Type.None);
            // miCount tracks the section's boundary count and is 0 when there is no section.
            mpBoundariesFillType->miCount = lCount;
            return lpTypes;
        }

        private unsafe void SetBoundariesFillType(FillType.Type pType, bool pSelectedOnly)
        {
            List<FillType.Type> lpTypes = FillTypes();
            for (int lIndex = 0; lIndex < lpTypes.Count; lIndex++)
            {
                // With pSelectedOnly false every index is set; with true only the indices the
                // boundaries selection marks are set.
                if (!pSelectedOnly || mpConfigurationGuiForm.GetSelectionManager().GetBoundariesSelection().IsBoundarySelected(lIndex))
                    lpTypes[lIndex] = pType;
            }
            SetParametersChanged(true);
        }

        public FillType.Type GetBoundaryFillType(int pIndex)
        {
            List<FillType.Type> lpTypes = FillTypes();
            // A negative or out-of-range index reads as None.
            return pIndex >= 0 && pIndex < lpTypes.Count ? lpTypes[pIndex] : FillType.Type.None;
        }

        public void SetBoundaryFillType(int pIndex, FillType.Type pType)
        {
            List<FillType.Type> lpTypes = FillTypes();
            // An out-of-range index is ignored, but the parameters are still marked changed below.
            if (pIndex >= 0 && pIndex < lpTypes.Count)
                lpTypes[pIndex] = pType;
            SetParametersChanged(true);
        }

        /// <summary>
        /// None clears a boundary's override, Fill forces it filled and Boundaries forces it open;
        /// each comes in an all and a selected-only form.
        /// </summary>
        public void ResetAllBoundaryFillType() { SetBoundariesFillType(FillType.Type.None, false); }
        public void ResetSelectedBoundaryFillType() { SetBoundariesFillType(FillType.Type.None, true); }
        public void SetAllBoundaryToForceFill() { SetBoundariesFillType(FillType.Type.Fill, false); }
        public void SetSelectedBoundaryToForceFill() { SetBoundariesFillType(FillType.Type.Fill, true); }
        public void SetAllBoundaryToForceOpen() { SetBoundariesFillType(FillType.Type.Boundaries, false); }
        public void SetSelectedBoundaryToForceOpen() { SetBoundariesFillType(FillType.Type.Boundaries, true); }
    }

    public partial class UserParametersTexture
    {
        /// <summary>The projection primitive's shape, by its index in the projection list.</summary>
        public unsafe void SetTextureProjectionType(int pType)
        {
            // The list index is cast straight to the enum, so the projection list must keep the
            // enum's order.
            Engine.Native.Of<TextureProjectionPrimitive.State>(mpTextureProjectionPrimitive).mType = (TextureProjectionPrimitive.ProjectionType.Type)pType;
            SetParametersChanged(true);
        }
    }

    public partial class UserParametersFeatures
    {
        /// <summary>The positioning feature types the positioning process supports (its template's list), by index.</summary>
        public unsafe Positioning3dFeatureType.Type GetSupportedPositioningFeatureType(uint pIndex)
        {
            // The setting is a comma-separated list of enum names: for "A, B", index 1 yields "B"
            // after trimming. A missing setting or an index past the count yields
            // BundleAdjustmentFeatures, and a name that is not in the enum makes Enum.Parse throw
            // ArgumentException.
            string lTypes = ProcessManager.Of(Module1.amd()).GetScannerSetting("PositioningFeatureTypes");
            if (lTypes == null || pIndex >= GetSupportedPositioningFeatureTypeCount())
                return Positioning3dFeatureType.Type.BundleAdjustmentFeatures;
            return (Positioning3dFeatureType.Type)Enum.Parse(typeof(Positioning3dFeatureType.Type), lTypes.Split(',')[pIndex].Trim());
        }

        public void SetPositioningFeatureTypeIndex(int pIndex)
        {
            // A negative index wraps on the cast to uint (-1 becomes 4294967295), fails the count
            // check and so selects the default type.
            SetPositioningFeatureType(GetSupportedPositioningFeatureType((uint)pIndex));
        }
    }

    public partial class UserSelectionFeatures
    {
        /// <summary>The selected features of the scan's section, each listed once (normal then coded).</summary>
        private unsafe void ForSelectedFeatures(Action<int, bool> ppAction)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection == null)
                return;
            // Normal features are visited first, then coded ones.
            foreach (bool lCoded in new bool[] { false, true })
            {
                int lCount = lCoded ? lpSection->GetCodedFeaturesArray()->mLength : lpSection->GetFeaturesArray()->mLength;
                // The walk runs from the last index down, so if the action deletes a feature and
                // later ones shift, only indices already visited move.
                for (int lIndex = lCount - 1; lIndex >= 0; lIndex--)
                {
                    if (lpSection->IsFeatureSelected(lIndex, lCoded))
                        ppAction(lIndex, lCoded);
                }
            }
        }

        public unsafe void ActivateSelectedScanFeatures()
        {
            ForSelectedFeatures((lIndex, lCoded) => GetSection()->SetFeatureActivation(lIndex, lCoded, true));
            // A single notification is sent after all selected features have changed.
            mpManager.Send_FeaturesStateChanged();
        }

        public unsafe void DeactivateSelectedScanFeatures()
        {
            ForSelectedFeatures((lIndex, lCoded) => GetSection()->SetFeatureActivation(lIndex, lCoded, false));
            mpManager.Send_FeaturesStateChanged();
        }

        /// <summary>Deletes the selected features; nothing is asked when pop-ups are off.</summary>
        public unsafe void DeleteSelectedScanFeatures()
        {
            if (GetSection() != null && GetSection()->GetSelectedFeaturesCount() >= 1)
            {
                ForSelectedFeatures((lIndex, lCoded) => GetSection()->DeleteFeature(lIndex, lCoded));
                // The last-selected feature is forgotten, because its index may name a different
                // feature or none after the deletions.
                mLastSelectedScanFeatureIndex = -1;
                mIsLastSelectedScanFeatureCoded = false;
                mpManager.Send_FeaturesSelectionChanged();
            }
        }

        /// <summary>A normal feature of the scan's section (its three coordinates), null when there is none.</summary>
        public unsafe void* GetScanFeature(int pIndex)
        {
            ScanSection* lpSection = GetSection();
            return lpSection == null ? null : lpSection->GetFeature(pIndex, false);
        }
    }

    public partial class UserSelectionFacets
    {
        public unsafe Int32 GetRecycledFacetCount()
        {
            ScanSection* lpSection = GetSection();
            // With no section the count is 0.
            return lpSection == null ? 0 : Engine.Native.Of<ScanSection.State>(lpSection).mpRecycledFacets.Count;
        }

        /// <summary>Deletes the selected recycled facets for good.</summary>
        public unsafe void DeleteSelectedRecycledFacets()
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null && ConfigurationGuiNative.ScanSection_GetRecycledFacetSelectionCount(lpSection) >= 1)
            {
                lpSection->DeleteSelectedRecycledFacets();
                // -1 marks that no recycled facet is selected last.
                mLastSelectedRecycledFacetKey = -1;
                mpManager.Send_RecycledFacetsDeleted();
            }
        }
    }

    public partial class UserSelectionBoundaries
    {
        public unsafe int GetBoundariesCount()
        {
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            return lpSection == null ? 0 : Engine.Native.Of<ScanSection.State>(lpSection).mpBoundarySelected.Count;
        }

        public unsafe int GetSelectedBoundariesCount()
        {
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            // With no section this returns -1, while GetBoundariesCount returns 0, so a caller can
            // tell a missing section from an empty selection.
            return lpSection == null ? -1 : Engine.Native.Of<ScanSection.State>(lpSection).mpBoundarySelected.FindAll(lSelected => lSelected).Count;
        }

        /// <summary>The boundary selected last (its index + 1 as the native handle), null when none is.</summary>
        public unsafe void* GetLastSelectedBoundary()
        {
            // The handle is the index plus 1, so boundary 0 gives pointer 1 and null can only mean
            // that none is selected.
            return IsBoundarySelected(mLastSelectedFeatureIndex) ? (void*)(IntPtr)(mLastSelectedFeatureIndex + 1) : null;
        }
    }
}
