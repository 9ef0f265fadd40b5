/*
 * Connects VxScanForm to events from the configuration GUI form, the tracker manager and the
 * photogrammetry manager, and holds the menu actions for sessions, positioning features, feature
 * detection, high resolution and models. Most long operations arrive as a Requested/Completed
 * pair: the Requested handler locks the form (usually after re-attaching the registry language)
 * and the matching Completed handler unlocks it and clears viewer data, though QuitCompleted only
 * raises mQuitApplicationNow. Handlers share form state such as mSessionChanged, which records
 * unsaved edits and gates the discard prompts in NewSession and OpenSession, and mClosing, which
 * lets a stop or a photogrammetry completion close the form once its work ends. Many handlers
 * finish with Update() so the form repaints after its state changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using UtilitiesGui;
using ConfigurationGui;
using ProcessGui;
using TrackerGui;
using TrackingGui;
using PhotogrammetryGui;


namespace IxviMex
{
    public partial class VxScanForm : Form
	{
        /// <summary>
        /// Native Win32 thread id of the calling thread. UpdateSoftwareDefinition compares the
        /// thread with mMainThreadId through Module1.GetCurrentThreadId, as the rest of the form does.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
        private static extern uint GetNativeThreadId();

        #region Public methods

		/// <summary>
		/// Gives each menu item a bitmap by looking up a named entry through
		/// Utilities.GetBitmapFromStringTable with mpImageManager, so mpImageManager must be ready
		/// before this runs. Several keys are shared: mpEntities16 serves Add Entity, Referencing
		/// Mode and View Entities, mpAicon16 serves both the Aicon and Photogrammetry items, and
		/// mpScan16 serves two scan modes.
		/// </summary>
		internal void LoadMenuImages()
		{
			// File menu
			mpFileNewSessionToolStripMenuItem.Image				    = Utilities.GetBitmapFromStringTable("mpNewSession16", mpImageManager);
			mpFileOpenSessionToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpOpenSession16", mpImageManager);
			mpFileOpenPositioningFeaturesToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpOpenFeatures16", mpImageManager);
			mpFileOpenTextureToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpOpenTexture16", mpImageManager);
            mpFileOpenTexturePhotoToolStripMenuItem.Image           = Utilities.GetBitmapFromStringTable("mpOpenTextureSnapshot16", mpImageManager);
            mpFileOpenTrackingModelToolStripMenuItem.Image          = Utilities.GetBitmapFromStringTable("mpOpenModel16", mpImageManager);
            mpFileSaveSessionToolStripMenuItem.Image                = Utilities.GetBitmapFromStringTable("mpSaveSession16", mpImageManager);
			mpFileSaveFacetsToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpSaveFacets16", mpImageManager);
			mpFileSavePositioningFeaturesToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpSavePositioning16", mpImageManager);
			mpFileSaveTextureToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpSaveTexture16", mpImageManager);
            mpFileSaveTexturePhotoToolStripMenuItem.Image           = Utilities.GetBitmapFromStringTable("mpSaveTextureSnapshot16", mpImageManager);
            mpFileSaveTrackingModelToolStripMenuItem.Image          = Utilities.GetBitmapFromStringTable("mpSaveModel16", mpImageManager);
			mpFileExportTrackingSequenceToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpExportSequence16", mpImageManager);
			mpFileExportEntityToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpExportToIges16", mpImageManager);

			// Edit menu
			mpEditCopyPositioningFeaturesToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpCopyFeatures16", mpImageManager);
			mpEditMoveVolumeToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpMoveVolume16", mpImageManager);
			mpEditCenterVolumeToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpCenterVolume16", mpImageManager);
			mpEditFitVolumeToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpFitVolume16", mpImageManager);
			mpEditBuildReferenceToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpReferenceEntity16", mpImageManager);
			mpEditAddPlaneToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpPlaneEntity16", mpImageManager);
			mpEditAddLineToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpLineEntity16", mpImageManager);
			mpEditAddPointToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpPointEntity16", mpImageManager);
			mpEditAddSphereToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpSphereEntity16", mpImageManager);
			mpEditAddCylinderToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpCylinderEntity16", mpImageManager);
			mpEditAddCircleToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpCircleEntity16", mpImageManager);
			mpEditAddPolylineToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpVxPolyLineEntity16", mpImageManager);
			mpEditAddDistanceToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpDistanceEntity16", mpImageManager);
			mpEditAddEntityToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpEntities16", mpImageManager);
			mpEditAlignToolStripMenuItem.Image						= Utilities.GetBitmapFromStringTable("mpReferenceAlignment16", mpImageManager);
			mpEditReferencingModeDynamicToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpProbingReferencingModeDynamic16", mpImageManager);
			mpEditReferencingModeStaticToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpProbingReferencingModeStatic16", mpImageManager);
			mpEditReferencingModeSensorToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpReferencingMachine16", mpImageManager);
			mpEditReferencingModeToolStripMenuItem.Image			= Utilities.GetBitmapFromStringTable("mpEntities16", mpImageManager);
			mpEditFacetsToolStripMenuItem.Image						= Utilities.GetBitmapFromStringTable("mpEditFacets16", mpImageManager);
			mpEditViewTextureToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpTexture16", mpImageManager);
			mpEditMoveTextureProjectionToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpMoveTexture16", mpImageManager);
			mpEditFeaturesMoveObjectToolStripMenuItem.Image			= Utilities.GetBitmapFromStringTable("mpMoveObject16", mpImageManager);
			mpEditDetectFeaturesToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpProbeFeatures16", mpImageManager);
			mpEditDetectModelToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpDetectModel16", mpImageManager);
			mpEditAddTrackingSequenceToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpAddSequence16", mpImageManager);
			mpEditCopyTrackingSequenceToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpCopySequence16", mpImageManager);
			mpEditFinalizeModelToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpFinalizeModel16", mpImageManager);
			mpFeaturesSelectionRectangleToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpRectangleSelection16", mpImageManager);
			mpFeaturesSelectionFreeFormToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", mpImageManager);
			mpRecycleFacetsToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpRecycleFacets16", mpImageManager);
			mpDeleteFacetsToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpDeleteFacets16", mpImageManager);
			mpIncreaseFacetsResolutionToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpIncreaseResolution16", mpImageManager);
			mpDecreaseFacetsResolutionToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpDecreaseResolution16", mpImageManager);
			mpProtectFacetsToolStripMenuItem.Image					= Utilities.GetBitmapFromStringTable("mpProtectFacets16", mpImageManager);
			mpUnprotectFacetsToolStripMenuItem.Image				= Utilities.GetBitmapFromStringTable("mpUnprotectFacets16", mpImageManager);
			mpEditFacetsSelectionRectangleToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpRectangleSelection16", mpImageManager);
			mpEditFacetsSelectionFreeFormToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", mpImageManager);
			mpEditFacetsSelectionSmallBrushToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpSmallBrush16", mpImageManager);
			mpEditFacetsSelectionMediumBrushToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpMediumBrush16", mpImageManager);
			mpEditFacetsSelectionLargeBrushToolStripMenuItem.Image	= Utilities.GetBitmapFromStringTable("mpLargeBrush16", mpImageManager);
			mpEditFacetsSelectionBrushToolStripMenuItem.Image		= Utilities.GetBitmapFromStringTable("mpBrush16", mpImageManager);
            mpEditFacetsMoveObjectToolStripMenuItem.Image			= Utilities.GetBitmapFromStringTable("mpMoveObject16", mpImageManager);

			// Projects menu
			mpProjectAddProjectToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpAddProject16", mpImageManager);
			mpProjectRemoveProjectToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpRemoveProject16", mpImageManager);
			mpProjectResetProjectToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpResetProject16", mpImageManager);
			mpProjectProjectScanModeSurfaceToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpScan16", mpImageManager);
			mpProjectScanModePositioningFeaturesToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpScanFeatures16", mpImageManager);
			mpProjectScanModeCalibrationTargetToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpScan16", mpImageManager);
			mpProjectScanningToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpScanPlay16", mpImageManager);
            mpProjectProbingToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpProbing16", mpImageManager);
            mpProjectTrackingToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpTracking16", mpImageManager);
            mpProjectAiconToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpAicon16", mpImageManager);
            mpProjectHighResolutionToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpHighResolution16", mpImageManager);
			mpProjectPhotogrammetryToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpAicon16", mpImageManager);

			// View menu
            mpViewProjectToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpNewProject16", mpImageManager);
            mpViewPositioningFeaturesToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpPostionning16", mpImageManager);
            mpViewEntitiesToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpEntities16", mpImageManager);
			mpViewPointsToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpPoints16", mpImageManager);
            mpViewSurfaceToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpSurface16", mpImageManager);
            mpViewFacetsToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpFacets16", mpImageManager);
            mpViewTextureToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpTexture16", mpImageManager);
            mpViewRecycleBinToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpEmptyRecycleBin16", mpImageManager);
			mpViewTrackingModelsToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpTrackingModels16", mpImageManager);
			mpViewTrackingSequencesToolStripMenuItem.Image = Utilities.GetBitmapFromStringTable("mpTrackingSequences16", mpImageManager);
		}

        /// <summary>
        /// The return is marshalled as a single byte (U1) for interop callers. Returns true only
        /// when the left side control exists and already holds a tree view. The field is copied
        /// into a local so the null test and the call use the same reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		internal bool IsTreeViewInitiliazed()
		{
			// Check the VxScanTreeView state
			bool bStatus = false;
			VxLeftSideControl pVxLeftSideControl = mpVxLeftSideControl;
			if (pVxLeftSideControl != null)
			{
				if (pVxLeftSideControl.GetVxScanTreeView() != null)
				{
					bStatus = true;
				}
			}
			return bStatus;
		}

        /// <summary>
        /// Same check as IsTreeViewInitiliazed, but for the expando held by the left side control;
        /// returns false when either the control or its expando is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
		internal bool IsLeftExpandoInitialized()
		{
			// Check the VxScanExpando state
			bool bStatus = false;
			VxLeftSideControl pVxLeftSideControl = mpVxLeftSideControl;
			if (pVxLeftSideControl != null)
			{
				if (pVxLeftSideControl.GetVxScanExpando() != null)
				{
					bStatus = true;
				}
			}
			return bStatus;
		}

		/// <summary>
		/// Lays out the left side panel for the current mDisplayMode, then the central panel. The
		/// left panel is skipped when it does not exist yet, but mpVxCentralPanelManager is used
		/// directly, so it must exist before this is called.
		/// </summary>
		internal void PositionControls()
		{
			// Update left side panel
			VxLeftSideControl pVxLeftSideControl = mpVxLeftSideControl;
			if (pVxLeftSideControl != null)
			{
				pVxLeftSideControl.PositionControls(mDisplayMode);
			}

            // Update central panel
            mpVxCentralPanelManager.PositionControls();
		}

		/// <summary>
		/// Applies the current software identity from GlobalDefinitionsBase. The About menu text
		/// becomes the localized "VxScanMenuAbout" string, a space and the software name, and the
		/// form icon follows the software icon.
		/// </summary>
		internal void UpdateSoftwareDefinition()
		{
			// Update form title
			mpHelpAboutToolStripMenuItem.Text = mpResourceManager.GetString("VxScanMenuAbout") + " " + GlobalDefinitionsBase.Instance().GetSoftwareName();

			// Update form icon
			Icon pSoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
			// With no software icon, the current Icon is left in place and only hidden through
			// ShowIcon.
			if (pSoftwareIcon == null)
			{
				ShowIcon = false;
			}
			else
			{
				Icon = pSoftwareIcon;
				ShowIcon = true;
			}

			// Update tree
            if (mMainThreadId == (int)Module1.GetCurrentThreadId())
            {
                // On the thread recorded in mMainThreadId, the tree is collapsed and its image
                // list rebuilt directly. Each call fetches the tree view again and checks it for
                // null.
                if (GetVxScanTreeView() != null)
                {
                    GetVxScanTreeView().CollapseAllNodesInCurrentScan();
                }
                if (GetVxScanTreeView() != null)
                {
                    GetVxScanTreeView().InitializeImageList();
                }
            }
            else
            {
                // From any other thread, the tree work is not done here. mNeedUpdateSoftwareId is
                // raised and this thread polls it every 100 ms, returning only after the flag
                // reads false again, so the caller stays blocked until then.
                mNeedUpdateSoftwareId = true;
                do
                {
                    System.Threading.Thread.Sleep(100);
                }
                while (mNeedUpdateSoftwareId);
            }

            // Repaint form
			Update();
		}

		/// <summary>
		/// Points F1 help at a compiled help file under the installation's Help folder, creating
		/// the HelpProvider on first use.
		/// </summary>
		internal void UpdateHelpProvider()
		{
			// Check help provider
			if (mpHelpProvider == null)
			{
				mpHelpProvider = new HelpProvider();
			}

			// Get current si/software library name
			String oLibraryFileName = GlobalDefinitionsBase.Instance().GetSoftwareName();
			// Edition suffixes are stripped from the software name, so "Foo Lite" and "Foo
			// Express" both become "Foo". Replace removes every occurrence, not only a trailing
			// one.
			oLibraryFileName = oLibraryFileName.Replace(" Lite", "");
			oLibraryFileName = oLibraryFileName.Replace(" Express", "");

			// Assign help file, with current localization if available
			String oHelpFile = mpConfigurationGuiForm.GetInstallationPath() + "\\Help\\" + oLibraryFileName + "_" + LocalizationManager.Instance().GetCurrentCulture() + ".chm";
			// Tries <install>\Help\<name>_<culture>.chm first, for example Foo_fr.chm when the
			// culture is "fr", and uses Foo_en.chm when that file does not exist.
			if (!File.Exists(oHelpFile))
			{
				oHelpFile = mpConfigurationGuiForm.GetInstallationPath() + "\\Help\\" + oLibraryFileName + "_en.chm";
			}
			mpHelpProvider.HelpNamespace = oHelpFile;

			// Activate help
			mpHelpProvider.SetShowHelp(this, true);
			// Help opens on the table of contents for the whole form.
			mpHelpProvider.SetHelpNavigator((Control)this, HelpNavigator.TableOfContents);
		}
        #endregion

        #region Configuration managment

		/// <summary>
		/// Re-reads the registry language and locks the form while quitting. Nothing here unlocks
		/// it again, because QuitCompleted only sets mQuitApplicationNow.
		/// </summary>
		internal void mpConfigurationGuiForm_QuitRequested()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Disable form
			Enabled = false;
		}

		/// <summary>
		/// pData is not read. The exit itself happens wherever mQuitApplicationNow is checked.
		/// </summary>
		internal void mpConfigurationGuiForm_QuitCompleted(UInt32 pData)
		{
			// Quit application
			mQuitApplicationNow = true;
		}

		/// <summary>
		/// Besides locking the form, collapses the current scan's nodes and turns the entity colour
		/// map off, then repaints so the cleared state shows while the reset runs.
		/// </summary>
		internal void mpConfigurationGuiForm_ResetRequested()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Disable form
			Enabled = false;

			// Clear updated data
			if (GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().CollapseAllNodesInCurrentScan();
			}
			SetShowEntityColorMap(false);
			Update();
		}

		/// <summary>
		/// Unlocks the form and clears mShowEntityColorMap directly instead of through
		/// SetShowEntityColorMap, then empties and redraws the 3D viewer.
		/// </summary>
		internal void mpConfigurationGuiForm_ResetCompleted(UInt32 pData)
		{
			// Enable form
			Enabled = true;

			// Clear data
			mShowEntityColorMap = false;
			GetVxScanViewer().ClearViewer3d();
			GetVxScanViewer().RefreshViewer3d();

			// Refresh form
			Update();
		}

		/// <summary>
		/// Unlike most Requested handlers, does not re-attach the registry language. It collapses
		/// the current scan's nodes before locking the form.
		/// </summary>
		internal void mpConfigurationGuiForm_StartRequested()
		{
			// Clear updated data
			if (GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().CollapseAllNodesInCurrentScan();
			}

            // Disable form
			Enabled = false;
			Update();
		}

		/// <summary>
		/// The colour map is turned off and the viewpoint command issued with ResetViewpoint.None
		/// before the form is unlocked, so the first repaint after the start already reflects both.
		/// </summary>
		internal void mpConfigurationGuiForm_StartCompleted(UInt32 pData)
		{
			// Clear data
			SetShowEntityColorMap(false);

			// Reset current viewpoint
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);

			// Enable form
			Enabled = true;
			Update();
		}

		/// <summary>
		/// The step, halt and stop pairs follow the same pattern: re-attach the language and lock
		/// the form on request, then unlock it on completion; pData is not read by any of them.
		/// </summary>
		internal void mpConfigurationGuiForm_StepRequested()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Disable form
			Enabled = false;
			Update();
		}

		internal void mpConfigurationGuiForm_StepCompleted(UInt32 pData)
		{
			// Enable form
			Enabled = true;
			Update();
		}

		internal void mpConfigurationGuiForm_HaltRequested()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Disable form
			Enabled = false;
			Update();
		}

		internal void mpConfigurationGuiForm_HaltCompleted(UInt32 pData)
		{
			// Enable form
			Enabled = true;
			Update();
		}

		internal void mpConfigurationGuiForm_StopRequested()
		{
            // Check localization
            LocalizationManager.Instance().AttachRegistryLanguage();

			// Disable form
			Enabled = false;
			Update();
		}

		/// <summary>
		/// Stop completion unlocks the form and clears the colour map and the viewer before
		/// choosing what to show next.
		/// </summary>
		internal void mpConfigurationGuiForm_StopCompleted(UInt32 pData)
		{
			// Enable form
			Enabled = true;

			// Clear data
			SetShowEntityColorMap(false);
			GetVxScanViewer().ClearViewer3d();

			// Handle target transition
			if (mGoToFacetsOnStop && GetScanMode() != ConfigurationGuiForm.ProcessMode.PositioningOnly)
			{
				// Switches to the facets display only when mGoToFacetsOnStop is set and the scan
				// mode is not PositioningOnly; otherwise the display type is left unchanged.
				GetSelectionManager().SetDisplayType(DisplayType.Facets);
			}

			// Reset current viewpoint
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);

			// Update display
			Update();

			// Check start scan and quit request
			if (mStartScanOnShow)
			{
				// A scan started through mStartScanOnShow hides the form once it stops, and the
				// flag is cleared so a later stop does not hide it again. Otherwise a pending
				// close (mClosing) is carried out now, after the stop has finished.
				Hide();
				mStartScanOnShow = false;
			}
			else if (mClosing)
			{
				Close();
			}
		}

		internal void mpConfigurationGuiForm_ScanChanged()
		{
			// Clear data
			mInUpdate = true;
			// mInUpdate brackets the parameter reset and the colour map change, so it is true only
			// during those two calls. A scan change also resets the viewpoint to the sensor
			// viewpoint, unlike the other handlers, which use ResetViewpoint.None.
			GetParametersManager().ResetAllParameters();
			SetShowEntityColorMap(false);
			mInUpdate = false;
			// Restores the default cursor that ScanInvalid switched to WaitCursor.
			Cursor = Cursors.Default;
			GetVxScanViewer().ClearViewer3d();

			// Reset and center viewpoint
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.ToSensorViewpoint);

			// Update display
			Update();
		}

		/// <summary>
		/// Puts the UI into an invalid-scan state: a wait cursor that ScanChanged later restores,
		/// facets edition mode turned off, the colour map hidden and the current scan's nodes
		/// collapsed.
		/// </summary>
		internal void mpConfigurationGuiForm_ScanInvalid()
		{
			// Clean UI for invalid scan
			Cursor = Cursors.WaitCursor;
			SetShowEntityColorMap(false);
			DisableFacetsEditionMode();
			if (GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().CollapseAllNodesInCurrentScan();
			}
			Update();
		}

		/// <summary>
		/// Runs for each scan data frame. The status bar frame counter goes up by one, when the
		/// status bar exists, before the scan data is pushed to the display.
		/// </summary>
		internal void mpConfigurationGuiForm_ScanDataReady()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

            // Increment frame count
			VxScanStatusBar pVxScanStatusBar = mpVxScanStatusBar;
			if (pVxScanStatusBar != null)
			{
				pVxScanStatusBar.IncrementFrameCount();
			}

			// Update display
			UpdateScanData();
			// When acquisition is not running, the viewer cache is cleared before the refresh;
			// while it runs, the cache is kept between frames.
			if (!mpConfigurationGuiForm.IsRunning())
			{
				GetViewer3dControl().ClearViewerCache();
			}
			GetVxScanViewer().RefreshViewer3d();
		}

		internal void mpConfigurationGuiForm_AcquisitionPreviewStarted()
		{
            // Refresh form
			Update();
		}

		internal void mpConfigurationGuiForm_AcquisitionPreviewStopped()
		{
            // Refresh form
			Update();
		}

		/// <summary>
		/// Repaints only when none of the four parameter groups reports a change. For example, a
		/// changed surface group alone is enough to skip this Update.
		/// </summary>
		internal void mpConfigurationGuiForm_ParametersChanged()
		{
			// Refresh form (avoid refreshing data while propagating feature parameters - test only on main parameters)
			if (!GetParametersManager().IsFeaturesParametersChanged() &&
				!GetParametersManager().IsSurfaceParametersChanged() &&
				!GetParametersManager().IsFacetsParametersChanged() &&
				!GetParametersManager().IsTextureParametersChanged())
			{
				Update();
			}
		}

		internal void mpConfigurationGuiForm_ProcessModeChanged()
		{
			// Refresh form
			Update();
		}

		/// <summary>
		/// The language is re-attached in every case, but Update runs only when
		/// mpConfigurationGuiForm is set.
		/// </summary>
		internal void mpConfigurationGuiForm_GuiStateChanged()
		{
			// Check localization
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Refresh form
			if (mpConfigurationGuiForm != null)
			{
				Update();
			}
		}

		/// <summary>
		/// When pIncludingTreeView is true, the whole tree view is emptied before the repaint; when
		/// it is false, the form only repaints.
		/// </summary>
		internal void mpConfigurationGuiForm_UpdateRequested([MarshalAs(UnmanagedType.U1)] bool pIncludingTreeView)
		{
			// Clear view
			if (pIncludingTreeView && GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().Clear();
			}

			// Update display
			Update();
		}

		/// <summary>
		/// Plugging or unplugging a sensor only repaints the form; pData is not read.
		/// </summary>
		internal void mpConfigurationGuiForm_SensorPlugged(UInt32 pData)
		{
			// Refresh form
			Update();
		}

		internal void mpConfigurationGuiForm_SensorUnplugged(UInt32 pData)
		{
			// Refresh form
			Update();
		}

		/// <summary>
		/// Facets edition mode is turned off before the switch, so no facet editing remains active
		/// on the project display.
		/// </summary>
		internal void mpConfigurationGuiForm_OutOfMemory()
		{
			// Switch to en empty display
			DisableFacetsEditionMode();
			GetSelectionManager().SetDisplayType(DisplayType.Project);
		}

		internal void mpConfigurationGuiForm_ViewTextureOpened()
		{
			// Refresh form
			Update();
		}

		internal void mpConfigurationGuiForm_ViewTextureClosed()
		{
			// Refresh form
			Update();
		}

		/// <summary>
		/// Reference changes and accepted Aicon models both mark the session as changed, which
		/// makes NewSession and OpenSession ask before discarding it.
		/// </summary>
		internal void mpConfigurationGuiForm_ReferenceChanged()
		{
			// Refresh form
			Update();

			// Signal data change
			mSessionChanged = true;
		}

		/// <summary>
		/// When the model is rejected, nothing is refreshed and the session is not marked as
		/// changed.
		/// </summary>
		internal void mpConfigurationGuiForm_AiconFormClosed([MarshalAs(UnmanagedType.U1)] bool pModelAccepted)
		{
			// Force data update if model has been accepted
			if (pModelAccepted)
			{
				if (GetVxScanTreeView() != null)
				{
					GetVxScanTreeView().CollapseAllNodesInCurrentScan();
				}
				Update();

				// Signal data change
				mSessionChanged = true;
			}
		}

        #endregion

        #region Tracker events slots processing

		/// <summary>
		/// Probing always shows the features display. TouchProbing turns off moving features, and
		/// any other probing mode turns it on.
		/// </summary>
		internal void TrackerManagerGui_ProbingStarted()
		{
			// Switch to the features display
			GetSelectionManager().SetDisplayType(DisplayType.Features);

			// Allow features displacement if static, disable if dynamic
			if (mpConfigurationGuiForm.GetTrackerManagerGui().GetProbingMode() == ProbingMode.TouchProbing)
			{
				DisableFeaturesMoveObjectMode();
			}
			else
			{
				EnableFeaturesMoveObjectMode();
			}

			// Reset current viewpoint
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);

			// Update display
			Update();
		}

		/// <summary>
		/// Stopping probing keeps the current display type and only reissues the viewpoint command
		/// and repaints.
		/// </summary>
		internal void TrackerManagerGui_ProbingStopped()
		{
			// Reset current viewpoint
			GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);

			// Update display
			Update();
		}

		/// <summary>
		/// Rebuilds the tracking sequence child nodes before switching to that display. The tree
		/// view is used without a null test here, so it must already exist.
		/// </summary>
		internal void TrackerManagerGui_TrackingStarted()
		{
			// Refresh view
			GetVxScanTreeView().RefreshTrackingSequencesChildNodes();
			GetSelectionManager().SetDisplayType(DisplayType.TrackingSequences);
		}

		/// <summary>
		/// Each tracking data event refreshes only the central panel's data; the form itself is not
		/// repainted.
		/// </summary>
		internal void TrackerManagerGui_TrackingDataReady()
		{
			// Refresh central control to display captured signals
            mpVxCentralPanelManager.UpdateData();
		}
        #endregion

        #region Photogrammetry events slots processing

		/// <summary>
		/// BeginInvoke queues Close on the form's thread to run after this handler returns, instead
		/// of closing from inside the completion event.
		/// </summary>
		internal void PhotogrammetryManagerGui_PhotogrammetryAcquisitionStopCompleted()
		{
			// Signal data change
			mSessionChanged = true;

			// Close form if photogrammetry is the latest task to be completed
			if (mClosing)
			{
				BeginInvoke(new MethodInvoker(delegate
				{
					Close();
				}));
			}
		}
        #endregion

        #region Menu section processings

		/// <summary>
		/// Lets other code mark the session as having unsaved changes, so that the next NewSession
		/// or OpenSession asks before discarding it.
		/// </summary>
		internal void SetSessionChanged()
		{
			// Signal data change
			mSessionChanged = true;
		}

		/// <summary>
		/// The prompt appears only when mSessionChanged is true, because || short-circuits; an
		/// unchanged session goes straight ahead. Cancel leaves everything untouched, including the
		/// help provider.
		/// </summary>
		internal void NewSession()
		{
			//
			// Create a new session based on default templates
			//
			if (!mSessionChanged || (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("VxScanFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
			{
				// Create session (all scans)
				mpConfigurationGuiForm.CreateSessionFromDefaultTemplates();
				// Cleared right after creation so the fresh session does not trigger the discard
				// prompt next time.
				mSessionChanged = false;

				// Show current scan
				if (mpConfigurationGuiForm.IsScanValid())
				{
					if (GetVxScanTreeView() != null)
					{
						GetVxScanTreeView().CollapseAllNodesInCurrentScan();
					}
					GetSelectionManager().SetDisplayType(DisplayType.TrackingModels);
				}

				// Update tree
				if (GetVxScanTreeView() != null)
				{
					// The tree is cleared whether or not the new scan is valid.
					GetVxScanTreeView().Clear();
				}

				// Update help provider
				UpdateHelpProvider();
			}
		}

		/// <summary>
		/// Uses the same prompt gating as NewSession. LoadSessionFile gets null arguments and true,
		/// so the user picks the file. Any result except Error counts as loaded and clears
		/// mSessionChanged and the tree. The help provider is refreshed even when loading fails, as
		/// long as the prompt was accepted.
		/// </summary>
		internal void OpenSession()
		{
			//
			// Open a session file
			//
			if (!mSessionChanged || (MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageSessionNotSaved"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("VxScanFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK))
			{
				// Wait for the user to specify the session file to open
				// Update display if file has been loaded
				if (mpConfigurationGuiForm.LoadSessionFile(null, true, null) != ConfigurationGuiForm.FunctionResult.Error)
				{
					// Clear session changed flag
					mSessionChanged = false;

					// Show current scan
					if (GetVxScanTreeView() != null)
					{
						GetVxScanTreeView().Clear();
					}

					// Refresh display
					if (mpConfigurationGuiForm.IsScanValid())
					{
						// Fits the view to the screen and shows tracking models only when the
						// loaded scan is valid.
						GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.FitToScreeen);
						GetSelectionManager().SetDisplayType(DisplayType.TrackingModels);
					}
				}

				// Update help provider
				UpdateHelpProvider();
			}
		}

		/// <summary>
		/// Skips the reset prompt when the current scan is empty; otherwise OK accepts that the
		/// current scan's content may be replaced. With a scan count of 0, a default scan is
		/// created first so the features have a scan to go into.
		/// </summary>
		internal void OpenPositioningFeatures()
		{
			//
			// Open a scan positioning file
			//
			// Check scan validity and/or user request to reset scan
			if (mpConfigurationGuiForm.IsCurrentScanEmpty() || MessageBox.Show(this, mpResourceManager.GetString("VxScanFormMessageScanReset"), GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("VxScanFormMessageTitleWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				// Create a default scan if none
				if (mpConfigurationGuiForm.GetScanCount() < 1)
				{
					mpConfigurationGuiForm.CreateScan();
				}

				// Wait for the user to specify the scan file to open
				if (GetVxScanTreeView() != null)
				{
					GetVxScanTreeView().CollapseAllNodesInCurrentScan();
				}
				// The result of the open is not checked here. The display changes only when
				// mShowPositioningInTree is set and the scan is valid afterwards.
				mpConfigurationGuiForm.OpenPositioningFeatures();

				// Update display if file has been loaded
				if (mShowPositioningInTree && mpConfigurationGuiForm.IsScanValid())
				{
					GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.FitToScreeen);
					GetSelectionManager().SetDisplayType(DisplayType.Features);
				}
			}
		}

		/// <summary>
		/// Both saves are handled entirely by the configuration form and leave mSessionChanged as
		/// it is.
		/// </summary>
		internal void SaveFacetsData()
		{
			//
			// Save current scan facets data
			//
			mpConfigurationGuiForm.SaveFacets();
		}

		internal void SavePositioningFeatures()
		{
			//
			// Save current scan positioning features
			//
			mpConfigurationGuiForm.SavePositioningFeatures();
		}

		/// <summary>
		/// Collapses the current scan's nodes, copies the features, shows the features display and
		/// marks the session changed, whatever the copy did.
		/// </summary>
		internal void CopyPositioningFeatures()
		{
			//
			// Copy current scan positioning features to all other positionable scans if any
			//
			if (GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().CollapseAllNodesInCurrentScan();
			}
			mpConfigurationGuiForm.CopyPositioningFeatures();
			GetSelectionManager().SetDisplayType(DisplayType.Features);
			mSessionChanged = true;
		}

		/// <summary>
		/// Toggles rigid-body creation in DetectFeatures mode on the tracker GUI. Move-object mode
		/// is off while detection runs and on again once it stops. Only stopping marks the session
		/// as changed.
		/// </summary>
		internal void ToggleDetectFeatures()
		{
			//
			// Toggle feature detection (in tracker mode only)
			//
			if (mpConfigurationGuiForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
			{
				// Stop
				mpConfigurationGuiForm.GetTrackerManagerGui().StopRigidBodyCreation(true);
				EnableFeaturesMoveObjectMode();
				mSessionChanged = true;
			}
			else
			{
				// Start
				if (GetVxScanTreeView() != null)
				{
					GetVxScanTreeView().CollapseAllNodesInCurrentScan();
				}
				mpConfigurationGuiForm.GetTrackerManagerGui().StartRigidBodyCreation(RigidBodyCreationMode.DetectFeatures);
				DisableFeaturesMoveObjectMode();
			}

			// Reset current viewpoint
			if (GetVxScanViewer() != null)
			{
				GetVxScanViewer().UpdateViewpointScanCommand(Viewer3d.ResetViewpoint.None);
			}
		}

		internal void ToggleHighResolution()
		{
            //
			// Toggle software high resolution mode
			//
            byte dState = (byte)(mpConfigurationGuiForm.GetSoftwareHighResolutionMode() ? 0 : 1);
            // Inverts the current mode through a byte: true gives 0 and sets the mode off, and
            // false gives 1 and sets it on.
            mpConfigurationGuiForm.SetSoftwareHighResolutionMode(dState != 0);
		}

		/// <summary>
		/// Opens the model through the configuration form, then rebuilds the tracking model nodes.
		/// The tree view is used without a null test, so it must exist.
		/// </summary>
		internal void OpenModel()
		{
			//
			// Open a scan model file
			//
			mpConfigurationGuiForm.OpenTrackingModel();

			// Refresh view
			GetVxScanTreeView().RefreshTrackingModelsChildNodes();
		}
        #endregion

    }
}
