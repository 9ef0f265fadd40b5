using System.ComponentModel;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;
// using DigitalMetrology; (no such library here, nothing of it is used)
// using Identifiers; (no such library here, nothing of it is used)
// using PhotoDisplayLib; (no such library here, nothing of it is used)
using PhotogrammetryGui;
using ProcessGui;
using ConfigurationGui;
// using TrackingClass3dLib; (no such library here, nothing of it is used)
using TrackingGui;
// using TrackingInterface3dLib; (no such library here, nothing of it is used)
// using Tracking3dLib; (no such library here, nothing of it is used)
using UtilitiesGui;
// using VxScanLib; (no such library here, nothing of it is used)


namespace IxviMex
{
	public partial class VxScanToolBar : UserControl
	{
		// Declare the events
		public event               VxScanToolBar.ButtonClickDelegate                  ButtonClick;
		/// <summary>
		/// Only the ButtonClick, FeaturesSelectionMenuClick, SurfaceSelectionMenuClick,
		/// FacetsSelectionMenuClick, FacetsEditModeMenuClick and AddEntityModeMenuClick events have
		/// raise_ methods in this part of the class.
		/// </summary>
		public event VxScanToolBar.ScanModeMenuClickDelegate               ScanModeMenuClick;
		public event VxScanToolBar.FeaturesSelectionMenuClickDelegate      FeaturesSelectionMenuClick;
		public event VxScanToolBar.SurfaceSelectionMenuClickDelegate       SurfaceSelectionMenuClick;
		public event VxScanToolBar.SurfaceFitVolumeMenuClickDelegate       SurfaceFitVolumeMenuClick;
		public event VxScanToolBar.FacetsSelectionMenuClickDelegate        FacetsSelectionMenuClick;
		public event VxScanToolBar.FacetsEditModeMenuClickDelegate         FacetsEditModeMenuClick;
		public event VxScanToolBar.AddEntityModeMenuClickDelegate          AddEntityModeMenuClick;
		public event VxScanToolBar.PhotogrammetryDisplayModeMenuClickDelegate  PhotogrammetryDisplayModeMenuClick;

		/// <summary>
		/// The toolbar buttons whose click is forwarded through ButtonClick.
		/// </summary>
		public enum ButtonID
		{
			NewSession, OpenSession, SaveSession, ResetProject, ScanMode, Scanning, Probing, Tracking, Aicon, Photogrammetry,
			DetectFeatures, HighResolution, OpenFeatures, CopyFeatures, SaveFeatures, FeaturesSelection, FeaturesMoveObject,
			AddEntity, Align, ExportEntity, MoveVolume, CenterVolume, FitVolume, SurfaceSelection, SurfaceMoveObject,
			SaveFacets, EditFacets, FacetsEditAction, FacetsSelection, FacetsMoveObject,
			OpenTexture, SaveTexture, ViewTexture, MoveTextureProjectionPrimitive,
			OpenModel, DetectModel, SaveModel, AddSequence, CopySequence, ExportSequence,
			PhotogrammetryToggleAcquisition, PhotogrammetryFinalizeModel, PhotogrammetryDisplayMode
		}

		// Declare the delegates (how event handlers are defined)
		public delegate void ButtonClickDelegate                     ( VxScanToolBar.ButtonID         buttonID                     );
		public delegate void ScanModeMenuClickDelegate               ( ConfigurationGuiForm.ProcessMode scanMode                     );
		public delegate void FeaturesSelectionMenuClickDelegate      ( SelectionMode                  selectionMode                );
		/// <summary>
		/// Carries a depth as well as a mode, unlike the features selection delegate, which takes
		/// only a SelectionMode.
		/// </summary>
		public delegate void SurfaceSelectionMenuClickDelegate       ( SelectionMode                  selectionMode,
		                                                               SelectionDepth                 selectionDepth               );
		public delegate void SurfaceFitVolumeMenuClickDelegate       ( ConfigurationGui.UserParametersBase.FitVolumeMode surfaceFitVolumeMode         );
		public delegate void FacetsSelectionMenuClickDelegate        ( SelectionMode                  selectionMode,
		                                                               SelectionDepth                 selectionDepth               );
		public delegate void FacetsEditModeMenuClickDelegate         ( EditionMode                    editMode                     );
		public delegate void AddEntityModeMenuClickDelegate          ( AddEntityMode                  addEntityMode                );
		/// <summary>
		/// Signature of handlers for the PhotogrammetryDisplayModeMenuClick event.
		/// </summary>
		public delegate void PhotogrammetryDisplayModeMenuClickDelegate  ( PhotogrammetryControl.PhotogrammetryDisplayMode mode                         );

