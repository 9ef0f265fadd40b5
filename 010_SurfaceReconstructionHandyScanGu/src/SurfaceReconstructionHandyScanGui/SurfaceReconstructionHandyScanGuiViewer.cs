/*
 * Connects a handheld-scan surface reconstruction process to a Viewer3dControl. It keeps the
 * display state: display mode, curve and facet primitives, shading, visibility toggles and a
 * foreground image. It builds a context menu whose handlers change that state, then rebuilds the
 * viewer's draw command list. Almost every change runs the same two steps:
 * ContextMenuUpdate.Update refreshes the menu, then UpdateViewer3dCommands clears the commands and
 * adds them again between BeginUpdateCommands and EndUpdateCommands. AttachViewer3d must run
 * first, because it creates the menu, the colors and the mouse and Ctrl-key subscriptions. Dispose
 * undoes those subscriptions and releases the native edited debug box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Viewer3d;
using ProcessGui;

namespace SurfaceReconstructionHandyScanGui
{
    public partial class SurfaceReconstructionHandyScanGuiViewer : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// The viewer this class draws into and listens to. Only AttachViewer3d sets it, and only
        /// with a non-null control. SetDisplayMode, SetMouseMode and the update and refresh methods
        /// return without effect while it is null.
        /// </summary>
        internal Viewer3dControl mpViewer = null;

        /// <summary>
        /// Chosen from an integer index by SetDisplayMode and forced back to Scan by
        /// AttachViewer3d. A change in value triggers a context menu update and a full rebuild of
        /// the draw commands.
        /// </summary>
        private DisplayMode mDisplayMode = DisplayMode.Scan;

        /// <summary>
        /// A bitmap owned by this class, made as a detached copy when loaded from file. While it is
        /// null, or while the scan is running, no foreground image command is added.
        /// </summary>
        internal Bitmap mpForegroundImage = null;

        /// <summary>
        /// Flipped by the Show Volume Bounding Box item; it starts true.
        /// </summary>
        internal Boolean mShowVolumeBoundingBox = true;

        /// <summary>
        /// Set true by the Smooth item and false by the Flat item; each sets the value rather than
        /// toggling it.
        /// </summary>
        internal Boolean mSmoothShading = true;

        /// <summary>
        /// How facets are drawn. The three Display Facets as items set it to Facets, Wireframe or
        /// FacetsAndWireFrame.
        /// </summary>
        internal DrawFacetsBaseCommand.TriangleModelPrimitiveType mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets;

        /// <summary>
        /// Curves or Points, set by the Curves and Vertices items under Display Points as.
        /// </summary>
        internal DrawCurvesCommand.CurvesPrimitive mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Curves;

        /// <summary>
        /// Flipped by the View Points Only In Debug Bounding Box item, followed by a menu update
        /// and a rebuild.
        /// </summary>
        internal Boolean mViewPointsOnlyInDebugBoundingBox = false;

        internal Boolean mTextureSupported = false;

        /// <summary>
        /// Flipped by the Show Texture item.
        /// </summary>
        internal Boolean mShowTexture = false;

        /// <summary>
        /// Flipped by the Show Texture Projection item.
        /// </summary>
        internal Boolean mShowProjectionPrimitive = false;

        /// <summary>
        /// Whether scanning is running; only SetRunning assigns it. While it is true, the
        /// foreground image and selection commands are left out of rebuilds. A change from true to
        /// false clears the viewer cache.
        /// </summary>
        private Boolean mRunning = false;

        private int mDistanceMeterTimeoutMs = 0;

        /// <summary>
        /// When non-null, its DebugBoundingBoxUserParametersChanged event calls
        /// DebugBoundingBox_ParametersChanged, and ReleaseResources removes that handler.
        /// </summary>
        internal SurfaceReconstructionUserPararameters mpDebugBoundingBoxParameters = null;

        /// <summary>
        /// A native bounding box. ReleaseResources decreases its owner count and then deletes it
        /// through the exported calls, in that order, and clears the pointer.
        /// </summary>
        private unsafe BoundingBox3d* mpEditedDebugBoundingBox = null;

        /// <summary>
        /// The native process that the Select Through, Select Visible, Clear Selection and Reverse
        /// Selection items act on. While it is null, those items only request a redraw.
        /// </summary>
        private unsafe SurfaceReconstructionHandyScan* mpProcess = null;

        /// <summary>
        /// CreateSelectionCommands adds no selection drawing while this pointer is null.
        /// </summary>
        private unsafe Scan* mpScan = null;

        /// <summary>
        /// At most one 2D selection exists. CreateSelectionWrapper replaces it, and
        /// DeleteSelectionWrapper unsubscribes and disposes it. The mouse handlers forward events
        /// only while it exists.
        /// </summary>
        internal Selection2dWrapper mpSelection2D = null;

        /// <summary>
        /// Built in AttachViewer3d once mpContextMenu exists. Each state change calls its Update
        /// before UpdateViewer3dCommands, so the menu reflects the new state before the commands
        /// are rebuilt.
        /// </summary>
        internal ContextMenuUpdate mpContextMenuUpdate = null;

        /// <summary>
        /// True from a handled CtrlKeyDown until the next CtrlKeyUp. Repeated key-down calls in
        /// between are ignored, so the two flags below are not overwritten.
        /// </summary>
        private Boolean mCtrlKeyPressed = false;

        /// <summary>
        /// Set when Ctrl switched MoveObject to MoveViewpoint, so that CtrlKeyUp restores
        /// MoveObject and only then.
        /// </summary>
        private Boolean mCtrlMoveViewpointChanged = false;

        /// <summary>
        /// Set when Ctrl switched Move2D to Move3D, so that CtrlKeyUp restores Move2D and only
        /// then.
        /// </summary>
        private Boolean mCtrlMoveModeChanged = false;

        /// <summary>
        /// Built anew by CreateContextMenu on every AttachViewer3d call and attached to the new
        /// viewer. A non-null value tells ReleaseResources to remove the Click handlers from the
        /// current items.
        /// </summary>
        internal ContextMenuStrip mpContextMenu = null;

        /// <summary>
        /// Resets the viewpoint to the sensor viewpoint.
        /// </summary>
        internal ToolStripMenuItem mpResetViewpointToolStripMenuItem = null;

        /// <summary>
        /// Lock Zoom and Lock Viewpoint keep their state only in Checked. Every handler and setter
        /// here unchecks the other one, so they are never both checked through this class.
        /// </summary>
        internal ToolStripMenuItem mpLockZoomToolStripMenuItem = null;

        internal ToolStripMenuItem mpLockViewpointToolStripMenuItem = null;

        internal ToolStripMenuItem mpShowVolumeBoundingBoxToolStripMenuItem = null;

        internal ToolStripMenuItem mpShowTextureMenuItem = null;

        internal ToolStripMenuItem mpShowProjectionPrimitiveToolStripMenuItem = null;

        /// <summary>
        /// Opens the viewer's color form, which lists the colors registered by InitializeColor3d.
        /// </summary>
        internal ToolStripMenuItem mpChangeDisplayColorsMenuItem = null;

        internal ToolStripMenuItem mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem = null;

        /// <summary>
        /// The five separators split the menu into view options, display style, selection tools,
        /// selection actions, foreground image and clipping planes.
        /// </summary>
        internal ToolStripSeparator mpToolStripSeparator1 = null;

        /// <summary>
        /// Parent of Curves and Vertices; it has no Click handler of its own.
        /// </summary>
        internal ToolStripMenuItem mpDisplayPointToolStripMenuItem = null;

        /// <summary>
        /// Parent of Facets, Wire Frame and Facets and Wire Frame; it has no Click handler of its
        /// own.
        /// </summary>
        internal ToolStripMenuItem mpDisplayFacetsToolStripMenuItem = null;

        /// <summary>
        /// Parent of Smooth and Flat; it has no Click handler of its own.
        /// </summary>
        internal ToolStripMenuItem mpShadingToolStripMenuItem = null;

        internal ToolStripMenuItem mpSmoothShadingToolStripMenuItem = null;

        internal ToolStripMenuItem mpFlatShadingToolStripMenuItem = null;

        /// <summary>
        /// Toggles the viewer's QuickRenderingEnable property; no field here mirrors it.
        /// </summary>
        internal ToolStripMenuItem mpQuickRenderToolStripMenuItem = null;

        internal ToolStripMenuItem mpCurvesToolStripMenuItem = null;

        internal ToolStripMenuItem mpVerticesToolStripMenuItem = null;

        internal ToolStripMenuItem mpFacetsToolStripMenuItem = null;

        internal ToolStripMenuItem mpWireFrameToolStripMenuItem = null;

        internal ToolStripMenuItem mpFacetsWireFrameToolStripMenuItem = null;

        internal ToolStripSeparator mpToolStripSeparator2 = null;

        /// <summary>
        /// Deletes the selection wrapper, so rebuilds add no selection drawing.
        /// </summary>
        internal ToolStripMenuItem mpMoveObjectToolStripMenuItem = null;

        internal ToolStripMenuItem mpRectangleSelectionToolStripMenuItem = null;

        internal ToolStripMenuItem mpFreeFormSelectionToolStripMenuItem = null;

        /// <summary>
        /// Parent of the three brush sizes. Each size creates a wrapper in its own SelectionMode.
        /// </summary>
        internal ToolStripMenuItem mpBrushSelectionToolStripMenuItem = null;

        internal ToolStripMenuItem mpSmallBrushToolStripMenuItem = null;

        internal ToolStripMenuItem mpMediumBrushToolStripMenuItem = null;

        internal ToolStripMenuItem mpLargeBrushToolStripMenuItem = null;

        internal ToolStripSeparator mpToolStripSeparator3 = null;

        /// <summary>
        /// Select Through and Select Visible pass true and false to SetSelectThrough on the
        /// process.
        /// </summary>
        internal ToolStripMenuItem mpSelectThroughToolStripMenuItem = null;

        internal ToolStripMenuItem mpSelectVisibleToolStripMenuItem = null;

        /// <summary>
        /// Clear Selection and Reverse Selection act on the process's facet selection.
        /// </summary>
        internal ToolStripMenuItem mpClearSelectionToolStripMenuItem = null;

        internal ToolStripMenuItem mpReverseSelectionToolStripMenuItem = null;

        internal ToolStripSeparator mpToolStripSeparator4 = null;

        /// <summary>
        /// Opens an image file and keeps a copy as mpForegroundImage.
        /// </summary>
        internal ToolStripMenuItem mpLoadForegroundMenuItem = null;

        internal ToolStripMenuItem mpRemoveForegroundMenuItem = null;

        internal ToolStripSeparator mpToolStripSeparator5 = null;

        /// <summary>
        /// Its Checked state is the clipping-plane flag; no separate field holds it.
        /// </summary>
        internal ToolStripMenuItem mpShowClippingPlanesMenuItem = null;

        #region Colors

        //  Colors:
        private Color3d mpBackgroundTopLeftColor3d = null;
        /// <summary>
        /// With the top-left color, these are the four corner colors passed to
        /// DrawBackgroundCommand on every rebuild, in the order top left, top right, bottom left,
        /// bottom right.
        /// </summary>
        private Color3d mpBackgroundTopRightColor3d = null;
        private Color3d mpBackgroundBottomLeftColor3d = null;
        private Color3d mpBackgroundBottomRightColor3d = null;

        /// <summary>
        /// The wire, fill and corner colors of the volume bounding box; InitializeColor3d lists all
        /// three in the color form.
        /// </summary>
        private Color3d mpVolumeBoundingBoxWireColor3d = null;
        private Color3d mpVolumeBoundingBoxFillColor3d = null;
        private Color3d mpVolumeBoundingBoxCornerColor3d = null;

        /// <summary>
        /// Positioning feature colors for the normal, inactive, selected and observed states, all
        /// listed in the color form.
        /// </summary>
        private Color3d mpPositioningFeatureColor3d = null;
        private Color3d mpInactivePositioningFeatureColor3d = null;
        private Color3d mpSelectedPositioningFeatureColor3d = null;
        private Color3d mpObservedPositioningFeatureColor3d = null;

        /// <summary>
        /// Created after the color form's registry path is set and never added to the color form.
        /// </summary>
        private Color3d mpLaserLineColor3d = null;

        /// <summary>
        /// Surface colors. Each is built with the extra true constructor argument and listed in the
        /// color form.
        /// </summary>
        private Color3d mpInsideSurfaceColor3d = null;
        private Color3d mpOutsideSurfaceColor3d = null;
        private Color3d mpOutsideHighResSurfaceColor3d = null;
        private Color3d mpSelectedSurfaceColor3d = null;

        /// <summary>
        /// Facet colors. Each is also built with the extra true argument and listed in the color
        /// form.
        /// </summary>
        private Color3d mpOutsideFacetsColor3d = null;
        private Color3d mpInsideFacetsColor3d = null;
        private Color3d mpUndeletedFacetsColor3d = null;
        private Color3d mpSelectedFacetsColor3d = null;
        private Color3d mpDeletedFacetsColor3d = null;
        private Color3d mpProtectedFacetsColor3d = null;

        /// <summary>
        /// Section curve colors, not added to the color form.
        /// </summary>
        private Color3d mpCurrentSectionCurveColor3d = null;
        private Color3d mpPrimarySectionCurveColor3d = null;
        private Color3d mpSecondarySectionColor3d = null;

        /// <summary>
        /// Clipping plane wire and fill colors, not added to the color form.
        /// </summary>
        private Color3d mpClippingPlanesColor3d = null;
        private Color3d mpClippingPlanesFillColor3d = null;

        /// <summary>
        /// Debug box colors, not added to the color form.
        /// </summary>
        private Color3d mpDebugBoxFaceFillColor3d = null;
        private Color3d mpDebugBoxWireFrameColor3d = null;
        private Color3d mpDebugBoxCornerSphereColor3d = null;

        /// <summary>
        /// Default and selected entity colors, not added to the color form.
        /// </summary>
        private Color3d mpEntitiesDefaultColor3d = null;

        private Color3d mpSelectedEntityColor3d = null;

        /// <summary>
        /// Texture projection colors, plain and edited, not added to the color form.
        /// </summary>
        private Color3d mpTextureProjectionPrimitiveColor3d = null;

        private Color3d mpEditedTextureProjectionPrimitiveColor3d = null;

        /// <summary>
        /// Wire color for the edited debug box, not added to the color form.
        /// </summary>
        private Color3d mpEditedDebugBoxWireFrameColor3d = null;
        
        /// <summary>
        /// Registry sub path shared by every Color3d built here. InitializeColor3d also hands it to
        /// the viewer's color form.
        /// </summary>
        private static String spSubRegistryPath = "SurfaceReconstructionHandyScanGuiViewerColor";
        #endregion
 
        #endregion

        #region Unmanaged Destructor
        /// <summary>
        /// Undoes the subscriptions made by AttachViewer3d and CreateContextMenu and releases the
        /// native edited debug box. Each block checks its own field first, so the method also runs
        /// when no viewer or menu was ever attached.
        /// </summary>
        private void ReleaseResources()
        {
            unsafe
            {
                // A newly created delegate can remove an existing subscription because C#
                // delegates compare equal by target and method. These lines remove exactly the
                // handlers AttachViewer3d added.
                if (mpViewer != null)
                {
                    // Detach the contextual menu strip from the control

                    mpViewer.AttachContextMenuStrip(null);

                    mpViewer.Mouse3dEventClick -= new Viewer3dControl.Mouse3dEventClickDelegate(mpViewer_Mouse3dEventClick);
                    mpViewer.Mouse2dEventDown -= new Viewer3dControl.Mouse2dEventDownDelegate(mpViewer_Mouse2dEventDown);
                    mpViewer.Mouse2dEventMove -= new Viewer3dControl.Mouse2dEventMoveDelegate(mpViewer_Mouse2dEventMove);
                    mpViewer.Mouse2dEventUp -= new Viewer3dControl.Mouse2dEventUpDelegate(mpViewer_Mouse2dEventUp);
                    mpViewer.CtrlKeyDown -= new Viewer3dControl.CtrlKeyDownDelegate(mpViewer_CtrlKeyDown);
                    mpViewer.CtrlKeyUp -= new Viewer3dControl.CtrlKeyUpDelegate(mpViewer_CtrlKeyUp);
                }

                if (mpEditedDebugBoundingBox != null)
                {
                    // The pointer is copied to a local. The owner count is decreased before the
                    // delete call, and the field is set to null afterwards, so a second call skips
                    // this block.
                    BoundingBox3d* mpDeleteEditedDebugBoundingBox = mpEditedDebugBoundingBox;

                    SurfaceReconstructionSoftware.CExports.ReconstructionDecreaseOwnerCount((IntPtr)mpDeleteEditedDebugBoundingBox);

                    SurfaceReconstructionSoftware.CExports.ReconstructionDelete((IntPtr)mpDeleteEditedDebugBoundingBox);

                    mpEditedDebugBoundingBox = null;
                }

                // Removes the handler only; the parameters object itself stays alive and is not
                // released here.
                if (mpDebugBoundingBoxParameters != null)
                {
                    mpDebugBoundingBoxParameters.DebugBoundingBoxUserParametersChanged -= new SurfaceReconstructionUserPararameters.DebugBoundingBoxUserParametersChangedDelegate(DebugBoundingBox_ParametersChanged);
                }

                // The item fields are used without null checks. They all exist whenever
                // mpContextMenu does, because CreateContextMenu assigns every one before it
                // returns. Only the current menu's items lose their handlers.
                if (mpContextMenu != null)
                {
                    mpResetViewpointToolStripMenuItem.Click -= new EventHandler(mpResetViewpointToolStripMenuItem_Click);
                    mpLockZoomToolStripMenuItem.Click -= new EventHandler(mpLockZoomToolStripMenuItem_Click);
                    mpLockViewpointToolStripMenuItem.Click -= new EventHandler(mpLockViewpointToolStripMenuItem_Click);
                    mpShowVolumeBoundingBoxToolStripMenuItem.Click -= new EventHandler(mpShowVolumeBoundingBoxToolStripMenuItem_Click);
                    mpShowTextureMenuItem.Click -= new EventHandler(mpShowTextureMenuItem_Click);
                    mpShowProjectionPrimitiveToolStripMenuItem.Click -= new EventHandler(mpShowProjectionPrimitiveToolStripMenuItem_Click);
                    mpChangeDisplayColorsMenuItem.Click -= new EventHandler(mpChangeDisplayColorsMenuItem_Click);
                    mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem.Click -= new EventHandler(mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem_Click);

                    mpCurvesToolStripMenuItem.Click -= new EventHandler(mpCurvesToolStripMenuItem_Click);
                    mpVerticesToolStripMenuItem.Click -= new EventHandler(mpVerticesToolStripMenuItem_Click);

                    mpFacetsToolStripMenuItem.Click -= new EventHandler(mpFacetsToolStripMenuItem_Click);
                    mpWireFrameToolStripMenuItem.Click -= new EventHandler(mpWireFrameToolStripMenuItem_Click);
                    mpFacetsWireFrameToolStripMenuItem.Click -= new EventHandler(mpFacetsWireFrameToolStripMenuItem_Click);

                    mpSmoothShadingToolStripMenuItem.Click -= new EventHandler(mpSmoothShadingToolStripMenuItem_Click);
                    mpFlatShadingToolStripMenuItem.Click -= new EventHandler(mpFlatShadingToolStripMenuItem_Click);

                    mpQuickRenderToolStripMenuItem.Click -= new EventHandler(mpQuickRenderToolStripMenuItem_Click);

                    mpMoveObjectToolStripMenuItem.Click -= new EventHandler(mpMoveObjectToolStripMenuItem_Click);
                    mpRectangleSelectionToolStripMenuItem.Click -= new EventHandler(mpRectangleSelectionToolStripMenuItem_Click);
                    mpFreeFormSelectionToolStripMenuItem.Click -= new EventHandler(mpFreeFormSelectionToolStripMenuItem_Click);

                    mpSmallBrushToolStripMenuItem.Click -= new EventHandler(mpSmallBrushToolStripMenuItem_Click);
                    mpMediumBrushToolStripMenuItem.Click -= new EventHandler(mpMediumBrushToolStripMenuItem_Click);
                    mpLargeBrushToolStripMenuItem.Click -= new EventHandler(mpLargeBrushToolStripMenuItem_Click);

                    mpSelectThroughToolStripMenuItem.Click -= new EventHandler(mpSelectThroughToolStripMenuItem_Click);
                    mpSelectVisibleToolStripMenuItem.Click -= new EventHandler(mpSelectVisibleToolStripMenuItem_Click);
                    mpClearSelectionToolStripMenuItem.Click -= new EventHandler(mpClearSelectionToolStripMenuItem_Click);
                    mpReverseSelectionToolStripMenuItem.Click -= new EventHandler(mpReverseSelectionToolStripMenuItem_Click);

                    mpLoadForegroundMenuItem.Click -= new EventHandler(mpLoadForegroundMenuItem_Click);
                    mpRemoveForegroundMenuItem.Click -= new EventHandler(mpRemoveForegroundMenuItem_Click);

                    mpShowClippingPlanesMenuItem.Click -= new EventHandler(mpShowClippingPlanesMenuItem_Click);
                }
            }
        }

        /// <summary>
        /// Dispose() calls this with true, which releases the subscriptions and the native box.
        /// With false, nothing is released.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                // Managed objects are still valid; it is okay to refernce them

                // dispose of managed resources

                // Ordinarily, this method is called by the user's code and managed references are still valid

                ReleaseResources();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Binds this class to a viewer; a null argument leaves everything unchanged. The old
        /// viewer is unhooked, a fresh menu is built and attached, ContextMenuUpdate is built
        /// around it, events are subscribed, and colors are created. The move mode is then set to
        /// Move3D, the display mode to Scan, and the commands are rebuilt. InitializeColor3d must
        /// follow the mpViewer assignment, because it returns early while mpViewer is null and
        /// needs the viewer's color form.
        /// </summary>
        public unsafe void AttachViewer3d(Viewer3dControl ppViewer)
        {
            if (ppViewer != null)
            {
                // Stops the previous viewer's mouse and Ctrl events from reaching this class
                // before the new one is hooked. Its context menu is not detached here.
                if (mpViewer != null)
                {
                    mpViewer.Mouse3dEventClick -= new Viewer3dControl.Mouse3dEventClickDelegate(mpViewer_Mouse3dEventClick);
                    mpViewer.Mouse2dEventDown -= new Viewer3dControl.Mouse2dEventDownDelegate(mpViewer_Mouse2dEventDown);
                    mpViewer.Mouse2dEventMove -= new Viewer3dControl.Mouse2dEventMoveDelegate(mpViewer_Mouse2dEventMove);
                    mpViewer.Mouse2dEventUp -= new Viewer3dControl.Mouse2dEventUpDelegate(mpViewer_Mouse2dEventUp);
                    mpViewer.CtrlKeyDown -= new Viewer3dControl.CtrlKeyDownDelegate(mpViewer_CtrlKeyDown);
                    mpViewer.CtrlKeyUp -= new Viewer3dControl.CtrlKeyUpDelegate(mpViewer_CtrlKeyUp);
                }

                // Creates the corresponding contextual menu strip

                CreateContextMenu();

                // Sets the current Viewer3d
                
                mpViewer = ppViewer;

                // Attaches the contextual menu strip to the control

                ppViewer.AttachContextMenuStrip(mpContextMenu);

                // Can be instantiated when the ContextMenu have been instantiated by the CreateContextMenu method

                mpContextMenuUpdate = new ContextMenuUpdate(this, mpContextMenu);

                // These subscriptions are undone by ReleaseResources or by a later AttachViewer3d
                // call.
                mpViewer.Mouse3dEventClick += new Viewer3dControl.Mouse3dEventClickDelegate(this.mpViewer_Mouse3dEventClick);
                mpViewer.Mouse2dEventDown += new Viewer3dControl.Mouse2dEventDownDelegate(this.mpViewer_Mouse2dEventDown);
                mpViewer.Mouse2dEventMove += new Viewer3dControl.Mouse2dEventMoveDelegate(this.mpViewer_Mouse2dEventMove);
                mpViewer.Mouse2dEventUp += new Viewer3dControl.Mouse2dEventUpDelegate(this.mpViewer_Mouse2dEventUp);
                mpViewer.CtrlKeyDown += new Viewer3dControl.CtrlKeyDownDelegate(this.mpViewer_CtrlKeyDown);
                mpViewer.CtrlKeyUp += new Viewer3dControl.CtrlKeyUpDelegate(this.mpViewer_CtrlKeyUp);

                // New initialize colors

                InitializeColor3d();

                // Set default move mode
                MoveMode defaultMoveMode = MoveMode.Move3D;

                // Every attach starts in Move3D and the Scan display mode. Example: a previous
                // mode of Facets is reset to Scan, the menu is updated and the commands are
                // rebuilt inside this block.
                if (mpViewer != null)
                {
                    mpViewer.CurrentMoveMode = defaultMoveMode;

                    // When the mode was not Scan, a rebuild happens here and again below, so
                    // attaching from another mode rebuilds twice.
                    if (!(mDisplayMode == DisplayMode.Scan))
                    {
                        mDisplayMode = DisplayMode.Scan;

                        if (mpViewer != null)
                        {
                            // Must update the context menu before updating the viewer commands

                            {
                                if (mpContextMenuUpdate != null)
                                {
                                    mpContextMenuUpdate.Update();
                                }
                            }

                            UpdateViewer3dCommands(false);
                        }
                    }
                }

                // This rebuild always runs, so a newly attached viewer gets its commands even when
                // the mode was already Scan.
                if (mpViewer != null)
                {
                    // Must update the context menu before updating the viewer commands
                    
                        {
                        if (mpContextMenuUpdate != null)
                        {
                            mpContextMenuUpdate.Update();
                        }
                    }

                    UpdateViewer3dCommands(false);
                }
            }
        }

        /// <summary>
        /// Returns the mode last set by SetDisplayMode or AttachViewer3d.
        /// </summary>
        public DisplayMode GetDisplayMode()
        {
            return mDisplayMode;
        }

        /// <summary>
        /// Maps an index to a DisplayMode, resets the move mode to Move3D, and rebuilds only when
        /// the mode really changes. Example: index 6 while in Scan selects Facets, so the menu is
        /// updated and the commands are rebuilt. Index 6 again only resets the move mode.
        /// </summary>
        public void SetDisplayMode(int pDisplayModeIndex)
        {
            if (mpViewer != null)
            {
                DisplayMode aDisplayMode = DisplayMode.Scan;

                // Cancel the Move Object mode

                mpViewer.CurrentMoveMode = MoveMode.Move3D;

                // Indexes 0 to 12 select the modes in the order listed. Any other index, for
                // example 13 or -1, keeps the default Scan.
                switch (pDisplayModeIndex)
                {
                    case 0:
                        aDisplayMode = DisplayMode.Scan;
                        break;
                    case 1:
                        aDisplayMode = DisplayMode.PositioningFeatures;
                        break;
                    case 2:
                        aDisplayMode = DisplayMode.Entities;
                        break;
                    case 3:
                        aDisplayMode = DisplayMode.Points;
                        break;
                    case 4:
                        aDisplayMode = DisplayMode.Surface;
                        break;
                    case 5:
                        aDisplayMode = DisplayMode.Texture;
                        break;
                    case 6:
                        aDisplayMode = DisplayMode.Facets;
                        break;
                    case 7:
                        aDisplayMode = DisplayMode.EditFacets;
                        break;
                    // Index 8 is the only case with side effects. It switches to 2D moves so that
                    // drags draw a selection, and it creates a rectangle selection wrapper. Both
                    // happen even when the mode already was EditFacetsWithSelection, which
                    // replaces any existing wrapper.
                    case 8:
                        aDisplayMode = DisplayMode.EditFacetsWithSelection;

                        mpViewer.CurrentMoveMode = MoveMode.Move2D;

                        CreateSelectionWrapper(Viewer3d.SelectionMode.Rectangle);
                        break;
                    case 9:
                        aDisplayMode = DisplayMode.ProtectFacets;
                        break;
                    case 10:
                        aDisplayMode = DisplayMode.RecycleBin;
                        break;
                    case 11:
                        aDisplayMode = DisplayMode.DeletedFacets;
                        break;
                    case 12:
                        aDisplayMode = DisplayMode.PointsAndFacets;
                        break;
                }

                // Leaving mode 8 does not delete the wrapper. CreateSelectionCommands draws it
                // only in EditFacetsWithSelection, so it simply stops being drawn.
                if (mDisplayMode != aDisplayMode)
                {
                    mDisplayMode = aDisplayMode;

                    if (mpViewer != null)
                    {
                        // Must update the context menu before updating the viewer commands

                        {
                            if (mpContextMenuUpdate != null)
                            {
                                mpContextMenuUpdate.Update();
                            }
                        }

                        UpdateViewer3dCommands(false);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the index unchanged to the viewer's SetMouseMode, whose meaning of the index is
        /// its own, then updates the menu and rebuilds the commands.
        /// </summary>
        public void SetMouseMode(int pMouseModeIndex)
        {
            if (mpViewer != null)
            {
                mpViewer.SetMouseMode(pMouseModeIndex);

                if (mpViewer != null)
                {
                    // Must update the context menu before updating the viewer commands

                    {
                        if (mpContextMenuUpdate != null)
                        {
                            mpContextMenuUpdate.Update();
                        }
                    }

                    UpdateViewer3dCommands(false);
                }
            }
        }

        /// <summary>
        /// Updates the menu and rebuilds the commands from the current state without changing any
        /// of it; Update does the same.
        /// </summary>
        public void UpdateInterface()
        {
            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Asks the viewer to redraw with the command list it already has; nothing is rebuilt.
        /// </summary>
        public void RefreshViewer3d()
        {
            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }

        /// <summary>
        /// Rebuilds with pClearViewer set to true. Only the background is left, the viewer cache is
        /// cleared, and the selection wrapper is deleted.
        /// </summary>
        public void ClearViewer3d()
        {
            if (mpViewer != null)
            {
                UpdateViewer3dCommands(true);
            }
        }

        /// <summary>
        /// The same update sequence as UpdateInterface: menu first, then the command rebuild.
        /// </summary>
        public unsafe void Update()
        {
            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                // Updates the Viewer3d

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Rebuilds the whole draw list from the fields of this class. The viewer's commands and
        /// selection commands are cleared, the background is added, and then either every content
        /// command is added, or, when pClearViewer is true, the cache is cleared and the selection
        /// wrapper deleted. Each Create method decides from the current state whether it adds
        /// anything.
        /// </summary>
        public void UpdateViewer3dCommands(Boolean pClearViewer)
        {
            if (mpViewer != null)
            {
                // No path between this call and EndUpdateCommands returns early, so every
                // BeginUpdateCommands is matched by the EndUpdateCommands at the end.
                mpViewer.BeginUpdateCommands();

                mpViewer.ClearCommands();

                mpViewer.ClearSelectionCommands();

                // The background is added in both branches, so even a cleared viewer keeps the
                // four-corner background.
                Viewer3dCommandBase spBackgroundCommand = new DrawBackgroundCommand(mpBackgroundTopLeftColor3d, mpBackgroundTopRightColor3d, mpBackgroundBottomLeftColor3d, mpBackgroundBottomRightColor3d);

                mpViewer.AddCommand(spBackgroundCommand);

                // Content commands are added in a fixed order. Positioning features, splats,
                // curves and facets come first; then the texture projection, entities, origin,
                // debug boxes, volume box, clipping planes and foreground image; then the distance
                // meter and position-lost commands; selection drawing comes last.
                if (!pClearViewer)
                {
                    UpdateMouseCircleDate();

                    CreatePositioningFeaturesCommands();

                    CreateSplatsCommands();

                    CreateCurvesCommand();
                    CreateLaserCurvesCommand();

                    CreateFacetsCommands();

                    CreateTextureProjectionPrimitiveCommand();

                    CreateScanEntitiesCommand();

                    CreateOriginCommand();

                    // The edited debug box is added before the regular debug box.
                    CreateEditedDebugBoundingBoxCommand();
                    CreateDebugBoundingBoxCommand();

                    CreateBoundingBoxCommand();

                    CreateClippingPlanesCommand();

                    CreateForegroundImageCommand();

                    // Create 2D distance meter

                    CreateDistanceMeterCommand();

                    CreatePositionLostCommand();

                    // Update 3D Commands

                    CreateSelectionCommands();
                }
                else
                {
                    // Remove every objects from the Viewer3d object

                    mpViewer.ClearViewerCache();
                    
                    // delete the Selection2d object

                    DeleteSelectionWrapper();
                }

                // This call closes the bracket opened by BeginUpdateCommands in both the clear and
                // the rebuild paths.
                mpViewer.EndUpdateCommands();
            }
        }

        /// <summary>
        /// Records whether scanning runs, then updates the viewpoint, the menu and the commands.
        /// mpViewer is used here before any null check, so a viewer must already be attached.
        /// </summary>
        public void SetRunning(Boolean pRunning)
        {
            Boolean aWasRunning = true;

            // aWasRunning is always true, so the test means "was running and is now stopping".
            // Example: mRunning true and pRunning false clears the cache. True to true, false to
            // true and false to false leave it alone.
            if ((mRunning == aWasRunning) && (!pRunning))
            {
                // Remove every objects from the Viewer3d object

                mpViewer.ClearViewerCache();
            }

            mRunning = pRunning;

            // Update the Viewpoint

            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            // The viewpoint is refreshed with ResetViewpoint.None on every call, whether or not
            // the running state changed.
            CreateViewpointScanCommand(aResetViewpoint);

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands
                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        public Boolean IsRunning()
        {
            return mRunning;
        }

        /// <summary>
        /// Sets the lock rather than toggling it and clears the zoom lock. Only the viewpoint is
        /// updated; the command list is not rebuilt. The menu items must already exist, so
        /// AttachViewer3d must have run.
        /// </summary>
        public void SetLockViewpoint(Boolean pLock)
        {
            mpLockViewpointToolStripMenuItem.Checked = pLock;

            mpLockZoomToolStripMenuItem.Checked = false;

            // Update the Viewpoint

            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        /// <summary>
        /// The counterpart of SetLockViewpoint. It sets the zoom lock, clears the viewpoint lock
        /// and only updates the viewpoint.
        /// </summary>
        public void SetLockZoom(Boolean pLock)
        {
            mpLockZoomToolStripMenuItem.Checked = pLock;

            mpLockViewpointToolStripMenuItem.Checked = false;

            // Update the Viewpoint

            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        #region Debug Bounding Box Checking

        /// <summary>
        /// Follows the debug box parameters. While the box is being moved, mouse drags move the
        /// object; otherwise they move the viewpoint. A redraw is then requested without a rebuild.
        /// Holding Ctrl during MoveObject switches it back temporarily.
        /// </summary>
        internal void DebugBoundingBox_ParametersChanged()
        {
            if (mpDebugBoundingBoxParameters.IsMovingBoundingBox())
            {
                // Start the "Move Object" mode

                mpViewer.ManipulationMode = TransformationMode.MoveObject;
            }
            else
            {
                // Cancel the "Move Object" mode

                mpViewer.ManipulationMode = TransformationMode.MoveViewpoint;
            }

            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }
        #endregion

        #region Create Viewer3d Commands

        /// <summary>
        /// Shorthand for updating the viewpoint without any reset.
        /// </summary>
        internal void CreateViewpointScanCommand()
        {
            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        /// <summary>
        /// Adds the foreground image command only when an image is loaded and scanning is stopped.
        /// The field is read once into a local, so both checks and the command use the same bitmap.
        /// </summary>
        private void CreateForegroundImageCommand()
        {
            Bitmap spForegroundImage = mpForegroundImage;

            if (spForegroundImage != null)
            {
                if (!mRunning)
                {
                    Viewer3dCommandBase spForegroundCommand = new DrawForegroundImageCommand(spForegroundImage);

                    mpViewer.AddCommand(spForegroundCommand);
                }
            }
        }

        /// <summary>
        /// Adds a selection drawing command only when scanning is stopped, a scan exists, the mode
        /// is EditFacetsWithSelection and a wrapper exists. In every other case it adds nothing.
        /// The command goes into the viewer's separate selection list, which UpdateViewer3dCommands
        /// clears first.
        /// </summary>
        private unsafe void CreateSelectionCommands()
        {
            if (!mRunning)
            {
                if (mpScan != null)
                {
                    if (mDisplayMode == DisplayMode.EditFacetsWithSelection)
                    {
                        Viewer3dCommandBase spSelection3dCommand = null;

                        if (mpSelection2D != null)
                        {
                            // Rectangle and free-form selections both use DrawSelectionCommand.
                            // Any other selection mode adds no command.
                            switch (mpSelection2D.GetSelectionMode())
                            {
                                case Viewer3d.SelectionMode.Rectangle:
                                    {
                                        spSelection3dCommand = new DrawSelectionCommand(mpSelection2D);

                                        mpViewer.AddSelectionCommand(spSelection3dCommand);
                                    }
                                    break;

                                case Viewer3d.SelectionMode.FreeForm:
                                    {
                                        spSelection3dCommand = new DrawSelectionCommand(mpSelection2D);

                                        mpViewer.AddSelectionCommand(spSelection3dCommand);
                                    }
                                    break;

                                // The three brush sizes share DrawBrushSelectionCommand, which is
                                // given the wrapper and so its mode.
                                case Viewer3d.SelectionMode.SmallBrush:
                                case Viewer3d.SelectionMode.MediumBrush:
                                case Viewer3d.SelectionMode.LargeBrush:
                                    {
                                        spSelection3dCommand = new DrawBrushSelectionCommand(mpSelection2D);

                                        mpViewer.AddSelectionCommand(spSelection3dCommand);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces any existing wrapper, so at most one wrapper and one SelectionConfirmed
        /// subscription exist. mpViewer must be non-null, because its size is read here.
        /// </summary>
        private void CreateSelectionWrapper(Viewer3d.SelectionMode pMode)
        {
            DeleteSelectionWrapper();

            // The wrapper gets the viewer's width and height as they are when it is created.
            mpSelection2D = new Selection2dWrapper(
                pMode,
                mpViewer.Width,
                mpViewer.Height);

            mpSelection2D.SelectionConfirmed += new Selection2dWrapper.SelectionConfirmedDelegate(mpSelection2D_SelectionConfirmed);
        }

        /// <summary>
        /// Unsubscribes before disposing, and sets the field to null afterwards, so further calls
        /// do nothing.
        /// </summary>
        private void DeleteSelectionWrapper()
        {
            if (mpSelection2D != null)
            {
                mpSelection2D.SelectionConfirmed -= new Selection2dWrapper.SelectionConfirmedDelegate(mpSelection2D_SelectionConfirmed);

                mpSelection2D.Dispose();

                mpSelection2D = null;
            }
        }

        /// <summary>
        /// When a selection is confirmed in free-form or any brush mode, the viewer's context menu
        /// is cancelled. A rectangle selection leaves it alone.
        /// </summary>
        private void mpSelection2D_SelectionConfirmed(Selection2dWrapper ppSelection)
        {
            // Close the contextual menu strip

            if (ppSelection.GetSelectionMode() == Viewer3d.SelectionMode.FreeForm ||
                ppSelection.GetSelectionMode() == Viewer3d.SelectionMode.SmallBrush ||
                ppSelection.GetSelectionMode() == Viewer3d.SelectionMode.MediumBrush ||
                ppSelection.GetSelectionMode() == Viewer3d.SelectionMode.LargeBrush)
            {
                mpViewer.CancelContextMenu();
            }
        }

        #endregion

        #region Contextual Menu

        /// <summary>
        /// Builds a new ContextMenuStrip and every item field, subscribes each leaf item's Click
        /// handler, and adds the items in menu order. Every Click subscribed here is removed again
        /// in ReleaseResources. Each call replaces the menu fields, so AttachViewer3d calls it
        /// before building ContextMenuUpdate.
        /// </summary>
        private void CreateContextMenu()
        {
            // ContextMenuStrip

            mpContextMenu = new ContextMenuStrip();

            // SuspendLayout and ResumeLayout(false) bracket the additions so the strip lays itself
            // out once, at the end, instead of after each item.
            mpContextMenu.SuspendLayout();

            mpResetViewpointToolStripMenuItem = new ToolStripMenuItem("Reset Viewpoint");
            mpResetViewpointToolStripMenuItem.Click += new EventHandler(mpResetViewpointToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpResetViewpointToolStripMenuItem);

            mpLockZoomToolStripMenuItem = new ToolStripMenuItem("Lock Zoom");
            mpLockZoomToolStripMenuItem.Click += new EventHandler(mpLockZoomToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpLockZoomToolStripMenuItem);

            mpLockViewpointToolStripMenuItem = new ToolStripMenuItem("Lock Viewpoint");
            mpLockViewpointToolStripMenuItem.Click += new EventHandler(mpLockViewpointToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpLockViewpointToolStripMenuItem);

            mpShowVolumeBoundingBoxToolStripMenuItem = new ToolStripMenuItem("Show Volume Bounding Box");
            mpShowVolumeBoundingBoxToolStripMenuItem.Click += new EventHandler(mpShowVolumeBoundingBoxToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpShowVolumeBoundingBoxToolStripMenuItem);

            mpShowTextureMenuItem = new ToolStripMenuItem("Show Texture");
            mpShowTextureMenuItem.Click += new EventHandler(mpShowTextureMenuItem_Click);
            mpContextMenu.Items.Add(mpShowTextureMenuItem);

            mpShowProjectionPrimitiveToolStripMenuItem = new ToolStripMenuItem("Show Texture Projection");
            mpShowProjectionPrimitiveToolStripMenuItem.Click += new EventHandler(mpShowProjectionPrimitiveToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpShowProjectionPrimitiveToolStripMenuItem);

            mpChangeDisplayColorsMenuItem = new ToolStripMenuItem("Change Display Colors");
            mpChangeDisplayColorsMenuItem.Click += new EventHandler(mpChangeDisplayColorsMenuItem_Click);
            mpContextMenu.Items.Add(mpChangeDisplayColorsMenuItem);

            mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem = new ToolStripMenuItem("View Points Only In Debug Bounding Box");
            mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem.Click += new EventHandler(mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem_Click);
            mpContextMenu.Items.Add(mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem);

            mpToolStripSeparator1 = new ToolStripSeparator();
            mpContextMenu.Items.Add(mpToolStripSeparator1);

            //
            // Display Points As
            //
            mpDisplayPointToolStripMenuItem = new ToolStripMenuItem();
            mpDisplayPointToolStripMenuItem.Text = "Display Points as";

            // Curves and Vertices go into the Display Points as drop-down, not into the top-level
            // menu.
            mpCurvesToolStripMenuItem = new ToolStripMenuItem("Curves");
            mpCurvesToolStripMenuItem.Click += new EventHandler(mpCurvesToolStripMenuItem_Click);
            mpVerticesToolStripMenuItem = new ToolStripMenuItem("Vertices");
            mpVerticesToolStripMenuItem.Click += new EventHandler(mpVerticesToolStripMenuItem_Click);

            mpDisplayPointToolStripMenuItem.DropDownItems.Add(mpCurvesToolStripMenuItem);
            mpDisplayPointToolStripMenuItem.DropDownItems.Add(mpVerticesToolStripMenuItem);

            mpContextMenu.Items.Add(mpDisplayPointToolStripMenuItem);

            //
            // Display Facets As
            //

            mpDisplayFacetsToolStripMenuItem = new ToolStripMenuItem();
            mpDisplayFacetsToolStripMenuItem.Text = "Display Facets as";

            // The three facet styles go into the Display Facets as drop-down.
            mpFacetsToolStripMenuItem = new ToolStripMenuItem("Facets");
            mpFacetsToolStripMenuItem.Click += new EventHandler(mpFacetsToolStripMenuItem_Click);
            mpWireFrameToolStripMenuItem = new ToolStripMenuItem("Wire Frame");
            mpWireFrameToolStripMenuItem.Click += new EventHandler(mpWireFrameToolStripMenuItem_Click);
            mpFacetsWireFrameToolStripMenuItem = new ToolStripMenuItem("Facets and Wire Frame");
            mpFacetsWireFrameToolStripMenuItem.Click += new EventHandler(mpFacetsWireFrameToolStripMenuItem_Click);

            mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpFacetsToolStripMenuItem);
            mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpWireFrameToolStripMenuItem);
            mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpFacetsWireFrameToolStripMenuItem);

            mpContextMenu.Items.Add(mpDisplayFacetsToolStripMenuItem);

            // 
            // Shading
            // 

            mpShadingToolStripMenuItem = new ToolStripMenuItem("Shading");

            // Smooth and Flat go into the Shading drop-down.
            mpSmoothShadingToolStripMenuItem = new ToolStripMenuItem("Smooth");
            mpSmoothShadingToolStripMenuItem.Click += new EventHandler(mpSmoothShadingToolStripMenuItem_Click);
            mpFlatShadingToolStripMenuItem = new ToolStripMenuItem("Flat");
            mpFlatShadingToolStripMenuItem.Click += new EventHandler(mpFlatShadingToolStripMenuItem_Click);

            mpShadingToolStripMenuItem.DropDownItems.Add(mpSmoothShadingToolStripMenuItem);
            mpShadingToolStripMenuItem.DropDownItems.Add(mpFlatShadingToolStripMenuItem);

            mpContextMenu.Items.Add(mpShadingToolStripMenuItem);

            // 
            // Quick Rendering While Moving
            // 

            mpQuickRenderToolStripMenuItem = new ToolStripMenuItem("Quick Rendering While Moving");
            mpQuickRenderToolStripMenuItem.Click += new EventHandler(mpQuickRenderToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpQuickRenderToolStripMenuItem);

            mpToolStripSeparator2 = new ToolStripSeparator();
            mpContextMenu.Items.Add(mpToolStripSeparator2);
            // 
            // Move Object
            // 

            mpMoveObjectToolStripMenuItem = new ToolStripMenuItem("Move Object");
            mpMoveObjectToolStripMenuItem.Click += new EventHandler(mpMoveObjectToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpMoveObjectToolStripMenuItem);

            mpRectangleSelectionToolStripMenuItem = new ToolStripMenuItem("Rectangle Selection");
            mpRectangleSelectionToolStripMenuItem.Click += new EventHandler(mpRectangleSelectionToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpRectangleSelectionToolStripMenuItem);

            mpFreeFormSelectionToolStripMenuItem = new ToolStripMenuItem("Free Form Selection");
            mpFreeFormSelectionToolStripMenuItem.Click += new EventHandler(mpFreeFormSelectionToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpFreeFormSelectionToolStripMenuItem);

            //
            // Brush Selection
            //

            mpBrushSelectionToolStripMenuItem = new ToolStripMenuItem("Brush Selection");

            // The three brush sizes go into the Brush Selection drop-down.
            mpSmallBrushToolStripMenuItem = new ToolStripMenuItem("Small Brush");
            mpSmallBrushToolStripMenuItem.Click += new EventHandler(mpSmallBrushToolStripMenuItem_Click);
            mpMediumBrushToolStripMenuItem = new ToolStripMenuItem("Medium Brush");
            mpMediumBrushToolStripMenuItem.Click += new EventHandler(mpMediumBrushToolStripMenuItem_Click);
            mpLargeBrushToolStripMenuItem = new ToolStripMenuItem("Large Brush");
            mpLargeBrushToolStripMenuItem.Click += new EventHandler(mpLargeBrushToolStripMenuItem_Click);

            mpBrushSelectionToolStripMenuItem.DropDownItems.Add(mpSmallBrushToolStripMenuItem);
            mpBrushSelectionToolStripMenuItem.DropDownItems.Add(mpMediumBrushToolStripMenuItem);
            mpBrushSelectionToolStripMenuItem.DropDownItems.Add(mpLargeBrushToolStripMenuItem);

            mpContextMenu.Items.Add(mpBrushSelectionToolStripMenuItem);

            mpToolStripSeparator3 = new ToolStripSeparator();
            mpContextMenu.Items.Add(mpToolStripSeparator3);

            mpSelectThroughToolStripMenuItem = new ToolStripMenuItem("Select Through");
            mpSelectThroughToolStripMenuItem.Click += new EventHandler(mpSelectThroughToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpSelectThroughToolStripMenuItem);

            mpSelectVisibleToolStripMenuItem = new ToolStripMenuItem("Select Visible");
            mpSelectVisibleToolStripMenuItem.Click += new EventHandler(mpSelectVisibleToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpSelectVisibleToolStripMenuItem);

            mpClearSelectionToolStripMenuItem = new ToolStripMenuItem("Clear Selection");
            mpClearSelectionToolStripMenuItem.Click += new EventHandler(mpClearSelectionToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpClearSelectionToolStripMenuItem);

            mpReverseSelectionToolStripMenuItem = new ToolStripMenuItem("Reverse Selection");
            mpReverseSelectionToolStripMenuItem.Click += new EventHandler(mpReverseSelectionToolStripMenuItem_Click);

            mpContextMenu.Items.Add(mpReverseSelectionToolStripMenuItem);

            mpToolStripSeparator4 = new ToolStripSeparator();
            mpContextMenu.Items.Add(mpToolStripSeparator4);

            // 
            // Load Foreground Image...
            // 

            mpLoadForegroundMenuItem = new ToolStripMenuItem("Load Foreground Image");
            mpLoadForegroundMenuItem.Click += new EventHandler(mpLoadForegroundMenuItem_Click);

            mpContextMenu.Items.Add(mpLoadForegroundMenuItem);

            // 
            // Remove Foreground Image
            // 

            mpRemoveForegroundMenuItem = new ToolStripMenuItem("Remove Foreground Image");
            mpRemoveForegroundMenuItem.Click += new EventHandler(mpRemoveForegroundMenuItem_Click);

            mpContextMenu.Items.Add(mpRemoveForegroundMenuItem);

            mpToolStripSeparator5 = new ToolStripSeparator();
            mpContextMenu.Items.Add(mpToolStripSeparator5);

            //
            // Show Clipping Planes
            //

            mpShowClippingPlanesMenuItem = new ToolStripMenuItem("Show Clipping Planes");
            mpShowClippingPlanesMenuItem.Click += new EventHandler(mpShowClippingPlanesMenuItem_Click);

            mpContextMenu.Items.Add(mpShowClippingPlanesMenuItem);

            mpContextMenu.ResumeLayout(false);
        }
        #endregion

        #region Colors

         /// <summary>
         /// Creates every Color3d from a display name, a default ARGB color, the shared registry
         /// path and a value name. The first 21 colors are registered with the viewer's color form,
         /// and the form then gets the registry path. Does nothing while no viewer is attached,
         /// which is why AttachViewer3d calls it only after setting mpViewer.
         /// </summary>
         private void InitializeColor3d()
        {
            if (mpViewer != null)
             {
                // One local per color; each is used only to build its Color3d.
                Color aColor, aColor1, aColor2, aColor3, aColor4, aColor5, aColor6, aColor7, aColor8, aColor9, aColor10, aColor11, aColor12, aColor13, aColor14, aColor15, aColor16, aColor17, 
                    aColor18, aColor19, aColor20, aColor21, aColor22, aColor23, aColor24, aColor25, aColor26, aColor27, aColor28, aColor29, aColor30, aColor31, aColor32, aColor33, 
                    aColor34;

                // Background colors

                 aColor = Color.FromArgb(255, 191, 191, 255);                    
                 // Color.FromArgb takes alpha, red, green and blue in that order, each from 0 to
                 // 255, so 255 here means fully opaque.
                 mpBackgroundTopLeftColor3d = new Color3d("Background Top Left", aColor, spSubRegistryPath , "ColorOfBackgroundTopLeft");

                // Background colors
                 aColor1 = Color.FromArgb(255, 191, 191, 255);
                 // The top two corner defaults are equal, as are the bottom two, so by default the
                 // background differs only between top and bottom.
                 mpBackgroundTopRightColor3d = new Color3d("Background Top Right", aColor1, spSubRegistryPath, "ColorOfBackgroundTopRight");

                // Background colors
                 aColor2 = Color.FromArgb(255, 64, 64, 255);
                 mpBackgroundBottomLeftColor3d = new Color3d("Background Bottom Left", aColor2, spSubRegistryPath, "ColorOfBackgroundBottomLeft");

                // Background colors
                 aColor3 = Color.FromArgb(255, 64, 64, 255);
                 mpBackgroundBottomRightColor3d = new Color3d("Background Bottom Right", aColor3, spSubRegistryPath, "ColorOfBackgroundBottomRight");

             
                // Volume Bounding Box colors

                 aColor4 = Color.FromArgb(192, 255, 192, 0);
                 // Alpha 192 of 255 makes the wire about 75 percent opaque.
                 mpVolumeBoundingBoxWireColor3d = new Color3d("Volume Wire Frame", aColor4, spSubRegistryPath, "ColorOfWireFrame");

                // Volume Bounding Box colors
                 aColor5 = Color.FromArgb(64, 192, 192, 0);
                 // Alpha 64 of 255, about 25 percent, makes the face fill mostly transparent.
                 mpVolumeBoundingBoxFillColor3d = new Color3d("Volume Face Fill", aColor5, spSubRegistryPath, "ColorOfFaceFill");

                // Volume Bounding Box colors
                 aColor6 = Color.FromArgb(128, 255, 192, 0);
                 // Alpha 128 of 255 makes the corners about half transparent.
                 mpVolumeBoundingBoxCornerColor3d = new Color3d("Volume Corner", aColor6, spSubRegistryPath, "ColorOfCorner");


                // Positioning Features color

                 aColor7 = Color.FromArgb(255, 191, 191, 191);
                 mpPositioningFeatureColor3d = new Color3d("Positioning Features", aColor7, spSubRegistryPath, "ColorOfPositioningFeatures");

                // Positioning Features color
                 aColor8 = Color.FromArgb(255, 102, 102, 102);
                 mpInactivePositioningFeatureColor3d = new Color3d("Inactive Positioning Features", aColor8, spSubRegistryPath, "ColorOfInactivePositioningFeatures");

                // Positioning Features color
                 aColor9 = Color.FromArgb(255, 255, 230, 51);
                 mpSelectedPositioningFeatureColor3d = new Color3d("Selected Positioning Features", aColor9, spSubRegistryPath, "ColorOfSelectedPositioningFeatures");

                // Positioning Features color
                 aColor10 = Color.FromArgb(255, 230, 0, 51);
                 mpObservedPositioningFeatureColor3d = new Color3d("Observed Positioning Features", aColor10, spSubRegistryPath, "ColorOfObservedPositioningFeatures");

                // Scan and high resolution surface points color
                 aColor11 = Color.FromArgb(255, 0, 51, 0);
                 // Surface and facet colors pass an extra true argument that the other colors
                 // leave out.
                 mpInsideSurfaceColor3d = new Color3d("Inside Surface", aColor11, spSubRegistryPath, "ColorOfInsideSurface", true);


                //  Scan and high resolution surface points color
                 aColor12 = Color.FromArgb(255, 102, 26, 255);
                 mpOutsideSurfaceColor3d = new Color3d("Outside Surface", aColor12, spSubRegistryPath, "ColorOfOutsideSurface", true);

                //  Scan and high resolution surface points color
                 aColor13 = Color.FromArgb(255, 255, 200, 0);
                 mpOutsideHighResSurfaceColor3d = new Color3d("High Resolution Surface", aColor13, spSubRegistryPath, "ColorOfOutsideHighResSurface", true);

                //  Scan and high resolution surface points color
                 aColor14 = Color.FromArgb(255, 255, 128, 0);
                 mpSelectedSurfaceColor3d = new Color3d("Selected Surface", aColor14, spSubRegistryPath, "ColorOfSelectedSurface", true);



                // Facets color

                 aColor15 = Color.FromArgb(255, 64, 64, 255);
                 mpOutsideFacetsColor3d = new Color3d("Outside Facets", aColor15, spSubRegistryPath, "ColorOfOutsideFacets", true);

                // Facets color
                 aColor16 = Color.FromArgb(255, 255, 255, 255);
                 mpInsideFacetsColor3d = new Color3d("Inside Facets", aColor16, spSubRegistryPath, "ColorOfInsideFacets", true);

                // Facets color
                 aColor17 = Color.FromArgb(25, 128, 128, 128);
                 // Alpha 25 of 255, about 10 percent, makes unrecycled facets nearly transparent.
                 mpUndeletedFacetsColor3d = new Color3d("UnRecycled Facets", aColor17, spSubRegistryPath, "ColorOfUndeletedFacets", true);

                // Facets color
                 aColor18 = Color.FromArgb(255, 255, 128, 0);
                 mpSelectedFacetsColor3d = new Color3d("Selected Facets", aColor18, spSubRegistryPath, "ColorOfSelectedFacets", true);

                // Facets color
                 aColor19 = Color.FromArgb(255, 255, 51, 26);
                 mpDeletedFacetsColor3d = new Color3d("Recycled Facets", aColor19, spSubRegistryPath, "ColorOfDeletedFacets", true);

                // Facets color
                 aColor20 = Color.FromArgb(255, 204, 204, 0);
                 // The display name is Protected Facets, but the registry value name is
                 // ColorOfExcludedFacets.
                 mpProtectedFacetsColor3d = new Color3d("Protected Facets", aColor20, spSubRegistryPath, "ColorOfExcludedFacets", true);

                // Exactly these 21 colors, in this order, are listed in the color form. Every
                // color created after this point is not added.
                mpViewer.AddColorToColorForm(mpBackgroundTopLeftColor3d);
                mpViewer.AddColorToColorForm(mpBackgroundTopRightColor3d);
                mpViewer.AddColorToColorForm(mpBackgroundBottomLeftColor3d);
                mpViewer.AddColorToColorForm(mpBackgroundBottomRightColor3d);
                mpViewer.AddColorToColorForm(mpVolumeBoundingBoxWireColor3d);
                mpViewer.AddColorToColorForm(mpVolumeBoundingBoxFillColor3d);
                mpViewer.AddColorToColorForm(mpVolumeBoundingBoxCornerColor3d);
                mpViewer.AddColorToColorForm(mpPositioningFeatureColor3d);
                mpViewer.AddColorToColorForm(mpInactivePositioningFeatureColor3d);
                mpViewer.AddColorToColorForm(mpSelectedPositioningFeatureColor3d);
                mpViewer.AddColorToColorForm(mpObservedPositioningFeatureColor3d);
                mpViewer.AddColorToColorForm(mpInsideSurfaceColor3d);
                mpViewer.AddColorToColorForm(mpOutsideSurfaceColor3d);
                mpViewer.AddColorToColorForm(mpOutsideHighResSurfaceColor3d);
                mpViewer.AddColorToColorForm(mpSelectedSurfaceColor3d);
                mpViewer.AddColorToColorForm(mpOutsideFacetsColor3d);
                mpViewer.AddColorToColorForm(mpInsideFacetsColor3d);
                mpViewer.AddColorToColorForm(mpUndeletedFacetsColor3d);
                mpViewer.AddColorToColorForm(mpSelectedFacetsColor3d);
                mpViewer.AddColorToColorForm(mpDeletedFacetsColor3d);
                mpViewer.AddColorToColorForm(mpProtectedFacetsColor3d);

                // The form gets the same sub path that the colors were built with.
                mpViewer.GetColorForm().SetSubRegistryPath(spSubRegistryPath);

                 aColor21 = Color.FromArgb(255, 255, 0, 0);
                 // The laser line and all colors below are created after the color form is set up
                 // and are kept only in their fields.
                 mpLaserLineColor3d = new Color3d("Laser Line", aColor21, spSubRegistryPath, "ColorOfLaserLine");


                // Section Curves color

                 aColor22 = Color.FromArgb(255, 204, 102, 255);
                 mpCurrentSectionCurveColor3d = new Color3d("Current Section Curve", aColor22, spSubRegistryPath, "ColorOfCurrentSectionCurve");

                // Section Curves color
                 aColor23 = Color.FromArgb(255, 102, 26, 255);
                 mpPrimarySectionCurveColor3d = new Color3d("Primary Section Curve", aColor23, spSubRegistryPath, "ColorOfPrimarySectionCurve");

                // Section Curves color
                 aColor24 = Color.FromArgb(102, 102, 102, 255);
                 // Alpha 102 of 255, about 40 percent opaque, makes secondary curves fainter than
                 // the opaque current and primary curves.
                 mpSecondarySectionColor3d = new Color3d("Secondary Section Curve", aColor24, spSubRegistryPath, "ColorOfSecondarySectionCurve");


                // Clipping Planes color

                 aColor25 = Color.FromArgb(128, 255, 255, 255);
                 // Clipping plane wires are half transparent, and their fill at alpha 25 is about
                 // 10 percent opaque.
                 mpClippingPlanesColor3d = new Color3d("Clipping Planes Wire Frame", aColor25, spSubRegistryPath, "ColorOfClippingPlanesWireFrame");

                // Clipping Planes color
                 aColor26 = Color.FromArgb(25, 255, 255, 255);
                 mpClippingPlanesFillColor3d = new Color3d("Clipping Planes Face Fill", aColor26, spSubRegistryPath, "ColorOfClippingPlanesFaceFill");


                // Debug Box colors

                 aColor27 = Color.FromArgb(64, 0, 192, 192);
                 // Debug box alphas are 64 for the fill, 192 for the wire frame and 128 for the
                 // corner spheres, the same levels as the volume box.
                 mpDebugBoxFaceFillColor3d = new Color3d("Debug Box Face Fill", aColor27, spSubRegistryPath, "ColorOfDebugBoxFaceFill");

                // Debug Box colors
                 aColor28 = Color.FromArgb(192, 0, 192, 255);
                 mpDebugBoxWireFrameColor3d = new Color3d("Debug Box Wire Frame", aColor28, spSubRegistryPath, "ColorOfDebugBoxWireFrame");

                // Debug Box colors
                 aColor29 = Color.FromArgb(128, 0, 192, 255);
                 mpDebugBoxCornerSphereColor3d = new Color3d("Debug Box Corner Sphere", aColor29, spSubRegistryPath, "ColorOfDebugBoxCornerSphere");

                 aColor30 = Color.FromArgb(255, 0, 0, 255);
                 // The edited debug box wire is opaque, so it stands out against the partly
                 // transparent regular debug box.
                 mpEditedDebugBoxWireFrameColor3d = new Color3d("Edited Debug Box", aColor30, spSubRegistryPath, "ColorOfEditedDebugBoxWireFrame");

                // Entities color
                 aColor31 = Color.FromArgb(255, 255, 255, 255);
                 mpEntitiesDefaultColor3d = new Color3d("Entities Default", aColor31, spSubRegistryPath, "ColorOfEntitiesDefault");

                // Entities color
                 aColor32 = Color.FromArgb(255, 255, 230, 51);
                 mpSelectedEntityColor3d = new Color3d("Selected Entities", aColor32, spSubRegistryPath, "ColorOfSelectedEntity");

                // Texture Primitives color
                 aColor33 = Color.FromArgb(255, 0, 0, 0);
                 // The plain texture projection defaults to opaque black and the edited one to
                 // opaque blue.
                 mpTextureProjectionPrimitiveColor3d = new Color3d("Texture Projection", aColor33, spSubRegistryPath, "ColorOfTextureProjectionPrimitive");

                 aColor34 = Color.FromArgb(255, 0, 0, 255);
                 mpEditedTextureProjectionPrimitiveColor3d = new Color3d("Edited Texture Projection", aColor34, spSubRegistryPath, "ColorOfEditedTextureProjectionPrimitive");
            }
        }
        #endregion

        #region Viewer3dControl Event Handlers

        /// <summary>
        /// Subscribed in AttachViewer3d; its body does nothing.
        /// </summary>
        private void mpViewer_Mouse3dEventClick(int pX, int pY, MouseButtonUsed pButton)
        {
           
        }

        /// <summary>
        /// Forwards the button press to the current selection wrapper and redraws so the selection
        /// shape appears. Without a wrapper the event is ignored and nothing is redrawn.
        /// </summary>
        private void mpViewer_Mouse2dEventDown(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelection2D != null)
            {
                mpSelection2D.Mouse2dEventDown(pX, pY, pButton);

                if (this.mpViewer != null)
                {
                    this.mpViewer.RefreshRequested(true);
                }
            }
        }

        /// <summary>
        /// Forwards each move to the wrapper so it can extend the rectangle, free-form path or
        /// brush stroke, then redraws.
        /// </summary>
        private void mpViewer_Mouse2dEventMove(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelection2D != null)
            {
                mpSelection2D.Mouse2dEventMove(pX, pY, pButton);

                if (this.mpViewer != null)
                {
                    this.mpViewer.RefreshRequested(true);
                }
            }
        }

        /// <summary>
        /// Forwards the release to the wrapper, which may confirm the selection and so call
        /// mpSelection2D_SelectionConfirmed, then redraws.
        /// </summary>
        private void mpViewer_Mouse2dEventUp(int pX, int pY, MouseButtonUsed pButton)
        {
            if (mpSelection2D != null)
            {
                mpSelection2D.Mouse2dEventUp(pX, pY, pButton);

                if (this.mpViewer != null)
                {
                    this.mpViewer.RefreshRequested(true);
                }
            }
        }

        /// <summary>
        /// While Ctrl is held, the viewer temporarily moves the viewpoint in 3D. MoveObject becomes
        /// MoveViewpoint, and Move2D becomes Move3D with the partial selection reset. Each switch
        /// is recorded so CtrlKeyUp can undo exactly that switch. Example: in
        /// EditFacetsWithSelection, where the mode is Move2D, pressing Ctrl sets Move3D and
        /// mCtrlMoveModeChanged, and releasing it restores Move2D.
        /// </summary>
        private void mpViewer_CtrlKeyDown()
        {
            if (mCtrlKeyPressed == false)
            {
                // mpViewer is used here before the null check further down, so the handler relies
                // on the subscription existing only while a viewer is attached.
                if (mpViewer.ManipulationMode == TransformationMode.MoveObject)
                {
                    mpViewer.ManipulationMode = TransformationMode.MoveViewpoint;

                    mCtrlMoveViewpointChanged = true;
                }

                if (mpViewer.CurrentMoveMode == MoveMode.Move2D)
                {
                    mpViewer.CurrentMoveMode = MoveMode.Move3D;

                    if (mpSelection2D != null)
                    {
                        mpSelection2D.ResetSelection();
                    }

                    mCtrlMoveModeChanged = true;
                }

                // Only the first key-down of a press gets here; later ones skip the whole block
                // until CtrlKeyUp resets this flag.
                mCtrlKeyPressed = true;

                if (mpViewer != null)
                {
                    mpViewer.RefreshRequested(true);
                }
            }
        }

        /// <summary>
        /// Restores only the modes that CtrlKeyDown switched, then clears the flags. A key-up
        /// without a handled key-down changes nothing.
        /// </summary>
        private void mpViewer_CtrlKeyUp()
        {
            if (mCtrlKeyPressed == true)
            {
                if (mCtrlMoveViewpointChanged == true)
                {
                    mpViewer.ManipulationMode = TransformationMode.MoveObject;

                    mCtrlMoveViewpointChanged = false;
                }

                if (mCtrlMoveModeChanged == true)
                {
                    mpViewer.CurrentMoveMode = MoveMode.Move2D;

                    mCtrlMoveModeChanged = false;
                }

                mCtrlKeyPressed = false;

                if (mpViewer != null)
                {
                    mpViewer.RefreshRequested(true);
                }
            }
        }
        #endregion

        #region Context Menu Strip Event Handlers
        /// <summary>
        /// Unlike the lock handlers, this passes ToSensorViewpoint, so the view moves to the sensor
        /// viewpoint.
        /// </summary>
        private void mpResetViewpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResetViewpoint aResetViewpoint = ResetViewpoint.ToSensorViewpoint;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        /// <summary>
        /// Toggles the zoom lock, always clears the viewpoint lock, and applies the result to the
        /// viewpoint without rebuilding the commands.
        /// </summary>
        private void mpLockZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Update the "Lock Zoom" menu item

            mpLockZoomToolStripMenuItem.Checked = !mpLockZoomToolStripMenuItem.Checked;
            mpLockViewpointToolStripMenuItem.Checked = false;

            // Update the Viewpoint

            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        /// <summary>
        /// Toggles the viewpoint lock, always clears the zoom lock, and applies the result without
        /// rebuilding the commands.
        /// </summary>
        private void mpLockViewpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Update the "Lock Viewpoint" menu item

            mpLockViewpointToolStripMenuItem.Checked = !mpLockViewpointToolStripMenuItem.Checked;
            mpLockZoomToolStripMenuItem.Checked = false;

            // Update the Viewpoint

            ResetViewpoint aResetViewpoint = ResetViewpoint.None;

            CreateViewpointScanCommand(aResetViewpoint);
        }

        private void mpShowVolumeBoundingBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // aIsSet is 1 when the flag was false and 0 when it was true, so the flag ends up
            // negated. Example: shown (true) gives 0, and the box is hidden.
            int aIsSet = !mShowVolumeBoundingBox ? 1 : 0;   // exclusif OR

            mShowVolumeBoundingBox = (aIsSet != 0) ? true : false;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpShowTextureMenuItem_Click(object sender, EventArgs e)
        {
            // The same negation for mShowTexture, followed by a menu update and a rebuild.
            int aIsSet = !mShowTexture ? 1 : 0;   // exclusif OR

            mShowTexture = (aIsSet != 0) ? true : false;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpShowProjectionPrimitiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same negation for mShowProjectionPrimitive.
            int aIsSet = !mShowProjectionPrimitive ? 1 : 0;   // exclusif OR

            mShowProjectionPrimitive = (aIsSet != 0) ? true : false;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Opens the color form holding the colors registered in InitializeColor3d; no rebuild
        /// follows here.
        /// </summary>
        private void mpChangeDisplayColorsMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ShowColorForm();
            }
        }

        private void mpViewPointsOnlyInDebugBoundingBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same negation for mViewPointsOnlyInDebugBoundingBox.
            int aIsSet = !mViewPointsOnlyInDebugBoundingBox ? 1 : 0;   // exclusif OR

            mViewPointsOnlyInDebugBoundingBox = (aIsSet != 0) ? true : false;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Selects curves for points; clicking it again just repeats the rebuild.
        /// </summary>
        private void mpCurvesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Curves;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Selects vertices, that is the Points curve primitive, then rebuilds.
        /// </summary>
        private void mpVerticesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Points;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Each facet style item sets mPrimitiveType and rebuilds; the Checked marks are left to
        /// ContextMenuUpdate.
        /// </summary>
        private void mpFacetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpWireFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Wireframe;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpFacetsWireFrameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.FacetsAndWireFrame;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Smooth and Flat each set a fixed value, so a repeated click changes nothing but causes a
        /// rebuild.
        /// </summary>
        private void mpSmoothShadingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mSmoothShading = true;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpFlatShadingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mSmoothShading = false;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Flips the viewer property directly; mpViewer is used before the null check below.
        /// </summary>
        private void mpQuickRenderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpViewer.QuickRenderingEnable = !mpViewer.QuickRenderingEnable;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Returns to plain mouse navigation. The selection commands are cleared and the wrapper
        /// deleted, so the rebuild draws no selection and mouse events are no longer forwarded.
        /// </summary>
        private void mpMoveObjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            DeleteSelectionWrapper();

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// Clears the current selection drawing, replaces the wrapper with a rectangle one, and
        /// rebuilds. The mode only matters in EditFacetsWithSelection, where
        /// CreateSelectionCommands draws it.
        /// </summary>
        private void mpRectangleSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            CreateSelectionWrapper(Viewer3d.SelectionMode.Rectangle);

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// The same sequence as the rectangle item, with a free-form wrapper.
        /// </summary>
        private void mpFreeFormSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            CreateSelectionWrapper(Viewer3d.SelectionMode.FreeForm);

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// The three brush items follow the same sequence, each with its own brush size mode.
        /// </summary>
        private void mpSmallBrushToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            CreateSelectionWrapper(Viewer3d.SelectionMode.SmallBrush);

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpMediumBrushToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            CreateSelectionWrapper(Viewer3d.SelectionMode.MediumBrush);

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpLargeBrushToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpViewer != null)
            {
                mpViewer.ClearSelectionCommands();
            }

            CreateSelectionWrapper(Viewer3d.SelectionMode.LargeBrush);
            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        /// <summary>
        /// These four items change the process's facet selection, or how a selection takes facets,
        /// then request a redraw. They change no state held in this class.
        /// </summary>
        private unsafe void mpSelectThroughToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpProcess != null)
            {
                // true is Select Through; the Select Visible item passes false instead.
                SurfaceReconstructionHandyScan.SetSelectThrough(mpProcess, true);
            }

            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }

        private unsafe void mpSelectVisibleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpProcess != null)
            {
                SurfaceReconstructionHandyScan.SetSelectThrough(mpProcess, false);
            }

            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }

        private unsafe void mpClearSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpProcess != null)
            {
                // Clears the facet selection held by the process; nothing here keeps a copy of it.
                SurfaceReconstructionHandyScan.ClearFacetsSelection(mpProcess);
            }

            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }

        private unsafe void mpReverseSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpProcess != null)
            {
                // Inverts the facet selection held by the process.
                SurfaceReconstructionHandyScan.ReverseFacetsSelection(mpProcess);
            }

            if (mpViewer != null)
            {
                mpViewer.RefreshRequested(true);
            }
        }

        /// <summary>
        /// Asks for an image file and keeps a copy as the foreground image. If the dialog is
        /// cancelled, nothing changes. On success, the menu is updated and the commands are
        /// rebuilt; the image is drawn only while scanning is stopped.
        /// </summary>
        private void mpLoadForegroundMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog aOpenfileDialog = new OpenFileDialog();

            aOpenfileDialog.Filter = "PNG Images (*.png)|*.png|All Files (*.*)|*.*";

            // The dialog is shown modally over the viewer's parent form, so mpViewer must be
            // attached.
            if (ModalDialog.ShowModalDialog(aOpenfileDialog, mpViewer.ParentForm) == DialogResult.OK)
            {
                String aFilename = aOpenfileDialog.FileName;

                if (aFilename != null)
                {
                    FileStream aFileStream = new FileStream(aFilename, FileMode.Open, FileAccess.Read);

                    // A GDI+ Bitmap built from a stream needs that stream for its whole life. The
                    // copy made next does not, which lets the loaded image be disposed and the
                    // file closed right after.
                    Bitmap aLoadedImage = new Bitmap(aFileStream);

                    mpForegroundImage = new Bitmap(aLoadedImage);

                    aLoadedImage.Dispose();

                    aFileStream.Close();

                    if (mpViewer != null)
                    {
                        // Must update the context menu before updating the viewer commands

                        {
                            if (mpContextMenuUpdate != null)
                            {
                                mpContextMenuUpdate.Update();
                            }
                        }

                        UpdateViewer3dCommands(false);
                    }
                }
            }
        }

        private void mpRemoveForegroundMenuItem_Click(object sender, EventArgs e)
        {
            // Dropping the reference is enough for the rebuild to leave out the foreground
            // command.
            mpForegroundImage = null;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }

        private void mpShowClippingPlanesMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's own Checked state is the clipping-plane flag; it is flipped before
            // the rebuild reads the state.
            mpShowClippingPlanesMenuItem.Checked = !mpShowClippingPlanesMenuItem.Checked;

            if (mpViewer != null)
            {
                // Must update the context menu before updating the viewer commands

                {
                    if (mpContextMenuUpdate != null)
                    {
                        mpContextMenuUpdate.Update();
                    }
                }

                UpdateViewer3dCommands(false);
            }
        }
        #endregion
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Releases the subscriptions and the native debug box through Dispose(true).
        /// SuppressFinalize is then called on this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.

            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
