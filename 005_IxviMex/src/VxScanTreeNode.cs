using System;
using System.Windows.Forms;
using ConfigurationGui;

using UtilitiesGui;
using Scan_ = global::Scan;

namespace IxviMex
{
  /// <summary>
  /// Base tree node for the project tree. Subclasses override the virtual hooks to add refresh,
  /// selection, renaming and context menu behaviour.
  /// </summary>
  public class VxScanTreeNode : TreeNodeMS
  {
    /// <summary>
    /// These enum values are not the image list indices; SetStateImage maps Disabled to 3, Checked
    /// to 1, Unchecked to 2 and Mixed to 4.
    /// </summary>
    public enum VxScanNodeStateImage
    {
      Mixed = 3,
      Unchecked = 2,
      Checked = 1,
      Disabled = 0
    }

    //
    // VxScanTreeNode members
    //
    protected static ConfigurationGuiForm  mpConfigurationGuiForm;
    private         DisplayType            mType; 

    public VxScanTreeNode(String pText, int pImageIndex, int pSelectedImageIndex, bool pSelection) : base(pText, pImageIndex, pSelectedImageIndex, pSelection)
    {
      // Every constructor starts with DisplayType.Project until Type is assigned.
      mType = DisplayType.Project;
    }

    public VxScanTreeNode(String pText, bool pSelection) : base(pText, pSelection)
    {
      mType = DisplayType.Project;
    }

    public VxScanTreeNode(bool pSelection) : base(pSelection)
    {
      mType = DisplayType.Project;
    }

    public VxScanTreeNode(String pText, int pImageIndex, int pSelectedImageIndex) : base(pText, pImageIndex, pSelectedImageIndex)
    {
      mType = DisplayType.Project;
    }

    public VxScanTreeNode(String pText) : base(pText)
    {
      mType = DisplayType.Project;
    }

    public VxScanTreeNode() : base()
    {
      mType = DisplayType.Project;
    }


    //
    // VxScanTreeNode static methods
    //
    public static void AttachConfigurationGuiForm(ConfigurationGuiForm ppConfigurationGui)
    {
      // Shared by all nodes; nodes check for null before using it in SelectNode and
      // ConfigureContextMenu.
      mpConfigurationGuiForm = ppConfigurationGui;
    }


    //
    // VxScanTreeNode methods
    //
    public DisplayType Type
    {
      set
      {
        mType = value;
      }
      get
      {
        return mType;
      }
    }

    /// <summary>
    /// Walks up to the root node, whose text is the project name; a root node returns its own text.
    /// Every ancestor must be a VxScanTreeNode or the cast throws.
    /// </summary>
    public String GetProjectName()
    {
      // In this implementation, the project name is the first element of the
      // list that point to null as parent
      VxScanTreeNode lpControlingNode = this;
      if (Parent != null)
      {
        // In this implementation, the project name is the first element of the
        // list that point to null as parent
        do
        {
          lpControlingNode = (VxScanTreeNode)lpControlingNode.Parent;
        } while (lpControlingNode.Parent != null);
      }
      return lpControlingNode.Text;
    }

    //
    // Here to be overriden if text identifies the node and reload PPO
    //
    public virtual unsafe bool NeedRefreshChildNode()
    {
      return false;
    }

    public virtual void RefreshChildNode()
    {
    }

    //
    // Here to be overriden if StateImageIndex must be refreshed with information from changes (from PPOs for instance)
    //
    public virtual void ResfreshStateImage()
    {
    }

    //
    // Here to be overriden if child has a CheckBox as StateImage and StateImage is updated with Check Event
    //
    public virtual void CheckBoxClicked()
    {
    }

    //
    // Here to be overriden if selected node have a corresponding treatment
    //
    public virtual unsafe void SelectNode()
    {
      // By default selecting a node resets the scan's current display type with -1, and only when
      // a form and a scan are attached.
      if (mpConfigurationGuiForm != null && mpConfigurationGuiForm.GetScan() != null) ConfigurationGui.Module1.ResetCurrentDisplayType((Scan_*)mpConfigurationGuiForm.GetScan(), -1);
    }

    //
    // Here to be overriden if renaming node have allowed
    //
    public virtual bool CanChangeName()
    {
      return false;
    }

    //
    // Here to be overriden if child allow renaming
    //
    public virtual bool Rename(String ppNewName)
    {
      // The default accepts any name, but CanChangeName returns false by default, so renaming is
      // off unless a subclass allows it.
      return true;
    }



    //
    // Here to be overriden if node must have a VxScan context menu
    //
    public virtual bool HaveContextMenu()
    {
      return false;
    }

    //
    // Here to be overriden if node must have a VxScan context menu
    //
    public virtual void ConfigureContextMenu(ContextMenuStrip ppMenu, VxScanTreeView ppTreeView)
    {
    }

    //
    // Returned Parent like VxScanTreeNode
    //
    public VxScanTreeNode VxScanParent
    {
      get
      {
        return Parent as VxScanTreeNode;
      }
    }
    
    //
    // Set state image using a set of boolean
    //
    public void SetStateImage(bool pEnabled, bool pChecked, bool pMixed)
    {
      // Priority is disabled, then mixed, then checked, so a disabled node never shows mixed or
      // checked.
      if (!pEnabled)
      {
        SetStateImage(VxScanNodeStateImage.Disabled);
      }
      else if (pMixed)
      {
        SetStateImage(VxScanNodeStateImage.Mixed);        
      }
      else if (pChecked)
      {
        SetStateImage(VxScanNodeStateImage.Checked);
      }
      else
      {
        SetStateImage(VxScanNodeStateImage.Unchecked);
      }
    }
    
    //
    // Set state image using a set of boolean without indeterminate state
    //
    public void SetStateImage(bool pEnabled, bool pChecked)
    {
      SetStateImage(pEnabled, pChecked, false);
    }
    
    //
    // Set state image using a state type
    //
    public void SetStateImage(VxScanNodeStateImage pType)
    {
      // An enum value outside these four leaves StateImageIndex unchanged.
      switch (pType)
      {
        case VxScanNodeStateImage.Disabled:
          StateImageIndex = 3;
          break;

        case VxScanNodeStateImage.Checked:
          StateImageIndex = 1;
          break;

        case VxScanNodeStateImage.Unchecked:
          StateImageIndex = 2;
          break;

        case VxScanNodeStateImage.Mixed:
          StateImageIndex = 4;
          break;
      }
    }

    /// <summary>
    /// Hides every item rather than removing it, so each node shows only the entries it sets
    /// Available again.
    /// </summary>
    protected void RemoveAllItemFromContextMenu(ContextMenuStrip ppMenu)
    {
      foreach (ToolStripItem lpMenuItem in ppMenu.Items)
      {
        lpMenuItem.Available = false;
      }
    }
  }
}
