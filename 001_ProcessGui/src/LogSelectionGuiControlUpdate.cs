/*
 * Builds the updater tree for the log selection control. The root creates 13 children, one per
 * control, and each child copies a reference to its control from the LogSelectionGuiCtrl fields in
 * its constructor. Running Update on the root visits the children in the order they were added.
 * The remove button follows the list selection, the add and save-settings buttons follow whether
 * main_log_selection_gui_ctrl_get_n_max_log_plot returns zero, and the checkbox mirrors
 * propertygrid_log_toolbox_ctrl_is_exporting. Children whose SetState is empty or absent leave
 * their controls untouched.
 */
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Reflection;

namespace ProcessGui
{
	/// <summary>
	/// Base class for all the controls in the LogSelectionGui
	/// </summary>
	internal class LogSelectionGuiControlUpdateBase:ControlUpdateBase
	{
		protected LogSelectionGuiCtrl mpControl;
		protected ResourceManager mpResourceManager;

		public LogSelectionGuiControlUpdateBase(LogSelectionGuiCtrl ppControl)
		{
			
			mpControl = ppControl;
			// The root and each of its children open their own ResourceManager on the
			// ProcessGui.StringTable resources of the executing assembly.
			mpResourceManager = new ResourceManager("ProcessGui.StringTable", Assembly.GetExecutingAssembly() );
		}
	}

	internal class MainTreeViewControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private TreeView mpTreeView;
		/// <summary>
		/// Only GetLeavesNodeRecursive adds to this list and nothing clears it, so a second call
		/// appends the same leaves again.
		/// </summary>
		private ArrayList mpLeaveNodes = new ArrayList();

		/// <summary>
		/// Pairs a plain library name with a decorated form and stores both strings exactly as
		/// given.
		/// </summary>
		private class  LibName
		{
			public string mpLibName;
			public string mpDecoratedLibName;
			public LibName(string ppLibName, string ppDecoratedLibName)
			{
				mpLibName = ppLibName;
				mpDecoratedLibName = ppDecoratedLibName;
			}
		}

