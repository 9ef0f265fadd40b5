/*
 * Holds the state and widgets of the main scanning window and wires up its three ways of starting.
 * Every constructor calls CreateGlobalDefinitions.CreateGlobalDefinition, then InitializeForm with
 * a ConfigurationGuiForm, and then works through mpConfigurationGuiForm to create, load or check a
 * session before preparing the viewer and the help provider. Each success path sets a construction
 * flag last, so a finally block can dispose the form when an exception escapes. HidingEvent keeps
 * its parameterless handlers in one delegate field, and the accessors update that field with a
 * compare-and-swap loop. ReleaseResources calls Terminate before disposing the component
 * container.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;
using UtilitiesGui;
using Viewer3d;

namespace IxviMex
{
	public partial class VxScanForm : Form
	{

		/// <summary>
		/// Handlers take no arguments and return nothing, so subscribers get neither a sender nor
		/// event data when the form raises HidingEvent.
		/// </summary>
		public delegate void HidingDelegate();

		/// <summary>
		/// Backing field for HidingEvent. The add and remove accessors replace it as a whole, and
		/// raise_HidingEvent reads it once. It is null while no handler is subscribed.
		/// </summary>
		private HidingDelegate mpHidingEvent;

		internal ResourceManager mpResourceManager;

		internal ResourceManager mpImageManager;

		/// <summary>
		/// Component container released by ReleaseResources. It is null-checked there because a
		/// form may exist without one.
		/// </summary>
		private IContainer components;

		private int mMainThreadId;

		private SelectionMode mFeaturesSelectionMode;

		private SelectionMode mSurfaceSelectionMode;

		private SelectionDepth mSurfaceSelectionDepth;

		private SelectionMode mFacetsSelectionMode;

		private SelectionDepth mFacetsSelectionDepth;

		private EditionMode mFacetsEditionMode;

		private AddEntityMode mAddEntityMode;

		private bool mSurfaceMoveObjectModeEnabled;

		private bool mFacetsMoveObjectModeEnabled;

		private bool mFeaturesMoveObjectModeEnabled;

		private bool mFacetsEditionModeEnabled;

		private bool mProtectFacetsModeEnabled;

		private bool mFacetsSelectTriangleOnlyModeEnabled;

		/// <summary>
		/// Raw unmanaged pointer, so every use must be in an unsafe context. The garbage collector
		/// neither tracks nor moves what it points at.
		/// </summary>
		private unsafe SelectionCurve* mpSelectionCurve;

		private bool mInUpdate;

		private bool mNeedUpdate;

		private bool mNeedUpdateScanData;

		private bool mNeedUpdateToolbar;

		private bool mNeedUpdateSoftwareId;

		private bool mDimmedFacetsInEntityCreation;

		private bool mShowEntityColorMap;

		private bool mCanSelectEntityInEntityCreation;

		private bool mCreatingEntity;

		private int mMouseMode;

		private DisplayMode mDisplayMode;

		private bool mStartScanOnShow;

		private bool mSplashScreenUsed;

		private bool mAttachedToConfigurationGui;

		private bool mQuitApplicationNow;

		private bool mSessionChanged;

		private bool mClosing;

		private bool mTerminated;

		private HelpProvider mpHelpProvider;

		/// <summary>
		/// Read by every constructor straight after InitializeForm, so that call must leave it set.
		/// Otherwise the session and scan calls that follow throw NullReferenceException.
		/// </summary>
		private ConfigurationGuiForm mpConfigurationGuiForm;

		private bool mShowConfigureSystem;

		private bool mShowMenuInSimpleMode;

		private bool mShowPositioningInTree;

		private bool mShowEntitiesInTree;

		private bool mShowTrackingInTree;

		private bool mShowPointsInTree;

		private bool mShowSurfaceInTree;

		private bool mShowFacetsInTree;

		private bool mShowTextureInTree;

		private bool mShowRecycleBinInTree;

		private bool mAllowMultipleInstances;

		private bool mShowScanCalibrationTarget;

		private bool mShowMessageWhenPositionLost;

		private bool mShowToolBarTextLabel;

		private bool mPlaySoundWhenPositionLost;

		private bool mGoToFacetsOnStop;

		private string mTreeViewEditedLabelBackup;

		internal ShortcutManager mpShortcutManager;

		/// <summary>
		/// The menu items and panels below are internal, so other classes in the same assembly can
		/// reach and change them directly.
		/// </summary>
		internal MenuStrip mpMainMenuStrip;

		internal ToolStripMenuItem mpFileToolStripMenuItem;

		internal ToolStripMenuItem mpFileNewSessionToolStripMenuItem;

		internal ToolStripMenuItem mpFileOpenSessionToolStripMenuItem;

		internal ToolStripMenuItem mpFileOpenPositioningFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpFileOpenTextureToolStripMenuItem;

		internal ToolStripMenuItem mpFileOpenTexturePhotoToolStripMenuItem;

		internal ToolStripMenuItem mpFileOpenTrackingModelToolStripMenuItem;

		internal ToolStripSeparator mpFileToolStripSeparator1;

		internal ToolStripMenuItem mpFileSaveSessionToolStripMenuItem;

		internal ToolStripMenuItem mpFileSaveFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpFileSavePositioningFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpFileSaveTextureToolStripMenuItem;

		internal ToolStripMenuItem mpFileSaveTexturePhotoToolStripMenuItem;

		internal ToolStripMenuItem mpFileSaveTrackingModelToolStripMenuItem;

		internal ToolStripMenuItem mpFileExportTrackingSequenceToolStripMenuItem;

		internal ToolStripMenuItem mpFileExportEntityToolStripMenuItem;

		internal ToolStripSeparator mpFileToolStripSeparator3;

		internal ToolStripMenuItem mpFileImportSurfaceToolStripMenuItem;

		internal ToolStripSeparator mpFileToolStripSeparator2;

		internal ToolStripMenuItem mpFileQuitToolStripMenuItem;

		internal ToolStripMenuItem mpEditToolStripMenuItem;

		internal ToolStripMenuItem mpEditCopyPositioningFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpEditMoveVolumeToolStripMenuItem;

		internal ToolStripMenuItem mpEditCenterVolumeToolStripMenuItem;

		internal ToolStripMenuItem mpEditFitVolumeToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddEntityToolStripMenuItem;

		internal ToolStripMenuItem mpEditBuildReferenceToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddSphereToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddPlaneToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddCylinderToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddCircleToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddLineToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddDistanceToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddPointToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddPolylineToolStripMenuItem;

		internal ToolStripMenuItem mpEditAlignToolStripMenuItem;

		internal ToolStripMenuItem mpEditReferencingModeToolStripMenuItem;

		internal ToolStripMenuItem mpEditReferencingModeDynamicToolStripMenuItem;

		internal ToolStripMenuItem mpEditReferencingModeStaticToolStripMenuItem;

		internal ToolStripMenuItem mpEditReferencingModeSensorToolStripMenuItem;

		internal ToolStripMenuItem mpEditViewTextureToolStripMenuItem;

		internal ToolStripMenuItem mpEditMoveTextureProjectionToolStripMenuItem;

		internal ToolStripMenuItem mpEditDetectFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpEditDetectModelToolStripMenuItem;

		internal ToolStripMenuItem mpEditAddTrackingSequenceToolStripMenuItem;

		internal ToolStripMenuItem mpEditCopyTrackingSequenceToolStripMenuItem;

		internal ToolStripMenuItem mpEditFinalizeModelToolStripMenuItem;

		internal ToolStripMenuItem mpEditPhotogrammetryDisplayModeToolStripMenuItem;

		internal ToolStripMenuItem mpPhotoDisplayMode3dToolStripMenuItem;

		internal ToolStripMenuItem mpPhotoDisplayMode2dToolStripMenuItem1;

		internal ToolStripMenuItem mpPhotoDisplayModeCombinedToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsToolStripMenuItem;

		internal ToolStripSeparator mpEditToolStripSeparator1;

		internal ToolStripMenuItem mpEditFeaturesSelectionToolStripMenuItem;

		internal ToolStripMenuItem mpFeaturesSelectionRectangleToolStripMenuItem;

		internal ToolStripMenuItem mpFeaturesSelectionFreeFormToolStripMenuItem;

		internal ToolStripSeparator mpFeaturesSelectionToolStripSeparator;

		internal ToolStripMenuItem mpFeaturesSelectionClearToolStripMenuItem;

		internal ToolStripMenuItem mpFeaturesReverseSelectionToolStripMenuItem;

		internal ToolStripMenuItem mpEditFeaturesMoveObjectToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsModeToolStripMenuItem;

		internal ToolStripMenuItem mpRecycleFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpDeleteFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpIncreaseFacetsResolutionToolStripMenuItem;

		internal ToolStripMenuItem mpDecreaseFacetsResolutionToolStripMenuItem;

		internal ToolStripMenuItem mpProtectFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpUnprotectFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionRectangleToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsMoveObjectToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionFreeFormToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionBrushToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionSmallBrushToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionMediumBrushToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionLargeBrushToolStripMenuItem;

		internal ToolStripSeparator mpEditFacetsSelectionModeToolStripSeparator;

		internal ToolStripMenuItem mpEditFacetsSelectionSelectThroughToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionSelectVisibleToolStripMenuItem;

		internal ToolStripMenuItem mpEditFacetsSelectionClearToolStripMenuItem;

		internal ToolStripMenuItem mpFacetsReverseSelectionToolStripMenuItem;

		internal ToolStripMenuItem mpProjectToolStripMenuItem;

		internal ToolStripMenuItem mpProjectAddProjectToolStripMenuItem;

		internal ToolStripMenuItem mpProjectRemoveProjectToolStripMenuItem;

		internal ToolStripMenuItem mpProjectResetProjectToolStripMenuItem;

		internal ToolStripSeparator mpProjectToolStripSeparator1;

		internal ToolStripMenuItem mpProjectChangeScanModeToolStripMenuItem;

		internal ToolStripMenuItem mpProjectProjectScanModeSurfaceToolStripMenuItem;

		internal ToolStripMenuItem mpProjectScanModePositioningFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpProjectScanModeCalibrationTargetToolStripMenuItem;

		internal ToolStripMenuItem mpProjectScanningToolStripMenuItem;

		internal ToolStripMenuItem mpProjectProbingToolStripMenuItem;

		internal ToolStripMenuItem mpProjectTrackingToolStripMenuItem;

		internal ToolStripMenuItem mpProjectAiconToolStripMenuItem;

		internal ToolStripMenuItem mpProjectPhotogrammetryToolStripMenuItem;

		internal ToolStripMenuItem mpProjectPhotogrammetryAcquisitionToolStripMenuItem;

		internal ToolStripMenuItem mpProjectHighResolutionToolStripMenuItem;

		internal ToolStripMenuItem mpViewToolStripMenuItem;

		internal ToolStripMenuItem mpViewProjectToolStripMenuItem;

		internal ToolStripMenuItem mpViewPositioningFeaturesToolStripMenuItem;

		internal ToolStripMenuItem mpViewEntitiesToolStripMenuItem;

		internal ToolStripMenuItem mpViewTrackingModelsToolStripMenuItem;

		internal ToolStripMenuItem mpViewTrackingSequencesToolStripMenuItem;

		internal ToolStripMenuItem mpViewPointsToolStripMenuItem;

		internal ToolStripMenuItem mpViewSurfaceToolStripMenuItem;

		internal ToolStripMenuItem mpViewFacetsToolStripMenuItem;

		internal ToolStripMenuItem mpViewTextureToolStripMenuItem;

		internal ToolStripMenuItem mpViewRecycleBinToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureScannerToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureScannerConfigurationToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureScannerCalibrationToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureTestScannerToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureTrackerToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureTrackerCalibrationToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureTrackerConfigurationToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureTrackerViewImagesToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureProbesToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureAddProbeToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureAssociateProbeToolStripMenuItem;

		internal ToolStripSeparator mpConfigureToolStripSeparator1;

		internal ToolStripMenuItem mpConfigureSystemToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureProbeEmulatorToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureDiagnosticModeToolStripMenuItem;

		internal ToolStripSeparator mpConfigureToolStripSeparator2;

		internal ToolStripMenuItem mpConfigureSessionParametersToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem;

		internal ToolStripSeparator mpConfigureToolStripSeparator3;

		internal ToolStripMenuItem mpConfigureSensorManagerToolStripMenuItem;

		internal ToolStripMenuItem mpConfigureOptionsToolStripMenuItem;

		internal ToolStripMenuItem mpHelpToolStripMenuItem;

		internal ToolStripMenuItem mpHelpContentsToolStripMenuItem;

		internal ToolStripMenuItem mpHelpSearchToolStripMenuItem;

		internal ToolStripMenuItem mpHelpIndexToolStripMenuItem;

		internal ToolStripSeparator mpHelpToolStripSeparator1;

		internal ToolStripMenuItem mpHelpKeyboardShortcutsToolStripMenuItem;

		internal ToolStripSeparator mpHelpToolStripSeparator2;

		internal ToolStripMenuItem mpHelpAboutToolStripMenuItem;

		internal VxScanMenu mpVxScanMenu;

		internal VxScanTitleBar mpVxScanTitleBar;

		internal VxScanStatusBar mpVxScanStatusBar;

		internal Panel mpMainPanel;

		internal Panel mpToolbarPanel;

		internal VxScanToolBar mpVxScanToolBar;

		internal CollapsingControl mpLeftCollapsingControl;

		internal VxLeftSideControl mpVxLeftSideControl;

		internal Panel mpCentralPanel;

		internal VxCentralPanelManager mpVxCentralPanelManager;

		internal CollapsingControl mpRightCollapsingControl;

		internal VxRightSideControl mpVxRightSideControl;

		internal EntityFrameWizard mpEntityFrameWizard;

		internal StatusBar mpStatusBar;

		internal StatusBarPanel mpStateStatusBarPanel;

		internal StatusBarPanel mpInfoStatusBarPanel;

		internal StatusBarPanel mpFramesPerSecondStatusBarPanel;

		internal StatusBarPanel mpMemoryStatusBarPanel;

		/// <summary>
		/// Fully qualified because System.Threading is also imported and has its own Timer class,
		/// which would make a plain Timer ambiguous. A Windows Forms timer raises Tick on the UI
		/// thread.
		/// </summary>
		internal System.Windows.Forms.Timer mpQuitTimer;

		internal System.Windows.Forms.Timer mpUpdateTimer;

		public event HidingDelegate HidingEvent
		{
			// With Synchronized the accessor also locks on this instance, so two subscriptions on
			// the same form are serialized before the compare-and-swap loop even runs.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Takes a snapshot of the current handler list, which is the starting point for
				// the retry loop below.
				HidingDelegate hidingDelegate = mpHidingEvent;
				HidingDelegate hidingDelegate2;
				do
				{
					hidingDelegate2 = hidingDelegate;
					// Delegate.Combine builds a new invocation list and leaves the old one
					// unchanged. Combining with a null snapshot just yields the new handler.
					HidingDelegate value2 = (HidingDelegate)Delegate.Combine(hidingDelegate2, value);
					// The new list is stored only if the field still holds the snapshot.
					// CompareExchange returns the value it found, and if another thread changed
					// the field in the meantime the loop retries with that value. For example, if
					// a handler was added elsewhere after the snapshot, the first exchange fails
					// and the second one combines onto the newer list.
					hidingDelegate = Interlocked.CompareExchange(ref mpHidingEvent, value2, hidingDelegate2);
				}
				while (hidingDelegate != hidingDelegate2);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				HidingDelegate hidingDelegate = mpHidingEvent;
				HidingDelegate hidingDelegate2;
				do
				{
					hidingDelegate2 = hidingDelegate;
					// Delegate.Remove drops the last occurrence of the handler from the list and
					// returns the list unchanged if the handler is absent. When it removes the
					// only handler it returns null, which clears the field.
					HidingDelegate value2 = (HidingDelegate)Delegate.Remove(hidingDelegate2, value);
					// Same compare-and-swap retry as in add, so a removal is never lost to a
					// concurrent add or remove.
					hidingDelegate = Interlocked.CompareExchange(ref mpHidingEvent, value2, hidingDelegate2);
				}
				while (hidingDelegate != hidingDelegate2);
			}
		}

		protected void raise_HidingEvent()
		{
			// Copying the field to a local means a handler removed on another thread between the
			// null check and the call cannot turn the invocation into a NullReferenceException.
			HidingDelegate hidingEvent = mpHidingEvent;
			if (hidingEvent != null)
			{
				// Runs every subscribed handler synchronously on the calling thread, in
				// subscription order. An exception from one handler stops the ones after it.
				hidingEvent();
			}
		}

		/// <summary>
		/// Uses a ConfigurationGuiForm supplied by the caller and passes true to InitializeForm,
		/// where the other two constructors create a new one and pass false. Unlike them it neither
		/// shows the form nor closes the splash screen.
		/// </summary>
		public VxScanForm(ConfigurationGuiForm ppConfigurationGui)
			: base()
		{

			// Stays false until a success path finishes, so only an exception leaves it unset and
			// triggers the dispose in the finally block.
			bool lConstructed = false;
			try
			{
				CreateGlobalDefinitions.CreateGlobalDefinition();
				InitializeForm(ppConfigurationGui, true);
				// When the scan is not valid, construction still counts as successful, but the
				// viewpoint, display type and help provider setup are skipped.
				if (!mpConfigurationGuiForm.IsScanValid())
				{
					lConstructed = true;
				}
				else
				{
					// The viewpoint is updated before the selection manager switches the display
					// to the project view, and help is refreshed last, after both.
					GetVxScanViewer().UpdateViewpointScanCommand(ResetViewpoint.None);
					GetSelectionManager().SetDisplayType(DisplayType.Project);
					UpdateHelpProvider();
					lConstructed = true;
				}
			}
			finally
			{
				// The exception itself still propagates after the dispose, so the caller never
				// receives a half-built form. The dispose only releases the form's own resources
				// before that happens.
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Opens a session from a file. When pIsTemplate is true the file is used as a template
		/// instead and the scan check is not made.
		/// </summary>
		public VxScanForm(string ppFileName, bool pIsTemplate)
			: base()
		{

			bool lConstructed = false;
			try
			{
				CreateGlobalDefinitions.CreateGlobalDefinition();
				InitializeForm(new ConfigurationGuiForm(), false);
				// The form is shown before the session is templated or loaded, so that work
				// happens with the window already on screen.
				Show();
				if (pIsTemplate)
				{
					// The template path sets the construction flag right after configuring and
					// skips the viewer and help setup done by the load path.
					mpConfigurationGuiForm.ConfigureSessionWithTemplate(ppFileName, true);
					lConstructed = true;
				}
				else
				{
					// No progress form is passed, so this load reports no progress through one.
					mpConfigurationGuiForm.LoadSessionFile(ppFileName, true, (ProgressUpdateForm)null);
					// Mirrors the first constructor: an invalid scan still completes construction
					// but skips the viewer setup.
					if (!mpConfigurationGuiForm.IsScanValid())
					{
						lConstructed = true;
					}
					else
					{
						GetVxScanViewer().UpdateViewpointScanCommand(ResetViewpoint.None);
						GetSelectionManager().SetDisplayType(DisplayType.Project);
						UpdateHelpProvider();
						lConstructed = true;
					}
				}
			}
			finally
			{
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Starts a fresh session from the default templates. Help is updated and the splash screen
		/// closed before the form is shown.
		/// </summary>
		public VxScanForm()
			: base()
		{

			bool lConstructed = false;
			try
			{
				CreateGlobalDefinitions.CreateGlobalDefinition();
				InitializeForm(new ConfigurationGuiForm(), false);
				mpConfigurationGuiForm.CreateSessionFromDefaultTemplates();
				UpdateHelpProvider();
				// The splash screen is closed before Show, so both windows are never on screen
				// together at this point.
				CloseSplashScreen();
				Show();
				lConstructed = true;
			}
			finally
			{
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Terminate runs first, and the component container is disposed only after it returns. If
		/// Terminate throws, the container is not disposed.
		/// </summary>
		private void ReleaseResources()
		{
			Terminate();
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
