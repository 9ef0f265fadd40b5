/*
 * A Windows Forms user control that lets the user move scan entities, scan features or coded scan
 * features between an available list and a selected list, and keeps that choice in step with an
 * external selection through mpUserSelectionEntities or mpUserSelectionFeatures. Every user
 * action, whether a button, a double click, a context menu item, the visibility check box or an
 * outside selection callback, edits the Selected and NewlySelected flags on the EntitySelectorItem
 * objects in mpItemArrayList. It then calls RefreshListBoxAndSelectedEntityArray, which trims the
 * selection to the configured maximum, repopulates the lists, pushes the result outward and raises
 * SelectionChanged. The mInUpdate flag is shared by the handlers so that events raised during one
 * update are ignored instead of starting a second one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Controls.TrackerGui;
using Systems.Interop.UpgConfig;
using Systems.Interop.UpgEntities;
using Systems.Interop.UpgScan;
using Systems.Interop.UpgUtilities;
using Systems.Interop.UpgPhotogrammetry;
using Systems.Interop.UpgSystem;
using Systems.Interop.UpgTracker;

namespace ConfigurationGui
{
  /// <summary>
  /// Summary description for EntitySelectorControl.
  /// </summary>
  public partial class EntitySelectorControl : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Raised at the end of every refresh, after the lists and the outward selection have been
    /// updated, so handlers see the final state.
    /// </summary>
    public delegate void SelectionChangedDelegate();
    public event SelectionChangedDelegate SelectionChanged;

    /// <summary>
    /// Raised when the highlight in either list box changes, after PopulateHighlightedEntityArray
    /// has run.
    /// </summary>
    public delegate void HighlightedChangedDelegate();
    public event HighlightedChangedDelegate HighlightedChanged;

    /// <summary>
    /// Designer-created child controls, created and wired in InitializeComponent.
    /// </summary>
    internal System.Windows.Forms.Label mpAvailableEntitiesLabel;
    internal System.Windows.Forms.Label mpSelectedEntitiesLabel;
    internal System.Windows.Forms.ListBox mpSelectedElementListBox;
    internal System.Windows.Forms.ListBox mpUnSelectedElementListBox;
    internal System.Windows.Forms.Button mpSelectButton;
    internal System.Windows.Forms.Button mpUnSelectButton;
    internal System.Windows.Forms.CheckBox mpUseInvisibleEntityCheckBox;
    internal System.Windows.Forms.ContextMenuStrip mpSelectContextMenuStrip;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectAllToolStripMenuItem;
    internal System.Windows.Forms.ToolStripSeparator mpSelectToolStripSeparator;
    internal System.Windows.Forms.ToolStripMenuItem mpCompatibleEntityToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectReferenceToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectPlaneToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectLineToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectPointToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectSphereToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectCylinderToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectCircleToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpSelectDistanceToolStripMenuItem;

    internal System.Windows.Forms.ContextMenuStrip mpUnSelectContextMenuStrip;
    internal System.Windows.Forms.ToolStripMenuItem mpUnselectToolStripMenuItem;
    internal System.Windows.Forms.ToolStripMenuItem mpUnselectAllToolStripMenuItem;

    /// <summary>
    /// Re-entrancy guard: set while a handler is updating lists or selection, so the
    /// SelectedIndexChanged and selection-changed callbacks fired by that work return without doing
    /// anything.
    /// </summary>
    private bool mInUpdate;
    /// <summary>
    /// Mode flags: when both are false the control works on entities filtered by
    /// mpSelectedEntityType; when either is true it works on features and type filtering is
    /// skipped.
    /// </summary>
    private bool mIncludeFeatures;
    private bool mIncludeOnlyCodedFeatures;
    private int mEntityToInclude;
    /// <summary>
    /// When mLimitSelectionCount is true, CheckMaximumSelectionCount trims the selected items down
    /// to mMaximumSelectionCount.
    /// </summary>
    private bool mLimitSelectionCount;
    private int mMaximumSelectionCount;
    /// <summary>
    /// Master list of EntitySelectorItem objects; selection state lives in their Selected and
    /// NewlySelected flags, not in the list boxes.
    /// </summary>
    private ArrayList mpItemArrayList;
    /// <summary>
    /// Boxed EntityType.Type values currently enabled through the compatible-entity menu.
    /// ArrayList.Contains and Remove compare with Equals, so a boxed enum matches any other box of
    /// the same value.
    /// </summary>
    private ArrayList mpSelectedEntityType;
    /// <summary>
    /// Each enum value is boxed once here so the menu handlers and SetSelectionEntityTypeChecked
    /// can pass a ready object to Contains, Add and Remove.
    /// </summary>
    private ValueType mpReferenceType;
    private ValueType mpPlaneType;
    private ValueType mpLineType;
    private ValueType mpPointType;
    private ValueType mpSphereType;
    private ValueType mpCylinderType;
    private ValueType mpCircleType;
    private ValueType mpDistanceType;
    /// <summary>
    /// Raw native pointers handed out untyped by the Get methods below; callers must cast them back
    /// to the matching native type.
    /// </summary>
    private unsafe EntityBase* mpSelectedEntity;
    private unsafe EntityBase* mpHighlightedEntity;
    private unsafe ScanFeature* mpHighlightedFeatures;
    private unsafe ScanCodedFeature* mpHighlightedCodedFeatures;
    private ConfigurationGuiForm mpConfigurationGuiForm;
    private UserSelectionEntities mpUserSelectionEntities;
    private UserSelectionFeatures mpUserSelectionFeatures;
    private System.ComponentModel.IContainer components;

    protected void raise_SelectionChanged()
    {
      // The handler is copied to a local first so an unsubscribe between the null check and the
      // call cannot leave a null delegate to invoke.
      SelectionChangedDelegate lpHandler = SelectionChanged;
      if (lpHandler != null)
        lpHandler();
    }

    protected void raise_HighlightedChanged()
    {
      HighlightedChangedDelegate lpHandler = HighlightedChanged;
      if (lpHandler != null)
        lpHandler();
    }

    /// <summary>
    /// All fields are given values before InitializeComponent, so a designer event fired during
    /// component setup sees a consistent state.
    /// </summary>
    public unsafe EntitySelectorControl()
    {
      //
      // Required for Windows Form Designer support
      //
      mInUpdate = false;
      mIncludeFeatures = false;
      mIncludeOnlyCodedFeatures = false;
      mLimitSelectionCount = false;
      mpItemArrayList = new ArrayList();
      mpSelectedEntityType = new ArrayList();
      // Cast to ValueType boxes the enum value.
      mpReferenceType = (ValueType)EntityType.Type.Reference;
      mpPlaneType = (ValueType)EntityType.Type.Plane;
      mpLineType = (ValueType)EntityType.Type.Line;
      mpPointType = (ValueType)EntityType.Type.Point;
      mpSphereType = (ValueType)EntityType.Type.Sphere;
      mpCylinderType = (ValueType)EntityType.Type.Cylinder;
      mpCircleType = (ValueType)EntityType.Type.Circle;
      mpDistanceType = (ValueType)EntityType.Type.Distance;
      mpSelectedEntity = null;
      mpHighlightedEntity = null;
      mpHighlightedFeatures = null;
      mpHighlightedCodedFeatures = null;
      mpConfigurationGuiForm = null;
      mpUserSelectionEntities = null;
      mpUserSelectionFeatures = null;

      // If InitializeComponent throws, the finally block disposes the half-built control through
      // base.Dispose, which skips this class's ReleaseManagedResources, and the exception then
      // propagates.
      bool lInitialized = false;
      try
      {
        InitializeComponent();
        lInitialized = true;
      }
      finally
      {
        if (!lInitialized)
          base.Dispose( true );
      }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so a caller that adds or removes types changes
    /// which entities are shown and kept selected.
    /// </summary>
    public ArrayList SelectedEntityType
    {
      get
      {
        return mpSelectedEntityType;
      }
    }

    /// <summary>
    /// Entity mode with a selection limit: forwards with both feature flags false, the given entity
    /// filter, and true plus pMaximumSelectionCount as the limit arguments.
    /// </summary>
    public void InitializeEntityList( ConfigurationGuiForm ppConfigurationGuiForm, 
                                      int pEntityToInclude, int pMaximumSelectionCount)
    {
      InitializeEntityList( ppConfigurationGuiForm, false, false, pEntityToInclude, 
                            true, pMaximumSelectionCount );
    }

    /// <summary>
    /// Entity mode with no selection limit; the trailing false, 0 turns the limit off.
    /// </summary>
    public void InitializeEntityList( ConfigurationGuiForm ppConfigurationGuiForm, int pEntityToInclude)
    {
      InitializeEntityList(ppConfigurationGuiForm, false, false, pEntityToInclude, false, 0);
    }

    /// <summary>
    /// Normal-feature mode: the first feature flag is true, the entity filter is 0 and the
    /// selection is limited to pMaximumSelectionCount.
    /// </summary>
    public void InitializeFeatureList(ConfigurationGuiForm ppConfigurationGuiForm, int pMaximumSelectionCount)
    {
      InitializeEntityList( ppConfigurationGuiForm, true, false, 0, true, pMaximumSelectionCount );
    }

    public void InitializeFeatureList(ConfigurationGuiForm ppConfigurationGuiForm)
    {
      InitializeEntityList(ppConfigurationGuiForm, true, false, 0, false, 0 );
    }

    /// <summary>
    /// Coded-feature mode: only the second feature flag is true.
    /// </summary>
    public void InitializeCodedFeatureList(ConfigurationGuiForm ppConfigurationGuiForm, int pMaximumSelectionCount)
    {
      InitializeEntityList(ppConfigurationGuiForm, false, true, 0, true, pMaximumSelectionCount);
    }

    public void InitializeCodedFeatureList(ConfigurationGuiForm ppConfigurationGuiForm)
    {
      InitializeEntityList(ppConfigurationGuiForm, false, true, 0, false, 0);
    }

    public unsafe void* GetSelectedEntity()
    {
      return mpSelectedEntity;
    }

    /// <summary>
    /// Returns the selected list box's own item collection, so it reflects the last PopulateListBox
    /// call and changes with later refreshes.
    /// </summary>
    public ListBox.ObjectCollection GetSelectedItem()
    {
      return mpSelectedElementListBox.Items;
    }

    public unsafe void* GetHighlightedEntity()
    {
      return mpHighlightedEntity;
    }

    public unsafe void* GetHighlightedFeatures()
    {
      return mpHighlightedFeatures;
    }

    public unsafe void* GetHighlightedCodedFeatures()
    {
      return mpHighlightedCodedFeatures;
    }

    /// <summary>
    /// Reports which list holds the highlight through prIsSelectedItem, checking the available list
    /// first. Both lists allow extended multi-selection, so an item is returned only when exactly
    /// one row is highlighted, and null is returned for several. When neither list has a highlight,
    /// null is returned and prIsSelectedItem is not written, so callers should set it beforehand.
    /// </summary>
    public unsafe EntitySelectorItem GetHighlightedItem(bool* prIsSelectedItem)
    {
      if (mpUnSelectedElementListBox.SelectedIndex >= 0)
      {
        *prIsSelectedItem = false;
        if (mpUnSelectedElementListBox.SelectedIndices.Count == 1)
        {
          return (EntitySelectorItem)mpUnSelectedElementListBox.SelectedItem;
        }
        return null;
      }
      else if (mpSelectedElementListBox.SelectedIndex >= 0)
      {
        *prIsSelectedItem = true;
        if (mpSelectedElementListBox.SelectedIndices.Count == 1)
        {
          return (EntitySelectorItem)mpSelectedElementListBox.SelectedItem;
        }
        return null;
      }
      return null;
    }

    /// <summary>
    /// Entity mode only; in feature modes the call does nothing. Marks the first item matching both
    /// the entity index and the data position as selected and newly selected. If none matches,
    /// nothing is marked, but the outside selection is still cleared and the lists are refreshed.
    /// </summary>
    public void SetSelectedEntity(int pEntityIndex, int pDataPostion)
    {
      if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures)
      {
        for (int i = 0; i < mpItemArrayList.Count; ++i)
        {
          if ((((EntitySelectorItem)mpItemArrayList[i]).EntityIndex == pEntityIndex) &&
               (((EntitySelectorItem)mpItemArrayList[i]).DataPosition == pDataPostion))
          {
            ((EntitySelectorItem)mpItemArrayList[i]).Selected = true;
            ((EntitySelectorItem)mpItemArrayList[i]).NewlySelected = true;
            // Only the first match is marked; any later duplicate pair is left as it is.
            break;
          }
        }
        mpUserSelectionEntities.ClearEntitiesSelection( );
        RefreshListBoxAndSelectedEntityArray( );
      }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      // In the designer the child controls are removed and the area is filled with ControlDark, so
      // the designer shows a plain placeholder instead of controls that would need a live scan.
      if (this.DesignMode)
      {
        Controls.Clear();
        Graphics lpGraphics = e.Graphics;
        Color lpBkColor = SystemColors.ControlDark;
        lpGraphics.Clear(lpBkColor);
      }
      else
      {
        base.OnPaint(e);
      }
    }

    /// <summary>
    /// The order matters: menu checks are synced first, then CheckMaximumSelectionCount trims the
    /// flags and consumes NewlySelected, and only after that are the lists rebuilt.
    /// SetFeatureSelection reads the selected list box items, so it must run after PopulateListBox.
    /// </summary>
    private void RefreshListBoxAndSelectedEntityArray()
    {
      SetSelectionEntityTypeChecked();
      CheckMaximumSelectionCount();
      PopulateListBox();

      if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures)
        PopulateSelectedEntityArray();
    else
        SetFeatureSelection();

      raise_SelectionChanged( );
    }

    /// <summary>
    /// In feature modes the type menu items are left untouched because type filtering does not
    /// apply there.
    /// </summary>
    private void SetSelectionEntityTypeChecked()
    {
      if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures)
      {
        mpSelectReferenceToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpReferenceType);
        mpSelectPlaneToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpPlaneType);
        mpSelectLineToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpLineType);
        mpSelectPointToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpPointType);
        mpSelectSphereToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpSphereType);
        mpSelectCylinderToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpCylinderType);
        mpSelectCircleToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpCircleType);
        mpSelectDistanceToolStripMenuItem.Checked = mpSelectedEntityType.Contains(mpDistanceType);
      }
    }

    /// <summary>
    /// Splits the selected items into those picked in this round and those already held, and clears
    /// every NewlySelected flag along the way. When the limit is on, new picks win over old ones.
    /// For example, with a maximum of 3 and 5 new picks, new items 4 and 3 are dropped and every
    /// old item is dropped. With 1 new pick and 3 old items, the total of 4 exceeds 3, so only the
    /// last old item is dropped.
    /// </summary>
    private void CheckMaximumSelectionCount()
    {
      // first arraylist archives the newlyselected items and the second takes those previously selected
      ArrayList lpNewlySelectedItems = new ArrayList();
      ArrayList lpSelectedItems = new ArrayList();

      for (int i = 0; i < mpItemArrayList.Count; ++i)
      {
        // if the item is not in the entity list then clear the "selected" field
        if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures && 
            (!mpSelectedEntityType.Contains(((EntitySelectorItem)mpItemArrayList[i]).EntityType)))
        {
          ((EntitySelectorItem)mpItemArrayList[i]).Selected = false;
          ((EntitySelectorItem)mpItemArrayList[i]).NewlySelected = false;
        }
        // The else-if means a newly selected item is never also counted in the previously selected
        // list.
        if (((EntitySelectorItem)mpItemArrayList[i]).NewlySelected)
        {
          lpNewlySelectedItems.Add(mpItemArrayList[i]);
          ((EntitySelectorItem)mpItemArrayList[i]).NewlySelected = false;
        }
        else if (((EntitySelectorItem)mpItemArrayList[i]).Selected)
        {
          lpSelectedItems.Add(mpItemArrayList[i]);
        }
      }

      if (mLimitSelectionCount)
      {
        int lSelectionCount = lpNewlySelectedItems.Count;
        // More new picks than allowed: trim the new ones from the end of the list until exactly
        // the maximum remain, then drop all older selections.
        if (lSelectionCount > mMaximumSelectionCount)
        {
          // only process if there are items in the items arraylist
          if (lpNewlySelectedItems.Count - 1 >= 0)
          {
            for (int i = lpNewlySelectedItems.Count - 1; i >= 0; --i)
            {
              ((EntitySelectorItem)lpNewlySelectedItems[i]).Selected = false;
              --lSelectionCount;
              if (lSelectionCount == mMaximumSelectionCount)
                break;
            }
          }

          for (int i = 0; i < lpSelectedItems.Count; ++i)
          {
            ((EntitySelectorItem)lpSelectedItems[i]).Selected = false;
          }
        }
        else
        {
          // New picks fit on their own, so older selections are dropped from the end until new
          // plus old equals the maximum. Select All sets no NewlySelected flag, so all of its
          // items are trimmed here as old ones.
          int lTempSelectionCount = lpSelectedItems.Count + lSelectionCount;
          if (lTempSelectionCount > mMaximumSelectionCount)
          {
            // only process if there are items in the items arraylist
            if (lpSelectedItems.Count - 1 >= 0)
            {
              for (int i = lpSelectedItems.Count - 1; i >= 0; --i)
              {
                ((EntitySelectorItem)lpSelectedItems[i]).Selected = false;
                --lTempSelectionCount;
                if (lTempSelectionCount == mMaximumSelectionCount)
                  break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Splits the selected list's items by IsCoded and hands both lists of DataPosition values to
    /// mpUserSelectionFeatures in one call, so the outside feature selection matches the list
    /// exactly.
    /// </summary>
    private void SetFeatureSelection()
    {
      EntitySelectorItem lpItem;
      ArrayList lpFeatureArrayList = new ArrayList();
      ArrayList lpCodedArrayList = new ArrayList();

      // check all the items in the SelectedElement list box
      for (int i = 0; i < mpSelectedElementListBox.Items.Count; ++i)
      {
        lpItem = (EntitySelectorItem)mpSelectedElementListBox.Items[i];
        if (lpItem.IsCoded)
        {
          lpCodedArrayList.Add(lpItem.DataPosition);
        }
        else
        {
          lpFeatureArrayList.Add(lpItem.DataPosition);
        }
      }

      mpUserSelectionFeatures.SelectScanNormalAndCodedFeature(lpFeatureArrayList, lpCodedArrayList);
    }

    /// <summary>
    /// Adds the type text only when it is non-empty: "Entity1" with "Plane" gives "Entity1 -
    /// Plane", and with null or "" gives "Entity1".
    /// </summary>
    private string GetElementString(String ppEntityName, String ppTypeString)
    {
      if (ppTypeString != null && !ppTypeString.Equals(""))
      {
        return ppEntityName + " - " + ppTypeString;
      }
      else
      {
        return ppEntityName;
      }
    }

    /// <summary>
    /// Callback for an outside entity selection change, ignored in feature modes, while the control
    /// is disabled, or during an update. Each selected entity in the current scan section toggles
    /// the Selected flag of the first item whose EntityIndex equals the value from ksGetIndex, and
    /// marks that item newly selected.
    /// </summary>
    private unsafe void SelectionManager_EntitiesSelectionChanged()
    {
      if (!mIncludeFeatures && !mIncludeOnlyCodedFeatures && Enabled && !mInUpdate)
      {
        mInUpdate = true;

        ScanSection* lpScanSection = 
          Module1.ksGetCurrentScanSection((Scan*)mpConfigurationGuiForm.GetScan());
        EntityBase* lpEntity = 
          Module1.ksGetFirstScanEntityOfType(lpScanSection, EntityType.Type.AllEntity);

        while (lpEntity != null)
        {
          if (Module1.ksIsEntitySelected(lpEntity))
          {
            for (int i = 0; i < mpItemArrayList.Count; ++i)
            {
              if (((EntitySelectorItem)mpItemArrayList[i]).EntityIndex == 
                  Module1.ksGetIndex(lpScanSection))
              {
                ((EntitySelectorItem)mpItemArrayList[i]).Selected = 
                  !((EntitySelectorItem)mpItemArrayList[i]).Selected;
                ((EntitySelectorItem)mpItemArrayList[i]).NewlySelected = true;
                break;
              }
            }
          }
          // The walk relies on ksGetFirstScanEntityOfType and ksGetNextScanEntity keeping their
          // position inside lpScanSection, and it ends when null is returned.
          lpEntity = Module1.ksGetNextScanEntity(lpScanSection);
        }
      
        // The outside selection is cleared once it has been read into the items; the refresh then
        // reports the control's own result.
        mpUserSelectionEntities.ClearEntitiesSelection( );
        RefreshListBoxAndSelectedEntityArray( );

        mInUpdate = false;
      }
    }

    /// <summary>
    /// Callback for an outside feature change, used only in feature modes. Each item's state is
    /// read by DataPosition from the coded or the normal feature set. Only an
    /// unselected-to-selected change counts as a new pick, so items that were already selected stay
    /// old for the limit check.
    /// </summary>
    private void SelectionManager_FeaturesSelectionChanged()
    {
      if (mIncludeFeatures || mIncludeOnlyCodedFeatures)
      {
        if (Enabled && !mInUpdate)
        {
          mInUpdate = true;

          EntitySelectorItem lpItem;

          for (int i = 0; i < mpItemArrayList.Count; ++i)
          {
            lpItem = (EntitySelectorItem)mpItemArrayList[i];
            bool lIsSelected;

            if (lpItem.IsCoded)
            {
              lIsSelected = mpUserSelectionFeatures.IsScanCodedFeatureSelected(lpItem.DataPosition);
            }
            else
            {
              lIsSelected = mpUserSelectionFeatures.IsScanFeatureSelected(lpItem.DataPosition);
            }
            if (lIsSelected)
            {
              if (!lpItem.Selected)
              {
                lpItem.Selected = true;
                lpItem.NewlySelected = true;
              }
            }
            else
            {
              lpItem.Selected = false;
            }
          }

          // The refresh pushes the selection back through SetFeatureSelection; if that raises this
          // callback again, mInUpdate makes it return at once.
          RefreshListBoxAndSelectedEntityArray();

          mInUpdate = false;
        }
      }
    }

    /// <summary>
    /// Highlighting in one list clears the highlight in the other, so only one list holds a
    /// highlight at a time. The ClearSelected call fires the other list's SelectedIndexChanged,
    /// which returns at once because mInUpdate is already set.
    /// </summary>
    private void mpUnSelectedElementListBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!mInUpdate)
      {
        mInUpdate = true;

        // clear the SelectedElementListBox
        mpSelectedElementListBox.ClearSelected( );

        PopulateHighlightedEntityArray(mpUnSelectedElementListBox);

        raise_HighlightedChanged();

        mInUpdate = false;
      }
    }

    private void mpSelectedElementListBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (!mInUpdate)
      {
        mInUpdate = true;

        // clear the UnSelectedElementListBox
        mpUnSelectedElementListBox.ClearSelected( );

        PopulateHighlightedEntityArray(mpSelectedElementListBox);

        raise_HighlightedChanged();

        mInUpdate = false;
      }
    }

    /// <summary>
    /// Every highlighted available item is flagged as a new pick before a single refresh, so the
    /// limit check treats the whole batch as this round's picks.
    /// </summary>
    private void mpSelectButton_Click(object sender, System.EventArgs e)
    {
      // check to see if there is an item highlighted
      if (mpUnSelectedElementListBox.SelectedItems.Count > 0)
      {
        IEnumerator lpUnSelectedItemEnumerator = mpUnSelectedElementListBox.SelectedItems.GetEnumerator();

        while (lpUnSelectedItemEnumerator.MoveNext())
        {
          EntitySelectorItem lpItem = (EntitySelectorItem)lpUnSelectedItemEnumerator.Current;
          lpItem.Selected = true;
          lpItem.NewlySelected = true;
        }
        RefreshListBoxAndSelectedEntityArray( );
      }
    }

    /// <summary>
    /// Deselection needs no NewlySelected change; the refresh moves the items back to the available
    /// list.
    /// </summary>
    private void mpUnSelectButton_Click(object sender, System.EventArgs e)
    {
      // check to see if there are items in the SelectedElementListBox to unselect
      if (mpSelectedElementListBox.SelectedItems.Count > 0)
      {
        IEnumerator lpSelectedItemEnumerator = mpSelectedElementListBox.SelectedItems.GetEnumerator();

        while (lpSelectedItemEnumerator.MoveNext())
        {
          ((EntitySelectorItem)lpSelectedItemEnumerator.Current).Selected = false;
        }
        RefreshListBoxAndSelectedEntityArray( );
      }
    }

    /// <summary>
    /// Routes the context menu through the button so both share one code path.
    /// </summary>
    private void mpSelectToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      mpSelectButton.PerformClick();
    }

    /// <summary>
    /// In entity mode only items of an enabled type are selected. NewlySelected is not set, so with
    /// a limit of 2 and 5 items all count as old and the refresh keeps just the first two.
    /// </summary>
    private void mpSelectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      for (int i = 0; i < mpItemArrayList.Count; ++i)
      {
        if (mIncludeFeatures || mIncludeOnlyCodedFeatures || 
            mpSelectedEntityType.Contains(((EntitySelectorItem)mpItemArrayList[i]).EntityType))
        {
          ((EntitySelectorItem)mpItemArrayList[i]).Selected = true;
        }
      }

      RefreshListBoxAndSelectedEntityArray( );
    }

    /// <summary>
    /// Toggles one entity type in the filter. Turning it off dims that type's entities and removes
    /// their temporary visibility; turning it on undims them and adds temporary visibility only
    /// while the invisible-entity box is checked. The refresh then drops selected items of a
    /// disabled type. The handlers below repeat this pattern for each type.
    /// </summary>
    private void mpSelectReferenceToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpReferenceType))
      {
        mpSelectedEntityType.Remove( mpReferenceType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Reference); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Reference);
      }
      else
      {
        mpSelectedEntityType.Add( mpReferenceType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Reference);
        if (mpUseInvisibleEntityCheckBox.Checked) 
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Reference);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectPlaneToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpPlaneType))
      {
        mpSelectedEntityType.Remove( mpPlaneType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32) EntityType.Type.Plane); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Plane);
      }
      else
      {
        mpSelectedEntityType.Add( mpPlaneType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Plane);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Plane);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectLineToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpLineType))
      {
        mpSelectedEntityType.Remove( mpLineType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Line); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Line);
      }
      else
      {
        mpSelectedEntityType.Add( mpLineType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Line);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Line);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectPointToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpPointType))
      {
        mpSelectedEntityType.Remove( mpPointType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Point); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Point);
      }
      else
      {
        mpSelectedEntityType.Add( mpPointType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Point);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Point);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectSphereToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpSphereType))
      {
        mpSelectedEntityType.Remove( mpSphereType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Sphere); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Sphere);
      }
      else
      {
        mpSelectedEntityType.Add( mpSphereType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Sphere);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Sphere);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectCylinderToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpCylinderType))
      {
        mpSelectedEntityType.Remove( mpCylinderType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Cylinder); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Cylinder);
      }
      else
      {
        mpSelectedEntityType.Add( mpCylinderType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Cylinder);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Cylinder);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectCircleToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpCircleType))
      {
        mpSelectedEntityType.Remove( mpCircleType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Circle); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Circle);
      }
      else
      {
        mpSelectedEntityType.Add( mpCircleType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Circle);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Circle);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpSelectDistanceToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      if (mpSelectedEntityType.Contains( mpDistanceType))
      {
        mpSelectedEntityType.Remove( mpDistanceType);
        mpUserSelectionEntities.DimAllEntitiesOfType((Int32)EntityType.Type.Distance); 
        mpUserSelectionEntities.RemoveTemporaryEntityVisibilityForType((Int32) EntityType.Type.Distance);
      }
      else
      {
        mpSelectedEntityType.Add( mpDistanceType);
        mpUserSelectionEntities.UnDimAllEntitiesOfType((Int32)EntityType.Type.Distance);
        if (mpUseInvisibleEntityCheckBox.Checked)
        {
          mpUserSelectionEntities.AddTemporaryEntityVisibilityForType((Int32)EntityType.Type.Distance);
        }
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    private void mpUnselectToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      mpUnSelectButton.PerformClick();
    }

    /// <summary>
    /// Clears every item, including items of types that are currently filtered out.
    /// </summary>
    private void mpUnselectAllToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      for (int i = 0; i < mpItemArrayList.Count; ++i)
      {
          ((EntitySelectorItem)mpItemArrayList[i]).Selected = false;
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    /// <summary>
    /// Double clicking a list moves its highlighted items to the other list through the matching
    /// button.
    /// </summary>
    private void mpUnSelectedElementListBox_DoubleClick(object sender, System.EventArgs e)
    {
      mpSelectButton.PerformClick();
    }

    private void mpSelectedElementListBox_DoubleClick(object sender, System.EventArgs e)
    {
      mpUnSelectButton.PerformClick();
    }

    /// <summary>
    /// Items whose entity is not visible lose their selection whichever way the box is toggled.
    /// </summary>
    private unsafe void mpUseInvisibleEntityCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      // unselect all the items whose entity is not visible
      for (int i = 0; i < mpItemArrayList.Count; ++i)
      {
        if (!((EntitySelectorItem)mpItemArrayList[i]).EntityVisible)
        {
          ((EntitySelectorItem)mpItemArrayList[i]).Selected = false;
        }
      }

      ScanSection* lpScanSection = 
        Module1.ksGetCurrentScanSection((Scan*)mpConfigurationGuiForm.GetScan());

      // When the box is checked, every item of an enabled type is made temporarily visible. When
      // it is cleared, all temporary visibility in the current scan section is removed in one
      // call.
      if (mpUseInvisibleEntityCheckBox.Checked)
      {
        for (int i = 0; i < mpItemArrayList.Count; ++i)
        {
          if (mpSelectedEntityType.Contains(((EntitySelectorItem)mpItemArrayList[i]).EntityType))
          {
            Module1.ksSetEntityTemporaryVisibility(Module1.ksGetEntityPointer(lpScanSection, 
              ((EntitySelectorItem)mpItemArrayList[i]).EntityIndex), true);
          }
        }
      }
      else
      {
        Module1.ksRemoveAllTemporaryEntity(lpScanSection);
      }
      RefreshListBoxAndSelectedEntityArray( );
    }

    /// <summary>
    /// Keeps both lists the same height and stacks the checkbox at the bottom. For example, with a
    /// height of 200, a label of 13, a checkbox of 17 and buttons of 23: the lists get
    /// 200-3-13-17=167, the button pair (50 tall with its gap of 4) is centred at top 75 and 102,
    /// and the checkbox top is 183.
    /// </summary>
    private void EntitySelectorControl_Resize(object sender, System.EventArgs e)
    {
      int lListBoxHeight; 

      int lHeightOffset = -3 - mpAvailableEntitiesLabel.Height - mpUseInvisibleEntityCheckBox.Height;

      lListBoxHeight = Height + lHeightOffset; 

      mpSelectedElementListBox.Height = lListBoxHeight;
      mpUnSelectedElementListBox.Height = lListBoxHeight;

      int lButtonsHeight = mpSelectButton.Height + mpUnSelectButton.Height + 4;
      // The float product is truncated by the int cast, so an odd remaining height rounds the
      // button position down.
      int lLocalSelectButtonTop = (int)( (float)( Height - lButtonsHeight ) * 0.5 );
      mpSelectButton.Top = lLocalSelectButtonTop;
      mpUnSelectButton.Top = lLocalSelectButtonTop + mpSelectButton.Height + 4;

      mpUseInvisibleEntityCheckBox.Top = Height - mpUseInvisibleEntityCheckBox.Height;
    }

    /// <summary>
    /// Designer setup: each list box gets the context menu for its direction, both allow extended
    /// multi-selection, and text and layout come from the resource file. Layout is suspended while
    /// the children are added.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(EntitySelectorControl));
      this.mpUnSelectedElementListBox = new System.Windows.Forms.ListBox();
      this.mpSelectContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mpSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
      this.mpCompatibleEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectPlaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectSphereToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectCylinderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectCircleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectDistanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectedElementListBox = new System.Windows.Forms.ListBox();
      this.mpUnSelectContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mpUnselectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpUnselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mpSelectButton = new System.Windows.Forms.Button();
      this.mpUnSelectButton = new System.Windows.Forms.Button();
      this.mpAvailableEntitiesLabel = new System.Windows.Forms.Label();
      this.mpSelectedEntitiesLabel = new System.Windows.Forms.Label();
      this.mpUseInvisibleEntityCheckBox = new System.Windows.Forms.CheckBox();
      this.mpSelectContextMenuStrip.SuspendLayout();
      this.mpUnSelectContextMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mpUnSelectedElementListBox
      // 
      this.mpUnSelectedElementListBox.ContextMenuStrip = this.mpSelectContextMenuStrip;
      this.mpUnSelectedElementListBox.FormattingEnabled = true;
      resources.ApplyResources(this.mpUnSelectedElementListBox, "mpUnSelectedElementListBox");
      this.mpUnSelectedElementListBox.Name = "mpUnSelectedElementListBox";
      this.mpUnSelectedElementListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.mpUnSelectedElementListBox.SelectedIndexChanged += new System.EventHandler(this.mpUnSelectedElementListBox_SelectedIndexChanged);
      this.mpUnSelectedElementListBox.DoubleClick += new System.EventHandler(this.mpUnSelectedElementListBox_DoubleClick);
      // 
      // mpSelectContextMenuStrip
      // 
      this.mpSelectContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSelectToolStripMenuItem,
            this.mpSelectAllToolStripMenuItem,
            this.mpSelectToolStripSeparator,
            this.mpCompatibleEntityToolStripMenuItem});
      this.mpSelectContextMenuStrip.Name = "mpSelectContextMenuStrip";
      resources.ApplyResources(this.mpSelectContextMenuStrip, "mpSelectContextMenuStrip");
      // 
      // mpSelectToolStripMenuItem
      // 
      this.mpSelectToolStripMenuItem.Name = "mpSelectToolStripMenuItem";
      resources.ApplyResources(this.mpSelectToolStripMenuItem, "mpSelectToolStripMenuItem");
      this.mpSelectToolStripMenuItem.Click += new System.EventHandler(this.mpSelectToolStripMenuItem_Click);
      // 
      // mpSelectAllToolStripMenuItem
      // 
      this.mpSelectAllToolStripMenuItem.Name = "mpSelectAllToolStripMenuItem";
      resources.ApplyResources(this.mpSelectAllToolStripMenuItem, "mpSelectAllToolStripMenuItem");
      this.mpSelectAllToolStripMenuItem.Click += new System.EventHandler(this.mpSelectAllToolStripMenuItem_Click);
      // 
      // mpSelectToolStripSeparator
      // 
      this.mpSelectToolStripSeparator.Name = "mpSelectToolStripSeparator";
      resources.ApplyResources(this.mpSelectToolStripSeparator, "mpSelectToolStripSeparator");
      // 
      // mpCompatibleEntityToolStripMenuItem
      // 
      this.mpCompatibleEntityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpSelectReferenceToolStripMenuItem,
            this.mpSelectPlaneToolStripMenuItem,
            this.mpSelectLineToolStripMenuItem,
            this.mpSelectPointToolStripMenuItem,
            this.mpSelectSphereToolStripMenuItem,
            this.mpSelectCylinderToolStripMenuItem,
            this.mpSelectCircleToolStripMenuItem,
            this.mpSelectDistanceToolStripMenuItem});
      this.mpCompatibleEntityToolStripMenuItem.Name = "mpCompatibleEntityToolStripMenuItem";
      resources.ApplyResources(this.mpCompatibleEntityToolStripMenuItem, "mpCompatibleEntityToolStripMenuItem");
      // 
      // mpSelectReferenceToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectReferenceToolStripMenuItem, "mpSelectReferenceToolStripMenuItem");
      this.mpSelectReferenceToolStripMenuItem.Name = "mpSelectReferenceToolStripMenuItem";
      this.mpSelectReferenceToolStripMenuItem.Click += new System.EventHandler(this.mpSelectReferenceToolStripMenuItem_Click);
      // 
      // mpSelectPlaneToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectPlaneToolStripMenuItem, "mpSelectPlaneToolStripMenuItem");
      this.mpSelectPlaneToolStripMenuItem.Name = "mpSelectPlaneToolStripMenuItem";
      this.mpSelectPlaneToolStripMenuItem.Click += new System.EventHandler(this.mpSelectPlaneToolStripMenuItem_Click);
      // 
      // mpSelectLineToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectLineToolStripMenuItem, "mpSelectLineToolStripMenuItem");
      this.mpSelectLineToolStripMenuItem.Name = "mpSelectLineToolStripMenuItem";
      this.mpSelectLineToolStripMenuItem.Click += new System.EventHandler(this.mpSelectLineToolStripMenuItem_Click);
      // 
      // mpSelectPointToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectPointToolStripMenuItem, "mpSelectPointToolStripMenuItem");
      this.mpSelectPointToolStripMenuItem.Name = "mpSelectPointToolStripMenuItem";
      this.mpSelectPointToolStripMenuItem.Click += new System.EventHandler(this.mpSelectPointToolStripMenuItem_Click);
      // 
      // mpSelectSphereToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectSphereToolStripMenuItem, "mpSelectSphereToolStripMenuItem");
      this.mpSelectSphereToolStripMenuItem.Name = "mpSelectSphereToolStripMenuItem";
      this.mpSelectSphereToolStripMenuItem.Click += new System.EventHandler(this.mpSelectSphereToolStripMenuItem_Click);
      // 
      // mpSelectCylinderToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectCylinderToolStripMenuItem, "mpSelectCylinderToolStripMenuItem");
      this.mpSelectCylinderToolStripMenuItem.Name = "mpSelectCylinderToolStripMenuItem";
      this.mpSelectCylinderToolStripMenuItem.Click += new System.EventHandler(this.mpSelectCylinderToolStripMenuItem_Click);
      // 
      // mpSelectCircleToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectCircleToolStripMenuItem, "mpSelectCircleToolStripMenuItem");
      this.mpSelectCircleToolStripMenuItem.Name = "mpSelectCircleToolStripMenuItem";
      this.mpSelectCircleToolStripMenuItem.Click += new System.EventHandler(this.mpSelectCircleToolStripMenuItem_Click);
      // 
      // mpSelectDistanceToolStripMenuItem
      // 
      resources.ApplyResources(this.mpSelectDistanceToolStripMenuItem, "mpSelectDistanceToolStripMenuItem");
      this.mpSelectDistanceToolStripMenuItem.Name = "mpSelectDistanceToolStripMenuItem";
      this.mpSelectDistanceToolStripMenuItem.Click += new System.EventHandler(this.mpSelectDistanceToolStripMenuItem_Click);
      // 
      // mpSelectedElementListBox
      // 
      this.mpSelectedElementListBox.ContextMenuStrip = this.mpUnSelectContextMenuStrip;
      this.mpSelectedElementListBox.FormattingEnabled = true;
      resources.ApplyResources(this.mpSelectedElementListBox, "mpSelectedElementListBox");
      this.mpSelectedElementListBox.Name = "mpSelectedElementListBox";
      this.mpSelectedElementListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.mpSelectedElementListBox.SelectedIndexChanged += new System.EventHandler(this.mpSelectedElementListBox_SelectedIndexChanged);
      this.mpSelectedElementListBox.DoubleClick += new System.EventHandler(this.mpSelectedElementListBox_DoubleClick);
      // 
      // mpUnSelectContextMenuStrip
      // 
      this.mpUnSelectContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpUnselectToolStripMenuItem,
            this.mpUnselectAllToolStripMenuItem});
      this.mpUnSelectContextMenuStrip.Name = "mpUnSelectContextMenuStrip";
      resources.ApplyResources(this.mpUnSelectContextMenuStrip, "mpUnSelectContextMenuStrip");
      // 
      // mpUnselectToolStripMenuItem
      // 
      this.mpUnselectToolStripMenuItem.Name = "mpUnselectToolStripMenuItem";
      resources.ApplyResources(this.mpUnselectToolStripMenuItem, "mpUnselectToolStripMenuItem");
      this.mpUnselectToolStripMenuItem.Click += new System.EventHandler(this.mpUnselectToolStripMenuItem_Click);
      // 
      // mpUnselectAllToolStripMenuItem
      // 
      this.mpUnselectAllToolStripMenuItem.Name = "mpUnselectAllToolStripMenuItem";
      resources.ApplyResources(this.mpUnselectAllToolStripMenuItem, "mpUnselectAllToolStripMenuItem");
      this.mpUnselectAllToolStripMenuItem.Click += new System.EventHandler(this.mpUnselectAllToolStripMenuItem_Click);
      // 
      // mpSelectButton
      // 
      resources.ApplyResources(this.mpSelectButton, "mpSelectButton");
      this.mpSelectButton.Name = "mpSelectButton";
      this.mpSelectButton.UseVisualStyleBackColor = true;
      this.mpSelectButton.Click += new System.EventHandler(this.mpSelectButton_Click);
      // 
      // mpUnSelectButton
      // 
      resources.ApplyResources(this.mpUnSelectButton, "mpUnSelectButton");
      this.mpUnSelectButton.Name = "mpUnSelectButton";
      this.mpUnSelectButton.UseVisualStyleBackColor = true;
      this.mpUnSelectButton.Click += new System.EventHandler(this.mpUnSelectButton_Click);
      // 
      // mpAvailableEntitiesLabel
      // 
      resources.ApplyResources(this.mpAvailableEntitiesLabel, "mpAvailableEntitiesLabel");
      this.mpAvailableEntitiesLabel.Name = "mpAvailableEntitiesLabel";
      // 
      // mpSelectedEntitiesLabel
      // 
      resources.ApplyResources(this.mpSelectedEntitiesLabel, "mpSelectedEntitiesLabel");
      this.mpSelectedEntitiesLabel.Name = "mpSelectedEntitiesLabel";
      // 
      // mpUseInvisibleEntityCheckBox
      // 
      resources.ApplyResources(this.mpUseInvisibleEntityCheckBox, "mpUseInvisibleEntityCheckBox");
      this.mpUseInvisibleEntityCheckBox.Name = "mpUseInvisibleEntityCheckBox";
      this.mpUseInvisibleEntityCheckBox.UseVisualStyleBackColor = true;
      this.mpUseInvisibleEntityCheckBox.CheckedChanged += new System.EventHandler(this.mpUseInvisibleEntityCheckBox_CheckedChanged);
      // 
      // EntitySelectorControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mpSelectedEntitiesLabel);
      this.Controls.Add(this.mpAvailableEntitiesLabel);
      this.Controls.Add(this.mpUnSelectButton);
      this.Controls.Add(this.mpSelectButton);
      this.Controls.Add(this.mpSelectedElementListBox);
      this.Controls.Add(this.mpUnSelectedElementListBox);
      this.Controls.Add(this.mpUseInvisibleEntityCheckBox);
      this.Name = "EntitySelectorControl";
      this.Resize += new System.EventHandler(this.EntitySelectorControl_Resize);
      this.EnabledChanged += new System.EventHandler(this.EntitySelectorControl_EnabledChanged);
      this.mpSelectContextMenuStrip.ResumeLayout(false);
      this.mpUnSelectContextMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool e )
    {
      // When disposing, ReleaseManagedResources runs first and base.Dispose(true) sits in a
      // finally block, so the base control is released even if that call throws.
      if ( e )
      {
        try
        {
          ReleaseManagedResources();
        }
        finally
        {
          base.Dispose( true );
        }
        return;
      }
      // Finalizer path: only the base class cleanup runs, and managed members are left alone.
      base.Dispose( false );
    }
  }
}