		public MainTreeViewControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			// The cast throws InvalidCastException if mpMainLogTreeView does not hold a TreeView.
			mpTreeView = (TreeView) (ppControl.mpMainLogTreeView);
		}

		/// <summary>
		/// Appends every node without children to mpLeaveNodes, depth first.
		/// </summary>
		public void GetLeavesNodeRecursive(TreeNodeCollection ppTreeNodeColl)
		{
			// Example: a root A with a leaf child B and a child C that holds a leaf D adds B and
			// then D to the list, and sets StateImageIndex on A and C.
			foreach(TreeNode lpTreeNode in  ppTreeNodeColl)
			{
				// is it a leaf or a branch ?
				if (lpTreeNode.Nodes.Count == 0)
				{
					mpLeaveNodes.Add(lpTreeNode);
				} 
				else
				{
					// if not a leaf switch off the automatic image
					lpTreeNode.StateImageIndex = 0;		// no icon

					// call recursively
					GetLeavesNodeRecursive(lpTreeNode.Nodes);
				}

			}
		}

	}

	internal class ButtonRemoveStreamControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonRemoveStream;
		private ListBox mpStreamListBox;

		public ButtonRemoveStreamControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonRemoveStream = ppControl.mpButtonRemoveStream;
			mpStreamListBox = ppControl.mpStreamListBox;	
		}

		public override void SetState()
		{
			// SelectedIndex is -1 whenever nothing is selected, and that includes an empty list.
			if (mpStreamListBox.SelectedIndex == -1)
			{
				mpButtonRemoveStream.Enabled = false;		// disable if no stream is selected
			}
			else
			{
				mpButtonRemoveStream.Enabled = true;
			}
		}
	}

	internal class ButtonClearStreamControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonClearStream;
		private ListBox mpStreamListBox;

		public ButtonClearStreamControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonClearStream = ppControl.mpButtonClearStream;
			mpStreamListBox = ppControl.mpStreamListBox;
		}
	}

	internal partial class ButtonAddStreamControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonAddStream;

		public ButtonAddStreamControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonAddStream = ppControl.mpButtonAddStream;
		}

		public override void SetState()
		{
			// Any non-zero return, a negative one included, enables the button; only zero disables
			// it.
			if ( main_log_selection_gui_ctrl_get_n_max_log_plot() != 0)
			{
				mpButtonAddStream.Enabled = true;
			}
			else
			{
				mpButtonAddStream.Enabled = false;
			}
		}

	}

	internal class StreamListBoxControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private ListBox mpStreamListBox;

		public StreamListBoxControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpStreamListBox = ppControl.mpStreamListBox;
		}

	}


	internal class TextBoxLogSettingsControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private TextBox mpTextBoxLogSettings;

		public TextBoxLogSettingsControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpTextBoxLogSettings = ppControl.mpTextBoxLogSettings;
		}
	}

	internal partial class ButtonSaveSettingsControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonSaveSettings;

		public ButtonSaveSettingsControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonSaveSettings = ppControl.mpButtonSaveSettings;
		}

		public override void SetState()
		{
			// This is the same test as the add button uses, so the two buttons are always enabled
			// or disabled together after an update.
			if ( main_log_selection_gui_ctrl_get_n_max_log_plot() == 0 )
			{
				this.mpButtonSaveSettings.Enabled = false;
			}
			else
			{
				this.mpButtonSaveSettings.Enabled = true;
			}
		}
	}

	internal class ButtonLoadSettingsControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonLoadSettings;

		public ButtonLoadSettingsControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonLoadSettings = ppControl.mpButtonLoadSettings;
		}

		public override void SetState()
		{
		}
	}

	internal class ButtonClearRegistryControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonClearRegistry;

		public ButtonClearRegistryControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonClearRegistry = ppControl.mpButtonClearRegistry;
		}

		public override void SetState()
		{
		}
	}


	internal class ButtonWriteToRegistryControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonWriteToRegistry;

		public ButtonWriteToRegistryControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonWriteToRegistry = ppControl.mpButtonWriteToRegistry;
		}

		public override void SetState()
		{
		}
		
	}


	internal class CheckBoxVolatileRegistryControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private CheckBox mpCheckBoxVolatileRegistry;

		public CheckBoxVolatileRegistryControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpCheckBoxVolatileRegistry = ppControl.mpCheckBoxVolatileRegistry;
		}

		public override void SetState()
		{
		}
	}

	internal partial class CheckBoxVxConsoleNETControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private CheckBox mpCheckBoxVxConsoleNET;

		public CheckBoxVxConsoleNETControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpCheckBoxVxConsoleNET = ppControl.mpCheckBoxVxConsoleNET;
		}

		public override void SetState()
		{
			// Assigning Checked from code raises CheckedChanged whenever the value actually
			// changes, just as a user click would.
			if ( propertygrid_log_toolbox_ctrl_is_exporting() == true )
			{
				this.mpCheckBoxVxConsoleNET.Checked = true;
			}
			else
			{
				this.mpCheckBoxVxConsoleNET.Checked = false;
			}
		}
	}

	internal class ButtonLoadRegistryControlUpdate:LogSelectionGuiControlUpdateBase
	{
		private Button mpButtonLoadRegistry;

		public ButtonLoadRegistryControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			mpButtonLoadRegistry = ppControl.mpButtonLoadRegistry;
		}

		public override void SetState()
		{
		}
	}

	internal class LogSelectionGuiControlUpdate:LogSelectionGuiControlUpdateBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ppControl"></param>
		public LogSelectionGuiControlUpdate(LogSelectionGuiCtrl ppControl):base(ppControl)
		{
			// The order of these calls is the order in which Update visits the children; the root
			// overrides no hook itself, so its own steps do nothing.
			AddChild(new MainTreeViewControlUpdate(mpControl));
			AddChild(new ButtonRemoveStreamControlUpdate(mpControl));
			AddChild(new ButtonAddStreamControlUpdate(mpControl));
			AddChild(new TextBoxLogSettingsControlUpdate(mpControl));
			AddChild(new StreamListBoxControlUpdate(mpControl));
			AddChild(new ButtonSaveSettingsControlUpdate(mpControl));
			AddChild(new ButtonLoadSettingsControlUpdate(mpControl));
			AddChild(new ButtonClearStreamControlUpdate(mpControl));
			AddChild(new ButtonClearRegistryControlUpdate(mpControl));
			AddChild(new ButtonWriteToRegistryControlUpdate(mpControl));
			AddChild(new ButtonLoadRegistryControlUpdate(mpControl));
			AddChild(new CheckBoxVolatileRegistryControlUpdate(mpControl));
			AddChild(new CheckBoxVxConsoleNETControlUpdate(mpControl));

		}

	}

}
