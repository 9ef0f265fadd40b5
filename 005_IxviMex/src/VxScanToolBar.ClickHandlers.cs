/*
 * Turns clicks on the scanning toolbar's buttons and drop-down menu items into calls that carry a
 * fixed enum value. Most handlers only forward that value to a raise_ method. A few act on the
 * owning form (mpVxScanForm) directly: selection clear and reverse, and referencing mode. The
 * clear and reverse commands for features and facets pick their target from the form's state at
 * the moment of the click. The rest of the file evens out the heights of the toolbar buttons held
 * in panels and assigns icons to the menu items through mpImageManager.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using ConfigurationGui;
using PhotogrammetryGui;
using ProcessGui;
using TrackingGui;
using UtilitiesGui;

namespace IxviMex
{
    public partial class VxScanToolBar : UserControl
    {
        #region construction

        #endregion construction

        #region events management

        /// <summary>
        /// Button handlers take no parameters, so their signature does not match the standard
        /// EventHandler delegate used by the menu handlers further down. Each one only sends its
        /// own ButtonID to raise_ButtonClick. Nothing is checked or stored here, so each click
        /// raises the same ID whatever the toolbar's current state.
        /// </summary>
        internal void mpFeaturesSelectionButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FeaturesSelection);
        }
        
        /// <summary>
        /// Features have their own move-object ID. Surface and facets use separate IDs
        /// (SurfaceMoveObject, FacetsMoveObject), so a receiver that switches on ButtonID must
        /// handle all three.
        /// </summary>
        internal void mpFeaturesMoveObjectButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FeaturesMoveObject);
        }

        internal void mpAddEntityButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.AddEntity);
        }

        internal void mpAlignButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.Align);
        }

        /// <summary>
        /// The ID names the export action only. The entity to export is not chosen in this handler.
        /// </summary>
        internal void mpExportEntityButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.ExportEntity);
        }

        internal void mpMoveVolumeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.MoveVolume);
        }

        internal void mpCenterVolumeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.CenterVolume);
        }

        /// <summary>
        /// This button sends a bare FitVolume ID. The choice between fitting all curves and fitting
        /// the selection comes from the menu items handled by raise_SurfaceFitVolumeMenuClick.
        /// </summary>
        internal void mpFitVolumeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FitVolume);
        }

        internal void mpSurfaceSelectionButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.SurfaceSelection);
        }

        internal void mpSurfaceMoveObjectButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.SurfaceMoveObject);
        }

        internal void mpSaveFacetsButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.SaveFacets);
        }

        internal void mpEditFacetsButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.EditFacets);
        }

        /// <summary>
        /// The ID sent is FacetsEditAction, not a name matching this button's field. Code that
        /// matches on ButtonID must look for FacetsEditAction to catch this button.
        /// </summary>
        internal void mpFacetsEditModeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FacetsEditAction);
        }

        /// <summary>
        /// The button only raises the selection ID. The shape and depth settings arrive separately
        /// through raise_FacetsSelectionMenuClick.
        /// </summary>
        internal void mpFacetsSelectionButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FacetsSelection);
        }
        
        internal void mpFacetsMoveObjectButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.FacetsMoveObject);
        }

        internal void mpOpenTextureButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.OpenTexture);
        }

        internal void mpSaveTextureButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.SaveTexture);
        }

        internal void mpViewTextureButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.ViewTexture);
        }

        /// <summary>
        /// Follows the same forwarding pattern as the other texture buttons, with its own ID for
        /// moving the projection primitive.
        /// </summary>
        internal void mpMoveTextureProjectionPrimitiveButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.MoveTextureProjectionPrimitive);
        }

        internal void mpOpenModelButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.OpenModel);
        }

        internal void mpDetectModelButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.DetectModel);
        }

        internal void mpSaveModelButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.SaveModel);
        }

        internal void mpAddSequenceButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.AddSequence);
        }

        internal void mpCopySequenceButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.CopySequence);
        }

        internal void mpExportSequenceButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.ExportSequence);
        }

        /// <summary>
        /// The same PhotogrammetryToggleAcquisition ID is raised on every click. This handler keeps
        /// no record of whether acquisition is running.
        /// </summary>
        internal void mpPhotogrammetryAcquisitionButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.PhotogrammetryToggleAcquisition);
        }

        internal void mpPhotogrammetryFinalizeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.PhotogrammetryFinalizeModel);
        }

        internal void mpPhotogrammetryDisplayModeButton_VxScanToolBarButton_Click()
        {
            raise_ButtonClick(ButtonID.PhotogrammetryDisplayMode);
        }

        /// <summary>
        /// Menu item handlers keep the standard (sender, EventArgs) signature, but every one of
        /// them ignores both arguments. The Surface scan item maps to ProcessMode.Normal rather
        /// than to a surface-named value.
        /// </summary>
        internal void mpScanModeSurfaceToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_ScanModeMenuClick(ConfigurationGuiForm.ProcessMode.Normal);
        }

        internal void mpScanModePositioningFeaturesToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The positioning features item selects ProcessMode.PositioningOnly.
            raise_ScanModeMenuClick(ConfigurationGuiForm.ProcessMode.PositioningOnly);
        }

        internal void mpScanModeCalibrationTargetToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // Calibration target mode has its own ProcessMode value, though LoadMenuImages gives
            // it the same icon key as the surface scan item.
            raise_ScanModeMenuClick(ConfigurationGuiForm.ProcessMode.CalibrationTarget);
        }

        /// <summary>
        /// The features selection variant takes a SelectionMode only. The facets and surface
        /// variants below also take a SelectionDepth.
        /// </summary>
        internal void mpFeaturesSelectionRectangleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FeaturesSelectionMenuClick(SelectionMode.Rectangle);
        }

        internal void mpFeaturesSelectionFreeFormToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FeaturesSelectionMenuClick(SelectionMode.FreeForm);
        }

        internal void mpFeaturesSelectionClearToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            ///////////////////////////////////////////////////////////////////////////
            // flow control note: if photogrammetry is started then proceed with the
            // appropriate deployment otherwise treat these actions in the traditional 
            // fashion.
            ///////////////////////////////////////////////////////////////////////////
            if (mpVxScanForm.GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
            {
                // This branch runs only while the photogrammetry manager reports that
                // photogrammetry has started. The features selection object is not touched in it.
                mpVxScanForm.GetPhotogrammetryManagerGui().ClearSelection();
            }
            else
            { 
                // Reached when photogrammetry is not started; in that case the photogrammetry
                // manager is only asked for its state, not changed.
                mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
            }
        }

        internal void mpFeaturesReverseSelectionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            ///////////////////////////////////////////////////////////////////////////
            // flow control note: if photogrammetry is started then proceed with the
            // appropriate deployment otherwise treat these actions in the traditional 
            // fashion.
            ///////////////////////////////////////////////////////////////////////////
            if (mpVxScanForm.GetPhotogrammetryManagerGui().IsPhotogrammetryStarted())
            {
                // The state test is repeated on each click rather than cached, so starting or
                // stopping photogrammetry between clicks switches which selection gets reversed.
                mpVxScanForm.GetPhotogrammetryManagerGui().ReverseSelection();
            }
            else
            {
                // This is the same fallback as the clear handler, applied to the features
                // selection held by the form.
                mpVxScanForm.GetFeaturesSelection().ReverseFeaturesSelection();
            }
        }
        
        /// <summary>
        /// Each edit-mode item passes exactly one EditionMode value to
        /// raise_FacetsEditModeMenuClick.
        /// </summary>
        internal void mpFacetsEditModeRecycleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsEditModeMenuClick(EditionMode.Recycle);
        }

        internal void mpFacetsEditModeDeleteToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsEditModeMenuClick(EditionMode.Delete);
        }

        internal void mpFacetsEditModeIncreaseResolutionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsEditModeMenuClick(EditionMode.IncreaseResolution);
        }

        internal void mpFacetsEditModeDecreaseResolutionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsEditModeMenuClick(EditionMode.DecreaseResolution);
        }

        internal void mpFacetsEditModeProtectFacetsToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The protect and unprotect items map to ProtectFacets and UnprotectFacets.
            raise_FacetsEditModeMenuClick(EditionMode.ProtectFacets);
        }

        internal void mpFacetsEditModeUnprotectToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsEditModeMenuClick(EditionMode.UnprotectFacets);
        }

        /// <summary>
        /// Shape items pass a SelectionMode with SelectionDepth.NotSet, and depth items pass a
        /// SelectionDepth with SelectionMode.NotSet. Each facets selection click therefore supplies
        /// one of the two settings and marks the other as NotSet.
        /// </summary>
        internal void mpFacetsSelectionRectangleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsSelectionMenuClick(SelectionMode.Rectangle, SelectionDepth.NotSet);
        }

        internal void mpFacetsSelectionFreeFormToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsSelectionMenuClick(SelectionMode.FreeForm, SelectionDepth.NotSet);
        }

        internal void mpFacetsSelectionSmallBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsSelectionMenuClick(SelectionMode.SmallBrush, SelectionDepth.NotSet);
        }

        internal void mpFacetsSelectionMediumBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The medium brush item uses the enum value MedBrush.
            raise_FacetsSelectionMenuClick(SelectionMode.MedBrush, SelectionDepth.NotSet);
        }

        internal void mpFacetsSelectionLargeBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_FacetsSelectionMenuClick(SelectionMode.LargeBrush, SelectionDepth.NotSet);
        }

        internal void mpFacetsSelectionSelectThroughToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // This is a depth item, so the shape argument is SelectionMode.NotSet.
            raise_FacetsSelectionMenuClick(SelectionMode.NotSet, SelectionDepth.Through);
        }

        internal void mpFacetsSelectionSelectVisibleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The visible-depth counterpart of the through item, also sent with
            // SelectionMode.NotSet.
            raise_FacetsSelectionMenuClick(SelectionMode.NotSet, SelectionDepth.Visible);
        }

        internal void mpFacetsSelectionClearToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The form reference is read once into a local and used for both the mode test and the
            // call in the chosen branch.
            VxScanForm p = mpVxScanForm;

            if (p.IsFacetsEditionModeEnabled())
            {
                // With facets edition mode enabled, the facets selection is cleared.
                p.GetSelectionManager().ClearFacetsSelection();
            }
            else
            {
                // Otherwise only the triangle-only selection is cleared, through the same
                // selection manager.
                p.GetSelectionManager().ClearTriangleOnlySelection();
            }
        }

        /// <summary>
        /// Mirrors the clear handler: the edition mode chooses between reversing the facets
        /// selection and the triangle-only selection.
        /// </summary>
        internal void mpFacetsReverseSelectionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            VxScanForm p = mpVxScanForm;

            if (p.IsFacetsEditionModeEnabled())
            {
                p.GetSelectionManager().ReverseFacetsSelection();
            }
            else
            {
                p.GetSelectionManager().ReverseTriangleOnlySelection();
            }
        }

        /// <summary>
        /// FitVolumeMode is nested in ConfigurationGui.UserParametersBase, hence the fully
        /// qualified name. The two fit items differ only in the value they pass.
        /// </summary>
        internal void mpSurfaceFitVolumeFitAllCurvesToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceFitVolumeMenuClick(ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves);
        }

        internal void mpSurfaceFitVolumeFitSelectionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceFitVolumeMenuClick(ConfigurationGui.UserParametersBase.FitVolumeMode.FitSelection);
        }

        /// <summary>
        /// Surface selection items follow the same shape-or-depth pattern as the facets items, but
        /// go to raise_SurfaceSelectionMenuClick.
        /// </summary>
        internal void mpSurfaceSelectionRectangleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.Rectangle, SelectionDepth.NotSet);
        }

        internal void mpSurfaceSelectionFreeFormToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.FreeForm, SelectionDepth.NotSet);
        }

        internal void mpSurfaceSelectionSmallBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.SmallBrush, SelectionDepth.NotSet);
        }

        internal void mpSurfaceSelectionMediumBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.MedBrush, SelectionDepth.NotSet);
        }

        internal void mpSurfaceSelectionLargeBrushToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.LargeBrush, SelectionDepth.NotSet);
        }

        internal void mpSurfaceSelectionSelectThroughToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.NotSet, SelectionDepth.Through);
        }

        internal void mpSurfaceSelectionSelectVisibleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_SurfaceSelectionMenuClick(SelectionMode.NotSet, SelectionDepth.Visible);
        }

        internal void mpSurfaceSelectionClearSelectionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // Unlike the facets clear handler, no mode is checked here: the surface items always
            // act on the splat selection.
            mpVxScanForm.GetSelectionManager().ClearSplatSelection();
        }

        internal void mpSurfaceSelectionReverseSelectionToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // This is the reverse counterpart of the splat clear and likewise checks no mode.
            mpVxScanForm.GetSelectionManager().ReverseSplatSelection();
        }

        /// <summary>
        /// Each add-entity item passes one AddEntityMode value to raise_AddEntityModeMenuClick.
        /// </summary>
        internal void mpAddReferenceToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddReference);
        }

        internal void mpAddSphereToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddSphere);
        }

        internal void mpAddPlaneToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddPlane);
        }

        internal void mpAddCylinderToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddCylinder);
        }

        internal void mpAddCircleToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddCircle);
        }

        internal void mpAddLineToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddLine);
        }

        internal void mpAddDistanceToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddDistance);
        }

        internal void mpAddPointToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_AddEntityModeMenuClick(AddEntityMode.AddPoint);
        }

        internal void mpAddPolylineToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The polyline item maps to AddVxPolyLine, and its icon key in LoadMenuImages follows
            // the same name.
            raise_AddEntityModeMenuClick(AddEntityMode.AddVxPolyLine);
        }

        /// <summary>
        /// Referencing mode items call SetReferencingMode on the form directly instead of going
        /// through a raise_ method.
        /// </summary>
        internal void mpReferencingModeDynamicToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            mpVxScanForm.SetReferencingMode(ReferencingMode.Mode.Dynamic);
        }

        internal void mpReferencingModeStaticToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            mpVxScanForm.SetReferencingMode(ReferencingMode.Mode.Static);
        }

        internal void mpReferencingModeSensorToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            // The Sensor item selects ReferencingMode.Mode.None rather than a sensor-named value.
            mpVxScanForm.SetReferencingMode(ReferencingMode.Mode.None);
        }

        /// <summary>
        /// The three display-mode items each send one PhotogrammetryDisplayMode value (Viewer3d,
        /// Viewer2d or Combined) to raise_PhotogrammetryDisplayModeMenuClick.
        /// </summary>
        internal void mpPhotogrammetryDisplayMode3DToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_PhotogrammetryDisplayModeMenuClick(PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer3d);
        }

        internal void mpPhotogrammetryDisplayMode2DToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_PhotogrammetryDisplayModeMenuClick(PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d);
        }

        internal void mpPhotogrammetryDisplayModeCombinedToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            raise_PhotogrammetryDisplayModeMenuClick(PhotogrammetryControl.PhotogrammetryDisplayMode.Combined);
        }

        #endregion events management

        #region control management

        /// <summary>
        /// Makes every toolbar button the same height in two passes. The first pass finds the
        /// largest VxScanButtonMinimumHeight, and the second writes that value into
        /// VxScanButtonHeight. Only buttons that sit directly inside a Panel that is itself a
        /// direct child of this control are visited. For example, minimum heights of 24, 30 and 28
        /// make all three buttons 30 high.
        /// </summary>
        internal void SetToolBarHeight()
        {
            int vlHeight, vlMaxHeight;

            //----------------------------
            // Check the buttons' heights
            //----------------------------
            vlMaxHeight = 0;

            // The GetType() equality tests match the exact types only, so subclasses of Panel or
            // of VxScanToolBarButton are skipped in both passes.
            foreach(Control vpControl in Controls)
            {
                if(vpControl.GetType() == typeof(System.Windows.Forms.Panel))
                {
                    foreach(Control vpSubControl in ((System.Windows.Forms.Panel) vpControl).Controls)
                    {
                        if (vpSubControl.GetType() == typeof(ProcessGui.VxScanToolBarButton))
                        {   
                            // The minimum height is cast explicitly so it can be compared with the
                            // int running maximum.
                            vlHeight = (int)((ProcessGui.VxScanToolBarButton) vpSubControl).VxScanButtonMinimumHeight;
                            if (vlHeight > vlMaxHeight)
                            {
                                vlMaxHeight = vlHeight;
                            }
                        }
                    }
                }
            }

            //------------------------------
            // Set the buttons' heights
            //------------------------------
            if(vlMaxHeight > 0)
            {

                // If no matching button is found, or every minimum is 0, vlMaxHeight stays 0 and
                // this pass is skipped, leaving all heights unchanged. Otherwise the same filter
                // as the first pass is applied, so the buttons resized are the ones just measured.
                foreach(Control vpControl in Controls)
                {
                    if(vpControl.GetType() == typeof(System.Windows.Forms.Panel))
                    {
                        foreach(Control vpSubControl in ((System.Windows.Forms.Panel) vpControl).Controls)
                        {
                            if(vpSubControl.GetType() == typeof(ProcessGui.VxScanToolBarButton))
                            {
                                ((ProcessGui.VxScanToolBarButton)vpSubControl).VxScanButtonHeight = vlMaxHeight;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the Image of each drop-down menu item from a string-table key resolved by
        /// Utilities.GetBitmapFromStringTable through mpImageManager. Each item is assigned once,
        /// and the keys do not depend on any state, so calling this again reassigns the same
        /// images.
        /// </summary>
        private void LoadMenuImages()
        {
            // The same key is read twice, here and for the calibration target item.
            mpScanModeSurfaceToolStripMenuItem.Image                                    = Utilities.GetBitmapFromStringTable("mpScan16", mpImageManager);
            mpScanModePositioningFeaturesToolStripMenuItem.Image                        = Utilities.GetBitmapFromStringTable("mpScanFeatures16", mpImageManager);
            mpScanModeCalibrationTargetToolStripMenuItem.Image                          = Utilities.GetBitmapFromStringTable("mpScan16", mpImageManager);
            // The rectangle, free-form and brush keys are reused for the features, facets and
            // surface menus, so changing one key changes the icon in every menu that uses it.
            mpFeaturesSelectionRectangleToolStripMenuItem.Image                         = Utilities.GetBitmapFromStringTable("mpRectangleSelection16", mpImageManager);
            mpFeaturesSelectionFreeFormToolStripMenuItem.Image                          = Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", mpImageManager);
            mpFacetsEditModeRecycleToolStripMenuItem.Image                              = Utilities.GetBitmapFromStringTable("mpRecycleFacets16", mpImageManager);
            mpFacetsEditModeDeleteToolStripMenuItem.Image                               = Utilities.GetBitmapFromStringTable("mpDeleteFacets16", mpImageManager);
            mpFacetsEditModeIncreaseResolutionToolStripMenuItem.Image                   = Utilities.GetBitmapFromStringTable("mpIncreaseResolution16", mpImageManager);
            mpFacetsEditModeDecreaseResolutionToolStripMenuItem.Image                   = Utilities.GetBitmapFromStringTable("mpDecreaseResolution16", mpImageManager);
            mpFacetsEditModeProtectFacetsToolStripMenuItem.Image                        = Utilities.GetBitmapFromStringTable("mpProtectFacets16", mpImageManager);
            mpFacetsEditModeUnprotectToolStripMenuItem.Image                            = Utilities.GetBitmapFromStringTable("mpUnprotectFacets16", mpImageManager);
            mpFacetsSelectionRectangleToolStripMenuItem.Image                           = Utilities.GetBitmapFromStringTable("mpRectangleSelection16", mpImageManager);
            mpFacetsSelectionFreeFormToolStripMenuItem.Image                            = Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", mpImageManager);
            mpFacetsSelectionSmallBrushToolStripMenuItem.Image                          = Utilities.GetBitmapFromStringTable("mpSmallBrush16", mpImageManager);
            mpFacetsSelectionMediumBrushToolStripMenuItem.Image                         = Utilities.GetBitmapFromStringTable("mpMediumBrush16", mpImageManager);
            mpFacetsSelectionLargeBrushToolStripMenuItem.Image                          = Utilities.GetBitmapFromStringTable("mpLargeBrush16", mpImageManager);
            // The brush parent items (mpFacetsSelectionBrushToolStripMenuItem and its surface
            // twin) get an image here but have no click handler in this file.
            mpFacetsSelectionBrushToolStripMenuItem.Image                               = Utilities.GetBitmapFromStringTable("mpBrush16", mpImageManager);
            mpSurfaceSelectionRectangleToolStripMenuItem.Image                          = Utilities.GetBitmapFromStringTable("mpRectangleSelection16", mpImageManager);
            mpSurfaceSelectionFreeFormToolStripMenuItem.Image                           = Utilities.GetBitmapFromStringTable("mpFreeFormSelection16", mpImageManager);
            mpSurfaceSelectionSmallBrushToolStripMenuItem.Image                         = Utilities.GetBitmapFromStringTable("mpSmallBrush16", mpImageManager);
            mpSurfaceSelectionMediumBrushToolStripMenuItem.Image                        = Utilities.GetBitmapFromStringTable("mpMediumBrush16", mpImageManager);
            mpSurfaceSelectionLargeBrushToolStripMenuItem.Image                         = Utilities.GetBitmapFromStringTable("mpLargeBrush16", mpImageManager);
            mpSurfaceSelectionBrushToolStripMenuItem.Image                              = Utilities.GetBitmapFromStringTable("mpBrush16", mpImageManager);
            mpAddReferenceToolStripMenuItem.Image                                       = Utilities.GetBitmapFromStringTable("mpReferenceEntity16", mpImageManager);
            mpAddPlaneToolStripMenuItem.Image                                           = Utilities.GetBitmapFromStringTable("mpPlaneEntity16", mpImageManager);
            mpAddLineToolStripMenuItem.Image                                            = Utilities.GetBitmapFromStringTable("mpLineEntity16", mpImageManager);
            mpAddPointToolStripMenuItem.Image                                           = Utilities.GetBitmapFromStringTable("mpPointEntity16", mpImageManager);
            mpAddSphereToolStripMenuItem.Image                                          = Utilities.GetBitmapFromStringTable("mpSphereEntity16", mpImageManager);
            mpAddCylinderToolStripMenuItem.Image                                        = Utilities.GetBitmapFromStringTable("mpCylinderEntity16", mpImageManager);
            mpAddCircleToolStripMenuItem.Image                                          = Utilities.GetBitmapFromStringTable("mpCircleEntity16", mpImageManager);
            mpAddPolylineToolStripMenuItem.Image                                        = Utilities.GetBitmapFromStringTable("mpVxPolyLineEntity16", mpImageManager);
            mpAddDistanceToolStripMenuItem.Image                                        = Utilities.GetBitmapFromStringTable("mpDistanceEntity16", mpImageManager);
            mpReferencingModeDynamicToolStripMenuItem.Image                             = Utilities.GetBitmapFromStringTable("mpProbingReferencingModeDynamic16", mpImageManager);
            mpReferencingModeStaticToolStripMenuItem.Image                              = Utilities.GetBitmapFromStringTable("mpProbingReferencingModeStatic16", mpImageManager);
            // The Sensor referencing item, which selects Mode.None, uses the
            // mpReferencingMachine16 key.
            mpReferencingModeSensorToolStripMenuItem.Image                              = Utilities.GetBitmapFromStringTable("mpReferencingMachine16", mpImageManager);
            mpPhotogrammetryDisplayMode3DToolStripMenuItem.Image                        = Utilities.GetBitmapFromStringTable("mpPhotoDisplayMode3D16", mpImageManager);
            mpPhotogrammetryDisplayMode2DToolStripMenuItem.Image                        = Utilities.GetBitmapFromStringTable("mpPhotoDisplayMode2D16", mpImageManager);
            mpPhotogrammetryDisplayModeCombinedToolStripMenuItem.Image                  = Utilities.GetBitmapFromStringTable("mpPhotoDisplayModeCombined16", mpImageManager);
        }

        #endregion control management

        #region attributes management

        #endregion attributes management
    }
}
