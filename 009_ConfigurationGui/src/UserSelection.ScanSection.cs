/*
 * Reads and changes what is selected in the current scan section: normal and coded features,
 * boundaries, recycled facets, and which reference is the scan's origin. Each setter first looks
 * up the section through the configuration form's scan and does nothing when there is none. When a
 * section exists, the setter applies the change in the section, records the last changed item in a
 * field, and only then calls the manager's matching Send_ method, so listeners read the new state.
 * Selections made with a drawn curve record the lowest selected normal feature as the last one.
 * The Destroy methods release the selection curve and set it to null, so a second call does
 * nothing.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    public partial class UserSelectionFeatures
    {
        /// <summary>The scan's current section, or null without a scan.</summary>
        private unsafe ScanSection* GetSection()
        {
            // GetScan's result is cast to a Scan pointer. A null pointer means no scan is loaded.
            Scan* lpScan = (Scan*)mpConfigurationGuiForm.GetScan();
            // Every caller of GetSection treats a null section as nothing to do, so this test is
            // what protects each later dereference.
            return lpScan == null ? null : lpScan->GetScanSection();
        }

        /// <summary>
        /// U1 marshals the bool result as a single byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsScanFeatureSelected(int pIndex)
        {
            ScanSection* lpSection = GetSection();
            // The && short-circuits, so a missing section answers false without calling into it.
            // Passing false asks about normal features; the coded version below passes true.
            return lpSection != null && lpSection->IsFeatureSelected(pIndex, false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsScanCodedFeatureSelected(int pIndex)
        {
            ScanSection* lpSection = GetSection();
            return lpSection != null && lpSection->IsFeatureSelected(pIndex, true);
        }

        /// <summary>
        /// The four wrappers share one setter. The first bool picks coded or normal features, and
        /// the second picks select or unselect.
        /// </summary>
        public void SelectScanFeature(int pIndex) { SetScanFeatureSelection(pIndex, false, true); }
        public void UnselectScanFeature(int pIndex) { SetScanFeatureSelection(pIndex, false, false); }
        public void SelectScanCodedFeature(int pIndex) { SetScanFeatureSelection(pIndex, true, true); }
        public void UnselectScanCodedFeature(int pIndex) { SetScanFeatureSelection(pIndex, true, false); }

        /// <summary>The feature changed becomes the last selected one, then listeners are told.</summary>
        private unsafe void SetScanFeatureSelection(int pIndex, bool pCoded, bool pSelected)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                lpSection->SetFeatureSelection(pIndex, pCoded, pSelected);
                // Unselecting also records pIndex as the last selected feature, together with its
                // coded flag.
                mLastSelectedScanFeatureIndex = pIndex;
                mIsLastSelectedScanFeatureCoded = pCoded;
                // This runs after the section and both fields are updated, so a listener reading
                // them sees this change.
                mpManager.Send_FeaturesSelectionChanged();
            }
        }

        /// <summary>Selects exactly the features given (indices of normal and coded features).</summary>
        public unsafe void SelectScanNormalAndCodedFeature(ArrayList ppFeatures, ArrayList ppCodedFeatures)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                ((Scan*)mpConfigurationGuiForm.GetScan())->ClearSelectedFeatures();
                foreach (int lIndex in ppFeatures)
                    lpSection->SetFeatureSelection(lIndex, false, true);
                foreach (int lIndex in ppCodedFeatures)
                    lpSection->SetFeatureSelection(lIndex, true, true);
                // One notification covers the whole batch rather than one per index.
                mpManager.Send_FeaturesSelectionChanged();
            }
        }

        /// <summary>
        /// Selects the features inside the curve drawn on the view (its points in the view's plane,
        /// centred on pCenterX/Y with the view axes), after clearing or toggling the previous selection.
        /// </summary>
        private unsafe void SelectScanFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY, bool pClearPreviousSelection, bool pTogglePreviousSelection)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                // Without the clear flag, features already selected remain selected, and the curve
                // adds to them or toggles them. The curve call gets 2 when toggling and 1
                // otherwise; UnselectScanFeatures passes 0.
                if (pClearPreviousSelection)
                    ((Scan*)mpConfigurationGuiForm.GetScan())->ClearSelectedFeatures();
                lpSection->SelectFeaturesInCurve(ppSelectionPointArray, pCenterX, pCenterY, pAxisX, pAxisY, pTogglePreviousSelection ? 2 : 1);
                // The lowest selected normal feature becomes the last selected one. For example,
                // with features 3 and 7 selected this is 3, and it is -1 with none. The coded flag
                // is set to false because GetFirstSelectedFeature looks only at normal features.
                mLastSelectedScanFeatureIndex = GetFirstSelectedFeature();
                mIsLastSelectedScanFeatureCoded = false;
                mpManager.Send_FeaturesSelectionChanged();
            }
        }

        private unsafe void UnselectScanFeatures(System.Drawing.PointF[] ppSelectionPointArray, float pWidth, float pHeight, float pCenterX, float pCenterY, float[] pAxisX, float[] pAxisY)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                lpSection->SelectFeaturesInCurve(ppSelectionPointArray, pCenterX, pCenterY, pAxisX, pAxisY, 0);
                mLastSelectedScanFeatureIndex = GetFirstSelectedFeature();
                mIsLastSelectedScanFeatureCoded = false;
                mpManager.Send_FeaturesSelectionChanged();
            }
        }

        /// <summary>The first selected normal feature, -1 when none is.</summary>
        private unsafe int GetFirstSelectedFeature()
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                // The bound is read from the section's features array on each pass. The first
                // selected index ends the search.
                for (int lIndex = 0; lIndex < lpSection->GetFeaturesArray()->mLength; lIndex++)
                {
                    if (lpSection->IsFeatureSelected(lIndex, false))
                        return lIndex;
                }
            }
            return -1;
        }

        private unsafe void Destroy()
        {
            // Setting the field to null after the delete makes a repeated Destroy do nothing.
            if (mpSelectionCurve != null)
            {
                NativeHeap.Delete(mpSelectionCurve);
                mpSelectionCurve = null;
            }
        }
    }

    public partial class UserSelectionEntities
    {
        /// <summary>The reference at that index becomes the origin of the scan.</summary>
        public unsafe void SetReferenceAsOrigin(int pIndex)
        {
            // The origin lookup uses the scan's GetCurrentSection rather than the GetSection
            // helper used by the feature methods.
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                ScanSection* loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                // No event is sent when there is no section or when SetOriginReference returns
                // false.
                if (loSection != null && loSection->SetOriginReference(pIndex))
                {
                    // The entity is looked up with the index cast to uint after the origin change
                    // has succeeded.
                    mpManager.Send_EntityOriginChanged(Module1.avu(loSection->GetEntityFromIndex((uint)pIndex)));
                }
            }
        }

        private unsafe void DestroyUserSelectionEntities()
        {
            // The curve is released with FreeHGlobal and then set to null, so this method can also
            // run twice safely.
            if (mpSelectionCurve != null)
            {
                Marshal.FreeHGlobal((IntPtr)mpSelectionCurve);
                mpSelectionCurve = null;
            }
        }
    }

    public partial class UserSelectionBoundaries
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsBoundarySelected(int pIndex)
        {
            // A null section answers false without calling into it.
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            return lpSection != null && lpSection->IsBoundarySelected(pIndex);
        }

        public void SelectBoundary(int pIndex) { SetBoundarySelection(pIndex, true); }
        public void UnselectBoundary(int pIndex) { SetBoundarySelection(pIndex, false); }

        private unsafe void SetBoundarySelection(int pIndex, bool pSelected)
        {
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            if (lpSection != null)
            {
                lpSection->SetBoundarySelection(pIndex, pSelected);
                // The boundary index is recorded as last selected, whether it was selected or
                // unselected.
                mLastSelectedFeatureIndex = pIndex;
                mpManager.Send_BoundariesSelectionChanged();
            }
        }

        /// <summary>Unselects every boundary; nothing is sent when none was selected.</summary>
        public unsafe void ClearBoundariesSelection()
        {
            ScanSection* lpSection = Module1.aqw((Scan*)mpConfigurationGuiForm.GetScan());
            // ClearBoundariesSelection's return value decides whether anything happens. Only a
            // true result resets the last index to -1 and notifies listeners.
            if (lpSection != null && lpSection->ClearBoundariesSelection())
            {
                mLastSelectedFeatureIndex = -1;
                mpManager.Send_BoundariesSelectionChanged();
            }
        }
    }

    public partial class UserSelectionFacets
    {
        private unsafe ScanSection* GetSection()
        {
            // GetScan is checked before the cast, so a missing scan gives a null section.
            return mpConfigurationGuiForm.GetScan() == null ? null : ConfigurationGuiNative.Scan_GetCScanSectionMaybe((Scan*)mpConfigurationGuiForm.GetScan());
        }

        /// <summary>The recycled facets of a key (a patch put in the recycle bin), null for none.</summary>
        private unsafe void* GetFacetsModel(Int32 pKey)
        {
            ScanSection* lpSection = GetSection();
            // The facets come back as an untyped pointer from the section, or null when there is
            // no section.
            return lpSection == null ? null : lpSection->GetRecycledFacets(pKey);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsRecycledFacetSelected(Int32 pKey)
        {
            ScanSection* lpSection = GetSection();
            return lpSection != null && lpSection->IsRecycledFacetSelected(pKey);
        }

        public void SelectRecycledFacets(Int32 pKey) { SetRecycledFacetsSelection(pKey, true); }
        public void UnselectRecycledFacets(Int32 pKey) { SetRecycledFacetsSelection(pKey, false); }

        private unsafe void SetRecycledFacetsSelection(Int32 pKey, bool pSelected)
        {
            ScanSection* lpSection = GetSection();
            if (lpSection != null)
            {
                lpSection->SetRecycledFacetSelection(pKey, pSelected);
                // The key is recorded as last selected, for selection and unselection alike,
                // before listeners are notified.
                mLastSelectedRecycledFacetKey = pKey;
                mpManager.Send_RecycledFacetsSelectionChanged();
            }
        }
    }
}
