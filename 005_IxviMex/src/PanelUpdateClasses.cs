/*
 * Keeps toolbar panels, buttons and menu items in step with the application's state. Each class
 * wraps one control, sets its starting flags and image in the constructor, and overrides
 * SetVisible, SetEnabled or SetState to recompute one boolean from the GUI run state, the display
 * type and mode, and capability queries on the configuration form. A control property is written
 * only when the new value differs from the current one. The two panel classes build a tree by
 * passing button updaters to AddChild, and the selection button in turn adds updaters for its
 * drop-down menu items, which tick the item matching the current selection mode.
 */
using System;
using ConfigurationGui;
using ProcessGui;
using System.Windows.Forms;
using System.Drawing;

namespace IxviMex
{
    //CTrackPanelUpdate Class
    internal class CTrackPanelUpdate : ControlUpdateBase
    {
        /// <summary>
        /// Toolbar that owns the panel and the child buttons; the constructor reads the button
        /// fields from the parameter rather than from this field.
        /// </summary>
        private VxScanToolBar mpToolBar;
        /// <summary>
        /// Panel whose Visible flag SetVisible recomputes; its Enabled flag is set once in the
        /// constructor and not touched again by this class.
        /// </summary>
        private Panel mpPanel;
        private System.ValueType mpToolBarWidth;    //probe tool bar current width
        private System.ValueType mpToolBarHeight;   //probe tool bar current height
        /// <summary>
        /// The constructor sets both sub-panel size fields to the same boxed zero and passes them
        /// to every child button updater.
        /// </summary>
        private System.ValueType mpPanelWidth;      //sub panel current width, CTrack
        private System.ValueType mpPanelHeight;     //sub panel current height

        //Constructor
        public CTrackPanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, Panel ppPanel, System.ValueType ppToolBarWidth, System.ValueType ppToolBarHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpPanel = ppPanel;
            mpToolBarWidth = ppToolBarWidth;
            mpToolBarHeight = ppToolBarHeight;

            //Set initial conditions
            mpPanel.Visible = false;
            // Only visibility is recomputed later in this class, so the panel stays enabled from
            // here on and hiding it is the only way it drops out.
            mpPanel.Enabled = true;
            // Places the panel at x 0 and y 4 within its parent.
            Point vPanelPosition = new Point(0, 4);
            mpPanel.Location = vPanelPosition;

            // Assigning the int 0 to System.ValueType boxes it, so the two size fields and the
            // arguments given to the three children all refer to this one boxed zero.
            System.ValueType vLocalPanelHeight = 0;
            mpPanelWidth = vLocalPanelHeight;
            mpPanelHeight = vLocalPanelHeight;

