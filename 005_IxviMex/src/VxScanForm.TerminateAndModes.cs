/*
 * Handles shutdown and mode state for the main scan window. Terminate runs its teardown once,
 * guarded by mTerminated. It stops the timers, saves the window bounds and maximized flag through
 * the registry manager, removes the handlers the form has on its toolbar, side controls, central
 * panel, shortcut manager, configuration GUI managers, tracker and photogrammetry managers, and
 * then disposes the children it owns. SetDisplayMode records the new display mode and sets up the
 * central panel, the selection display type and the move or edit switches to match. Most other
 * members read or write single fields. Two selection and move queries defer to the photogrammetry
 * manager while photogrammetry is running.
 */
namespace IxviMex
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using ConfigurationGui;
  using TrackerGui;
  using TrackingGui;
  using UtilitiesGui;
  using PhotogrammetryGui;

  /// <summary>
  /// VxScanForm est la fenetre principale du logiciel de scan.
  /// </summary>
  unsafe public partial class VxScanForm : System.Windows.Forms.Form
  {
    #region Methods
    /// <summary>
    /// Tears the form down in a fixed order: timers, wizard, saved window geometry, handler
    /// removal, disposal, and finally the configuration form reference. The whole body sits behind
    /// mTerminated, so a second call does nothing.
    /// </summary>
    public void Terminate()
    {
      // mTerminated is only set at the very end. If any step below throws, the flag stays false
      // and the next call starts the teardown again from the top.
      if (!mTerminated)
      {
        // Stopping both timers first means no tick fires against controls that are being unhooked
        // or disposed further down.
        mpQuitTimer.Stop();
        mpUpdateTimer.Stop();

        // The wizard is optional and is only closed when a reference is held.
        if (mpEntityFrameWizard != null)
        {
          mpEntityFrameWizard.Close();
        }

        // In the Normal state, DesktopBounds is the real window rectangle. When the window is
        // maximized or minimized, WinForms keeps the normal-state rectangle in RestoreBounds. For
        // example, a window maximized from 100,100 at 800x600 saves 100, 100, 800 and 600, not the
        // full-screen size.
        if (this.WindowState == FormWindowState.Normal)
        {
          UtilitiesGui.RegistryManager.Instance.WindowLocationX.SetInt(DesktopBounds.X);
          UtilitiesGui.RegistryManager.Instance.WindowLocationY.SetInt(DesktopBounds.Y);
          UtilitiesGui.RegistryManager.Instance.WindowSizeW.SetInt(DesktopBounds.Width);
          UtilitiesGui.RegistryManager.Instance.WindowSizeH.SetInt(DesktopBounds.Height);
        }
        else
        {
          UtilitiesGui.RegistryManager.Instance.WindowLocationX.SetInt(RestoreBounds.X);
          UtilitiesGui.RegistryManager.Instance.WindowLocationY.SetInt(RestoreBounds.Y);
          UtilitiesGui.RegistryManager.Instance.WindowSizeW.SetInt(RestoreBounds.Width);
          UtilitiesGui.RegistryManager.Instance.WindowSizeH.SetInt(RestoreBounds.Height);
        }

        // The maximized flag is saved on its own, apart from the bounds above. A minimized window
        // saves false, so only a maximized state is carried to the next start.
        byte lMaximized = (byte)((this.WindowState == FormWindowState.Maximized) ? 1 : 0);
        UtilitiesGui.RegistryManager.Instance.WindowMaximized.SetBool(lMaximized != 0);

        // A freshly built delegate can remove the original subscription because delegate equality
        // compares the target object and the method, not the delegate instance.
        mpVxScanToolBar.ButtonClick -= new IxviMex.VxScanToolBar.ButtonClickDelegate(mpVxScanToolBar_ButtonClick);
        mpVxScanToolBar.ScanModeMenuClick -= new VxScanToolBar.ScanModeMenuClickDelegate(mpVxScanToolBar_ScanModeMenuClick);
        mpVxScanToolBar.FeaturesSelectionMenuClick -= new VxScanToolBar.FeaturesSelectionMenuClickDelegate(mpVxScanToolBar_FeaturesSelectionMenuClick);
        mpVxScanToolBar.SurfaceSelectionMenuClick -= new VxScanToolBar.SurfaceSelectionMenuClickDelegate(mpVxScanToolBar_SurfaceSelectionMenuClick);
        mpVxScanToolBar.SurfaceFitVolumeMenuClick -= new VxScanToolBar.SurfaceFitVolumeMenuClickDelegate(mpVxScanToolBar_SurfaceFitVolumeMenuClick);
        mpVxScanToolBar.FacetsEditModeMenuClick -= new VxScanToolBar.FacetsEditModeMenuClickDelegate(mpVxScanToolBar_FacetsEditModeMenuClick);
        mpVxScanToolBar.FacetsSelectionMenuClick -= new VxScanToolBar.FacetsSelectionMenuClickDelegate(mpVxScanToolBar_FacetsSelectionMenuClick);
        mpVxScanToolBar.AddEntityModeMenuClick -= new VxScanToolBar.AddEntityModeMenuClickDelegate(mpVxScanToolBar_AddEntityModeMenuClick);
        mpVxScanToolBar.PhotogrammetryDisplayModeMenuClick -= new VxScanToolBar.PhotogrammetryDisplayModeMenuClickDelegate(mpVxScanToolBar_PhotogrammetryDisplayModeMenuClick);

        // The toolbar is disposed only after all nine of its menu and button handlers have been
        // removed.
        if (mpVxScanToolBar != null)
        {
          mpVxScanToolBar.Dispose();
        }

        // Each side control is first detached from its collapsing container, then loses the form's
        // UpdateRequested handler, and is told to Terminate. These side controls are not disposed
        // here.
        if (mpVxLeftSideControl != null)
        {
          mpLeftCollapsingControl.AttachMainControl(null);
          mpVxLeftSideControl.UpdateRequested -= new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxLeftSideControl_UpdateRequested);
          mpVxLeftSideControl.Terminate();
        }
        if (mpVxRightSideControl != null)
        {
          mpRightCollapsingControl.AttachMainControl(null);
          mpVxRightSideControl.UpdateRequested -= new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxRightSideControl_UpdateRequested);
          mpVxRightSideControl.Terminate();
        }
        // The central panel manager is unhooked and terminated before it is disposed, so its own
        // teardown can still run on a live object.
        if (mpVxCentralPanelManager != null)
        {
          mpVxCentralPanelManager.UpdateRequested -= new UtilitiesGui.VxUserControl.UpdateRequestedDelegate(mpVxCentralPanelManager_UpdateRequested);

          mpVxCentralPanelManager.Terminate();

          if (mpVxCentralPanelManager != null)
          {
            mpVxCentralPanelManager.Dispose();
          }
        }
        // The title bar and shortcut manager are disposed only when their runtime type implements
        // IDisposable. The KeyPressed handler is removed first in either case.
        if (mpVxScanTitleBar is IDisposable)
        {
          ((IDisposable)mpVxScanTitleBar).Dispose();
        }

        mpShortcutManager.KeyPressed -= new ConfigurationGui.ShortcutManager.KeyPressedDelegate(mpShortcutManager_KeyPressed);
        if (mpShortcutManager is IDisposable)
        {
          ((IDisposable)mpShortcutManager).Dispose();
        }

        // Remove any user parameters event listener.
        mpConfigurationGuiForm.GetParametersManager().FeaturesUserParametersChanged -= new ConfigurationGui.UserParametersManager.FeaturesUserParametersChangedDelegate(UserParameters_FeaturesUserParametersChanged);
        // Each GetParametersManager() call fetches the manager again. Every removal must name the
        // same handler method that was subscribed, or that subscription stays in place.
        mpConfigurationGuiForm.GetParametersManager().SurfaceUserParametersChanged -= new ConfigurationGui.UserParametersManager.SurfaceUserParametersChangedDelegate(UserParameters_SurfaceUserParametersChanged);
        mpConfigurationGuiForm.GetParametersManager().FacetsUserParametersChanged -= new ConfigurationGui.UserParametersManager.FacetsUserParametersChangedDelegate(UserParameters_FacetsUserParametersChanged);
        mpConfigurationGuiForm.GetParametersManager().TextureUserParametersChanged -= new ConfigurationGui.UserParametersManager.TextureUserParametersChangedDelegate(UserParameters_TextureUserParametersChanged);
        mpConfigurationGuiForm.GetParametersManager().TextureContrastBrightnessApplied -= new ConfigurationGui.UserParametersManager.TextureContrastBrightnessAppliedDelegate(UserParameters_TextureContrastBrightnessApplied);
        mpConfigurationGuiForm.GetParametersManager().SequencesUserParametersChanged -= new ConfigurationGui.UserParametersManager.SequencesUserParametersChangedDelegate(UserParameters_SequencesUserParametersChanged);
        mpConfigurationGuiForm.GetParametersManager().ModelUserParametersChanged -= new ConfigurationGui.UserParametersManager.ModelUserParametersChangedDelegate(UserParameters_ModelUserParametersChanged);
        mpConfigurationGuiForm.GetParametersManager().ModelFeaturesUserParametersChanged -= new ConfigurationGui.UserParametersManager.ModelFeaturesUserParametersChangedDelegate(UserParameters_ModelFeaturesUserParametersChanged);

        // Remove any user selection event listener.
        mpConfigurationGuiForm.GetSelectionManager().DisplayTypeChanged -= new ConfigurationGui.UserSelectionManager.DisplayTypeChangedDelegate(UserSelection_DisplayTypeChanged);
        mpConfigurationGuiForm.GetSelectionManager().FeaturesStateChanged -= new ConfigurationGui.UserSelectionManager.FeaturesStateChangedDelegate(UserSelection_FeaturesStateChanged);
        mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged -= new ConfigurationGui.UserSelectionManager.FeaturesSelectionChangedDelegate(UserSelection_FeaturesSelectionChangedDelegate);
        mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged -= new ConfigurationGui.UserSelectionManager.EntitiesSelectionChangedDelegate(UserSelection_EntitiesSelectionChanged);
        mpConfigurationGuiForm.GetSelectionManager().EntityOriginChanged -= new ConfigurationGui.UserSelectionManager.EntityOriginChangedDelegate(UserSelection_EntityOriginChanged);
        mpConfigurationGuiForm.GetSelectionManager().EntitiesChanged -= new ConfigurationGui.UserSelectionManager.EntitiesChangedDelegate(UserSelection_EntitiesChanged);
        mpConfigurationGuiForm.GetSelectionManager().BoundariesSelectionChanged -= new ConfigurationGui.UserSelectionManager.BoundariesSelectionChangedDelegate(UserSelection_BoundariesSelectionChanged);
        mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsSelectionChanged -= new ConfigurationGui.UserSelectionManager.RecycledFacetsSelectionChangedDelegate(UserSelection_RecycledFacetsSelectionChanged);
        mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsDeleted -= new ConfigurationGui.UserSelectionManager.RecycledFacetsDeletedDelegate(UserSelection_RecycledFacetsDeleted);
        mpConfigurationGuiForm.GetSelectionManager().FacetsSelectionChanged -= new ConfigurationGui.UserSelectionManager.FacetsSelectionChangedDelegate(UserSelection_FacetsSelectionChanged);
        mpConfigurationGuiForm.GetSelectionManager().SplatSelectionChanged -= new ConfigurationGui.UserSelectionManager.SplatSelectionChangedDelegate(UserSelection_SplatSelectionChanged);

        // Remove any colormapcontrol event listener
        ProcessGui.ColorMapControl.ValueChanged -= new ProcessGui.ColorMapControl.ValueChangedDelegate(mpEntityColorMapControl_ValueChanged);

        // This is a static event. A handler left on it would keep the whole form reachable for the
        // life of the process, so it has to be removed here.
        UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChanged -= new UtilitiesGui.GlobalDefinitionsBase.SoftwareDefinitionChangedDelegate(UpdateSoftwareDefinition);

        // The configuration form is detached from this parent before its request and completion
        // events are unhooked. This covers quit, reset, start, step, stop and halt, plus the scan,
        // sensor and view events.
        mpConfigurationGuiForm.DetachParentForm();
        mpConfigurationGuiForm.QuitRequested -= new ConfigurationGui.ConfigurationGuiForm.QuitRequestedDelegate(mpConfigurationGuiForm_QuitRequested);
        mpConfigurationGuiForm.QuitCompleted -= new ConfigurationGui.ConfigurationGuiForm.QuitCompletedDelegate(mpConfigurationGuiForm_QuitCompleted);
        mpConfigurationGuiForm.ResetRequested -= new ConfigurationGui.ConfigurationGuiForm.ResetRequestedDelegate(mpConfigurationGuiForm_ResetRequested);
        mpConfigurationGuiForm.ResetCompleted -= new ConfigurationGui.ConfigurationGuiForm.ResetCompletedDelegate(mpConfigurationGuiForm_ResetCompleted);
        mpConfigurationGuiForm.StartRequested -= new ConfigurationGui.ConfigurationGuiForm.StartRequestedDelegate(mpConfigurationGuiForm_StartRequested);
        mpConfigurationGuiForm.StartCompleted -= new ConfigurationGui.ConfigurationGuiForm.StartCompletedDelegate(mpConfigurationGuiForm_StartCompleted);
        mpConfigurationGuiForm.StepRequested -= new ConfigurationGui.ConfigurationGuiForm.StepRequestedDelegate(mpConfigurationGuiForm_StepRequested);
        mpConfigurationGuiForm.StepCompleted -= new ConfigurationGui.ConfigurationGuiForm.StepCompletedDelegate(mpConfigurationGuiForm_StepCompleted);
        mpConfigurationGuiForm.StopRequested -= new ConfigurationGui.ConfigurationGuiForm.StopRequestedDelegate(mpConfigurationGuiForm_StopRequested);
        mpConfigurationGuiForm.StopCompleted -= new ConfigurationGui.ConfigurationGuiForm.StopCompletedDelegate(mpConfigurationGuiForm_StopCompleted);
        mpConfigurationGuiForm.HaltRequested -= new ConfigurationGui.ConfigurationGuiForm.HaltRequestedDelegate(mpConfigurationGuiForm_HaltRequested);
        mpConfigurationGuiForm.HaltCompleted -= new ConfigurationGui.ConfigurationGuiForm.HaltCompletedDelegate(mpConfigurationGuiForm_HaltCompleted);
        mpConfigurationGuiForm.ScanChanged -= new ConfigurationGui.ConfigurationGuiForm.ScanChangedDelegate(mpConfigurationGuiForm_ScanChanged);
        mpConfigurationGuiForm.ScanInvalid -= new ConfigurationGui.ConfigurationGuiForm.ScanInvalidDelegate(mpConfigurationGuiForm_ScanInvalid);
        mpConfigurationGuiForm.ScanDataReady -= new ConfigurationGui.ConfigurationGuiForm.ScanDataReadyDelegate(mpConfigurationGuiForm_ScanDataReady);
        mpConfigurationGuiForm.AcquisitionPreviewStarted -= new ConfigurationGui.ConfigurationGuiForm.AcquisitionPreviewStartedDelegate(mpConfigurationGuiForm_AcquisitionPreviewStarted);
        mpConfigurationGuiForm.AcquisitionPreviewStopped -= new ConfigurationGui.ConfigurationGuiForm.AcquisitionPreviewStoppedDelegate(mpConfigurationGuiForm_AcquisitionPreviewStopped);
        mpConfigurationGuiForm.ParametersChanged -= new ConfigurationGui.ConfigurationGuiForm.ParametersChangedDelegate(mpConfigurationGuiForm_ParametersChanged);
        mpConfigurationGuiForm.ProcessModeChanged -= new ConfigurationGui.ConfigurationGuiForm.ProcessModeChangedDelegate(mpConfigurationGuiForm_ProcessModeChanged);
        mpConfigurationGuiForm.GuiStateChanged -= new ConfigurationGui.ConfigurationGuiForm.GuiStateChangedDelegate(mpConfigurationGuiForm_GuiStateChanged);
        mpConfigurationGuiForm.UpdateRequested -= new ConfigurationGui.ConfigurationGuiForm.UpdateRequestedDelegate(mpConfigurationGuiForm_UpdateRequested);
        mpConfigurationGuiForm.SensorPlugged -= new ConfigurationGui.ConfigurationGuiForm.SensorPluggedDelegate(mpConfigurationGuiForm_SensorPlugged);
        mpConfigurationGuiForm.SensorUnplugged -= new ConfigurationGui.ConfigurationGuiForm.SensorUnpluggedDelegate(mpConfigurationGuiForm_SensorUnplugged);
        mpConfigurationGuiForm.OutOfMemory -= new ConfigurationGui.ConfigurationGuiForm.OutOfMemoryDelegate(mpConfigurationGuiForm_OutOfMemory);
        mpConfigurationGuiForm.ViewTextureFormOpened -= new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormOpenedDelegate(mpConfigurationGuiForm_ViewTextureOpened);
        mpConfigurationGuiForm.ViewTextureFormClosed -= new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormClosedDelegate(mpConfigurationGuiForm_ViewTextureClosed);
        mpConfigurationGuiForm.AiconFormClosed -= new ConfigurationGui.ConfigurationGuiForm.AiconFormClosedDelegate(mpConfigurationGuiForm_AiconFormClosed);
        // Tracker probing and tracking handlers and the two photogrammetry stop handlers are
        // removed through the same accessors the rest of the class uses. Those accessors must
        // still work at this point.
        GetTrackerManagerGui().ProbingStartedEvent -= new TrackerManagerGui.ProbingStartedDelegate(TrackerManagerGui_ProbingStarted);
        GetTrackerManagerGui().ProbingStoppedEvent -= new TrackerManagerGui.ProbingStoppedDelegate(TrackerManagerGui_ProbingStopped);
        GetTrackerManagerGui().TrackingStartedEvent -= new TrackerManagerGui.TrackingStartedDelegate(TrackerManagerGui_TrackingStarted);
        GetTrackerManagerGui().TrackingDataReadyEvent -= new TrackerManagerGui.TrackingDataReadyDelegate(TrackerManagerGui_TrackingDataReady);
        GetPhotogrammetryManagerGui().PhotogrammetryAcquisitionStopCompleted -= new PhotogrammetryManagerGui.PhotogrammetryAcquisitionStopCompletedDelegate(PhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted);
        GetPhotogrammetryManagerGui().PhotogrammetryStopped -= new PhotogrammetryManagerGui.PhotogrammetryStoppedDelegate(PhotogrammetryManagerGui_PhotogrammetryStopped);

        // The configuration form is disposed here only when this window is not attached to it.
        // When mAttachedToConfigurationGui is true, it is left undisposed.
        if (!mAttachedToConfigurationGui)
        {
          if (mpConfigurationGuiForm != null)
          {
            mpConfigurationGuiForm.Dispose();
          }
        }
        // The field is cleared in both branches. Members that dereference mpConfigurationGuiForm,
        // such as GetScanMode and the two calibration cases of SetDisplayMode, must not be called
        // after Terminate.
        mpConfigurationGuiForm = null;
        mTerminated = true;
      }
    }

    /// <summary>
    /// Stores the mode and then arranges the central panel for it. Viewer-only modes add 4 pixels
    /// of top dock padding and all other modes use 0. Most modes also set the selection manager's
    /// display type, and some call PositionControls or switch on an edit state. Leaving the
    /// clipping-plane modes switches clipping-plane moving off. A mode without a case otherwise
    /// changes only the stored value.
    /// </summary>
    public void SetDisplayMode(DisplayMode pDisplayMode)
    {
      // This test reads the previous mode before it is overwritten. Going from AdjustClippingPlane
      // to Full turns clipping-plane moving off. Going from AdjustClippingPlane to
      // AdjustClippingPlaneWithParameters leaves it on, because both belong to the same family.
      if ((mDisplayMode == DisplayMode.AdjustClippingPlane || mDisplayMode == DisplayMode.AdjustClippingPlaneWithParameters) &&
          pDisplayMode != DisplayMode.AdjustClippingPlane && pDisplayMode != DisplayMode.AdjustClippingPlaneWithParameters)
      {
        GetSurfaceParameters().SetMovingClippingPlanes(false);
      }
      // The new mode is stored before the switch runs. Anything the cases call that reads
      // GetDisplayMode already sees the new value.
      mDisplayMode = pDisplayMode;

      switch (pDisplayMode)
      {
        // Full and Simple both show the project view with no top padding. Only Full calls
        // PositionControls to re-lay out the panels.
        case DisplayMode.Full:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Project);
          break;

        case DisplayMode.Simple:
          mpCentralPanel.DockPadding.Top = 0;
          GetSelectionManager().SetDisplayType(DisplayType.Project);
          break;

        case DisplayMode.ViewerOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Project);
          break;

        // The EditVolume and MoveVolume pairs differ only in the volume-moving flag they pass:
        // false here, true below. Switching between them toggles volume moving without changing
        // the facets display.
        case DisplayMode.EditVolume:
        case DisplayMode.EditVolumeWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          GetSurfaceParameters().SetMovingVolume(false);
          break;

        case DisplayMode.MoveVolume:
        case DisplayMode.MoveVolumeWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          GetSurfaceParameters().SetMovingVolume(true);
          break;

        // Entering either facets-edit mode turns the facets edition mode on each time, so
        // re-entering the same mode repeats that call.
        case DisplayMode.EditFacets:
        case DisplayMode.EditFacetsWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          EnableFacetsEditionMode();
          break;

        // The protect modes do not call PositionControls, unlike the edit-facets modes. They
        // switch on facets protection instead.
        case DisplayMode.ProtectFacets:
        case DisplayMode.ProtectFacetsWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          EnableProtectFacetsMode();
          break;

        case DisplayMode.EditFeatures:
        case DisplayMode.EditFeaturesWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          break;

        case DisplayMode.EditReference:
        case DisplayMode.EditReferenceWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          break;

        case DisplayMode.AdjustClippingPlane:
        case DisplayMode.AdjustClippingPlaneWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          // Clipping-plane moving is switched on here, and switched off at the start of this
          // method when another mode is entered.
          GetSurfaceParameters().SetMovingClippingPlanes(true);
          break;

        // The four viewer-only variants share the 4-pixel top padding and differ only in the
        // display type they select. Surface-only uses the Facets display type, the same as
        // facets-only.
        case DisplayMode.ViewerFacetsOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          break;

        case DisplayMode.ViewerFeaturesOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          break;

        case DisplayMode.ViewerSurfaceOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Facets);
          break;

        case DisplayMode.ViewerReferencesOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          break;

        // Texture and MoveTextureProjection mirror the volume pair: they pass false and true to
        // the texture projection moving switch.
        case DisplayMode.Texture:
        case DisplayMode.TextureWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Texture);
          GetTextureParameters().SetMovingTextureProjectionPrimitive(false);
          break;

        case DisplayMode.ViewerTextureOnly:
          mpCentralPanel.DockPadding.Top = 4;
          GetSelectionManager().SetDisplayType(DisplayType.Texture);
          break;

        case DisplayMode.MoveTextureProjection:
        case DisplayMode.MoveTextureProjectionWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Texture);
          GetTextureParameters().SetMovingTextureProjectionPrimitive(true);
          break;

        case DisplayMode.ScanWithParameters:
          mpCentralPanel.DockPadding.Top = 0;
          GetSelectionManager().SetDisplayType(DisplayType.Project);
          break;

        // The two calibration modes leave the selection display type unchanged. They only switch
        // the configuration form's GUI state, so the configuration form must still be set when
        // they run.
        case DisplayMode.TrackerCalibrationOnly:
          mpCentralPanel.DockPadding.Top = 0;
          mpConfigurationGuiForm.SetGuiState(ConfigurationGuiForm.GuiState.TrackerCalibration);
          break;

        case DisplayMode.ProbeCalibrationOnly:
          mpCentralPanel.DockPadding.Top = 0;
          mpConfigurationGuiForm.SetGuiState(ConfigurationGuiForm.GuiState.ProbeCalibration);
          break;

        // ToggleDetectFeatures and ToggleDetectModel below are called on every entry into their
        // mode, including re-entry into the mode already current.
        case DisplayMode.DetectFeaturesOnly:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          ToggleDetectFeatures();
          break;

        case DisplayMode.DetectModelOnly:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.TrackingModelFeature);
          ToggleDetectModel();
          break;

        case DisplayMode.OpticalProbingOnly:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetSelectionManager().SetDisplayType(DisplayType.Features);
          break;

        // Photogrammetry changes neither the selection display type nor any move flag. It calls
        // StartPhotogrammetry, and while IsPhotogrammetryStarted reports true, the features
        // selection and move queries below read from the photogrammetry manager.
        case DisplayMode.Photogrammetry:
          mpCentralPanel.DockPadding.Top = 0;
          PositionControls();
          GetPhotogrammetryManagerGui().StartPhotogrammetry();
          break;
      }
    }

    public DisplayMode GetDisplayMode()
    {
      return mDisplayMode;
    }

    /// <summary>
    /// The scan mode is not stored on this form. Each call asks the configuration form, so it fails
    /// once Terminate has cleared that field.
    /// </summary>
    public ConfigurationGuiForm.ProcessMode GetScanMode()
    {
      return mpConfigurationGuiForm.GetProcessMode();
    }

    public EditionMode GetFacetsEditionMode()
    {
      return mFacetsEditionMode;
    }

    /// <summary>
    /// While photogrammetry runs, this returns the photogrammetry manager's mode rather than
    /// mFeaturesSelectionMode, so the local field is ignored in that state.
    /// </summary>
    public SelectionMode GetFeaturesSelectionMode()
    {
      if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
      {
        // The manager's mode is cast to int and shifted down by one before matching. A value of 3
        // becomes 2 and returns SmallBrush, and 5 becomes 4 and returns LargeBrush. Any value
        // outside 1 to 5, including 0, falls back to Rectangle.
        switch ((int)GetPhotogrammetryManagerGui().GetFeaturesSelectionMode() - 1)
        {
          case 0:
            return SelectionMode.Rectangle;
          case 1:
            return SelectionMode.FreeForm;
          case 2:
            return SelectionMode.SmallBrush;
          case 3:
            return SelectionMode.MedBrush;
          case 4:
            return SelectionMode.LargeBrush;
          default:
            return SelectionMode.Rectangle;
        }
      }
      else
      {
        return mFeaturesSelectionMode;
      }
    }

    public SelectionMode  GetSurfaceSelectionMode()
    {
      return mSurfaceSelectionMode;
    }

    public SelectionDepth GetSurfaceSelectionDepth()
    {
      return mSurfaceSelectionDepth;
    }

    public SelectionMode GetFacetsSelectionMode()
    {
      return mFacetsSelectionMode;
    }

    public SelectionDepth GetFacetsSelectionDepth()
    {
      return mFacetsSelectionDepth;
    }

    public AddEntityMode GetAddEntityMode()
    {
      return mAddEntityMode;
    }

    public bool IsFacetsEditionModeEnabled()
    {
      return mFacetsEditionModeEnabled;
    }

    public bool IsProtectFacetsModeEnabled()
    {
      return mProtectFacetsModeEnabled;
    }

    public bool IsFacetsSelectTriangleOnlyModeEnabled()
    {
      return mFacetsSelectTriangleOnlyModeEnabled;
    }

    public bool IsSurfaceMoveObjectModeEnabled()
    {
      return mSurfaceMoveObjectModeEnabled;
    }

    public bool IsFacetsMoveObjectModeEnabled()
    {
      return mFacetsMoveObjectModeEnabled;
    }

    /// <summary>
    /// Like the features selection mode, this flag comes from the photogrammetry manager while
    /// photogrammetry is started, and from mFeaturesMoveObjectModeEnabled otherwise.
    /// </summary>
    public bool IsFeaturesMoveObjectModeEnabled()
    {
      if (GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
      {
        return GetPhotogrammetryManagerGui().IsFeaturesMoveObjectModeEnabled();
      }
      return mFeaturesMoveObjectModeEnabled;
    }

    /// <summary>
    /// Control.Update repaints any invalidated areas right away, so parts already marked for redraw
    /// show the new entity-creation state without waiting for the message loop.
    /// </summary>
    public void SetCreatingEntity(bool pCreatingEntity)
    {
      mCreatingEntity = pCreatingEntity;
      this.Update();
    }

    public bool GetCreatingEntity()
    {
      return mCreatingEntity;
    }

    /// <summary>
    /// This setter and the next two only store their flag and trigger no repaint. A visible change
    /// has to come from a later redraw.
    /// </summary>
    public void SetDimmedFacetsInEntityCreation(bool pDimmedFacets)
    {
      mDimmedFacetsInEntityCreation = pDimmedFacets;
    }

    public bool GetDimmedFacetsInEntityCreation()
    {
      return mDimmedFacetsInEntityCreation;
    }

    public void SetCanSelectEntityInEntityCreation(bool pCanSelect)
    {
      mCanSelectEntityInEntityCreation = pCanSelect;
    }

    public bool GetCanSelectEntityInEntityCreation()
    {
      return mCanSelectEntityInEntityCreation;
    }

    public bool GetShowEntityColorMap()
    {
      return mShowEntityColorMap;
    }

    public void SetShowEntityColorMap(bool pShow)
    {
      mShowEntityColorMap = pShow;
    }

    public bool GetShowScanCalibrationTarget()
    {
      return mShowScanCalibrationTarget;
    }

    public bool GetShowToolBarTextLabel()
    {
      return mShowToolBarTextLabel;
    }

    /// <summary>
    /// As with SetCreatingEntity, the flag is stored and then Update is called to flush pending
    /// painting immediately.
    /// </summary>
    public void SetShowToolBarTextLabel(bool lShowToolBarTextLabel)
    {
      mShowToolBarTextLabel = lShowToolBarTextLabel;
      this.Update();
    }

    /// <summary>
    /// The flag is only stored here. Nothing in these members acts on it at the moment it is set.
    /// </summary>
    public void SetGotoFacetsOnStop(bool lGotoFacetsOnStop)
    {
      mGoToFacetsOnStop = lGotoFacetsOnStop;
    }

    public bool GetShowMenuInSimpleMode()
    {
      return mShowMenuInSimpleMode;
    }

    public bool GetShowPositioningInTree()
    {
      return mShowPositioningInTree;
    }

    public bool GetShowEntitiesInTree()
    {
      return mShowEntitiesInTree;
    }

    public bool GetShowTrackingInTree()
    {
      return mShowTrackingInTree;
    }

    public bool GetShowPointsInTree()
    {
      return mShowPointsInTree;
    }

    public bool GetShowSurfaceInTree()
    {
      return mShowSurfaceInTree;
    }

    public bool GetShowFacetsInTree()
    {
      return mShowFacetsInTree;
    }

    public bool GetShowTextureInTree()
    {
      return mShowTextureInTree;
    }

    public bool GetShowRecycleBinInTree()
    {
      return mShowRecycleBinInTree;
    }

    public bool GetAllowMultipleInstances()
    {
      return mAllowMultipleInstances;
    }

    public bool GetShowConfigureSystem()
    {
      return mShowConfigureSystem;
    }

    public bool GetShowMessageWhenPositionLost()
    {
      return mShowMessageWhenPositionLost;
    }

    public bool GetPlaySoundWhenPositionLost()
    {
      return mPlaySoundWhenPositionLost;
    }

    /// <summary>
    /// StartPosition is switched to Manual because WinForms ignores Location on first display under
    /// the other start positions. Without it, a location set before the form is shown would be
    /// overridden.
    /// </summary>
    public void SetWindowLocation(int pX, int pY)
    {
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      System.Drawing.Point lPoint = new System.Drawing.Point(pX, pY);
      this.Location = lPoint;
    }

    /// <summary>
    /// The results are written through raw pointers, so the caller must pass two valid, writable
    /// int addresses. The values come from Location, which for a maximized window is the maximized
    /// position, not the restore bounds that Terminate saves.
    /// </summary>
    public void GetWindowLocation(int* pX,
                                  int* pY)
    {
      *pX = this.Location.X;
      *pY = this.Location.Y;
    }

    /// <summary>
    /// This sets the outer Size, including borders and title bar. Passing 800 and 600 gives an
    /// 800x600 window, not an 800x600 client area.
    /// </summary>
    public void SetWindowSize(int pWidth, int pHeight)
    {
      System.Drawing.Size lSize = new System.Drawing.Size(pWidth, pHeight);
      this.Size = lSize;
    }

    /// <summary>
    /// Width and Height are the same outer dimensions that SetWindowSize sets, written back through
    /// the caller's pointers, which must be valid and writable.
    /// </summary>
    public void GetWindowSize(int* pWidth, int* pHeight)
    {
      *pWidth = this.Width;
      *pHeight = this.Height;
    }
    #endregion
  }
}
