/*
 * Passes the configuration window's, the parameter and selection managers' and the units manager's
 * events on to the host as numbered events, each with a 32-bit data value that is 0 when the
 * source gives none. The scan window's VisibleChanged handler shares mTemporaryCloseVxScanForm
 * with ShowScanGui, so one hide made while the display mode changes is not reported. The name
 * getters copy a managed string into a native buffer the bridge owns and return it; each buffer
 * keeps only its latest copy. The renaming by old name finds the reference, makes it the only
 * selection, then hands over to the one-argument RenameReference.
 */
using System;

// The handlers that the constructor hooks to the configuration window, its parameter and selection
// managers and the units manager, and the bridge's helpers that its other members call. Every
// event goes on to the host through the API object's native side.
partial class VxScanApiBridge
{
    /// <summary>
    /// Every handler ends here, so each event is reported against the same API object pointer this
    /// bridge holds.
    /// </summary>
    private unsafe void Notify(VxScanApiImplementation.Event pEvent, uint pData)
    {
        VxScanApiImplementation.OnEvent(this.mpVxScanApiImplementation, pEvent, pData);
    }

    /// <summary>
    /// Events with no data of their own always reach the host with data 0.
    /// </summary>
    private void Notify(VxScanApiImplementation.Event pEvent)
    {
        Notify(pEvent, 0u);
    }