            //Add Items
            AddChild(new HighResolutionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpHighResolutionButton, vLocalPanelHeight, vLocalPanelHeight));
            // The HighResolution child above takes the local variable directly, while these two
            // take the fields; all of them receive the same boxed zero.
            AddChild(new DetectFeaturesButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpDetectFeaturesButton, mpPanelWidth, mpPanelHeight));
            AddChild(new ReferencingModeButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpReferencingModeButton, mpPanelWidth, mpPanelHeight));
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // The probing and tracking checks are ORed, so support for either one is enough; for
            // example, probing false and tracking true gives true.
            bool vVisible = GetConfigurationGuiForm().IsProbingSupported();
            vVisible = GetConfigurationGuiForm().IsTrackingSupported() || vVisible;

            // Even with probing or tracking supported, the panel shows only in the Full display
            // mode.
            vVisible = (vVisible && GetDisplayMode() == DisplayMode.Full);

            //photogrammetry extra condition
            vVisible = vVisible && (!GetPhotogrammetryManagerGui().IsPhotogrammetryStarted());


            // Writing only when the value changes leaves the panel untouched when a refresh
            // computes the same visibility it already has.
            Panel vSet = mpPanel;
            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }
    }

    //OpenFeatures Button Class
    internal class OpenFeaturesButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;      //probe sub panel current width
        /// <summary>
        /// Like the other button updaters, this class stores the panel sizes it is given but none
        /// of its methods read them.
        /// </summary>
        private System.ValueType mpPanelHeight;     //probe sub panel current height

        //Constructor
        public OpenFeaturesButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            //Set initial conditions
            mpButton.Enabled = false;
            // The button starts disabled and hidden; within this class only SetEnabled and
            // SetVisible change these flags afterwards.
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpOpenFeatures32", GetImageManager());
        }

        //SetStandardState
        public override void SetState()
        {
            // Follows the toolbar-wide setting for showing text labels under buttons, writing only
            // when it differs.
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // Enabled only in the Stopped or Running GUI state and only with a valid session; any
            // other state disables it whatever the session.
            bool vEnabled = ((GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                             (GetGuiState() == ConfigurationGuiForm.GuiState.Running)) &&
                            (GetConfigurationGuiForm().IsSessionValid());

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // Shown for the Features or Feature display types, but not while an entity is being
            // created and not in either feature-editing display mode.
            bool vVisible = ((GetDisplayType() == DisplayType.Features) ||
                             (GetDisplayType() == DisplayType.Feature)) &&
                            (!GetCreatingEntity()) &&
                            (GetDisplayMode() != DisplayMode.EditFeatures) &&
                            (GetDisplayMode() != DisplayMode.EditFeaturesWithParameters);

            // The import capability check is a final gate: without it the button stays hidden even
            // when every display condition holds.
            vVisible = GetConfigurationGuiForm().IsFeaturesImportSupported() && (vVisible);

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }
    }

    //CopyFeatures Button Class
    internal class CopyFeaturesButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;      //probe sub panel current width
        /// <summary>
        /// Stored panel sizes that this class never reads; they are the boxed zero supplied by the
        /// features panel.
        /// </summary>
        private System.ValueType mpPanelHeight;     //probe sub panel current height

        //Constructor
        public CopyFeaturesButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            //Set initial conditions
            mpButton.Enabled = false;
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpCopyFeatures32", GetImageManager());
        }

        //SetStandardState
        public override void SetState()
        {
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // The base condition requires the GUI to be Stopped or Running.
            bool vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            // Copying also needs a current scan that is not empty.
            vEnabled = vEnabled && (GetConfigurationGuiForm().IsCurrentScanEmpty() == false);

            // Diagnostic mode disables copying; for example, Running with a non-empty scan but
            // diagnostic mode on gives false.
            vEnabled = vEnabled && (IsDiagnosticModeEnable() == false);


            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;

        }

        //SetStandardVisible
        public override void SetVisible()
        {
            bool vVisible = ((GetDisplayType() == DisplayType.Features) ||
                             (GetDisplayType() == DisplayType.Feature)) &&
                            (!GetCreatingEntity()) &&
                            (GetDisplayMode() != DisplayMode.EditFeatures) &&
                            (GetDisplayMode() != DisplayMode.EditFeaturesWithParameters);

            // Same display rules as the open button, but gated on copy support instead of import
            // support.
            vVisible = GetConfigurationGuiForm().IsFeaturesCopySupported() && (vVisible);

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }
    }

    //SaveFeatures Button Class
    internal class SaveFeaturesButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;      //probe sub panel current width
        private System.ValueType mpPanelHeight;     //probe sub panel current height

        //Constructor
        public SaveFeaturesButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            //Set initial conditions
            mpButton.Enabled = false;
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpSavePositioning32", GetImageManager());
        }

        //SetStandardState
        public override void SetState()
        {
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // Same run-state condition as the copy button.
            bool vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running);

            // Needs a non-empty scan; unlike the copy button there is no diagnostic-mode check, so
            // saving stays enabled in that mode.
            vEnabled = vEnabled && (GetConfigurationGuiForm().IsCurrentScanEmpty() == false);

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;


        }

        //SetStandardVisible
        public override void SetVisible()
        {
            bool vVisible = ( ( GetDisplayType() == DisplayType.Features ) ||
                              ( GetDisplayType() == DisplayType.Feature  ) ) &&
                            ( ! GetCreatingEntity() )                        &&
                            ( GetDisplayMode() != DisplayMode.EditFeatures ) &&
                            ( GetDisplayMode() != DisplayMode.EditFeaturesWithParameters );

            // Gated on export support, after the same display rules used by the open and copy
            // buttons.
            vVisible = GetConfigurationGuiForm().IsFeaturesExportSupported() && ( vVisible );

            VxScanToolBarButton vSet = mpButton;
            if( vSet.Visible != vVisible )
                vSet.Visible = vVisible;
        }
    }

    //FeaturesSelectionModeRectangleMenu Class
    internal class FeaturesSelectionModeRectangleMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        //Constructor
        public FeaturesSelectionModeRectangleMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            // Menu item that is always enabled and available; only its Checked state is
            // recomputed.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        //SetStandardState
        public override void SetState()
        {
            ToolStripMenuItem vSet = mpMenu;

            // vVisible here holds the checked state, which is true only when the features
            // selection mode is Rectangle.
            bool vVisible = (GetFeaturesSelectionMode() == IxviMex.SelectionMode.Rectangle);

            if (vSet.Checked != vVisible)
                vSet.Checked = vVisible;
        }
    }

    //FeaturesSelectionModeFreeFormMenu Class
    internal class FeaturesSelectionModeFreeFormMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        //Constructor
        public FeaturesSelectionModeFreeFormMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        //SetStandardState
        public override void SetState()
        {
            ToolStripMenuItem vSet = mpMenu;

            // Because the selection mode is a single value, this item and the Rectangle item are
            // never both checked; a mode such as NotSet leaves both unchecked.
            bool vVisible = (GetFeaturesSelectionMode() == IxviMex.SelectionMode.FreeForm);

            if (vSet.Checked != vVisible)
                vSet.Checked = vVisible;
        }
    }

    //FeaturesSelectionModeSeparator Class
    internal class FeaturesSelectionModeSeparatorMenuUpdate : ControlUpdateBase
    {
        /// <summary>
        /// Separator in the selection drop-down; this class has no overrides, so the flags set in
        /// the constructor are never changed by it.
        /// </summary>
        private ToolStripSeparator mpMenu;

        //Constructor
        public FeaturesSelectionModeSeparatorMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripSeparator ppMenu)
            : base(ppVxScanForm)
        {
            // Enabled and available once at construction, so the separator always shows whenever
            // the drop-down opens.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }

    //FeaturesSelectionModeClear Button Class
    internal class FeaturesSelectionModeClearMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        //Constructor
        public FeaturesSelectionModeClearMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            // Like the separator, the clear item is only made available here and has no
            // per-refresh rules in this class.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }

    //FeaturesSelectionModeReverse Button Class
    internal class FeaturesSelectionModeReverseMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        //Constructor
        public FeaturesSelectionModeReverseMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            // The reverse-selection item is likewise set up once and left unchanged by this class.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }
    }

    //FeaturesSelection Button Class
    internal class FeaturesSelectionButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;
        private System.ValueType mpPanelHeight;

        //Constructor
        public FeaturesSelectionButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            // Toolbar whose drop-down menu items are handed to the child updaters below.
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;

            //Set initial conditions
            mpButton.Enabled = false;
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());

            //Subcommands
            AddChild(new FeaturesSelectionModeRectangleMenuUpdate(ppVxScanForm, mpToolBar.mpFeaturesSelectionRectangleToolStripMenuItem));

            // The rectangle and free-form items get check marks from SetState; the separator,
            // clear and reverse items are only made available.
            AddChild(new FeaturesSelectionModeFreeFormMenuUpdate(ppVxScanForm, mpToolBar.mpFeaturesSelectionFreeFormToolStripMenuItem));

            AddChild(new FeaturesSelectionModeSeparatorMenuUpdate(ppVxScanForm, mpToolBar.mpFeaturesSelectionToolStripSeparator));

            AddChild(new FeaturesSelectionModeClearMenuUpdate(ppVxScanForm, mpToolBar.mpFeaturesSelectionClearToolStripMenuItem));

            AddChild(new FeaturesSelectionModeReverseMenuUpdate(ppVxScanForm, mpToolBar.mpFeaturesReverseSelectionToolStripMenuItem));
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // Unlike the feature file buttons, the AllEnabled GUI state also counts here.
            bool vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
			
			// Creating an entity enables the button by itself; otherwise an allowed run state and
			// a non-empty scan are both required.
			vEnabled = GetCreatingEntity() ||
                        (vEnabled && ( GetConfigurationGuiForm().IsCurrentScanEmpty() == false ));

            // An active rigid-body creation also enables the button whatever the earlier result.
            vEnabled = GetTrackerManagerGui().IsRigidBodyCreationStarted() || vEnabled;

            // A started photogrammetry session without acquisition running overrides everything
            // above; for example, a Stopped state with an empty scan still gives true.
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() && !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
                vEnabled = true;

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // Visible by default only in the Features or Feature display types.
            bool vVisible = (GetDisplayType() == DisplayType.Features) ||
                            (GetDisplayType() == DisplayType.Feature);

            // The Photogrammetry display type also shows the button, except when the
            // photogrammetry control is in its 2D viewer mode.
            if (GetDisplayType() == DisplayType.Photogrammetry &&
                GetPhotogrammetryManagerGui().GetPhotogrammetryControl().GetDisplayMode() != PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d)
                vVisible = true;

            // An active rigid-body creation shows the button in any display type.
            vVisible = GetTrackerManagerGui().IsRigidBodyCreationStarted() || vVisible;

            // Selection support is the final gate, so none of the cases above can show the button
            // without it.
            vVisible = mpVxScanForm.GetFeaturesSelection().IsFeaturesSelectionSupported() && (vVisible);

            VxScanToolBarButton vSet = mpButton;

            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }

        //SetStandardState
        public override void SetState()
        {
            // Keeps the text label setting in line with the toolbar, as the other buttons do.
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();

            // The pushed look is the inverse of move-object mode: with move mode on the button is
            // not pushed and its main part is enabled, the opposite of the move button's SetState.
            bool vLocalState = IsFeaturesMoveObjectModeEnabled();

            // Only FreeForm and Rectangle are handled; any other mode, such as NotSet, leaves the
            // pushed state, image and text as they were.
            switch (GetFeaturesSelectionMode())
            {
                case IxviMex.SelectionMode.FreeForm:
                    mpButton.VxScanButtonPushed = !vLocalState;
                    mpButton.VxScanButtonEnabledMainButton = vLocalState;

                    // The image and caption switch to the free-form variant, replacing the
                    // rectangle image attached in the constructor.
                    mpButton.AttachButtonImage("mpFreeFormSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeFreeForm);

                    break;

                case IxviMex.SelectionMode.Rectangle:
                    mpButton.VxScanButtonPushed = !vLocalState;
                    mpButton.VxScanButtonEnabledMainButton = vLocalState;

                    // Restores the rectangle image and caption when the mode goes back from free
                    // form.
                    mpButton.AttachButtonImage("mpRectangleSelection32", GetImageManager());
                    mpButton.SetCurrentTextWithPossibleText(VxScanToolBarButton.SelectableTextElement.ElementType.SelectionModeRectangle);
                    break;
            }
        }
    }

    //FeaturesMoveObjectButton Button Class
    internal class FeaturesMoveObjectButtonUpdate : ControlUpdateBase
    {
        private VxScanToolBar mpToolBar;
        private VxScanToolBarButton mpButton;
        private System.ValueType mpPanelWidth;
        private System.ValueType mpPanelHeight;
        /// <summary>
        /// Starts as NotSet and is not read or written by any method shown here.
        /// </summary>
        private IxviMex.SelectionMode mSelectionMode;

        //Constructor
        public FeaturesMoveObjectButtonUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, VxScanToolBarButton ppButton, System.ValueType ppPanelWidth, System.ValueType ppPanelHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpButton = ppButton;
            mpPanelWidth = ppPanelWidth;
            mpPanelHeight = ppPanelHeight;
            mSelectionMode = IxviMex.SelectionMode.NotSet;

            //Set initial conditions
            mpButton.Enabled = false;
            mpButton.Visible = false;

            //Set Image
            mpButton.AttachButtonImage("mpMoveObject32", GetImageManager());
        }

        //SetStandardEnabled
        public override void SetEnabled()
        {
            // Uses the same enabling rules as the selection button, so the two buttons are enabled
            // and disabled together.
            bool vEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.Running) ||
                            (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
			
			// Creating an entity enables the button regardless of run state or scan contents.
			vEnabled = GetCreatingEntity() ||
                        (vEnabled && (GetConfigurationGuiForm().IsCurrentScanEmpty() == false) );
            
			vEnabled = GetTrackerManagerGui().IsRigidBodyCreationStarted() || vEnabled;

            // An open photogrammetry session whose acquisition is not running forces the button
            // on.
            if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() && !GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
                vEnabled = true;

            VxScanToolBarButton vSet = mpButton;
            if (vSet.Enabled != vEnabled)
                vSet.Enabled = vEnabled;
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // Visibility follows the selection button's rules exactly, so the pair always appear
            // and disappear together.
            bool vVisible = (GetDisplayType() == DisplayType.Features) ||
                            (GetDisplayType() == DisplayType.Feature);

            if (GetDisplayType() == DisplayType.Photogrammetry &&
                GetPhotogrammetryManagerGui().GetPhotogrammetryControl().GetDisplayMode() != PhotogrammetryGui.PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d)
                vVisible = true;

            vVisible = GetTrackerManagerGui().IsRigidBodyCreationStarted() || vVisible;

            // Selection support gates this button too, even though it switches move-object mode
            // rather than a selection mode.
            vVisible = mpVxScanForm.GetFeaturesSelection().IsFeaturesSelectionSupported() && (vVisible);

            VxScanToolBarButton vSet = mpButton;

            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }

        //SetStandardState
        public override void SetState()
        {
            if (mpButton.VxScanButtonShowText != GetShowToolBarTextLabel())
                mpButton.VxScanButtonShowText = GetShowToolBarTextLabel();

            // Pushed with its main part disabled while move mode is on, and released with its main
            // part enabled otherwise, mirroring the selection button.
            if (IsFeaturesMoveObjectModeEnabled())
            {
                mpButton.VxScanButtonPushed = true;
                mpButton.VxScanButtonEnabledMainButton = false;
            } 
            else
            {
                mpButton.VxScanButtonPushed = false;
                mpButton.VxScanButtonEnabledMainButton = true;
            }
        }
    }

    //mpFeaturesPanel Panel
    internal class FeaturesPanelUpdate : ControlUpdateBase
    {
        /// <summary>
        /// Toolbar from which the constructor takes the five feature buttons passed to the
        /// children.
        /// </summary>
        private VxScanToolBar mpToolBar;
        private Panel mpPanel;
        private System.ValueType mpToolBarWidth;    //probe tool bar current width
        private System.ValueType mpToolBarHeight;   //probe tool bar current height
        /// <summary>
        /// Both sub-panel size fields hold the same boxed zero set in the constructor.
        /// </summary>
        private System.ValueType mpPanelWidth;      //sub panel current width, Features
        private System.ValueType mpPanelHeight;     //sub panel current height

        //Constructor
        public FeaturesPanelUpdate(VxScanForm ppVxScanForm, VxScanToolBar ppToolBar, Panel ppPanel, System.ValueType ppToolBarWidth, System.ValueType ppToolBarHeight)
            : base(ppVxScanForm)
        {
            mpToolBar = ppToolBar;
            mpPanel = ppPanel;
            mpToolBarWidth = ppToolBarWidth;
            mpToolBarHeight = ppToolBarHeight;

            //Set initial conditions
            mpPanel.Visible = false;
            // Only Visible is recomputed later in this class; the panel stays enabled.
            mpPanel.Enabled = true;
            Point vPanelPosition = new Point(0, 4);
            mpPanel.Location = vPanelPosition;

            // Boxes the int 0 once; the fields and all five children share this reference.
            System.ValueType vLocalPanelHeight = 0;
            mpPanelWidth = vLocalPanelHeight;
            mpPanelHeight = vLocalPanelHeight;

            //Add Items
            AddChild(new OpenFeaturesButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpOpenFeaturesButton, vLocalPanelHeight, vLocalPanelHeight));
            // Each child button applies its own visibility rules, so the panel can show with some
            // of its buttons hidden, for example in the TrackingModels display type where the file
            // buttons need Features or Feature.
            AddChild(new CopyFeaturesButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpCopyFeaturesButton, mpPanelWidth, mpPanelHeight));
            AddChild(new SaveFeaturesButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpSaveFeaturesButton, mpPanelWidth, mpPanelHeight));
            AddChild(new FeaturesSelectionButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFeaturesSelectionButton, mpPanelWidth, mpPanelHeight));
            AddChild(new FeaturesMoveObjectButtonUpdate(ppVxScanForm, ppToolBar, ppToolBar.mpFeaturesMoveObjectButton, mpPanelWidth, mpPanelHeight));
        }

        //SetStandardVisible
        public override void SetVisible()
        {
            // The panel covers five display types, a wider set than any single child button uses.
            bool vVisible = (GetDisplayType() == DisplayType.Features) ||
                            (GetDisplayType() == DisplayType.Feature) ||
                            (GetDisplayType() == DisplayType.TrackingModels) ||
                            (GetDisplayType() == DisplayType.TrackingModel) ||
                            (GetDisplayType() == DisplayType.Photogrammetry);

            // The panel also requires feature support and a valid scan.
            vVisible = GetConfigurationGuiForm().IsFeaturesSupported() && (vVisible);
            vVisible = GetConfigurationGuiForm().IsScanValid() && (vVisible);

            // Any display mode outside these six hides the panel; for example, the Photogrammetry
            // display type in the Full mode with features supported and a valid scan stays
            // visible.
            if( (GetDisplayMode() != DisplayMode.Full) &&
                (GetDisplayMode() != DisplayMode.EditFeatures) &&
                (GetDisplayMode() != DisplayMode.EditFeaturesWithParameters) &&
                (GetDisplayMode() != DisplayMode.EditReference) &&
                (GetDisplayMode() != DisplayMode.EditReferenceWithParameters) &&
                (GetDisplayMode() != DisplayMode.Photogrammetry)
                )
                vVisible = false;

            // The panel's Visible property is written only when it changes.
            Panel vSet = mpPanel;
            if (vSet.Visible != vVisible)
                vSet.Visible = vVisible;
        }
    }

    //AddEntity Add Reference Menu Class
    internal class AddEntityAddReferenceMenuUpdate : ControlUpdateBase
    {
        private ToolStripMenuItem mpMenu;

        //Constructor
        public AddEntityAddReferenceMenuUpdate(
            VxScanForm ppVxScanForm,
            ToolStripMenuItem ppMenu)
            : base(ppVxScanForm)
        {
            // Always enabled and available; only its Checked state is recomputed by this class.
            mpMenu = ppMenu;
            mpMenu.Enabled = true;
            mpMenu.Available = true;
        }

        //SetStandardState
        public override void SetState()
        {
            ToolStripMenuItem vSet = mpMenu;

            // Checked only while the add-entity mode is AddReference; any other mode clears the
            // check.
            bool vVisible = (GetAddEntityMode() == IxviMex.AddEntityMode.AddReference);

            if (vSet.Checked != vVisible)
                vSet.Checked = vVisible;
        }
    }
}