        /// <summary>
        /// These fields are internal rather than private, so other types in the assembly can reach
        /// the buttons, panels and menus directly, and renaming one can break code outside this
        /// class.
        /// </summary>
        internal VxScanToolBarUpdate       mpControlUpdate;
		internal VxScanForm                  mpVxScanForm;
		internal ResourceManager             mpStringManager;
		internal ResourceManager             mpImageManager;
        
        /// <summary>
        /// Each Panel groups the buttons of one work area, such as session controls, features,
        /// surface, facets, texture or photogrammetry.
        /// </summary>
        internal Panel mpStaticPanel;
        internal VxScanToolBarButton mpNewSessionButton;
        internal VxScanToolBarButton mpOpenSessionButton;
        internal VxScanToolBarButton mpSaveSessionButton;
        internal VxScanToolBarButton mpResetProjectButton;
        /// <summary>
        /// Separators are declared as toolbar buttons, not as a separate control type, so they sit
        /// in the panel layout as buttons do.
        /// </summary>
        internal VxScanToolBarButton mpStaticPanelSeparator1;
        internal VxScanToolBarButton mpScanButton;
        internal VxScanToolBarButton mpProbingButton;
        internal VxScanToolBarButton mpTrackingButton;
        internal VxScanToolBarButton mpAiconButton;
        internal VxScanToolBarButton mpPhotogrammetryButton;
        internal Panel mpCTrackPanel;
        internal VxScanToolBarButton mpDetectFeaturesButton;
        internal VxScanToolBarButton mpReferencingModeButton;
        internal VxScanToolBarButton mpHighResolutionButton;
        internal Panel mpFeaturesPanel;
        internal VxScanToolBarButton mpOpenFeaturesButton;
        internal VxScanToolBarButton mpCopyFeaturesButton;
        internal VxScanToolBarButton mpSaveFeaturesButton;
        internal VxScanToolBarButton mpFeaturesSelectionButton;
        internal VxScanToolBarButton mpFeaturesMoveObjectButton;
        internal Panel mpEntitiesPanel;
        internal VxScanToolBarButton mpAddEntityButton;
        internal VxScanToolBarButton mpAlignButton;
        internal VxScanToolBarButton mpExportEntityButton;
        internal Panel mpSurfacePanel;
        internal VxScanToolBarButton mpMoveVolumeButton;
        internal VxScanToolBarButton mpCenterVolumeButton;
        internal VxScanToolBarButton mpFitVolumeButton;
        internal VxScanToolBarButton mpSurfaceSelectionButton;
        internal VxScanToolBarButton mpSurfaceMoveObjectButton;
        internal Panel mpPointsPanel;
        internal Panel mpFacetsPanel;
        internal VxScanToolBarButton mpSaveFacetsButton;
        internal VxScanToolBarButton mpEditFacetsButton;
        internal VxScanToolBarButton mpFacetsEditModeButton;
        internal VxScanToolBarButton mpFacetsSelectionButton;
        internal VxScanToolBarButton mpFacetsMoveObjectButton;
        internal Panel mpTexturePanel;
        internal VxScanToolBarButton mpOpenTextureButton;
        internal VxScanToolBarButton mpSaveTextureButton;
        internal VxScanToolBarButton mpSeparatorTexture1;
        internal VxScanToolBarButton mpViewTextureButton;
        internal VxScanToolBarButton mpSeparatorTexture2;
        internal VxScanToolBarButton mpMoveTextureProjectionPrimitiveButton;
        internal Panel mpPhotogrammetryPanel;
        internal VxScanToolBarButton mpPhotogrammetryAcquisitionButton;
        internal VxScanToolBarButton mpPhotogrammetryFinalizeButton;
        internal VxScanToolBarButton mpPhotogrammetryDisplayModeButton;

        // context menus for ALL toolbar buttons
        internal ContextMenuStrip mpScanModeContextMenuStrip;
        internal ToolStripMenuItem mpScanModeSurfaceToolStripMenuItem;