    // Configuration GUI
    private void mpConfigurationGuiForm_ParametersChanged() { Notify(VxScanApiImplementation.Event.ParametersChanged); }
    private void mpConfigurationGuiForm_ScanInvalid() { Notify(VxScanApiImplementation.Event.ScanInvalid); }
    private void mpConfigurationGuiForm_ScanChanged() { Notify(VxScanApiImplementation.Event.ScanChanged); }
    private void mpConfigurationGuiForm_ProcessModeChanged() { Notify(VxScanApiImplementation.Event.ProcessModeChanged); }
    private void mpConfigurationGuiForm_ScanDataReady() { Notify(VxScanApiImplementation.Event.ScanDataReady); }
    private void mpConfigurationGuiForm_ResetRequested() { Notify(VxScanApiImplementation.Event.ResetRequested); }
    private void mpConfigurationGuiForm_ResetCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.ResetCompleted, pData); }
    private void mpConfigurationGuiForm_StepRequested() { Notify(VxScanApiImplementation.Event.StepRequested); }
    private void mpConfigurationGuiForm_StepCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.StepCompleted, pData); }
    private void mpConfigurationGuiForm_StartRequested() { Notify(VxScanApiImplementation.Event.StartRequested); }
    private void mpConfigurationGuiForm_StartCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.StartCompleted, pData); }
    private void mpConfigurationGuiForm_SuspendRequested() { Notify(VxScanApiImplementation.Event.SuspendRequested); }
    private void mpConfigurationGuiForm_SuspendCompleted() { Notify(VxScanApiImplementation.Event.SuspendCompleted); }
    private void mpConfigurationGuiForm_ResumeRequested() { Notify(VxScanApiImplementation.Event.ResumeRequested); }
    private void mpConfigurationGuiForm_ResumeCompleted() { Notify(VxScanApiImplementation.Event.ResumeCompleted); }
    private void mpConfigurationGuiForm_StopRequested() { Notify(VxScanApiImplementation.Event.StopRequested); }
    private void mpConfigurationGuiForm_StopCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.StopCompleted, pData); }
    private void mpConfigurationGuiForm_HaltRequested() { Notify(VxScanApiImplementation.Event.HaltRequested); }
    private void mpConfigurationGuiForm_HaltCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.HaltCompleted, pData); }
    private void mpConfigurationGuiForm_SensorConfigurationFormOpened() { Notify(VxScanApiImplementation.Event.SensorConfigurationFormOpened); }
    private void mpConfigurationGuiForm_SensorConfigurationFormClosed() { Notify(VxScanApiImplementation.Event.SensorConfigurationFormClosed); }
    private void mpConfigurationGuiForm_SensorCalibrationFormOpened() { Notify(VxScanApiImplementation.Event.SensorCalibrationFormOpened); }
    private void mpConfigurationGuiForm_SensorCalibrationFormClosed() { Notify(VxScanApiImplementation.Event.SensorCalibrationFormClosed); }
    private void mpConfigurationGuiForm_ViewTextureOpened() { Notify(VxScanApiImplementation.Event.ViewTextureFormOpened); }
    private void mpConfigurationGuiForm_ViewTextureClosed() { Notify(VxScanApiImplementation.Event.ViewTextureFormClosed); }
    private void mpConfigurationGuiForm_ExceptionCaught(UInt32 pData) { Notify(VxScanApiImplementation.Event.ExceptionCaught, pData); }
    private void mpConfigurationGuiForm_SensorPlugged(UInt32 pData) { Notify(VxScanApiImplementation.Event.SensorPlugged, pData); }
    private void mpConfigurationGuiForm_SensorUnplugged(UInt32 pData) { Notify(VxScanApiImplementation.Event.SensorUnplugged, pData); }
    private void mpConfigurationGuiForm_OutOfMemory() { Notify(VxScanApiImplementation.Event.OutOfMemory); }
    private void mpConfigurationGuiForm_AiconFormOpened() { Notify(VxScanApiImplementation.Event.AiconFormOpened); }
    /// <summary>
    /// The bool becomes the data: an accepted model gives AiconFormClosed with 1, a rejected one
    /// with 0.
    /// </summary>
    private void mpConfigurationGuiForm_AiconFormClosed(bool pModelAccepted) { Notify(VxScanApiImplementation.Event.AiconFormClosed, pModelAccepted ? 1u : 0u); }
    private void mpConfigurationGuiForm_AiconStartRequested() { Notify(VxScanApiImplementation.Event.AiconStartRequested); }
    private void mpConfigurationGuiForm_AiconStartCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.AiconStartCompleted, pData); }
    private void mpConfigurationGuiForm_AiconStopRequested() { Notify(VxScanApiImplementation.Event.AiconStopRequested); }
    private void mpConfigurationGuiForm_AiconStopCompleted(UInt32 pData) { Notify(VxScanApiImplementation.Event.AiconStopCompleted, pData); }

    // User Parameter
    private void UserParameters_FeaturesUserParametersChanged() { Notify(VxScanApiImplementation.Event.FeaturesParametersChanged); }
    private void UserParameters_SurfaceUserParametersChanged() { Notify(VxScanApiImplementation.Event.SurfaceParametersChanged); }
    private void UserParameters_FacetUserParametersChanged() { Notify(VxScanApiImplementation.Event.FacetsParametersChanged); }
    private void UserParameters_TextureUserParametersChanged() { Notify(VxScanApiImplementation.Event.TextureParametersChanged); }
    private void UserParameters_TextureContrastBrightnessApplied() { Notify(VxScanApiImplementation.Event.TextureContrastBrightnessApplied); }

    // User Selection
    private void UserSelection_FeaturesStateChanged() { Notify(VxScanApiImplementation.Event.FeaturesStateChanged); }
    private void UserSelection_FeaturesSelectionChangedDelegate() { Notify(VxScanApiImplementation.Event.FeaturesSelectionChanged); }
    private void UserSelection_EntitiesSelectionChanged() { Notify(VxScanApiImplementation.Event.EntitiesSelectionChanged); }
    /// <summary>
    /// The pose pointer is not forwarded; only the event, with data 0, reaches the host.
    /// </summary>
    private unsafe void UserSelection_EntityOriginChanged(void* ppPose) { Notify(VxScanApiImplementation.Event.EntityOriginChanged); }
    private void UserSelection_EntitiesChanged() { Notify(VxScanApiImplementation.Event.EntitiesChanged); }
    private void UserSelection_RecycledFacetsSelectionChanged() { Notify(VxScanApiImplementation.Event.RecycledFacetsSelectionChanged); }
    private void UserSelection_FacetsSelectionChanged() { Notify(VxScanApiImplementation.Event.FacetsSelectionChanged); }
    private void UserSelection_SplatSelectionChanged() { Notify(VxScanApiImplementation.Event.SplatSelectionChanged); }

    // Units
    private void UnitsManager_UnitsChanged() { Notify(VxScanApiImplementation.Event.UnitsChanged); }

    /// <summary>
    /// A hide made by ShowScanGui to change the display mode is the bridge's own: it only clears
    /// the flag. Any other show or hide of the scan window is passed on to the host.
    /// </summary>
    private void mpVxScanForm_VisibleChanged(object sender, EventArgs e)
    {
        // Clearing the flag here means only the first visibility change after it is set is
        // swallowed; the next change, such as a later show, is reported again.
        if (this.mTemporaryCloseVxScanForm)
        {
            this.mTemporaryCloseVxScanForm = false;
            return;
        }
        // Visible is read inside the handler, after the change, so it gives the new state of the
        // window.
        Notify(this.mpVxScanForm.Visible ? VxScanApiImplementation.Event.ScanGuiShown : VxScanApiImplementation.Event.ScanGuiHidden);
    }

    /// <summary>
    /// Reads a colour kept in the registry as "red,green,blue" (0 to 255 each) into three floats
    /// (0 to 1), e.g. "255,128,0" gives 1, 0.502, 0.
    /// </summary>
    private unsafe void StringToColor(String pStringColor, float* ppColor)
    {
        // Precondition: at least three components, or indexing pComponents throws; any components
        // after the third are ignored.
        String[] pComponents = pStringColor.Split(sSplitChar);
        for (int index = 0; index < 3; index++)
        {
            ppColor[index] = this.ConvertStringToFloat(pComponents[index]);
        }
    }

    /// <summary>The key of the deleted facets at an index of the recycle bin (0 when there are none there).</summary>
    private unsafe int GetRecycledFacetsKey(int pIndex)
    {
        // The recycle bin lives in the scan that the configuration window holds, so the key is
        // looked up there.
        return VxLegacyApi.Module1.GetRecycledFacetsKey((Scan*)this.mpConfigurationGuiForm.GetScan(), pIndex);
    }

    /// <summary>
    /// A copy of a name in a buffer of the bridge, as wide characters: it is freed at the next call
    /// for the same buffer or in Dispose.
    /// </summary>
    private unsafe Char* CopyUnicode(ref Char* rpBuffer, String pName)
    {
        // The previous copy is freed first, so a buffer holds at most one string and a pointer
        // returned earlier from it is no longer valid.
        if (rpBuffer != null)
        {
            Module1vc13.delete_ptr__(rpBuffer);
            rpBuffer = null;
        }
        // The size is in bytes, two per UTF-16 code unit plus the terminator, e.g. "Ref1" takes 2
        // * (4 + 1) = 10 bytes.
        rpBuffer = (Char*)Module1vc13.new_ptr__((uint)(2 * (pName.Length + 1)));
        for (int index = 0; index < pName.Length; index++)
        {
            // Code units are copied one by one; a '\0' inside the name would end the string early
            // for a native reader.
            rpBuffer[index] = pName[index];
        }
        rpBuffer[pName.Length] = '\0';
        return rpBuffer;
    }

    /// <summary>The same copy as narrow characters (the system's default code page).</summary>
    private unsafe sbyte* CopyAnsi(ref sbyte* rpBuffer, String pName)
    {
        if (rpBuffer != null)
        {
            Module1vc13.delete_ptr__(rpBuffer);
            rpBuffer = null;
        }
        // The narrow length can differ from pName.Length, so it is counted below by scanning the
        // converter's output for its zero byte.
        ProcessGui.UnicodeToByteChar pUnicodeToCharConverter = new ProcessGui.UnicodeToByteChar(pName);
        sbyte* srcChar = pUnicodeToCharConverter.Pointer();
        uint valLength = 0;
        while (srcChar[valLength] != 0)
        {
            valLength++;
        }
        // One extra byte holds the terminator, which the copy includes, e.g. "abc" gives 3 bytes
        // plus the zero, 4 in all.
        rpBuffer = (sbyte*)Module1vc13.new_ptr__(valLength + 1);
        // srcChar comes from the converter, so the copy is made before the converter is disposed.
        Buffer.MemoryCopy(srcChar, rpBuffer, valLength + 1, valLength + 1);
        (pUnicodeToCharConverter as IDisposable).Dispose();
        return rpBuffer;
    }

    public unsafe Char* GetPositioningFeatureNameUnicode(int pPositioning)
    {
        // pPositioning indexes the scan's features; the name goes to mpFeatureNameUnicode, which
        // is replaced at the next call.
        return CopyUnicode(ref this.mpFeatureNameUnicode, this.mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetScanFeatureName(pPositioning));
    }

    public unsafe Char* GetReferenceNameUnicode(uint pReference)
    {
        // The reference number is cast to int and used as an index among entities of the reference
        // type only.
        return CopyUnicode(ref this.mpReferenceNameUnicode, this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().GetEntityNameInEntityType((int)pReference, VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference));
    }

    /// <summary>The name of the deleted facets at an index of the recycle bin, as the recycle bin shows it.</summary>
    private String GetDeletedFacetsNameString(int pIndex)
    {
        // The name is derived from the engine's recycle key for the index, so it matches what the
        // recycle bin shows for the same entry.
        return this.mpConfigurationGuiForm.GetStringManager().GetDeletedFacetsDefaultName(this.GetRecycledFacetsKey(pIndex));
    }

    public unsafe sbyte* GetDeletedFacetsName(int pIndex)
    {
        // The narrow and wide getters use separate buffers, so asking for one form does not
        // invalidate a pointer to the other.
        return CopyAnsi(ref this.mpDeletedFacetsName, this.GetDeletedFacetsNameString(pIndex));
    }

    public unsafe Char* GetDeletedFacetsNameUnicode(int pIndex)
    {
        // Unicode counterpart of GetDeletedFacetsName, kept in its own buffer
        // mpDeletedFacetsNameUnicode.
        return CopyUnicode(ref this.mpDeletedFacetsNameUnicode, this.GetDeletedFacetsNameString(pIndex));
    }

    /// <summary>
    /// Renames the reference called ppOldName: it becomes the only selected reference, then is
    /// renamed as RenameReference(String) does. RESULT_MISSING when no reference has that name.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type RenameReference(String ppOldName, String ppNewName)
    {
        ConfigurationGui.UserSelectionEntities pEntities = this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection();
        // The search is linear over the references; when two share the old name, the one with the
        // lower index is renamed.
        int count = pEntities.GetEntitiesOfTypeCount(VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference);
        for (int index = 0; index < count; index++)
        {
            // String == compares ordinally, so the match is exact and case-sensitive.
            if (pEntities.GetEntityNameInEntityType(index, VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference) == ppOldName)
            {
                // The rename acts on the current selection, so clearing it first leaves the
                // matched reference as the only one selected.
                pEntities.ClearEntitiesSelection();
                // The selection call takes a pointer to indices and a count; &index with 1 passes
                // the loop variable as a one-element array.
                pEntities.SelectEntityOfType(&index, 1, VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference);
                // The result of the one-argument RenameReference is returned as it is, so its
                // codes reach the caller unchanged.
                return this.RenameReference(ppNewName);
            }
        }
        // Reached only when the loop ends without a match, including when there are no references
        // at all.
        return VxScanApiBase.FunctionResult.Type.RESULT_MISSING;
    }

    public unsafe VxScanApiBase.FunctionResult.Type RenameReference(sbyte* ppOldName, sbyte* ppNewName)
    {
        // Both null-terminated narrow strings are turned into managed strings before the same
        // search runs.
        return this.RenameReference(new String(ppOldName), new String(ppNewName));
    }

    public unsafe VxScanApiBase.FunctionResult.Type RenameReference(Char* ppOldName, Char* ppNewName)
    {
        // Wide-character form of the same call, for null-terminated UTF-16 names.
        return this.RenameReference(new String(ppOldName), new String(ppNewName));
    }
}
