/*
 * Fills the control's two list boxes, selected and available, from the current section of the
 * form's scan. In entity mode it lists every entity of the section and filters by type and
 * visibility only when the boxes are filled. In feature mode it lists normal features, coded
 * features, or both, with no filter. InitializeEntityList must run first: it stores the form, the
 * flags and the type filter that every later refresh reads. It also subscribes to the form's
 * selection manager, and ReleaseManagedResources removes that subscription before the form is
 * replaced.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ConfigurationGui
{
  public partial class EntitySelectorControl
  {
    /// <summary>
    /// Fills the lists from the current scan: its entities of the types asked for (pEntityToInclude
    /// holds one bit per entity type, 0 for all), or its positioning features, normal or coded only.
    /// The selections of the 3D view are followed from then on.
    /// </summary>
    public unsafe void InitializeEntityList( ConfigurationGuiForm ppConfigurationGuiForm, bool pIncludeFeatures,
                                             bool pIncludeOnlyCodedFeatures, int pEntityToInclude,
                                             bool pLimitSelectionCount, int pMaximumSelectionCount )
    {
      // Runs while mpConfigurationGuiForm still holds the previous form, so the handlers leave
      // that form's manager; calling it after the assignment would leave the old subscription live
      // and add a second one to the new manager.
      ReleaseManagedResources();
      mpConfigurationGuiForm = ppConfigurationGuiForm;
      mIncludeFeatures = pIncludeFeatures;
      mIncludeOnlyCodedFeatures = pIncludeOnlyCodedFeatures;
      mEntityToInclude = pEntityToInclude;
      mLimitSelectionCount = pLimitSelectionCount;
      mMaximumSelectionCount = pMaximumSelectionCount;
      mpUserSelectionEntities = mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection();
      mpUserSelectionFeatures = mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection();
      // This subscription is paired with the removal in ReleaseManagedResources; each call of
      // InitializeEntityList adds exactly one pair.
      mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged += new UserSelectionManager.EntitiesSelectionChangedDelegate(SelectionManager_EntitiesSelectionChanged);
      mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged += new UserSelectionManager.FeaturesSelectionChangedDelegate(SelectionManager_FeaturesSelectionChanged);

      // Both collections are rebuilt from scratch on each call, so items from an earlier scan or
      // filter never remain.
      mpItemArrayList.Clear();
      mpSelectedEntityType.Clear();
      ValueType[] lpTypes = { mpReferenceType, mpPlaneType, mpLineType, mpPointType, mpSphereType, mpCylinderType, mpCircleType, mpDistanceType };
      foreach (ValueType lpType in lpTypes)
      {
        // The bit tested is the type's enum value: a type whose value is 2 is kept when bit 1 << 2
        // = 4 is set, so pEntityToInclude = 4 keeps that type alone, while 0 keeps all eight.
        if (pEntityToInclude == 0 || (pEntityToInclude & (1 << (int)(EntityType.Type)lpType)) != 0)
          mpSelectedEntityType.Add(lpType);
      }

      Scan* lpScan = (Scan*)mpConfigurationGuiForm.GetScan();
      // With no scan or no current section no items are added, and the refresh below leaves both
      // boxes empty.
      ScanSection* lpSection = lpScan == null ? null : lpScan->GetCurrentSection();
      // Either feature flag switches to feature mode; entities are then not listed at all.
      if (lpSection != null && (mIncludeFeatures || mIncludeOnlyCodedFeatures))
      {
        if (mIncludeFeatures)
        {
          for (int i = 0; i < lpSection->GetFeaturesArray()->mLength; ++i)
            mpItemArrayList.Add(new EntitySelectorItem(i, mpConfigurationGuiForm.GetStringManager().GetFeatureDefaultName(i), false));
        }
        // Coded features are added whenever feature mode is on; their indices restart at 0, the
        // last argument true tells them apart from normal ones, and names count from 1 (index 0 is
        // shown as "<name> 1").
        for (int i = 0; i < lpSection->GetCodedFeaturesArray()->mLength; ++i)
          mpItemArrayList.Add(new EntitySelectorItem(i, mpConfigurationGuiForm.GetStringManager().GetCodedFeatureNodeName() + " " + (i + 1), true));
      }
      else if (lpSection != null)
      {
        // Every entity is added whatever its type; filtering by mpSelectedEntityType happens in
        // PopulateListBox, so changing the filter needs no rescan.
        for (uint i = 0; i < lpSection->GetEntitiesCount(); ++i)
        {
          EntityBase* lpEntity = lpSection->GetEntityFromIndex(i);
          // The type is boxed as ValueType so that Contains can match it by value against the
          // boxed entries of mpSelectedEntityType.
          ValueType lpType = (ValueType)Engine.Native.Of<Vx.clEntity2.EntityBase.State>(lpEntity).mType;
          string lName = NativeEntities.GetName(lpEntity);
          mpItemArrayList.Add(new EntitySelectorItem((int)i, (int)i, lpEntity->GetVisibility(), lpType, GetElementString(lName, lpType.ToString()), lName));
        }
      }
      RefreshListBoxAndSelectedEntityArray();
    }

    /// <summary>Each item goes to the selected list or to the available one; hidden entities only when allowed.</summary>
    private void PopulateListBox()
    {
      // BeginUpdate and EndUpdate hold back repainting while both boxes are cleared and refilled.
      mpSelectedElementListBox.BeginUpdate();
      mpUnSelectedElementListBox.BeginUpdate();
      mpSelectedElementListBox.Items.Clear();
      mpUnSelectedElementListBox.Items.Clear();
      foreach (EntitySelectorItem lpItem in mpItemArrayList)
      {
        bool lEntityMode = !mIncludeFeatures && !mIncludeOnlyCodedFeatures;
        // In entity mode an item whose type is filtered out, or that is hidden while the check box
        // is unchecked, goes to neither box; feature items are never skipped.
        if (lEntityMode && (!mpSelectedEntityType.Contains(lpItem.EntityType) || (!lpItem.EntityVisible && !mpUseInvisibleEntityCheckBox.Checked)))
          continue;
        if (lpItem.Selected)
          mpSelectedElementListBox.Items.Add(lpItem);
        else
          mpUnSelectedElementListBox.Items.Add(lpItem);
      }
      mpSelectedElementListBox.EndUpdate();
      mpUnSelectedElementListBox.EndUpdate();
    }

    /// <summary>The first selected item's entity is the selected entity (null when none is).</summary>
    private unsafe void PopulateSelectedEntityArray()
    {
      // Cleared first, so the entity stays null on every path where the condition below fails.
      mpSelectedEntity = null;
      if (mpSelectedElementListBox.Items.Count > 0 && mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetScan() != null)
      {
        ScanSection* lpSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
        // Only the first item of the selected box counts; its EntityIndex is looked up in the
        // section current at this moment.
        mpSelectedEntity = lpSection->GetEntityFromIndex(((EntitySelectorItem)mpSelectedElementListBox.Items[0]).EntityIndex);
      }
    }

    /// <summary>The one item highlighted in a list gives the highlighted entity (features have no native object here).</summary>
    private unsafe void PopulateHighlightedEntityArray(ListBox ppListBox)
    {
      mpHighlightedEntity = null;
      mpHighlightedFeatures = null;
      mpHighlightedCodedFeatures = null;
      // Zero or several highlighted items, or no scan, leave all three highlights null.
      if (ppListBox.SelectedItems.Count != 1 || mpConfigurationGuiForm == null || mpConfigurationGuiForm.GetScan() == null)
        return;
      EntitySelectorItem lpItem = (EntitySelectorItem)ppListBox.SelectedItem;
      ScanSection* lpSection = ((Scan*)mpConfigurationGuiForm.GetScan())->GetCurrentSection();
      // In feature mode mpHighlightedEntity stays null, because feature items carry no native
      // entity.
      if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures)
        mpHighlightedEntity = lpSection->GetEntityFromIndex(lpItem.EntityIndex);
    }

    private void EntitySelectorControl_EnabledChanged(object sender, EventArgs e)
    {
      // Only rebuilds after InitializeEntityList has set the form; before that, enabling the
      // control does nothing.
      if (Enabled && mpConfigurationGuiForm != null)
        RefreshListBoxAndSelectedEntityArray();
    }

    private void ReleaseManagedResources()
    {
      if (mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetSelectionManager() != null)
      {
        // A new delegate instance is enough for removal, because delegates compare equal when
        // their target and method match.
        mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged -= new UserSelectionManager.EntitiesSelectionChangedDelegate(SelectionManager_EntitiesSelectionChanged);
        mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged -= new UserSelectionManager.FeaturesSelectionChangedDelegate(SelectionManager_FeaturesSelectionChanged);
      }
    }
  }
}
