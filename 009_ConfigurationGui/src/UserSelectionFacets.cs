using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    public partial class UserSelectionFacets : UserSelectionBase, IDisposable
    {
        //---------- Class variables

        /// <summary>
        /// Keeps track of the last selected Recycled facets
        /// </summary>
        int mLastSelectedRecycledFacetKey = -1;

        //---------- Constructor

        public UserSelectionFacets(ConfigurationGuiForm ppConfigurationGuiForm, UserSelectionManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
        }

        //---------- Accessor methods

        /// <summary>
        /// Return the number of the currently selected facets
        /// </summary>
        /// <returns>The number of the currently selected facets</returns>
        unsafe public Int32 GetSelectedRecycledFacetCount()
        {
            // Returns 0 when there is no scan or no scan section.
            ScanSection* spScanSection;
            Int32 iSelectionCount = 0;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                spScanSection = (ScanSection*)ConfigurationGuiNative.Scan_GetCScanSectionMaybe((Scan*)mpConfigurationGuiForm.GetScan());
                if (spScanSection != null)
                {
                    iSelectionCount = ConfigurationGuiNative.ScanSection_GetRecycledFacetSelectionCount(spScanSection);
                }
            }
            return (iSelectionCount);
        }

        /// <summary>
        /// Return a pointer to the facets model the last selected facet belongs to
        /// </summary>
        /// <returns>A pointer to the facets model the last selected facet belongs to</returns>
        unsafe public void* GetSelectedRecycledFacetsModel()
        {
            // Keys below 1 mean no recycled facet has been selected yet, and they return null.
            Int32 key = mLastSelectedRecycledFacetKey;
            if (key < 1)
            {
                return(null);
            }
            return (GetFacetsModel(key));
        }

        //---------- Selections

        /// <summary>
        /// Toggles the selection of the given recycled facets.
        /// </summary>
        /// <param name="pKey">Key of the recycled facet</param>
        public void ToggleRecycledFacetsSelection(Int32 pKey)
        {
            if (IsRecycledFacetSelected(pKey))
            {
                UnselectRecycledFacets(pKey);
            }
            else
            {
                SelectRecycledFacets(pKey);
            }
        }

        /// <summary>
        /// Clears the selected Recycled facets
        /// </summary>
        unsafe public void ClearSelectedRecycledFacets()
        {
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                ScanSection* spScanSection = (ScanSection*)ConfigurationGuiNative.Scan_GetCScanSectionMaybe((Scan*)mpConfigurationGuiForm.GetScan());
                if (spScanSection != null)
                {
                    // Acts only when at least one facet is selected, so clearing an empty
                    // selection sends no event.
                    if (ConfigurationGuiNative.ScanSection_GetRecycledFacetSelectionCount(spScanSection) >= 1)
                    {
                        if (mpConfigurationGuiForm.GetScan() != null)
                        {
                            // Note that this call takes the scan, not the section.
                            ConfigurationGuiNative.ScanSection_ApplyCutRecycledFacetSelection((Scan*)mpConfigurationGuiForm.GetScan());
                        }
                        mpManager.Send_RecycledFacetsSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all recycled facets
        /// </summary>
        unsafe public void DeleteAllRecycledFacets()
        {
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                ScanSection* spScanSection = (ScanSection*)ConfigurationGuiNative.Scan_GetCScanSectionMaybe((Scan*)mpConfigurationGuiForm.GetScan());
                if (spScanSection != null)
                {
                    // The surface is redrawn before listeners hear of the deletion.
                    ConfigurationGuiNative.ScanSection_DeleteAllRecycledFacets(spScanSection);
                    mpConfigurationGuiForm.UpdateSurface();
                    mpManager.Send_RecycledFacetsDeleted();
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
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
