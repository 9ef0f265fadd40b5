/*
 * Builds and updates the Help menu. HelpMenuUpdate handles the top-level item and registers one
 * child updater for each of five entries: contents, search, index, keyboard shortcuts and about,
 * each wrapping one item field of the form. The top-level item needs the Stopped state and no
 * running photogrammetry acquisition, and it is available in Full display mode or when menus are
 * allowed in simple mode. Contents, search and index depend only on the GUI state, while keyboard
 * shortcuts and about also need nothing moving, no facet edition and no texture view. Every setter
 * compares before writing.
 */
using ConfigurationGui;

namespace IxviMex
{
    class HelpMenuUpdate : ControlUpdateBase
    {
        //
        // Members
        //

        System.Windows.Forms.ToolStripMenuItem mpMenu;

        /// <summary>
        /// Starts disabled and unavailable like the Configure menu; the five children are
        /// registered here, so they exist as soon as this object does.
        /// </summary>
        public HelpMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = false;

            AddChild(new HelpContentsMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpContentsToolStripMenuItem));
            AddChild(new HelpSearchMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpSearchToolStripMenuItem));
            AddChild(new HelpIndexMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpIndexToolStripMenuItem));
            AddChild(new HelpKeybordShortcutMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpKeyboardShortcutsToolStripMenuItem));
            AddChild(new HelpAboutMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpAboutToolStripMenuItem));
        }

        public override void SetEnabled()
        {
            // Example: stopped but with a photogrammetry acquisition running gives false and
            // disables the top-level item, although the children compute their own flags without
            // checking photogrammetry.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted();

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }

        public override void SetAvailable()
        {
            // Full display mode always makes the menu available; any other mode does so only when
            // menus are allowed in simple mode.
            bool lAvailable = GetShowMenuInSimpleMode() ||
                              (GetDisplayMode() == DisplayMode.Full);

            if (mpMenu.Available != lAvailable)
            {
                mpMenu.Available = lAvailable;
            }
        }
    }

    class HelpContentsMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        /// <summary>
        /// Sub-items start available and disabled; none of the child classes overrides
        /// SetAvailable, so they never recompute availability themselves.
        /// </summary>
        public HelpContentsMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }

        public override void SetEnabled()
        {
            // Depends only on the GUI state, so the entry stays enabled while stopped even when a
            // volume is moving or the texture view is visible.
            bool lEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }
    }

    class HelpSearchMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public HelpSearchMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }

        public override void SetEnabled()
        {
            // Same state-only rule as the contents entry: any state other than Stopped disables
            // it.
            bool lEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }
    }

    class HelpIndexMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public HelpIndexMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }

        public override void SetEnabled()
        {
            // Same state-only rule as the contents and search entries.
            bool lEnabled =
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped;

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }
    }

    class HelpKeybordShortcutMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public HelpKeybordShortcutMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }

        public override void SetEnabled()
        {
            // Adds the editing checks to the state test: stopped with the texture view visible
            // gives false here, while the contents entry stays enabled in that case.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible();

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }
    }

    class HelpAboutMenuUpdate : ControlUpdateBase
    {
        System.Windows.Forms.ToolStripMenuItem mpMenu;

        public HelpAboutMenuUpdate(VxScanForm ppVxScanForm, System.Windows.Forms.ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = false;
            mpMenu.Available = true;
        }

        public override void SetEnabled()
        {
            // Same rule as the keyboard shortcuts entry, so the two entries always switch
            // together.
            bool lEnabled =
                (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped ||
                GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) &&
                !GetSurfaceParameters().IsMovingVolume() &&
                !IsMovingTextureProjectionPrimitive() &&
                !IsFacetsEditionModeEnabled() &&
                !IsViewTextureVisible();

            if (mpMenu.Enabled != lEnabled)
            {
                mpMenu.Enabled = lEnabled;
            }
        }
    }
}
