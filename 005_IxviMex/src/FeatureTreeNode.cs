/*
 * Defines three tree-node kinds derived from VxScanTreeNode, each passing its own fixed image
 * index pair to the base constructor. Feature nodes carry a coded flag, fixed at construction,
 * that switches their image. Boundary and model nodes override the base hooks for context menus,
 * and model nodes also override child refresh and selection. Each context-menu override first
 * hides every item of the shared menu through RemoveAllItemFromContextMenu and then shows only its
 * own items, so that order matters. Scan access goes through the static form stored by
 * VxScanTreeNode.AttachConfigurationGuiForm; until it is attached, the null checks leave boundary
 * menus empty and model selection doing nothing.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;
using Scan_ = global::Scan;
// using ScanManager_ = ConfigurationGui.ScanManager; (not used)
// using VolumicFeature_ = ConfigurationGui.VolumicFeature; (not used)

namespace IxviMex
{
  public class FeatureTreeNode : VxScanTreeNode
  {

    /// <summary>
    /// Image index 2 is passed as both normal and selected image; a coded feature then replaces
    /// both with 26, so the two indices stay equal in either case.
    /// </summary>
    public FeatureTreeNode(String pText, bool pSelection, bool pIsCoded) : base(pText, 2, 2, pSelection)
    {
      mIsCoded = pIsCoded;
      if (mIsCoded)
      {
        ImageIndex = 26;
        SelectedImageIndex = 26;
      }
    }

    /// <summary>
    /// Same as the constructor above, with empty text.
    /// </summary>
    public FeatureTreeNode(bool pSelection, bool pIsCoded) : base("", 2, 2, pSelection)
    {
      mIsCoded = pIsCoded;
      if (mIsCoded)
      {
        ImageIndex = 26;
        SelectedImageIndex = 26;
      }
    }

    /// <summary>
    /// Uses the base constructor without a selection argument; the coded-image rule is unchanged.
    /// </summary>
    public FeatureTreeNode(String pText, bool pIsCoded) : base(pText, 2, 2)
    {
      mIsCoded = pIsCoded;
      if (mIsCoded)
      {
        ImageIndex = 26;
        SelectedImageIndex = 26;
      }
    }

    public FeatureTreeNode(bool pIsCoded) : base("", 2, 2)
    {
      mIsCoded = pIsCoded;
      if (mIsCoded)
      {
        ImageIndex = 26;
        SelectedImageIndex = 26;
      }
    }



    /// <summary>
    /// Read-only: with no setter, a node's coded state and the image chosen from it cannot change
    /// after construction.
    /// </summary>
    public bool IsCoded
    {
      get
      {
        return mIsCoded;
      }
    }


    private bool mIsCoded;
  }

  public class BoundaryTreeNode : VxScanTreeNode
  {
    /// <summary>
    /// Boundary nodes use image 14 for both normal and selected states and add no state of their
    /// own.
    /// </summary>
    public BoundaryTreeNode(String pText, bool pSelection) : base(pText, 14, 14, pSelection)
    {
    }

    public BoundaryTreeNode(bool pSelection) : base("", 14, 14, pSelection)
    {
    }

    public BoundaryTreeNode(String pText) : base(pText, 14, 14)
    {
    }

    public BoundaryTreeNode() : base("", 14, 14)
    {
    }



    public override bool HaveContextMenu()
    {
      return true;
    }

    public override void ConfigureContextMenu(ContextMenuStrip ppMenu, VxScanTreeView ppTreeView)
    {
      // Hides every item of the shared menu first, so items shown by the node that configured it
      // before do not stay visible.
      RemoveAllItemFromContextMenu(ppMenu);

      // Without an attached form, the menu is left with every item hidden.
      if (mpConfigurationGuiForm != null)
      {
        ppTreeView.mpOpenSelectedBoundariesToolStripMenuItem.Available = true;
        ppTreeView.mpCloseSelectedBoundariesToolStripMenuItem.Available = true;
        ppTreeView.mpResetSelectedBoundariesToDefaultToolStripMenuItem.Available = true;
        ppTreeView.mpOpenAllBoundariesToolStripMenuItem.Available = true;
        ppTreeView.mpCloseAllBoundariesToolStripMenuItem.Available = true;
        ppTreeView.mpResetAllBoundariesToDefaultToolStripMenuItem.Available = true;
        ppTreeView.mpToolStripSeparator1.Available = true;

        ppTreeView.mpApplyFacetsParametersToolStripMenuItem.Available = true;
        ppTreeView.mpCancelFacetsParametersToolStripMenuItem.Available = true;

        // Apply and cancel are always shown but enabled only while the facets parameters have
        // changed; both read the same query, so they switch together.
        ppTreeView.mpApplyFacetsParametersToolStripMenuItem.Enabled   = mpConfigurationGuiForm.GetParametersManager().IsFacetsParametersChanged();
        ppTreeView.mpCancelFacetsParametersToolStripMenuItem.Enabled  = mpConfigurationGuiForm.GetParametersManager().IsFacetsParametersChanged();
      }
    }
  }

  public class ModelsTreeNode : VxScanTreeNode
  {

    /// <summary>
    /// Model nodes use image 20 for both normal and selected states.
    /// </summary>
    public ModelsTreeNode(String pText, bool pSelection) : base(pText, 20, 20, pSelection)
      {
      }

      public ModelsTreeNode(bool pSelection) : base("", 20, 20, pSelection)
    {
    }

    public ModelsTreeNode(String pText) : base(pText, 20, 20)
    {
    }

    public ModelsTreeNode() : base("", 20, 20)
    {
    }


    //
    // Here to be overriden if text identifies the node and reload PPO
    //
    public override unsafe bool NeedRefreshChildNode()
    {
      // A missing scan reports that no refresh is needed.
      if (mpConfigurationGuiForm.GetScan() == null)
      {
        return false;
      }

      // Compares the scan's coded feature count with the number of child nodes; for example, 3
      // coded features and 2 children give true, while 3 and 3 give false.
      return ((Scan_*)mpConfigurationGuiForm.GetScan())->mCodedFeatureCount == Nodes.Count ? false : true;
    }

    //
    // Here to be overriden if selected node have a corresponding treatment
    //
    public override unsafe void SelectNode()
    {
      if (mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetScan() != null)
      {
        // The base SelectNode resets only the display type; this override also resets the PPO
        // point id and the last set PPOs, each with -1.
        Scan_ *lpScan = (Scan_*)mpConfigurationGuiForm.GetScan();

        ConfigurationGui.Module1.ResetCurrentDisplayType(lpScan, -1);

        ConfigurationGui.Module1.ResetCurrentPPOPointId(lpScan, -1);
        ConfigurationGui.Module1.ResetCurrentPPOLastSetPPOs(lpScan, -1, false);
      }
    }

    //
    // Here to be overriden if node must have a VxScan context menu
    //
    public override bool HaveContextMenu()
    {
      return true;
    }

    //
    // Here to be overriden if node must have a VxScan context menu
    //
    public override void ConfigureContextMenu(ContextMenuStrip ppMenu, VxScanTreeView ppTreeView)
    {
      RemoveAllItemFromContextMenu(ppMenu);
      // After every item is hidden, only the single-coded-feature entry is shown again.
      ppTreeView.mpAddSingleCodedFeatureModelToolStripMenuItem.Available = true;
    }
  }
}
