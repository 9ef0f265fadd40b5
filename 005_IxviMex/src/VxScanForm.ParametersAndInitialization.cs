/*
 * Handles the main scanning window's commands, keyboard shortcuts and one-time setup. The public
 * command methods are thin wrappers: toggles query a manager for its running state and then start
 * or stop it, and Apply/Cancel pairs forward to a parameters object and then either mark the
 * session as changed or discard the edits. mSessionChanged is the flag they share: it is set when
 * a stop or an apply actually changes the session, and it is reset only during initialization.
 * InitializeForm must run first, because it assigns mpConfigurationGuiForm, mpShortcutManager and
 * the side controls that the other methods dereference. It then reads persisted settings, wires
 * every event handler and starts the timers.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;


namespace IxviMex
{
  public partial class VxScanForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Switches tracking on or off. Stopping always marks the session as changed. Starting needs a
    /// scan with at least one frame; if there is none, the selection manager is moved to the
    /// photogrammetry display instead, and tracking is not started.
    /// </summary>
    public unsafe void ToggleTracking()
    {
      // The tracker manager is queried on every call rather than cached, so the running state
      // comes from the tracker itself and not from a copy kept in this form.
      if (GetTrackerManagerGui().IsTrackingStarted())
      {
        GetTrackerManagerGui().StopTracking();
        // Stopping can leave the session with new tracking data, so the session is marked as
        // changed so that it can be saved.
        mSessionChanged = true;
      }
      else
      {  
        unsafe
        {
          // GetScan's result is reinterpreted as a raw pointer to the geometric scan structure, so
          // that its frame count can be read in place.
          Geometric.Scan* scan = (Geometric.Scan*)mpConfigurationGuiForm.GetScan();    
          // The null test is evaluated first, so scan->nbFrames is read only through a non-null
          // pointer. An empty scan (nbFrames == 0) is handled the same way as having no scan at
          // all.
          if (scan == null || scan->nbFrames == 0)
          {
            // With no frames to track against, the display is moved to photogrammetry instead of
            // starting tracking.
            GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Photogrammetry);     
          }      
          else
            GetTrackerManagerGui().StartTracking();
        }  
      }    
    }    
    
    /// <summary>
    /// Forwards directly to the configuration GUI. The flag limits the export to the model
    /// currently shown.
    /// </summary>
    public void ExportTrackingSequence(bool pExportOnlyModelShown)
    {
      mpConfigurationGuiForm.ExportTrackingSequence(pExportOnlyModelShown);
    }
    

    /// <summary>
    /// Starts or stops photogrammetry based on the manager's current state. Only the stop path
    /// marks the session as changed.
    /// </summary>
    public void TogglePhotogrammetry()
    {
      if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
      {
        GetPhotogrammetryManagerGui().StopPhotogrammetry();
        // A completed photogrammetry run can alter the session, so the session is flagged here as
        // it is for tracking.
        mSessionChanged = true;
      }
      else
        GetPhotogrammetryManagerGui().StartPhotogrammetry();
    }
    
    /// <summary>
    /// Toggles only the photo acquisition step. The session flag is left untouched because
    /// acquiring photos is not counted as a session change here.
    /// </summary>
    public void TogglePhotogrammetryAcquisition()
    {
      if (GetPhotogrammetryManagerGui().IsPhotogrammetryAcquisitionStarted())
        GetPhotogrammetryManagerGui().StopPhotoAcquisition();
      else
        GetPhotogrammetryManagerGui().StartPhotoAcquisition();
    }      
    
    public void PhotogrammetryFinalizeModel()
    {
      GetPhotogrammetryManagerGui().FinalizeModel();
    }
    
    
    
    
    /// <summary>
    /// ApplyParameters reports whether anything was applied. Only a true result marks the session,
    /// so applying unchanged values leaves the session clean.
    /// </summary>
    public void ApplySurfaceReconstructionParameters()
    {
      if (GetSurfaceParameters().ApplyParameters())
        mSessionChanged = true;
    }
    
    
    /// <summary>
    /// Reverts the surface-reconstruction editor to its stored values without touching the session
    /// flag.
    /// </summary>
    public void CancelSurfaceReconstructionParameters()
    {
      GetSurfaceParameters().ResetParameters();
    }
    
    
    /// <summary>
    /// Applying facet parameters can move facets in or out of the recycle bin, so the tree's
    /// recycle-bin children are rebuilt before the session is marked.
    /// </summary>
    public void ApplyFacetsParameters()
    {
      if (GetFacetsParameters().ApplyParameters())
      {
        // The tree view can be null, for example while the layout is not yet built, so the refresh
        // is skipped in that case but the session is still marked.
        if (GetVxScanTreeView() != null)
        {
          GetVxScanTreeView().RefreshRecycleBinChildNodes();
        }
        mSessionChanged = true;
      }
    }
    
    public void CancelFacetsParameters()
    {
      GetFacetsParameters().ResetParameters();
    }
    
    
    /// <summary>
    /// Applies texture parameters; like the other Apply methods, the session is flagged only when
    /// ApplyParameters returns true.
    /// </summary>
    public void ApplyTextureParameters()
    {
      if (GetTextureParameters().ApplyParameters())
        mSessionChanged = true;
    }
    
    /// <summary>
    /// Resetting texture parameters changes what should be drawn, so the 3D viewer's cache is
    /// cleared to stop it from showing textures built from the discarded values.
    /// </summary>
    public void CancelTextureParameters()
    {
      GetTextureParameters().ResetParameters();
      GetViewer3dControl().ClearViewerCache();
    }
    
    
    /// <summary>
    /// Unlike the other Apply methods, this one ignores any result from ApplyParameters and marks
    /// the session as changed on every call.
    /// </summary>
    public void ApplyTrackingParameters()
    {
      GetTrackingParameters().ApplyParameters();
      mSessionChanged = true;
    }
    
    public void CancelTrackingParameters()
    {
      GetTrackingParameters().ResetParameters();
    }

    /// <summary>
    /// Model parameters follow the conditional pattern: the session is flagged only when the apply
    /// reports a change.
    /// </summary>
    public void ApplyModelParameters()
    {
      if (GetModelParameters().ApplyParameters())
        mSessionChanged = true;
    }
    
    public void CancelModelParameters()
    {
      GetModelParameters().ResetParameters();
    }
    
    /// <summary>
    /// Same conditional pattern for model feature parameters.
    /// </summary>
    public void ApplyModelFeatureParameters()
    {
      if (GetModelFeaturesParameters().ApplyParameters())
        mSessionChanged = true;
    }
    
    public void CancelModelFeatureParameters()
    {
      GetModelFeaturesParameters().ResetParameters();
    }
    
    /// <summary>
    /// Loading a texture replaces the image the viewer drew from, so the viewer cache is cleared
    /// after the open call returns.
    /// </summary>
    public void OpenTexture()
    {
      mpConfigurationGuiForm.OpenTexture();
      // This runs after OpenTexture, so the cache is cleared even if no file was chosen.
      GetViewer3dControl().ClearViewerCache();
    }
    
    public void SaveTexture()
    {
      mpConfigurationGuiForm.SaveTexture();
    }
    

    /// <summary>
    /// Only stores the mode; nothing here changes the toolbar or viewer state to match it.
    /// </summary>
    public void SetAddEntityMode(AddEntityMode pMode)
    {
      mAddEntityMode = pMode;
    }
    
    

	#region Shortcut Manager

    /// <summary>
    /// Runs before normal message dispatch, so key-down messages reach the shortcut manager even
    /// when the focused control would otherwise consume them. The base result is still returned, so
    /// standard processing continues afterwards.
    /// </summary>
    public override bool PreProcessMessage(ref Message m)
		{
			// Solves the problem of the PictureBox not able to process keyboard shortcuts
			if (m.Msg == 0x0100 || m.Msg == 0x0104) // WM_KEYDOWN || WM_SYSKEYDOWN
			{
				// The message is passed by ref, so the shortcut manager sees the same Message
				// instance that the base class receives next.
				mpShortcutManager.ProcessKeyPreview(ref m);
			}
			return base.PreProcessMessage(ref m);
		}

    /// <summary>
    /// The shortcut manager gets the first chance at command keys. If it reports the key as
    /// handled, true is returned and the base class never sees it. For example, Ctrl+S stops here
    /// when SaveSession is bound.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
      // A false result falls through to the default WinForms command-key handling, such as menu
      // accelerators.
      if (mpShortcutManager.ProcessCmdKey(ref msg, keyData))
        return true;   

      return base.ProcessCmdKey(ref msg, keyData); 
		}  
    
    /// <summary>
    /// Key preview messages from child controls are also forwarded, but the base result is always
    /// returned, so the shortcut manager cannot suppress them on this path.
    /// </summary>
    protected override bool ProcessKeyPreview(ref Message m) 
    { 
      mpShortcutManager.ProcessKeyPreview(ref m);
      return base.ProcessKeyPreview(ref m); 
    }
    

  #endregion
    

    /// <summary>
    /// Decides how the right side panel is forced to display for the current GUI state. Nothing
    /// changes while the panel is hidden.
    /// </summary>
    internal void UpdateRightCollapsingControl()
    {
      if (mpRightCollapsingControl.Visible)
      {
        switch (GetGuiState())
        {
        case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled:  
        case ConfigurationGui.ConfigurationGuiForm.GuiState.EntityCreation:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Running:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Suspended:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Stepping:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Preview:
          // In ordinary working states the forced state copies the panel's own show state, so the
          // user's chosen expanded or collapsed layout is kept.
          mpRightCollapsingControl.ForcedShowState = mpRightCollapsingControl.ControlShowState;
          break;
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Probing:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.Tracking:
          // Probing and tracking always force the panel open in its extended layout, whatever
          // state the user last chose.
          mpRightCollapsingControl.ForcedShowState = UtilitiesGui.CollapsingControl.ShowState.ShowExtended;
          break;
        case ConfigurationGui.ConfigurationGuiForm.GuiState.TrackerCalibration:
        case ConfigurationGui.ConfigurationGuiForm.GuiState.ProbeCalibration:
        default:
          // Calibration states and any GUI state not listed above fall here, so a newly added
          // state collapses the panel by default.
          mpRightCollapsingControl.ForcedShowState = UtilitiesGui.CollapsingControl.ShowState.ShowCollapsed;
          break;
        }
      }
    }

    /// <summary>
    /// Copies persisted startup, interface and position-lost settings from the shared
    /// RegistryManager into this form's fields, and sets the global length unit. Values are read
    /// once; later registry changes are not seen until this method runs again.
    /// </summary>
    internal void ReadRegistry()
    {
      UtilitiesGui.RegistryManager r = UtilitiesGui.RegistryManager.Instance;
      // The configuration id is set on the shared RegistryManager before any setting is read in
      // this method.
      r.SetConfigurationId(893448941);

      // startup options
      mShowConfigureSystem = UtilitiesGui.RegistryManager.Instance.ShowConfigureSystem.GetBool();

      // interface options
      mShowMenuInSimpleMode = UtilitiesGui.RegistryManager.Instance.ShowMenuInSimpleMode.GetBool();
      mShowPositioningInTree = UtilitiesGui.RegistryManager.Instance.ShowPositioningInTree.GetBool();
      mShowEntitiesInTree = UtilitiesGui.RegistryManager.Instance.ShowEntitiesInTree.GetBool();
      mShowTrackingInTree = UtilitiesGui.RegistryManager.Instance.ShowTrackingInTree.GetBool();
      mShowPointsInTree = UtilitiesGui.RegistryManager.Instance.ShowPointsInTree.GetBool();
      mShowSurfaceInTree = UtilitiesGui.RegistryManager.Instance.ShowSurfaceInTree.GetBool();
      mShowFacetsInTree = UtilitiesGui.RegistryManager.Instance.ShowFacetsInTree.GetBool();
      mShowTextureInTree = UtilitiesGui.RegistryManager.Instance.ShowTextureInTree.GetBool();
      mShowRecycleBinInTree = UtilitiesGui.RegistryManager.Instance.ShowRecycleBinInTree.GetBool();
      mAllowMultipleInstances = UtilitiesGui.RegistryManager.Instance.AllowMultipleInstances.GetBool();
      mShowScanCalibrationTarget = UtilitiesGui.RegistryManager.Instance.EnableScanCalibrationTarget.GetBool();
      mShowToolBarTextLabel = UtilitiesGui.RegistryManager.Instance.ShowToolbarTextLabel.GetBool();     
      // The stored integer is cast straight to the LengthUnit enum with no range check here, so
      // any stored integer becomes the active unit.
      UtilitiesGui.UnitsManager.SetLengthUnit((UtilitiesGui.UnitsManager.LengthUnit)UtilitiesGui.RegistryManager.Instance.LengthUnit.GetInt());

      mPlaySoundWhenPositionLost = UtilitiesGui.RegistryManager.Instance.PositionLostPlaySound.GetBool();
      mShowMessageWhenPositionLost = UtilitiesGui.RegistryManager.Instance.PositionLostShowLabel.GetBool();
      mGoToFacetsOnStop = UtilitiesGui.RegistryManager.Instance.GoToFacetsOnStop.GetBool();
      
      // Stored as a raw integer; InitializeForm later passes it to SetMouseMode.
      mMouseMode = UtilitiesGui.RegistryManager.Instance.MouseMode.GetInt();
    }
    
    /// <summary>
    /// One-time setup of the form. The order matters: fields are reset, the license check and
    /// splash screen run outside API mode, the designer components are built, settings are
    /// restored, the configuration GUI is attached and all its events are subscribed, and only then
    /// are the child controls created and the timers started.
    /// </summary>
    internal unsafe void InitializeForm(ConfigurationGui.ConfigurationGuiForm ppConfigurationGui, bool pUsingVxScanApi)
    {
      // Called before any resource strings are loaded, so the language stored in the registry is
      // already in effect when the menus and controls are built.
      UtilitiesGui.LocalizationManager.Instance().AttachRegistryLanguage();
      
      // Records the id of the thread that runs initialization, so later code can compare it
      // against the calling thread.
      mMainThreadId = (int)Module1.GetCurrentThreadId();
      // Publishes this form as the static instance before any handler is wired, so callbacks
      // raised during setup can already reach it.
      spInstance = this;
      
      mpHelpProvider = null;
      
      mpConfigurationGuiForm = null;

      mAttachedToConfigurationGui = pUsingVxScanApi;
      
      mTreeViewEditedLabelBackup = null;
      // A freshly initialized form starts with an unchanged session; only the Stop and Apply paths
      // above set this flag back to true.
      mSessionChanged = false;

      mFacetsEditionMode = EditionMode.Recycle;
      mFeaturesSelectionMode = SelectionMode.Rectangle;
      mSurfaceSelectionMode = SelectionMode.Rectangle;
      mSurfaceSelectionDepth = SelectionDepth.Visible;
      mFacetsSelectionMode = SelectionMode.Rectangle;
      mFacetsSelectionDepth = SelectionDepth.Visible;

      mAddEntityMode = AddEntityMode.AddPlane;
      
      mInUpdate = false;
      mFacetsMoveObjectModeEnabled = false;
      mFeaturesMoveObjectModeEnabled = false;
      mSurfaceMoveObjectModeEnabled = false;
      
      mFacetsEditionModeEnabled = false;
      mProtectFacetsModeEnabled = false;
      mCreatingEntity = false;
      mDimmedFacetsInEntityCreation = false;
      mCanSelectEntityInEntityCreation = false;
      
      mpResourceManager = null;
      mpImageManager = null;
      
      mClosing = false;
      mTerminated = false;
      mpVxScanTitleBar = null;

      mStartScanOnShow = false;
      
      mShowEntityColorMap = false;
      
      mpEntityFrameWizard = null;

      mNeedUpdate = false;
      mNeedUpdateScanData = false;
      mNeedUpdateToolbar = false;
      mNeedUpdateSoftwareId = false;

      // When the form is hosted through the API, the license dialog and splash screen are skipped
      // entirely.
      if (!pUsingVxScanApi)
      {
        // If the license form reports failure, the process ends with exit code 0 before
        // InitializeComponent runs, so no main window is ever shown.
        if (!VxScanLicenseForm.ShowForm())
          Environment.Exit(0);

        // The splash screen receives the configuration GUI, and mSplashScreenUsed then decides
        // below which window the configuration GUI is attached to.
        SplashScreen.ShowSplashScreen(UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName(), ppConfigurationGui);
        mSplashScreenUsed = true;
      }
      
      // Designer controls must exist before the code below touches mpToolbarPanel, the status bar
      // panels and the collapsing controls.
      InitializeComponent();

      // String and image resources are embedded tables in this assembly, looked up by the base
      // names "IxviMex.StringTable" and "IxviMex.ImageTable".
      mpResourceManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
      mpImageManager = new ResourceManager("IxviMex.ImageTable", System.Reflection.Assembly.GetExecutingAssembly());
      LoadMenuImages();

      // Settings are read after the controls exist but before the window bounds and mouse mode are
      // applied from them.
      ReadRegistry();

      // The saved window position and size are read from separate integer settings.
      Rectangle bounds = new Rectangle(UtilitiesGui.RegistryManager.Instance.WindowLocationX.GetInt(),
                                       UtilitiesGui.RegistryManager.Instance.WindowLocationY.GetInt(),
                                       UtilitiesGui.RegistryManager.Instance.WindowSizeW.GetInt(),
                                       UtilitiesGui.RegistryManager.Instance.WindowSizeH.GetInt());

      Rectangle virtualScreen = SystemInformation.VirtualScreen;

      // The saved bounds are used only if they overlap the combined area of all monitors. For
      // example, bounds saved at X=4000 on a virtual screen spanning 0 to 1920 do not intersect
      // it, so the form keeps its designer start position instead of opening off-screen.
      if (virtualScreen.IntersectsWith(bounds))
      {
        StartPosition = FormStartPosition.Manual;
        Bounds = bounds;
      }

      // Maximization is applied even when the saved bounds were rejected, so a window saved as
      // maximized still opens maximized.
      if (UtilitiesGui.RegistryManager.Instance.WindowMaximized.GetBool())
      {
        WindowState = System.Windows.Forms.FormWindowState.Maximized;
      }

      mpStateStatusBarPanel.AutoSize = StatusBarPanelAutoSize.None;
      // Only the info panel uses Spring, so it takes all width left over after the fixed-size
      // state, frame-rate and memory panels.
      mpInfoStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;      
      mpFramesPerSecondStatusBarPanel.AutoSize = StatusBarPanelAutoSize.None;
      mpMemoryStatusBarPanel.AutoSize = StatusBarPanelAutoSize.None;
          
      // Applied once now and again on every SoftwareDefinitionChanged, so the form reflects the
      // current definition from startup onwards.
      UpdateSoftwareDefinition();
      UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChanged += new UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChangedDelegate(UpdateSoftwareDefinition);
      
      mpVxScanMenu = new VxScanMenu();
      mpVxScanTitleBar = new VxScanTitleBar();
      mpVxScanStatusBar = new VxScanStatusBar();
      mpVxScanToolBar = new VxScanToolBar();

      // From here on mpConfigurationGuiForm is non-null; the GetTrackerManagerGui and
      // parameter-manager calls below come after this assignment.
      mpConfigurationGuiForm = ppConfigurationGui;

      // While the splash screen is up, the configuration GUI is parented to the splash window;
      // otherwise it is parented to this form directly.
      if (mSplashScreenUsed)
        mpConfigurationGuiForm.AttachParentForm(SplashScreen.WindowInstance());
      else
        ppConfigurationGui.AttachParentForm(this);
      // Each Requested/Completed pair of configuration GUI lifecycle events gets its own handler
      // on this form, so both the start and the end of quit, reset, start, step, stop and halt can
      // be reacted to.
      mpConfigurationGuiForm.QuitRequested += new ConfigurationGui.ConfigurationGuiForm.QuitRequestedDelegate(mpConfigurationGuiForm_QuitRequested);
      mpConfigurationGuiForm.QuitCompleted += new ConfigurationGui.ConfigurationGuiForm.QuitCompletedDelegate(mpConfigurationGuiForm_QuitCompleted);
      mpConfigurationGuiForm.ResetRequested += new ConfigurationGui.ConfigurationGuiForm.ResetRequestedDelegate(mpConfigurationGuiForm_ResetRequested);
      mpConfigurationGuiForm.ResetCompleted += new ConfigurationGui.ConfigurationGuiForm.ResetCompletedDelegate(mpConfigurationGuiForm_ResetCompleted);
      mpConfigurationGuiForm.StartRequested += new ConfigurationGui.ConfigurationGuiForm.StartRequestedDelegate(mpConfigurationGuiForm_StartRequested);
      mpConfigurationGuiForm.StartCompleted += new ConfigurationGui.ConfigurationGuiForm.StartCompletedDelegate(mpConfigurationGuiForm_StartCompleted);
      mpConfigurationGuiForm.StepRequested += new ConfigurationGui.ConfigurationGuiForm.StepRequestedDelegate(mpConfigurationGuiForm_StepRequested);
      mpConfigurationGuiForm.StepCompleted += new ConfigurationGui.ConfigurationGuiForm.StepCompletedDelegate(mpConfigurationGuiForm_StepCompleted);
      mpConfigurationGuiForm.StopRequested += new ConfigurationGui.ConfigurationGuiForm.StopRequestedDelegate(mpConfigurationGuiForm_StopRequested);
      mpConfigurationGuiForm.StopCompleted += new ConfigurationGui.ConfigurationGuiForm.StopCompletedDelegate(mpConfigurationGuiForm_StopCompleted);
      mpConfigurationGuiForm.HaltRequested += new ConfigurationGui.ConfigurationGuiForm.HaltRequestedDelegate(mpConfigurationGuiForm_HaltRequested);
      mpConfigurationGuiForm.HaltCompleted += new ConfigurationGui.ConfigurationGuiForm.HaltCompletedDelegate(mpConfigurationGuiForm_HaltCompleted);
      mpConfigurationGuiForm.ScanChanged += new ConfigurationGui.ConfigurationGuiForm.ScanChangedDelegate(mpConfigurationGuiForm_ScanChanged);
      mpConfigurationGuiForm.ScanInvalid += new ConfigurationGui.ConfigurationGuiForm.ScanInvalidDelegate(mpConfigurationGuiForm_ScanInvalid);
      mpConfigurationGuiForm.ScanDataReady += new ConfigurationGui.ConfigurationGuiForm.ScanDataReadyDelegate(mpConfigurationGuiForm_ScanDataReady);
      mpConfigurationGuiForm.AcquisitionPreviewStarted += new ConfigurationGui.ConfigurationGuiForm.AcquisitionPreviewStartedDelegate(mpConfigurationGuiForm_AcquisitionPreviewStarted);
      mpConfigurationGuiForm.AcquisitionPreviewStopped += new ConfigurationGui.ConfigurationGuiForm.AcquisitionPreviewStoppedDelegate(mpConfigurationGuiForm_AcquisitionPreviewStopped);
      mpConfigurationGuiForm.ParametersChanged += new ConfigurationGui.ConfigurationGuiForm.ParametersChangedDelegate(mpConfigurationGuiForm_ParametersChanged);
      mpConfigurationGuiForm.ProcessModeChanged += new ConfigurationGui.ConfigurationGuiForm.ProcessModeChangedDelegate(mpConfigurationGuiForm_ProcessModeChanged);
      mpConfigurationGuiForm.GuiStateChanged += new ConfigurationGui.ConfigurationGuiForm.GuiStateChangedDelegate(mpConfigurationGuiForm_GuiStateChanged);
      mpConfigurationGuiForm.UpdateRequested += new ConfigurationGui.ConfigurationGuiForm.UpdateRequestedDelegate(mpConfigurationGuiForm_UpdateRequested);
      mpConfigurationGuiForm.SensorPlugged += new ConfigurationGui.ConfigurationGuiForm.SensorPluggedDelegate(mpConfigurationGuiForm_SensorPlugged);
      mpConfigurationGuiForm.SensorUnplugged += new ConfigurationGui.ConfigurationGuiForm.SensorUnpluggedDelegate(mpConfigurationGuiForm_SensorUnplugged);
      
      mpConfigurationGuiForm.OutOfMemory += new ConfigurationGui.ConfigurationGuiForm.OutOfMemoryDelegate(mpConfigurationGuiForm_OutOfMemory);

      mpConfigurationGuiForm.ViewTextureFormOpened += new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormOpenedDelegate(mpConfigurationGuiForm_ViewTextureOpened);
      mpConfigurationGuiForm.ViewTextureFormClosed += new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormClosedDelegate(mpConfigurationGuiForm_ViewTextureClosed);
      mpConfigurationGuiForm.AiconFormClosed += new ConfigurationGui.ConfigurationGuiForm.AiconFormClosedDelegate(mpConfigurationGuiForm_AiconFormClosed);

      // Tracker events are subscribed through the manager returned by GetTrackerManagerGui, so
      // that manager must be available by this point.
      GetTrackerManagerGui().ProbingStartedEvent += new TrackerGui.TrackerManagerGui.ProbingStartedDelegate(TrackerManagerGui_ProbingStarted);
      GetTrackerManagerGui().ProbingStoppedEvent += new TrackerGui.TrackerManagerGui.ProbingStoppedDelegate(TrackerManagerGui_ProbingStopped);

      GetTrackerManagerGui().TrackingStartedEvent += new TrackerGui.TrackerManagerGui.TrackingStartedDelegate(TrackerManagerGui_TrackingStarted);
      GetTrackerManagerGui().TrackingDataReadyEvent += new TrackerGui.TrackerManagerGui.TrackingDataReadyDelegate(TrackerManagerGui_TrackingDataReady);
      
      
      GetPhotogrammetryManagerGui().PhotogrammetryAcquisitionStopCompleted += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompletedDelegate(PhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted);
      GetPhotogrammetryManagerGui().PhotogrammetryStopped += new PhotogrammetryGui.PhotogrammetryManagerGui.PhotogrammetryStoppedDelegate(PhotogrammetryManagerGui_PhotogrammetryStopped);
      
      
      
      
      // The toolbar is created in code and added to the designer panel. Its Location and Size are
      // set below, but Dock Fill takes over its layout inside mpToolbarPanel.
      mpToolbarPanel.Controls.Add(mpVxScanToolBar);
      mpVxScanToolBar.Dock = DockStyle.Fill;
      mpVxScanToolBar.Location = new System.Drawing.Point(4, 0);
      mpVxScanToolBar.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
      mpVxScanToolBar.Size = new System.Drawing.Size(776, 64);
      mpVxScanToolBar.TabIndex = 0;
      mpVxScanToolBar.Name = "mpVxScanToolBar";
      // The toolbar raises typed events for the button and for each drop-down menu, and every one
      // is routed to a matching handler on this form.
      mpVxScanToolBar.ButtonClick += new VxScanToolBar.ButtonClickDelegate(mpVxScanToolBar_ButtonClick);
      mpVxScanToolBar.ScanModeMenuClick += new VxScanToolBar.ScanModeMenuClickDelegate(mpVxScanToolBar_ScanModeMenuClick);
      mpVxScanToolBar.FeaturesSelectionMenuClick += new VxScanToolBar.FeaturesSelectionMenuClickDelegate(mpVxScanToolBar_FeaturesSelectionMenuClick);
      mpVxScanToolBar.SurfaceSelectionMenuClick += new VxScanToolBar.SurfaceSelectionMenuClickDelegate(mpVxScanToolBar_SurfaceSelectionMenuClick);
      mpVxScanToolBar.SurfaceFitVolumeMenuClick += new VxScanToolBar.SurfaceFitVolumeMenuClickDelegate(mpVxScanToolBar_SurfaceFitVolumeMenuClick);
      mpVxScanToolBar.FacetsEditModeMenuClick += new VxScanToolBar.FacetsEditModeMenuClickDelegate(mpVxScanToolBar_FacetsEditModeMenuClick);
      mpVxScanToolBar.FacetsSelectionMenuClick += new VxScanToolBar.FacetsSelectionMenuClickDelegate(mpVxScanToolBar_FacetsSelectionMenuClick);
      mpVxScanToolBar.AddEntityModeMenuClick += new VxScanToolBar.AddEntityModeMenuClickDelegate(mpVxScanToolBar_AddEntityModeMenuClick);
      mpVxScanToolBar.PhotogrammetryDisplayModeMenuClick += new VxScanToolBar.PhotogrammetryDisplayModeMenuClickDelegate(mpVxScanToolBar_PhotogrammetryDisplayModeMenuClick);
      
      
      // Parameter changes made inside the configuration GUI's parameters manager are routed to
      // this form, one handler per parameter group.
      mpConfigurationGuiForm.GetParametersManager().FeaturesUserParametersChanged += new ConfigurationGui.UserParametersManager.FeaturesUserParametersChangedDelegate(UserParameters_FeaturesUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().SurfaceUserParametersChanged += new ConfigurationGui.UserParametersManager.SurfaceUserParametersChangedDelegate(UserParameters_SurfaceUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().FacetsUserParametersChanged += new ConfigurationGui.UserParametersManager.FacetsUserParametersChangedDelegate(UserParameters_FacetsUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().TextureUserParametersChanged += new ConfigurationGui.UserParametersManager.TextureUserParametersChangedDelegate(UserParameters_TextureUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().TextureContrastBrightnessApplied += new ConfigurationGui.UserParametersManager.TextureContrastBrightnessAppliedDelegate(UserParameters_TextureContrastBrightnessApplied);
      mpConfigurationGuiForm.GetParametersManager().SequencesUserParametersChanged += new ConfigurationGui.UserParametersManager.SequencesUserParametersChangedDelegate(UserParameters_SequencesUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().ModelUserParametersChanged += new ConfigurationGui.UserParametersManager.ModelUserParametersChangedDelegate(UserParameters_ModelUserParametersChanged);
      mpConfigurationGuiForm.GetParametersManager().ModelFeaturesUserParametersChanged += new ConfigurationGui.UserParametersManager.ModelFeaturesUserParametersChangedDelegate(UserParameters_ModelFeaturesUserParametersChanged);
      

      // Selection and display-type changes from the selection manager are routed here as well,
      // including recycled facets being deleted.
      mpConfigurationGuiForm.GetSelectionManager().DisplayTypeChanged += new ConfigurationGui.UserSelectionManager.DisplayTypeChangedDelegate(UserSelection_DisplayTypeChanged);
      mpConfigurationGuiForm.GetSelectionManager().FeaturesStateChanged += new ConfigurationGui.UserSelectionManager.FeaturesStateChangedDelegate(UserSelection_FeaturesStateChanged);
      mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged += new ConfigurationGui.UserSelectionManager.FeaturesSelectionChangedDelegate(UserSelection_FeaturesSelectionChangedDelegate);
      mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged += new ConfigurationGui.UserSelectionManager.EntitiesSelectionChangedDelegate(UserSelection_EntitiesSelectionChanged);
      mpConfigurationGuiForm.GetSelectionManager().EntityOriginChanged += new ConfigurationGui.UserSelectionManager.EntityOriginChangedDelegate(UserSelection_EntityOriginChanged);
      mpConfigurationGuiForm.GetSelectionManager().EntitiesChanged += new ConfigurationGui.UserSelectionManager.EntitiesChangedDelegate(UserSelection_EntitiesChanged);
      mpConfigurationGuiForm.GetSelectionManager().BoundariesSelectionChanged += new ConfigurationGui.UserSelectionManager.BoundariesSelectionChangedDelegate(UserSelection_BoundariesSelectionChanged);
      mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsSelectionChanged += new ConfigurationGui.UserSelectionManager.RecycledFacetsSelectionChangedDelegate(UserSelection_RecycledFacetsSelectionChanged);
      mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsDeleted += new ConfigurationGui.UserSelectionManager.RecycledFacetsDeletedDelegate(UserSelection_RecycledFacetsDeleted);
      mpConfigurationGuiForm.GetSelectionManager().FacetsSelectionChanged += new ConfigurationGui.UserSelectionManager.FacetsSelectionChangedDelegate(UserSelection_FacetsSelectionChanged);
      mpConfigurationGuiForm.GetSelectionManager().SplatSelectionChanged += new ConfigurationGui.UserSelectionManager.SplatSelectionChangedDelegate(UserSelection_SplatSelectionChanged);
      
      // ColorMapControl.ValueChanged is subscribed on the type itself, so this handler runs for
      // value changes raised through that static event.
      ProcessGui.ColorMapControl.ValueChanged += new ProcessGui.ColorMapControl.ValueChangedDelegate(mpEntityColorMapControl_ValueChanged);
      
      unsafe
      {     
        // Key-to-function table for the shortcut manager. Space is bound three times, to Start,
        // Stop and TooglePhotogrammetryAcquisition, so the function that runs for Space is decided
        // by the shortcut manager and the KeyPressed handler, not by this table. Ctrl+C opens
        // sensor configuration, while Shift+C clears the selection.
        ConfigurationGui.ShortcutManagerKeyFunctionBindings[] shortcutManagerKeyFunctionSnapShotCommandBindings =
        {
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.N | Keys.Control, (int)ShortcutManagerFunctions.NewSession),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.O | Keys.Control, (int)ShortcutManagerFunctions.OpenSession),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.S | Keys.Control, (int)ShortcutManagerFunctions.SaveSession),
          
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.Space, (int)ShortcutManagerFunctions.Start),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.Space, (int)ShortcutManagerFunctions.Stop),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.F | Keys.Control, (int)ShortcutManagerFunctions.SaveFacets),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.A | Keys.Control, (int)ShortcutManagerFunctions.AddScan),


          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.X | Keys.Control, (int)ShortcutManagerFunctions.RemoveScan),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.R | Keys.Control, (int)ShortcutManagerFunctions.ResetScan),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.L | Keys.Control, (int)ShortcutManagerFunctions.ToogleLockViewpoint),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.Z | Keys.Control, (int)ShortcutManagerFunctions.ToogleLockZoom),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.C | Keys.Shift, (int)ShortcutManagerFunctions.ClearSelection),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.E | Keys.Control, (int)ShortcutManagerFunctions.ToggleEditFacets),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.C | Keys.Control, (int)ShortcutManagerFunctions.OpenSensorConfigurationForm),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.V | Keys.Control, (int)ShortcutManagerFunctions.ResetViewpoint),
          new ConfigurationGui.ShortcutManagerKeyFunctionBindings(Keys.Space, (int)ShortcutManagerFunctions.TooglePhotogrammetryAcquisition)
        };
        
        // The shortcut manager is created here, so PreProcessMessage, ProcessCmdKey and
        // ProcessKeyPreview rely on this line having run before keys are delivered.
        mpShortcutManager = new ConfigurationGui.ShortcutManager(shortcutManagerKeyFunctionSnapShotCommandBindings);
        // Matched shortcuts come back through KeyPressed, which carries the function id that was
        // cast to int in the table above.
        mpShortcutManager.KeyPressed += new ConfigurationGui.ShortcutManager.KeyPressedDelegate(mpShortcutManager_KeyPressed);
        
        // The title bar, status bar, menu and toolbar each receive a reference back to this form
        // rather than being given separate state.
        mpVxScanTitleBar.AttachVxScanForm(this);
        mpVxScanStatusBar.AttachVxScanForm(this);

        mpVxScanMenu.AttachVxScanForm(this);
        mpVxScanToolBar.AttachVxScanForm(this);

        // The central panel manager fills mpCentralPanel, and its update requests are routed to a
        // handler on this form.
        mpVxCentralPanelManager = new VxCentralPanelManager();
        mpVxCentralPanelManager.AttachVxScanForm(this);
        mpVxCentralPanelManager.Dock = DockStyle.Fill;
        mpVxCentralPanelManager.UpdateRequested += new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxCentralPanelManager_UpdateRequested);
        mpCentralPanel.BackColor = System.Drawing.SystemColors.Control;
        mpCentralPanel.Controls.Add(mpVxCentralPanelManager);
        
        mpVxLeftSideControl = new VxLeftSideControl();
        mpVxLeftSideControl.AttachVxScanForm(this);
        mpVxLeftSideControl.UpdateRequested += new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxLeftSideControl_UpdateRequested);
        // The side controls are hosted inside the designer's collapsing containers rather than
        // added to panels directly.
        mpLeftCollapsingControl.AttachMainControl(mpVxLeftSideControl);
        
        mpVxRightSideControl = new VxRightSideControl();
        mpVxRightSideControl.AttachVxScanForm(this);
        mpVxRightSideControl.UpdateRequested += new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxRightSideControl_UpdateRequested);
        mpRightCollapsingControl.AttachMainControl(mpVxRightSideControl); 
        // The right panel starts collapsed. UpdateRightCollapsingControl later overrides what is
        // shown through ForcedShowState, depending on the GUI state.
        mpRightCollapsingControl.ControlShowState = UtilitiesGui.CollapsingControl.ShowState.ShowCollapsed;
  
        
        // Applies the mouse mode read in ReadRegistry, then takes the scan mode from the
        // configuration GUI's current process mode.
        SetMouseMode(mMouseMode);
        SetScanMode(mpConfigurationGuiForm.GetProcessMode());

        // These calls reapply the same defaults already written to the fields above, so any UI
        // side effects of the setters also run once at startup.
        SetFacetsEditionMode(EditionMode.Recycle);
        SetFeaturesSelectionMode(SelectionMode.Rectangle);              
        SetFacetsSelectionMode(SelectionMode.Rectangle); 
        SetFacetsSelectionDepth(SelectionDepth.Visible);

        EnableFeaturesMoveObjectMode();
        DisableFacetsMoveObjectMode();
        
        // Layout runs after every child control has been created and attached.
        PositionControls();
        
        // The selection curve is allocated in unmanaged memory with AllocHGlobal and then
        // initialized through Construct; the garbage collector does not track or free this
        // allocation.
        mpSelectionCurve = ((SelectionCurve*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(SelectionCurve)))->Construct();
        // The timers start last, so their ticks only begin once all handlers, controls and the
        // selection curve are in place.
        mpQuitTimer.Start();
        mpUpdateTimer.Start();
      }
    }
  }
}
