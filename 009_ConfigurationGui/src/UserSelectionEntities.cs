/*
 * Gives the form's user-selection layer access to the entities of the scan's current section, and
 * lets it select, delete, dim and show them. Every method fetches the scan from the form, casts it
 * to Scan* and asks it for the current section. When either is missing, the method returns a
 * sentinel (-1, 0, false, "" or null) or does nothing. Entities are addressed either by flat
 * section index or by position within one entity type, found by walking GetEntityFromProperty then
 * GetNextEntityFromProperty. mLastSelectedEntityIndex is shared state: select and unselect calls
 * set it, clearing and deleting reset it to the origin reference index, and GetLastSelectedEntity
 * and SetSelectedEntityAsOrigin read it. Selection changes notify the manager through
 * Send_EntitiesSelectionChanged, and deletions through Send_EntitiesChanged.
 */
using System;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ConfigurationGuiTypes;

namespace ConfigurationGui
{
    public unsafe partial class UserSelectionEntities : UserSelectionBase, IDisposable
    {
        /// <summary>
        /// Flat section index of the entity most recently selected or unselected. It starts at -1,
        /// meaning no entity, and GetEntity turns that into null.
        /// </summary>
        private int mLastSelectedEntityIndex;
        /// <summary>
        /// Points into unmanaged memory from AllocHGlobal rather than the managed heap, so the GC
        /// never moves it and the pointer stays valid for the object's life.
        /// </summary>
        private SelectionCurve* mpSelectionCurve;

        /// <summary>
        /// Builds the base selection object, then allocates one SelectionCurve in unmanaged memory.
        /// The allocation is sized with sizeof(SelectionCurve), and the block is overwritten with a
        /// default-constructed value because AllocHGlobal does not initialise the memory it
        /// returns.
        /// </summary>
        public unsafe UserSelectionEntities
            ( ConfigurationGuiForm ppConfigurationGuiForm,
            UserSelectionManager ppManager )
            : base(ppConfigurationGuiForm, ppManager)
        {
            mLastSelectedEntityIndex = -1;
            mpSelectionCurve = (SelectionCurve*)Marshal.AllocHGlobal(sizeof(SelectionCurve));
            *mpSelectionCurve = new SelectionCurve();
        }

        /// <summary>
        /// Returns the current section's entity count, narrowed from uint to int, or -1 when there
        /// is no scan or no section.
        /// </summary>
        public unsafe int GetEntitiesCount()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    return (int)loSection->GetEntitiesCount();
            }