        internal ToolStripMenuItem mpScanModePositioningFeaturesToolStripMenuItem;
        internal ToolStripMenuItem mpScanModeCalibrationTargetToolStripMenuItem;

        /// <summary>
        /// The features selection menu offers rectangle and free form selection but no brush sizes
        /// or depth items, matching its delegate, which carries only a SelectionMode.
        /// </summary>
        internal ContextMenuStrip mpFeaturesSelectionContextMenuStrip;
        internal ToolStripMenuItem mpFeaturesSelectionRectangleToolStripMenuItem;
        internal ToolStripMenuItem mpFeaturesSelectionFreeFormToolStripMenuItem;
        internal ToolStripSeparator mpFeaturesSelectionToolStripSeparator;
        internal ToolStripMenuItem mpFeaturesSelectionClearToolStripMenuItem;
        internal ToolStripMenuItem mpFeaturesReverseSelectionToolStripMenuItem;

        internal ContextMenuStrip mpFacetsEditModeContextMenuStrip;
        internal ToolStripMenuItem mpFacetsEditModeRecycleToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsEditModeDeleteToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsEditModeIncreaseResolutionToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsEditModeDecreaseResolutionToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsEditModeProtectFacetsToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsEditModeUnprotectToolStripMenuItem;

        /// <summary>
        /// The facets selection and surface selection menus hold the same set of items, so a change
        /// to one usually needs the same change in the other.
        /// </summary>
        internal ContextMenuStrip mpFacetsSelectionContextMenuStrip;
        internal ToolStripMenuItem mpFacetsSelectionRectangleToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionFreeFormToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionBrushToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionSmallBrushToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionMediumBrushToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionLargeBrushToolStripMenuItem;
        /// <summary>
        /// Separates the shape and brush items above from the depth items and the clear and reverse
        /// commands below.
        /// </summary>
        internal ToolStripSeparator mpFacetsSelectionToolStripSeparator;
        internal ToolStripMenuItem mpFacetsSelectionSelectThroughToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionSelectVisibleToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsSelectionClearToolStripMenuItem;
        internal ToolStripMenuItem mpFacetsReverseSelectionToolStripMenuItem;

        internal ContextMenuStrip mpSurfaceFitVolumeTypeContextMenuStrip;
        internal ToolStripMenuItem mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceFitVolumeFitSelectionToolStripMenuItem;

        internal ContextMenuStrip mpSurfaceSelectionContextMenuStrip;
        internal ToolStripMenuItem mpSurfaceSelectionRectangleToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionFreeFormToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionBrushToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionSmallBrushToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionMediumBrushToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionLargeBrushToolStripMenuItem;
        internal ToolStripSeparator mpSurfaceSelectionToolStripSeparator;
        internal ToolStripMenuItem mpSurfaceSelectionSelectThroughToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionSelectVisibleToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionClearSelectionToolStripMenuItem;
        internal ToolStripMenuItem mpSurfaceSelectionReverseSelectionToolStripMenuItem;

        internal ContextMenuStrip mpAddEntityContextMenuStrip;
        internal ToolStripMenuItem mpAddReferenceToolStripMenuItem;
        internal ToolStripMenuItem mpAddSphereToolStripMenuItem;
        internal ToolStripMenuItem mpAddPlaneToolStripMenuItem;
        internal ToolStripMenuItem mpAddCylinderToolStripMenuItem;
        internal ToolStripMenuItem mpAddCircleToolStripMenuItem;
        internal ToolStripMenuItem mpAddLineToolStripMenuItem;
        internal ToolStripMenuItem mpAddDistanceToolStripMenuItem;
        internal ToolStripMenuItem mpAddPointToolStripMenuItem;
        internal ToolStripMenuItem mpAddPolylineToolStripMenuItem;

        internal ContextMenuStrip mpReferencingModeContextMenuStrip;
        internal ToolStripMenuItem mpReferencingModeDynamicToolStripMenuItem;
        internal ToolStripMenuItem mpReferencingModeStaticToolStripMenuItem;
        internal ToolStripMenuItem mpReferencingModeSensorToolStripMenuItem;