            return -1;
        }

        /// <summary>
        /// Counts the entities of one type by walking the type-filtered sequence to its end.
        /// Example: a walk that yields three entities returns 3. It returns 0 both for a type with
        /// no entities and when there is no scan or section, unlike GetEntitiesCount's -1.
        /// </summary>
        public unsafe int GetEntitiesOfTypeCount
            ( int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loCount;

            loCount = 0;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    // The int type code is cast to EntityType.Type; the parameterless
                    // GetNextEntityFromProperty calls below continue the walk this call starts.
                    loEntity = loSection->GetEntityFromProperty
                        ((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            loCount++;
                        } while ((loEntity = loSection->
                            GetNextEntityFromProperty())
                        != null);
                }
            }
            return loCount;
        }

        /// <summary>
        /// True only when pIndex equals the section's origin reference index, so pIndex is a flat
        /// section index here, not a per-type position.
        /// </summary>
        public unsafe bool IsOriginReference(int pIndex)
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();

                if (loSection != null)
                {
                    if (loSection->GetOriginReferenceIndex() == pIndex)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the section's origin reference index, or -1 without a scan or section.
        /// ClearEntitiesSelection and DeleteSelectedEntities use this value to reset the last
        /// selected index.
        /// </summary>
        public unsafe int GetReferenceOriginIndex()
        {
            ScanSection* loSection;
            int loResult;

            loResult = -1;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loResult = loSection->GetOriginReferenceIndex();
            }

            return loResult;
        }

        /// <summary>
        /// Takes pIndex as a position among entities of type 0 and reports whether the entity at
        /// that position is the origin reference. It walks the type-0 sequence, counting until the
        /// count reaches pIndex, and returns false if the walk ends first.
        /// </summary>
        public unsafe bool IsOriginReferenceCountingOnlyReference(int pIndex)
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            Reference* loReference;
            int loCount;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();

                if (loSection != null)
                {
                    loCount = 0;
                    if ((loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)0)) != null)
                        do
                        {
                            if (loCount == pIndex)
                            {
                                // Every type-0 entity is treated as a Reference so that
                                // IsOriginReference can be called on it.
                                loReference = (Reference*)loEntity;
                                return loReference->IsOriginReference();
                            }
                            loCount++;
                        } while ((loEntity = loSection->
                            GetNextEntityFromProperty()) != null);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the position of the origin reference among type-0 entities. Example: if the walk
        /// yields three references and the third reports IsOriginReference, it returns 2. It
        /// returns 0 when there is no scan or section, or no reference is the origin, the same
        /// value as an origin at position 0.
        /// </summary>
        public unsafe int GetReferenceOriginIndexCountingOnlyReference()
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            Reference* loReference;
            int loCount;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();

                if (loSection != null)
                {
                    loCount = 0;
                    if ((loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)0)) != null)
                        do
                        {
                            loReference = (Reference*)loEntity;
                            if (loReference->IsOriginReference())
                            {
                                return loCount;
                            }
                            loCount++;
                        } while ((loEntity = loSection->GetNextEntityFromProperty())
                        != null);
                }
            }
            return 0;
        }

        /// <summary>
        /// Linear search over flat indices 0 to GetEntitiesCount()-1, comparing each name from
        /// EntityUtilities.GetEntityName. The first match wins, so with duplicate names the lowest
        /// index is returned, and -1 means no match or no section.
        /// </summary>
        public unsafe int GetEntityIndex
            ( string ppEntityName )
        {
            ScanSection* loSection;
            uint loI;
            int loResult;

            loResult = -1;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    for (loI = 0; loI < loSection->GetEntitiesCount();
                        loI++)
                    {
                        // ppEntityName must not be null, since Equals is called on it and not on
                        // the looked-up name.
                        if (ppEntityName.Equals(EntityUtilities.GetEntityName(loI, loSection)))
                        {
                            loResult = (int)loI;
                            break;
                        }
                    }
            }

            return loResult;
        }

        /// <summary>
        /// Looks the name up by flat index through EntityUtilities, returning "" when there is no
        /// scan or section. The index is not range-checked here, and a negative pIndex becomes a
        /// large uint after the cast.
        /// </summary>
        public unsafe string GetEntityName(int pIndex)
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() !=
                null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->
                    GetCurrentSection();
                if (loSection != null)
                    return EntityUtilities.GetEntityName((uint)pIndex,
                        loSection);
            }

            return "";
        }

        /// <summary>
        /// Like GetEntityIndex, but returns the position within the walk of one entity type.
        /// Example: if the walk yields names A, B, C and ppEntityName is "C", the result is 2. It
        /// returns -1 on no match.
        /// </summary>
        public unsafe int GetEntityIndexInEntityType
            ( string ppEntityName, int pEntityType )
        {
            ScanSection* loSection;
            EntityBase* loEntity;
            int loI;
            int loResult;

            loResult = -1;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loI = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            if (ppEntityName.Equals(EntityUtilities.GetEntityName(loEntity, loSection)))
                            {
                                loResult = loI;
                                break;
                            }
                            loEntity = loSection->GetNextEntityFromProperty();
                            loI++;
                        } while (loEntity != null);
                }
            }

            return loResult;
        }

        /// <summary>
        /// Reverse of GetEntityIndexInEntityType: it walks the type sequence to position pIndex and
        /// returns that entity's name, or "" if the walk ends first or there is no section.
        /// </summary>
        public unsafe string GetEntityNameInEntityType
            ( int pIndex, int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loI = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            if (loI == pIndex)
                                return EntityUtilities.GetEntityName(loEntity, loSection);
                            loEntity = loSection->GetNextEntityFromProperty();
                            loI++;
                        } while (loEntity != null);
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the entity at a flat index as an untyped pointer. The index must lie in
        /// 0..count-1, otherwise the result is null.
        /// </summary>
        public unsafe void* GetEntity(int pIndex)
        {
            ScanSection* loSection;
            EntityBase* loEntity;

            loEntity = null;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                // pIndex >= 0 is checked before the uint cast, because -1 cast to uint would
                // compare as larger than any count instead of being rejected.
                if (loSection != null && pIndex >= 0 && (uint)pIndex < loSection->GetEntitiesCount())
                {
                    loEntity = loSection->GetEntityFromIndex((uint)pIndex);
                }
            }
            return loEntity;
        }

        /// <summary>
        /// Per-type counterpart of GetEntity: it walks the type sequence and returns the entity at
        /// position pIndex, or null when the walk ends first.
        /// </summary>
        public unsafe void* GetEntityInEntityType
            ( int pIndex, int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loI = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            if (loI == pIndex)
                                return loEntity;
                            loEntity = loSection->GetNextEntityFromProperty();
                            loI++;
                        } while (loEntity != null);
                }
            }

            return null;
        }

        /// <summary>
        /// The negative check comes first so the later uint cast cannot turn -1 into a huge index.
        /// Out-of-range or missing-section cases report false.
        /// </summary>
        public unsafe bool IsEntitySelected(int pIndex)
        {
            ScanSection* loSection;

            if (pIndex < 0)
                return false;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null && (uint)pIndex < loSection->GetEntitiesCount())
                    return loSection->GetEntityFromIndex((uint)pIndex)->IsSelected();
            }
            return false;
        }

        /// <summary>
        /// Reports the selection state of the entity at per-type position pIndex, or false when
        /// that position does not exist.
        /// </summary>
        public unsafe bool IsEntityOfTypeSelected
            ( int pIndex, int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loI;

            if (pIndex < 0)
                return false;
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loI = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            if (loI == pIndex)
                                return loEntity->IsSelected();
                            loEntity = loSection->GetNextEntityFromProperty();
                            loI++;
                        } while (loEntity != null);
                }
            }

            return false;
        }

        /// <summary>
        /// Delegates to the section's own selected count, so -1 means no scan or no section, not no
        /// selection.
        /// </summary>
        public unsafe int GetSelectedEntitiesCount()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    return loSection->GetSelectedEntitiesCount();
            }

            return -1;
        }

        /// <summary>
        /// Counts selected entities of one type by walking the whole type sequence. Example: five
        /// entities of the type, two selected, gives 2. It returns 0 when the type has no entities
        /// and -1 only when there is no scan or section.
        /// </summary>
        public unsafe int GetSelectedEntitiesOfTypeCount
            ( int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loCount;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loCount = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            if (loEntity->IsSelected())
                                loCount++;
                        } while ((loEntity = loSection->
                            GetNextEntityFromProperty())
                        != null);
                    return loCount;
                }
            }
            return -1;
        }

        public int GetLastSelectedEntityIndex()
        {
            return mLastSelectedEntityIndex;
        }

        /// <summary>
        /// Goes through GetEntity's range check, so the initial -1, or an index that no longer fits
        /// the section, yields null.
        /// </summary>
        public unsafe void* GetLastSelectedEntity()
        {
            return GetEntity(mLastSelectedEntityIndex);

        }

        /// <summary>
        /// Uses the single-index SelectEntity and UnselectEntity, which leave other entities'
        /// selection untouched, so toggling adds to or removes from the current selection.
        /// </summary>
        public void ToggleEntitySelection(int pIndex)
        {
            if (IsEntitySelected(pIndex))
                UnselectEntity(pIndex);
            else
                SelectEntity(pIndex);
        }

        /// <summary>
        /// Unselects the listed indices in order and leaves the other selections as they are.
        /// mLastSelectedEntityIndex ends as the last element of the list. ppIndex must point to at
        /// least pCount ints.
        /// </summary>
        public unsafe void UnselectEntity(int* ppIndex, int pCount)
        {
            // Each index goes straight to GetEntityFromIndex with no range check, so every
            // ppIndex[i] must be a valid flat index in the current section.
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    for (loI = 0; loI < pCount; loI++)
                    {
                        loSection->GetEntityFromIndex((uint)ppIndex[loI])->SetSelection(false);
                        mLastSelectedEntityIndex = ppIndex[loI];
                    }
                    // Only one change notification is sent for the whole batch, after the loop.
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }
        /// <summary>
        /// Managed-array form of the pointer overload above, with the same order and the same
        /// last-index rule. Its length comes from GetLength(0).
        /// </summary>
        public unsafe void UnselectEntity(int[] ppIndex)
        {
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    for (loI = 0; loI < ppIndex.GetLength(0); loI++)
                    {
                        loSection->GetEntityFromIndex((uint)ppIndex[loI])->SetSelection(false);
                        mLastSelectedEntityIndex = ppIndex[loI];
                    }
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Clears a single entity's selection and sends a notification even if the entity was not
        /// selected. The index must be a valid flat index, because GetEntityFromIndex is
        /// dereferenced without a check.
        /// </summary>
        public unsafe void UnselectEntity
            ( int pIndex )
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->GetEntityFromIndex((uint)pIndex)->SetSelection(false);
                    mLastSelectedEntityIndex = pIndex;
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Replaces the selection: everything in the section is unselected first, then each listed
        /// flat index is selected in order, and the last one becomes mLastSelectedEntityIndex.
        /// Example: {4, 1} leaves exactly entities 4 and 1 selected with last index 1.
        /// </summary>
        public unsafe void SelectEntity(int* ppIndex, int pCount)
        {
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->UnselectAllEntities();
                    for (loI = 0; loI < pCount; loI++)
                    {
                        loSection->GetEntityFromIndex((uint)ppIndex[loI])->SetSelection(true);
                        mLastSelectedEntityIndex = ppIndex[loI];
                    }
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }
        /// <summary>
        /// Managed-array form of the replacing SelectEntity above. It too clears the section's
        /// selection before applying the list.
        /// </summary>
        public unsafe void SelectEntity(int[] ppIndex)
        {
            ScanSection* loSection;
            int loI;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->UnselectAllEntities();
                    for (loI = 0; loI < ppIndex.GetLength(0); loI++)
                    {
                        loSection->GetEntityFromIndex((uint)ppIndex[loI])->SetSelection(true);
                        mLastSelectedEntityIndex = ppIndex[loI];
                    }
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Adds one entity to the selection without clearing the others, records it as the last
        /// index and notifies the manager.
        /// </summary>
        public unsafe void SelectEntity
            ( int pIndex )
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->GetEntityFromIndex((uint)pIndex)->SetSelection(true);
                    mLastSelectedEntityIndex = pIndex;
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Replaces the selection with entities chosen by per-type position. It walks the type
        /// sequence once with loI as the position and loK as the next wanted list element. ppIndex
        /// must be in ascending order, because loK advances only on a match.
        /// </summary>
        public unsafe void SelectEntityOfType
            ( int* ppIndex, int pCount,
            int pEntityType )
        {
            EntityBase* loEntity;
            ScanSection* loSection;
            int loI;
            int loK;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->UnselectAllEntities();
                    loI = 0;
                    loK = 0;
                    loEntity = loSection->GetEntityFromProperty((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                    if (loEntity != null)
                        do
                        {
                            // Example: ppIndex {1, 3} with pCount 2 selects positions 1 and 3,
                            // then breaks when loK reaches 2. With {3, 1}, position 3 is selected
                            // while 1 is never matched again.
                            if (loI == ppIndex[loK])
                            {
                                loEntity->SetSelection(true);
                                // The recorded last index is whatever the section's GetIndex
                                // returns at this point, not the per-type position loI.
                                mLastSelectedEntityIndex = (int)loSection->GetIndex();
                                loK++;
                                if (loK == pCount)
                                    break;
                            }
                            loI++;
                            loEntity = loSection->
                                GetNextEntityFromProperty();
                        } while (loEntity != null);
                    mpManager.Send_EntitiesSelectionChanged();
                }
            }
        }

        /// <summary>
        /// Acts only when the section has at least one selected entity, so clearing an empty
        /// selection sends no event. pSendEvent lets a caller clear without notifying the manager.
        /// </summary>
        private unsafe void ClearEntitiesSelection
            ( bool pSendEvent )
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null && loSection->GetSelectedEntitiesCount() >= 1)
                {
                    if (mpConfigurationGuiForm.GetScan() != null)
                    {
                        ((Scan*)mpConfigurationGuiForm.GetScan())->UnselectAllEntities();
                        // Unselection is done at Scan level, not only on the current section.
                        // Afterwards the last index is set to the current section's origin
                        // reference index, so SetSelectedEntityAsOrigin then targets the existing
                        // origin.
                        mLastSelectedEntityIndex = GetReferenceOriginIndex();
                    }
                    if (pSendEvent == true)
                    {
                        mpManager.Send_EntitiesSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point, which always notifies the manager when something was actually
        /// cleared.
        /// </summary>
        public void ClearEntitiesSelection()
        {
            ClearEntitiesSelection(true);
        }

        /// <summary>
        /// Passes the last selected flat index to SetReferenceAsOrigin, which may be -1 if nothing
        /// has been selected yet.
        /// </summary>
        public void SetSelectedEntityAsOrigin()
        {
            SetReferenceAsOrigin(mLastSelectedEntityIndex);
        }

        /// <summary>
        /// Deletes the current section's selected entities after an optional Yes/No confirmation.
        /// It does nothing when there is no scan, no section or no selection.
        /// </summary>
        public unsafe void DeleteSelectedEntities()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
            }
            else
            {
                return;
            }
            if (loSection != null && loSection->GetSelectedEntitiesCount() >= 1)
            {
                if (mpConfigurationGuiForm.GetScan() != null)
                {
                    loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                    if (loSection != null)
                        {
                        // When mShowPopUps is false the first operand short-circuits and no dialog
                        // appears. Otherwise the deletion happens only if the user answers Yes.
                        // The caption is the software name followed by " - Confirmation".
                        if (mShowPopUps == false ||
                            MessageBox.Show(mpResourceManager.GetString("UserSelectionDeleteReferences"),
                            UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() +
                            " - Confirmation", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes ||
                            mShowPopUps == false)
                        {
                            loSection->DeleteSelectedEntities();
                            // Once the selected entities are gone the old last index may point
                            // past the end or at another entity, so it is reset to the origin
                            // reference index.
                            mLastSelectedEntityIndex = GetReferenceOriginIndex();
                            // Sends Send_EntitiesChanged rather than the selection event, since
                            // the set of entities itself changed.
                            mpManager.Send_EntitiesChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dimming calls pass straight to the section and send no manager notification.
        /// </summary>
        public unsafe void UnDimAllEntities()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->UnDimAllEntities();
                }
            }
        }
        public unsafe void DimAllEntities()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->DimAllEntities();
                }
            }
        }

        /// <summary>
        /// The int type code is cast to EntityType.Type before delegating, as in the other per-type
        /// methods.
        /// </summary>
        public unsafe void UnDimAllEntitiesOfType(int pEntityType)
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->UnDimAllEntitiesOfType((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                }
            }
        }
        public unsafe void DimAllEntitiesOfType(int pEntityType)
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                {
                    loSection->DimAllEntitiesOfType((ConfigurationGuiTypes.EntityType.Type)pEntityType);
                }
            }
        }

        /// <summary>
        /// Returns the entity's visibility flag, or false for a negative or out-of-range index or a
        /// missing section, with the same negative-before-uint-cast check as IsEntitySelected.
        /// </summary>
        public unsafe bool IsEntityVisible
            ( int pIndex )
        {
            ScanSection* loSection;

            if (pIndex < 0)
                return false;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null && (uint)pIndex < loSection->GetEntitiesCount())
                    return loSection->GetEntityFromIndex((uint)pIndex)->GetVisibility();
            }

            return false;
        }

        /// <summary>
        /// Hides every entity of the current section by delegating to the section. No event is
        /// sent.
        /// </summary>
        public unsafe void HideAllEntity()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loSection->HideAllEntities();
            }
        }
        public unsafe void ShowAllEntity()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loSection->ShowAllEntities();
            }
        }

        /// <summary>
        /// Delegates to the section to drop temporary visibility for all types. The per-type
        /// overload below restricts this to one type.
        /// </summary>
        public unsafe void RemoveTemporaryEntityVisibility()
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loSection->RemoveTemporaryEntityVisibility();
            }
        }
        public unsafe void RemoveTemporaryEntityVisibilityForType
            ( int pEntityType )
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loSection->RemoveTemporaryEntityVisibility((ConfigurationGuiTypes.EntityType.Type)pEntityType);
            }
        }
        /// <summary>
        /// Asks the section to add temporary visibility for one entity type.
        /// RemoveTemporaryEntityVisibilityForType takes the same type code to remove it.
        /// </summary>
        public unsafe void AddTemporaryEntityVisibilityForType
            ( int pEntityType )
        {
            ScanSection* loSection;

            if (mpConfigurationGuiForm.GetScan() != null)
            {
                loSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
                if (loSection != null)
                    loSection->AddTemporaryEntityVisibility((ConfigurationGuiTypes.EntityType.Type)pEntityType);
            }
        }

        /// <summary>
        /// Only the disposing path runs DestroyUserSelectionEntities, so the cleanup happens only
        /// through the public Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyUserSelectionEntities();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed because the disposing path has already run.
            GC.SuppressFinalize(this);
        }
    }
}