        internal ContextMenuStrip mpPhotogrammetryDisplayModeContextMenuStrip;
        internal ToolStripMenuItem mpPhotogrammetryDisplayMode3DToolStripMenuItem;
        internal ToolStripMenuItem mpPhotogrammetryDisplayMode2DToolStripMenuItem;
        internal ToolStripMenuItem mpPhotogrammetryDisplayModeCombinedToolStripMenuItem;
        internal Panel mpTrackingModelsPanel;
        internal VxScanToolBarButton mpDetectModelButton;
        internal VxScanToolBarButton mpOpenModelButton;
        internal VxScanToolBarButton mpSaveModelButton;

        internal Panel mpTrackingSequencePanel;
        internal VxScanToolBarButton mpAddSequenceButton;
        internal VxScanToolBarButton mpCopySequenceButton;
        internal VxScanToolBarButton mpExportSequenceButton;

        /// <summary>
        /// Components holding unmanaged resources, such as the context menu strips, are added here
        /// so that they can be released when the control is disposed.
        /// </summary>
        private IContainer components;


		// Define the event handlers : These event handlers must be methods (do not use anonymous methods as done with Controls)
		protected void raise_ButtonClick(VxScanToolBar.ButtonID value0)
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.ButtonClickDelegate e = this.ButtonClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// Invokes the local copy, not the field, so a handler removed on another thread
				// between the null test and the call cannot cause a NullReferenceException. The
				// copy is a snapshot: a handler removed after the copy still runs once.
				e(value0);
			}
		}

		/// <summary>
		/// Passes only a SelectionMode, because the features selection menu has no depth items.
		/// </summary>
		protected void raise_FeaturesSelectionMenuClick(SelectionMode  value0)
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.FeaturesSelectionMenuClickDelegate e = this.FeaturesSelectionMenuClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// Same snapshot pattern as raise_ButtonClick. Handlers run synchronously on the
				// caller's thread, in subscription order, and an exception from one stops the
				// rest.
				e(value0);
			}
		}

		protected void raise_SurfaceSelectionMenuClick(SelectionMode  selectionMode, SelectionDepth selectionDepth )
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.SurfaceSelectionMenuClickDelegate e = this.SurfaceSelectionMenuClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// Both arguments pass through unchanged, so a surface selection menu handler must
				// accept any SelectionMode paired with any SelectionDepth.
				e(selectionMode, selectionDepth);
			}
		}

		protected void raise_FacetsSelectionMenuClick(SelectionMode  selectionMode, SelectionDepth selectionDepth )
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.FacetsSelectionMenuClickDelegate e = this.FacetsSelectionMenuClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// Facet selection keeps the same two-argument shape as surface selection, so one
				// handler method can serve both events.
				e(selectionMode, selectionDepth);
			}
		}

		protected void raise_FacetsEditModeMenuClick(EditionMode  value0)
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.FacetsEditModeMenuClickDelegate e = this.FacetsEditModeMenuClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// With no subscribers a facet edit mode choice is dropped silently; nothing is
				// stored on the toolbar.
				e(value0);
			}
		}    

		protected void raise_ScanModeMenuClick(ConfigurationGuiForm.ProcessMode value0)
		{
			VxScanToolBar.ScanModeMenuClickDelegate e = this.ScanModeMenuClick;
			if (e != null)
			{
				e(value0);
			}
		}

		protected void raise_SurfaceFitVolumeMenuClick(ConfigurationGui.UserParametersBase.FitVolumeMode value0)
		{
			VxScanToolBar.SurfaceFitVolumeMenuClickDelegate e = this.SurfaceFitVolumeMenuClick;
			if (e != null)
			{
				e(value0);
			}
		}

		protected void raise_PhotogrammetryDisplayModeMenuClick(PhotogrammetryControl.PhotogrammetryDisplayMode value0)
		{
			VxScanToolBar.PhotogrammetryDisplayModeMenuClickDelegate e = this.PhotogrammetryDisplayModeMenuClick;
			if (e != null)
			{
				e(value0);
			}
		}

		protected void raise_AddEntityModeMenuClick(AddEntityMode  value0)
		{
			//  Declare an object so that we can use its thread-safe features
			VxScanToolBar.AddEntityModeMenuClickDelegate e = this.AddEntityModeMenuClick;

			//  If there are event handler then raise the event (return a copy of the event) so that multithread does not lock up
			if (e != null)
			{
				// The entity kind chosen in the add entity menu reaches the program only through
				// this call; with no handler attached the choice has no effect.
				e(value0);
			}
		}    
    }
}
