/*
 * Connects a scanning form to a 3D viewer control. It builds the viewer's right-click menu, routes
 * the viewer's mouse and key events, and rebuilds the viewer's list of draw commands whenever
 * Update runs. Which commands are built depends on the form's current display type and GUI state.
 * AttachVxScanForm must come first: it attaches the viewer, which builds the menu and subscribes
 * the handlers, and then InitializeColor3d creates the Color3d objects that the draw commands use.
 * Three lazily created Selection2dWrapper objects hold the 2D selection tools for features,
 * surface and facets. Mouse events reach only the wrapper that matches the display type, and a
 * confirmed selection is applied and then reported through SelectionCompleted.
 */
using Microsoft.VisualC;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using BuildEntityGui;
using ConfigurationGui;
using ProcessGui;
using TrackerGui;
using UtilitiesGui;
using Viewer3d;

namespace IxviMex
{
	public unsafe partial class VxScanViewer : IDisposable
	{
	/// <summary>
	/// Carries no data. It only signals that mpSelection2D_SelectionConfirmed has finished applying
	/// a confirmed selection, so a handler has to read any result from elsewhere.
	/// </summary>
	public
		delegate void SelectionCompletedDelegate();

		/// <summary>
		/// Raised once at the end of mpSelection2D_SelectionConfirmed, after
		/// ClosePathSelectionConfirmed or BrushSelectionConfirmed has run. The null check means
		/// that with no subscriber the confirmation is still applied, just not reported.
		/// </summary>
		public event SelectionCompletedDelegate SelectionCompleted;

		/// <summary>
		/// Passed as the sub-path argument to every Color3d built in InitializeColor3d and to the
		/// color form's SetSubRegistryPath. Each color therefore uses this one path together with
		/// its own value name, such as "ColorOfLaserLine".
		/// </summary>
		internal static string spSubRegistryPath = "VxScanViewer";

		/// <summary>
		/// Created in the constructor for the "IxviMex.StringTable" resources of this assembly.
		/// Every menu caption and the display names of the first 23 colors are looked up through it
		/// with GetString.
		/// </summary>
		internal ResourceManager mpResourceManager;
		/// <summary>
		/// The owning form, stored by AttachVxScanForm. Most handlers and Create*Commands methods
		/// dereference it without a null check, so they must not run before a form is attached.
		/// </summary>
		internal VxScanForm mpVxScanForm;
		/// <summary>
		/// The viewer whose events are subscribed in AttachViewer3d. Public entry points check it
		/// for null, but the selection and manipulation helpers dereference it directly.
		/// </summary>
		internal Viewer3dControl mpViewer;
		/// <summary>
		/// Optional overlay bitmap. Set by the Load Foreground menu item and cleared by Remove
		/// Foreground. While it is non-null, most Create*Commands methods append a
		/// DrawForegroundImageCommand after the bounding box and clipping planes.
		/// </summary>
		internal Bitmap mpForegroundImage;
		/// <summary>
		/// Toggled by its menu item and read by CreateEditedBoundingBoxCommand and
		/// CreateMovingClippingPlanesCommand. When it is false, neither of their commands is added,
		/// even while the volume or clipping planes are being moved.
		/// </summary>
		internal bool mShowVolumeBoundingBox;
		internal bool mSmoothShading;
		/// <summary>
		/// Facets, wireframe, or both, chosen by the Display Facets sub-items. A change takes
		/// effect through this viewer's own Update, not the form's.
		/// </summary>
		internal DrawFacetsBaseCommand.TriangleModelPrimitiveType mPrimitiveType;
		internal DrawCurvesCommand.CurvesPrimitive mCurvePrimitive;
		internal bool mShowTexture;
		internal bool mShowProjectionPrimitive;
		/// <summary>
		/// Coalesces Update calls made from other threads. It is set when a BeginInvoke of Update
		/// is queued and cleared when that call runs on the viewer's thread. A burst of 100
		/// background calls before the UI thread catches up therefore queues one rebuild, not 100.
		/// </summary>
		internal bool mUpdateCommandsRequested;
		/// <summary>
		/// The three selection tools, one per editing context. CreateSelectionWrapper creates them
		/// on demand, and DeleteSelectionWrapper disposes and nulls them. A non-null field is
		/// reused, so its selection mode is fixed from the moment it is created.
		/// </summary>
		internal Viewer3d.Selection2dWrapper mpFeaturesSelection2D;
		internal Viewer3d.Selection2dWrapper mpSurfaceSelection2D;
		internal Viewer3d.Selection2dWrapper mpFacetsSelection2D;
		/// <summary>
		/// Built in AttachViewer3d from the form and the freshly built menu. Its Update is the
		/// first step of every UI-thread Update.
		/// </summary>
		internal ContextMenuUpdate mpContextMenuUpdate;
		internal ContextMenuStrip mpContextMenu;
		internal ToolStripMenuItem mpResetViewpointToolStripMenuItem;
		internal ToolStripMenuItem mpFitToScreenToolStripMenuItem;
		internal ToolStripMenuItem mpCenterViewpointToolStripMenuItem;
		internal ToolStripMenuItem mpLockZoomToolStripMenuItem;
		internal ToolStripMenuItem mpLockViewpointToolStripMenuItem;
		internal ToolStripMenuItem mpShowVolumeBoundingBoxToolStripMenuItem;
		internal ToolStripMenuItem mpShowTextureMenuItem;
		internal ToolStripMenuItem mpShowProjectionPrimitiveToolStripMenuItem;
		internal ToolStripMenuItem mpChangeDisplayColorsMenuItem;
		internal ToolStripSeparator mpToolStripSeparator1;
		internal ToolStripMenuItem mpDisplayPointToolStripMenuItem;
		internal ToolStripMenuItem mpDisplayFacetsToolStripMenuItem;
		internal ToolStripMenuItem mpShadingToolStripMenuItem;
		internal ToolStripMenuItem mpSmoothShadingToolStripMenuItem;
		internal ToolStripMenuItem mpFlatShadingToolStripMenuItem;
		internal ToolStripMenuItem mpQuickRenderToolStripMenuItem;
		internal ToolStripMenuItem mpCurvesToolStripMenuItem;
		internal ToolStripMenuItem mpVerticesToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsToolStripMenuItem;
		internal ToolStripMenuItem mpWireFrameToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsWireFrameToolStripMenuItem;
		internal ToolStripSeparator mpToolStripSeparator2;
		internal ToolStripMenuItem mpFeaturesMoveObjectToolStripMenuItem;
		internal ToolStripMenuItem mpFeaturesRectangleSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpFeaturesFreeFormSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceMoveObjectToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceRectangleSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceFreeFormSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceBrushSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceSmallBrushToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceMediumBrushToolStripMenuItem;
		internal ToolStripMenuItem mpSurfaceLargeBrushToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsMoveObjectToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsRectangleSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsFreeFormSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsBrushSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsSmallBrushToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsMediumBrushToolStripMenuItem;
		internal ToolStripMenuItem mpFacetsLargeBrushToolStripMenuItem;
		internal ToolStripSeparator mpToolStripSeparator3;
		internal ToolStripMenuItem mpSelectThroughToolStripMenuItem;
		internal ToolStripMenuItem mpSelectVisibleToolStripMenuItem;
		internal ToolStripMenuItem mpClearSelectionToolStripMenuItem;
		internal ToolStripMenuItem mpReverseSelectionToolStripMenuItem;
		internal ToolStripSeparator mpToolStripSeparator4;
		internal ToolStripMenuItem mpLoadForegroundMenuItem;
		internal ToolStripMenuItem mpRemoveForegroundMenuItem;
		private int mDistanceMeterTimeoutMs;
		/// <summary>
		/// True only while move-object mode was switched on by holding the move-object key.
		/// Releasing the key then switches the mode off again. Mode switched on from a menu item
		/// leaves this false, so a key release does not revert it.
		/// </summary>
		private bool mMoveObjectChanged;
		private float[] mFloatAxisX;
		private float[] mFloatAxisY;
		private double mHeight;
		private double mWidth;
		private double mCenterX;
		private double mCenterY;
		private SelectionCurve mpSelectionCurve;
		/// <summary>
		/// The four background corner colors, passed together to the DrawBackgroundCommand that
		/// opens every command list. Like all Color3d fields they stay null until InitializeColor3d
		/// runs with a viewer attached.
		/// </summary>
		private Color3d mpBackgroundTopLeftColor3d;
		private Color3d mpBackgroundTopRightColor3d;
		private Color3d mpBackgroundBottomLeftColor3d;
		private Color3d mpBackgroundBottomRightColor3d;
		private Color3d mpVolumeBoundingBoxWireColor3d;
		private Color3d mpVolumeBoundingBoxFillColor3d;
		private Color3d mpVolumeBoundingBoxCornerColor3d;
		private Color3d mpMoveVolumeWireFrameColor;
		private Color3d mpPositioningFeatureColor3d;
		private Color3d mpInactivePositioningFeatureColor3d;
		private Color3d mpSelectedPositioningFeatureColor3d;
		private Color3d mpObservedPositioningFeatureColor3d;
		private Color3d mpCodedFeatureColor3d;
		private Color3d mpLaserLineColor3d;
		private Color3d mpInsideSurfaceColor3d;
		private Color3d mpOutsideSurfaceColor3d;
		private Color3d mpOutsideHighResSurfaceColor3d;
		private Color3d mpSelectedSurfaceColor3d;
		private Color3d mpOutsideFacetsColor3d;
		private Color3d mpInsideFacetsColor3d;
		private Color3d mpUndeletedFacetsColor3d;
		private Color3d mpSelectedFacetsColor3d;
		private Color3d mpDeletedFacetsColor3d;
		private Color3d mpProtectedFacetsColor3d;
		private Color3d mpCurrentSectionCurveColor3d;
		private Color3d mpPrimarySectionCurveColor3d;
		private Color3d mpSecondarySectionColor3d;
		private Color3d mpClippingPlanesColor3d;
		private Color3d mpClippingPlanesFillColor3d;
		private Color3d mpMovingClippingPlanesColors3d;
		private Color3d mpEntitiesDefaultColor3d;
		private Color3d mpSelectedEntityColor3d;
		private Color3d mpTextureProjectionPrimitiveColor3d;
		private Color3d mpEditedTextureProjectionPrimitiveColor3d;
		private Color3d mpTrackerTargetColor;
		private Color3d mpHighlightTrackerTargetColor;
		private Color3d mpAnchorColor;
		private Color3d mpHighlightAnchorColor;
		private Color3d mpNotFoundAnchorColor;

		/// <summary>
		/// Sets display defaults: facets primitive, curves primitive, smooth shading, texture,
		/// projection primitive and volume box all shown. The form, viewer, selection tools and
		/// menu start null, and no Color3d exists until a form with a viewer is attached.
		/// </summary>
		public VxScanViewer()
		{
			mpVxScanForm = null;
			mpViewer = null;
			mpForegroundImage = null;
			mShowVolumeBoundingBox = true;
			mSmoothShading = true;
			mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets;
			mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Curves;
			mShowTexture = true;
			mShowProjectionPrimitive = true;
			mUpdateCommandsRequested = false;
			mpFeaturesSelection2D = null;
			mpSurfaceSelection2D = null;
			mpFacetsSelection2D = null;
			mpContextMenuUpdate = null;
			mpContextMenu = null;
			mDistanceMeterTimeoutMs = 2000;
			mMoveObjectChanged = false;
			// ResourceManager.GetString returns null for a missing key, so a missing caption shows
			// as an empty menu item rather than throwing.
			mpResourceManager = new ResourceManager("IxviMex.StringTable", Assembly.GetExecutingAssembly());
			mpSelectionCurve = new SelectionCurve();
		}

		/// <summary>
		/// A null form is ignored. A form without a viewer is stored, but no viewer is attached and
		/// no colors are created, so later command rebuilds would pass null colors. The order
		/// matters: AttachViewer3d builds the menu and subscribes viewer events, and only then can
		/// InitializeColor3d run, because it does nothing while mpViewer is null.
		/// </summary>
		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			if (ppVxScanForm != null)
			{
				mpVxScanForm = ppVxScanForm;
				if (ppVxScanForm.GetViewer3dControl() != null)
				{
					this.AttachViewer3d(ppVxScanForm.GetViewer3dControl(), true);
					// Forwards form-level shortcut key events to the viewer's mouse manager.
					// AttachViewer3d removes these two subscriptions when it replaces a viewer but
					// never adds them back, so they are restored only by calling this method
					// again.
					mpVxScanForm.mpShortcutManager.SpecialKeyDown += new ConfigurationGui.ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
					mpVxScanForm.mpShortcutManager.SpecialKeyUp += new ConfigurationGui.ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
					this.InitializeColor3d();
				}
			}
		}


		/// <summary>
		/// Replaces the current viewer. Any previous viewer's eight handlers and the form's two
		/// shortcut handlers are unsubscribed first, so a reattach does not deliver each event
		/// twice. That branch dereferences mpVxScanForm, so a second attach requires a form. The
		/// context menu and ContextMenuUpdate are rebuilt on every call.
		/// </summary>
		public void AttachViewer3d(Viewer3dControl ppViewer3d, bool pAttachContextMenu)
		{
			if (mpViewer != null)
			{
				mpViewer.Mouse3dEventClick -= new Viewer3dControl.Mouse3dEventClickDelegate(this.mpViewer_Mouse3dEventClick);
				mpViewer.Mouse3dEventUp -= new Viewer3dControl.Mouse3dEventUpDelegate(this.mpViewer_Mouse3dEventUp);
				mpViewer.Mouse3dEventWheel -= new Viewer3dControl.Mouse3dEventWheelDelegate(this.mpViewer_Mouse3dEventWheel);
				mpViewer.Mouse2dEventDown -= new Viewer3dControl.Mouse2dEventDownDelegate(this.mpViewer_Mouse2dEventDown);
				mpViewer.Mouse2dEventMove -= new Viewer3dControl.Mouse2dEventMoveDelegate(this.mpViewer_Mouse2dEventMove);
				mpViewer.Mouse2dEventUp -= new Viewer3dControl.Mouse2dEventUpDelegate(this.mpViewer_Mouse2dEventUp);
				mpViewer.SpecialKeyDown -= new Viewer3dControl.SpecialKeyDownDelegate(this.mpViewer_SpecialKeyDown);
				mpViewer.SpecialKeyUp -= new Viewer3dControl.SpecialKeyUpDelegate(this.mpViewer_SpecialKeyUp);
				mpVxScanForm.mpShortcutManager.SpecialKeyDown -= new ConfigurationGui.ShortcutManager.SpecialKeyDownDelegate(this.mpShortcutManager_SpecialKeyDown);
				mpVxScanForm.mpShortcutManager.SpecialKeyUp -= new ConfigurationGui.ShortcutManager.SpecialKeyUpDelegate(this.mpShortcutManager_SpecialKeyUp);
			}
			mpViewer = ppViewer3d;
			// The menu is always built, because GetLockViewpoint, SetLockZoom and the other lock
			// accessors read its items. pAttachContextMenu only decides whether the viewer shows
			// the menu on right-click.
			this.CreateContextMenu();
			if (pAttachContextMenu)
			{
				mpViewer.AttachContextMenuStrip(mpContextMenu);
			}
			// Receives mpVxScanForm as it is at this moment, which is still null if this method is
			// called before AttachVxScanForm.
			mpContextMenuUpdate = new ContextMenuUpdate(mpVxScanForm, mpContextMenu);
			mpViewer.Mouse3dEventClick += new Viewer3dControl.Mouse3dEventClickDelegate(this.mpViewer_Mouse3dEventClick);
			mpViewer.Mouse3dEventUp += new Viewer3dControl.Mouse3dEventUpDelegate(this.mpViewer_Mouse3dEventUp);
			mpViewer.Mouse3dEventWheel += new Viewer3dControl.Mouse3dEventWheelDelegate(this.mpViewer_Mouse3dEventWheel);
			mpViewer.Mouse2dEventDown += new Viewer3dControl.Mouse2dEventDownDelegate(this.mpViewer_Mouse2dEventDown);
			mpViewer.Mouse2dEventMove += new Viewer3dControl.Mouse2dEventMoveDelegate(this.mpViewer_Mouse2dEventMove);
			mpViewer.Mouse2dEventUp += new Viewer3dControl.Mouse2dEventUpDelegate(this.mpViewer_Mouse2dEventUp);
			mpViewer.SpecialKeyDown += new Viewer3dControl.SpecialKeyDownDelegate(this.mpViewer_SpecialKeyDown);
			mpViewer.SpecialKeyUp += new Viewer3dControl.SpecialKeyUpDelegate(this.mpViewer_SpecialKeyUp);
		}


		/// <summary>
		/// Asks for a redraw of the existing command list without rebuilding it. Does nothing while
		/// no viewer is attached.
		/// </summary>
		public void RefreshViewer3d()
		{
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Safe to call from any thread in the sense that, off the viewer's thread, it queues
		/// itself with BeginInvoke and returns at once. On the viewer's thread it rebuilds the
		/// commands with pClearViewer true, which leaves only the background command and drops the
		/// viewer cache and any idle selection tool.
		/// </summary>
		public void ClearViewer3d()
		{
			if (mpViewer != null)
			{
				if (mpViewer.InvokeRequired)
				{
					mpViewer.BeginInvoke(new MethodInvoker(this.ClearViewer3d));
				}
				else
				{
					this.UpdateViewer3dCommands(true);
				}
			}
		}


		/// <summary>
		/// The main rebuild entry point. It needs both a form and a viewer. A call from another
		/// thread is queued once through mUpdateCommandsRequested and returns before anything is
		/// rebuilt. On the viewer's thread it refreshes menu state, sets whether centering is
		/// allowed, rebuilds the command list, and then passes the viewer's maximum texture size to
		/// the texture parameters.
		/// </summary>
		public void Update()
		{
			if (mpVxScanForm != null)
			{
				if (mpViewer != null)
				{
					if (mpViewer.InvokeRequired)
					{
						if (!mUpdateCommandsRequested)
						{
							mUpdateCommandsRequested = true;
							mpViewer.BeginInvoke(new MethodInvoker(this.Update));
						}
					}
					else
					{
						// Cleared before the rebuild rather than after it, so an Update arriving
						// from another thread during the rebuild can queue one more pass instead
						// of being dropped.
						mUpdateCommandsRequested = false;
						if (mpContextMenuUpdate != null)
						{
							mpContextMenuUpdate.Update();
						}
						// Centering the viewpoint is allowed only while the GUI is neither Running
						// nor AllDisabled.
						if (mpVxScanForm.GetGuiState() != ConfigurationGuiForm.GuiState.Running && mpVxScanForm.GetGuiState() != ConfigurationGuiForm.GuiState.AllDisabled && mpVxScanForm.GetGuiState() != ConfigurationGuiForm.GuiState.AllDisabled)
						{
							mpViewer.CenterViewpointEnabled = true;
						}
						else
						{
							mpViewer.CenterViewpointEnabled = false;
						}
						this.UpdateViewer3dCommands(false);
						// Runs on every UI-thread update, so the texture projection size limit
						// follows any change in the viewer's MaximumTextureSize.
						mpVxScanForm.GetTextureParameters().SetTextureProjectionSizeMaximum(mpViewer.MaximumTextureSize);
					}
				}
			}
		}


		/// <summary>
		/// Same effect as the Reset Viewpoint menu item. The viewpoint command is updated even
		/// without a viewer; only the refresh is skipped.
		/// </summary>
		public void ResetViewpointToSensorViewpoint()
		{
			this.UpdateViewpointScanCommand(ResetViewpoint.ToSensorViewpoint);
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		public void ChangeViewpointToFitScreen()
		{
			this.UpdateViewpointScanCommand(ResetViewpoint.FitToScreeen);
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// The lock state lives in the menu item's Checked flag, not in a separate field. Calling
		/// this before AttachViewer3d has built the menu throws a NullReferenceException.
		/// </summary>
		public bool GetLockViewpoint()
		{
			return mpLockViewpointToolStripMenuItem.Checked;
		}


		/// <summary>
		/// The two locks are mutually exclusive. Setting either one unchecks the other, even when
		/// pLock is false, so SetLockViewpoint(false) leaves both unlocked. The viewpoint command
		/// is then recomputed with no reset.
		/// </summary>
		public void SetLockViewpoint(bool pLock)
		{
			mpLockViewpointToolStripMenuItem.Checked = pLock;
			mpLockZoomToolStripMenuItem.Checked = false;
			this.UpdateViewpointScanCommand(ResetViewpoint.None);
		}


		public bool GetLockZoom()
		{
			return mpLockZoomToolStripMenuItem.Checked;
		}


		public void SetLockZoom(bool pLock)
		{
			mpLockZoomToolStripMenuItem.Checked = pLock;
			mpLockViewpointToolStripMenuItem.Checked = false;
			this.UpdateViewpointScanCommand(ResetViewpoint.None);
		}


		/// <summary>
		/// Each pointer must address at least three floats, red, green and blue, in 0..1. Each is
		/// scaled by 255 and truncated: 0.5 becomes 127.5 and then 127, and 1.0 becomes 255. The
		/// alpha of each existing corner color is kept. A value above 1 or below 0 yields an int
		/// outside 0..255, which Color.FromArgb rejects. The corner Color3d objects must already
		/// exist, which requires InitializeColor3d to have run.
		/// </summary>
		public unsafe void SetBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
		{
			mpBackgroundTopLeftColor3d.SetColor(Color.FromArgb(mpBackgroundTopLeftColor3d.GetColor().A, (int)(ppTopLeftColor[0] * 255.0), (int)(ppTopLeftColor[1] * 255.0), (int)(ppTopLeftColor[2] * 255.0)));
			mpBackgroundTopRightColor3d.SetColor(Color.FromArgb(mpBackgroundTopRightColor3d.GetColor().A, (int)(ppTopRightColor[0] * 255.0), (int)(ppTopRightColor[1] * 255.0), (int)(ppTopRightColor[2] * 255.0)));
			mpBackgroundBottomLeftColor3d.SetColor(Color.FromArgb(mpBackgroundBottomLeftColor3d.GetColor().A, (int)(ppBottomLeftColor[0] * 255.0), (int)(ppBottomLeftColor[1] * 255.0), (int)(ppBottomLeftColor[2] * 255.0)));
			mpBackgroundBottomRightColor3d.SetColor(Color.FromArgb(mpBackgroundBottomRightColor3d.GetColor().A, (int)(ppBottomRightColor[0] * 255.0), (int)(ppBottomRightColor[1] * 255.0), (int)(ppBottomRightColor[2] * 255.0)));
		}


		/// <summary>
		/// Picks the selection mode of the first active tool in the order features, surface,
		/// facets. A tool counts only when its selection is enabled, its move-object mode is off
		/// and its wrapper exists. If none applies, the enum's default value is passed on. The
		/// mouse manager turns that mode into the action text.
		/// </summary>
		public string[] GetActionText()
		{
			Viewer3d.SelectionMode lSelectionMode = default(Viewer3d.SelectionMode);
			if (this.IsFeature2dSelectionEnabled() && !mpVxScanForm.IsFeaturesMoveObjectModeEnabled() && mpFeaturesSelection2D != null)
			{
				lSelectionMode = mpFeaturesSelection2D.GetSelectionMode();
			}
			else if (this.IsSurface2dSelectionEnabled() && !mpVxScanForm.IsSurfaceMoveObjectModeEnabled() && mpSurfaceSelection2D != null)
			{
				lSelectionMode = mpSurfaceSelection2D.GetSelectionMode();
			}
			else if (this.IsFacets2dSelectionEnabled() && !mpVxScanForm.IsFacetsMoveObjectModeEnabled() && mpFacetsSelection2D != null)
			{
				lSelectionMode = mpFacetsSelection2D.GetSelectionMode();
			}
			return mpViewer.GetViewerMouseManager().GetActionText(lSelectionMode);
		}


		/// <summary>
		/// Recomputes the viewpoint command without resetting it. Used by the lock menu handlers
		/// after they change a Checked flag.
		/// </summary>
		internal void UpdateViewpointScanCommand()
		{
			this.UpdateViewpointScanCommand(ResetViewpoint.None);
		}


		/// <summary>
		/// Reads the state from the configuration form. Update and UpdateViewer3dCommands read it
		/// through mpVxScanForm.GetGuiState instead.
		/// </summary>
		internal bool IsRunning()
		{
			return mpVxScanForm.GetConfigurationGuiForm().GetGuiState() == ConfigurationGuiForm.GuiState.Running;
		}


		/// <summary>
		/// Does nothing without a viewer. Each Color3d gets a display name, a default color given
		/// as alpha, red, green, blue, the shared sub-path and its own value name. The first 23
		/// colors use localized names and are registered with the viewer's color form, so they can
		/// be edited through Change Display Colors. The last 16 use fixed English names and are
		/// never added to the color form.
		/// </summary>
		internal void InitializeColor3d()
		{
			if (mpViewer != null)
			{
				mpBackgroundTopLeftColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerBackgroundTopLeftColor3d"), Color.FromArgb(255, 191, 191, 255), VxScanViewer.spSubRegistryPath, "ColorOfBackgroundTopLeft");
				mpBackgroundTopRightColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerBackgroundTopRightColor3d"), Color.FromArgb(255, 191, 191, 255), VxScanViewer.spSubRegistryPath, "ColorOfBackgroundTopRight");
				mpBackgroundBottomLeftColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerBackgroundBottomLeftColor3d"), Color.FromArgb(255, 64, 64, 255), VxScanViewer.spSubRegistryPath, "ColorOfBackgroundBottomLeft");
				mpBackgroundBottomRightColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerBackgroundBottomRightColor3d"), Color.FromArgb(255, 64, 64, 255), VxScanViewer.spSubRegistryPath, "ColorOfBackgroundBottomRight");
				// The first argument of FromArgb is alpha. The wireframe uses 192 of 255, about 75
				// percent opaque, and the face fill 64, about 25 percent, so the box stays
				// see-through.
				mpVolumeBoundingBoxWireColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerVolumeBoundingBoxWireColor3d"), Color.FromArgb(192, 255, 192, 0), VxScanViewer.spSubRegistryPath, "ColorOfWireFrame");
				mpVolumeBoundingBoxFillColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerVolumeBoundingBoxFillColor3d"), Color.FromArgb(64, 192, 192, 0), VxScanViewer.spSubRegistryPath, "ColorOfFaceFill");
				mpVolumeBoundingBoxCornerColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerVolumeBoundingBoxCornerColor3d"), Color.FromArgb(128, 255, 192, 0), VxScanViewer.spSubRegistryPath, "ColorOfCorner");
				mpMoveVolumeWireFrameColor = new Color3d(mpResourceManager.GetString("VxScanViewerMoveVolumeWireFrameColor"), Color.FromArgb(255, 255, 0, 0), VxScanViewer.spSubRegistryPath, "ColorOfMoveVolumeWireFrame");
				mpPositioningFeatureColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerPositioningFeatureColor3d"), Color.FromArgb(255, 191, 191, 191), VxScanViewer.spSubRegistryPath, "ColorOfPositioningFeatures");
				mpInactivePositioningFeatureColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerInactivePositioningFeatureColor3d"), Color.FromArgb(255, 102, 102, 102), VxScanViewer.spSubRegistryPath, "ColorOfInactivePositioningFeatures");
				mpSelectedPositioningFeatureColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerSelectedPositioningFeatureColor3d"), Color.FromArgb(255, 255, 230, 51), VxScanViewer.spSubRegistryPath, "ColorOfSelectedPositioningFeatures");
				mpObservedPositioningFeatureColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerObservedPositioningFeatureColor3d"), Color.FromArgb(255, 230, 0, 51), VxScanViewer.spSubRegistryPath, "ColorOfObservedPositioningFeatures");
				mpCodedFeatureColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerCodedFeatureColor3d"), Color.FromArgb(255, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfCodedFeatures");
				// From here on, each Color3d takes an extra true argument, which the other colors
				// do not pass.
				mpInsideSurfaceColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerInsideSurfaceColor3d"), Color.FromArgb(255, 0, 51, 0), VxScanViewer.spSubRegistryPath, "ColorOfInsideSurface", true);
				mpOutsideSurfaceColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerOutsideSurfaceColor3d"), Color.FromArgb(255, 102, 26, 255), VxScanViewer.spSubRegistryPath, "ColorOfOutsideSurface", true);
				mpOutsideHighResSurfaceColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerOutsideHighResSurfaceColor3d"), Color.FromArgb(255, 255, 200, 0), VxScanViewer.spSubRegistryPath, "ColorOfOutsideHighResSurface", true);
				mpSelectedSurfaceColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerSelectedSurfaceColor3d"), Color.FromArgb(255, 255, 128, 0), VxScanViewer.spSubRegistryPath, "ColorOfSelectedSurface", true);
				mpOutsideFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerOutsideFacetsColor3d"), Color.FromArgb(255, 64, 64, 255), VxScanViewer.spSubRegistryPath, "ColorOfOutsideFacets", true);
				mpInsideFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerInsideFacetsColor3d"), Color.FromArgb(255, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfInsideFacets", true);
				mpUndeletedFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerUndeletedFacetsColor3d"), Color.FromArgb(25, 128, 128, 128), VxScanViewer.spSubRegistryPath, "ColorOfUndeletedFacets", true);
				mpSelectedFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerSelectedFacetsColor3d"), Color.FromArgb(255, 255, 128, 0), VxScanViewer.spSubRegistryPath, "ColorOfSelectedFacets", true);
				mpDeletedFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerDeletedFacetsColor3d"), Color.FromArgb(255, 255, 51, 26), VxScanViewer.spSubRegistryPath, "ColorOfDeletedFacets", true);
				mpProtectedFacetsColor3d = new Color3d(mpResourceManager.GetString("VxScanViewerProtectedFacetsColor3d"), Color.FromArgb(255, 204, 204, 0), VxScanViewer.spSubRegistryPath, "ColorOfExcludedFacets", true);
				// An existing color form has ClearColor called before the 23 AddColorToColorForm
				// calls, so running this method again does not start from the earlier list.
				if (mpViewer.GetColorForm() != null)
				{
					mpViewer.GetColorForm().ClearColor();
				}
				mpViewer.AddColorToColorForm(mpBackgroundTopLeftColor3d);
				mpViewer.AddColorToColorForm(mpBackgroundTopRightColor3d);
				mpViewer.AddColorToColorForm(mpBackgroundBottomLeftColor3d);
				mpViewer.AddColorToColorForm(mpBackgroundBottomRightColor3d);
				mpViewer.AddColorToColorForm(mpVolumeBoundingBoxWireColor3d);
				mpViewer.AddColorToColorForm(mpVolumeBoundingBoxFillColor3d);
				mpViewer.AddColorToColorForm(mpVolumeBoundingBoxCornerColor3d);
				mpViewer.AddColorToColorForm(mpMoveVolumeWireFrameColor);
				mpViewer.AddColorToColorForm(mpPositioningFeatureColor3d);
				mpViewer.AddColorToColorForm(mpInactivePositioningFeatureColor3d);
				mpViewer.AddColorToColorForm(mpSelectedPositioningFeatureColor3d);
				mpViewer.AddColorToColorForm(mpObservedPositioningFeatureColor3d);
				mpViewer.AddColorToColorForm(mpCodedFeatureColor3d);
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
				// The sub-path is set after all colors are added. Unlike the check above, this
				// call assumes GetColorForm returns a form.
				mpViewer.GetColorForm().SetSubRegistryPath(VxScanViewer.spSubRegistryPath);
				// These colors are built after the color form is set up and are not added to it,
				// so they keep the values their Color3d constructor gives them.
				mpLaserLineColor3d = new Color3d("Laser Line", Color.FromArgb(255, 255, 0, 0), VxScanViewer.spSubRegistryPath, "ColorOfLaserLine");
				mpCurrentSectionCurveColor3d = new Color3d("Current Section Curve", Color.FromArgb(255, 204, 102, 255), VxScanViewer.spSubRegistryPath, "ColorOfCurrentSectionCurve");
				mpPrimarySectionCurveColor3d = new Color3d("Primary Section Curve", Color.FromArgb(255, 102, 26, 255), VxScanViewer.spSubRegistryPath, "ColorOfPrimarySectionCurve");
				mpSecondarySectionColor3d = new Color3d("Secondary Section Curve", Color.FromArgb(102, 102, 102, 255), VxScanViewer.spSubRegistryPath, "ColorOfSecondarySectionCurve");
				mpClippingPlanesColor3d = new Color3d("Clipping Planes Wire Frame", Color.FromArgb(128, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfClippingPlanesWireFrame");
				mpClippingPlanesFillColor3d = new Color3d("Clipping Planes Face Fill", Color.FromArgb(25, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfClippingPlanesFaceFill");
				mpMovingClippingPlanesColors3d = new Color3d("Moving Clipping Planes Wire Frame", Color.FromArgb(255, 100, 0, 100), VxScanViewer.spSubRegistryPath, "ColorOfMovingClippingPlanesWireFrame");
				mpEntitiesDefaultColor3d = new Color3d("Entities Default", Color.FromArgb(255, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfEntitiesDefault");
				mpSelectedEntityColor3d = new Color3d("Selected Entities", Color.FromArgb(255, 255, 230, 51), VxScanViewer.spSubRegistryPath, "ColorOfSelectedEntity");
				mpTextureProjectionPrimitiveColor3d = new Color3d("Texture Projection", Color.FromArgb(255, 0, 0, 0), VxScanViewer.spSubRegistryPath, "ColorOfTextureProjectionPrimitive");
				mpEditedTextureProjectionPrimitiveColor3d = new Color3d("Edited Texture Projection", Color.FromArgb(255, 0, 0, 255), VxScanViewer.spSubRegistryPath, "ColorOfEditedTextureProjectionPrimitive");
				mpTrackerTargetColor = new Color3d("Tracker Point", Color.FromArgb(255, 255, 255, 255), VxScanViewer.spSubRegistryPath, "ColorOfTrackerTarget");
				mpHighlightTrackerTargetColor = new Color3d("Highlighted Tracker Point", Color.FromArgb(255, 255, 230, 51), VxScanViewer.spSubRegistryPath, "ColorOfHighlightedTrackerTarget");
				mpAnchorColor = new Color3d("Anchor", Color.FromArgb(255, 0, 255, 0), VxScanViewer.spSubRegistryPath, "ColorOfAnchor");
				mpHighlightAnchorColor = new Color3d("Highlighted Anchor", Color.FromArgb(255, 255, 230, 51), VxScanViewer.spSubRegistryPath, "ColorOfHighlightedAnchor");
				mpNotFoundAnchorColor = new Color3d("Not Found Anchor", Color.FromArgb(255, 255, 0, 255), VxScanViewer.spSubRegistryPath, "ColorOfNotFoundAnchor");
			}
		}


		/// <summary>
		/// Builds every item on each call, wires each Click handler, and adds items in a fixed
		/// order split by four separators: view, display, selection tools, selection scope and
		/// foreground. The features, surface and facets variants of Move Object, Rectangle and Free
		/// Form are all added, each with the same caption key. Nothing here sets which variants are
		/// visible or checked. SuspendLayout and ResumeLayout(false) batch the additions into one
		/// layout pass.
		/// </summary>
		private void CreateContextMenu()
		{
			mpContextMenu = new ContextMenuStrip();
			mpContextMenu.SuspendLayout();
			mpResetViewpointToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerResetViewpointToolStripMenuItem"));
			mpResetViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpResetViewpointToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpResetViewpointToolStripMenuItem);
			mpCenterViewpointToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerCenterViewpointToolStripMenuItem"));
			mpCenterViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpCenterViewpointToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpCenterViewpointToolStripMenuItem);
			mpFitToScreenToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFitToScreenToolStripMenuItem"));
			mpFitToScreenToolStripMenuItem.Click += new System.EventHandler(this.mpFitToScreenToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFitToScreenToolStripMenuItem);
			mpLockZoomToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerLockZoomToolStripMenuItem"));
			mpLockZoomToolStripMenuItem.Click += new System.EventHandler(this.mpLockZoomToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpLockZoomToolStripMenuItem);
			mpLockViewpointToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerLockViewpointToolStripMenuItem"));
			mpLockViewpointToolStripMenuItem.Click += new System.EventHandler(this.mpLockViewpointToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpLockViewpointToolStripMenuItem);
			mpShowVolumeBoundingBoxToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerShowVolumeBoundingBoxToolStripMenuItem"));
			mpShowVolumeBoundingBoxToolStripMenuItem.Click += new System.EventHandler(this.mpShowVolumeBoundingBoxToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpShowVolumeBoundingBoxToolStripMenuItem);
			mpShowTextureMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerShowTextureMenuItem"));
			mpShowTextureMenuItem.Click += new System.EventHandler(this.mpShowTextureMenuItem_Click);
			mpContextMenu.Items.Add(mpShowTextureMenuItem);
			mpShowProjectionPrimitiveToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerShowProjectionPrimitiveToolStripMenuItem"));
			mpShowProjectionPrimitiveToolStripMenuItem.Click += new System.EventHandler(this.mpShowProjectionPrimitiveToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpShowProjectionPrimitiveToolStripMenuItem);
			mpChangeDisplayColorsMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerChangeDisplayColorsMenuItem"));
			mpChangeDisplayColorsMenuItem.Click += new System.EventHandler(this.mpChangeDisplayColorsMenuItem_Click);
			mpContextMenu.Items.Add(mpChangeDisplayColorsMenuItem);
			mpToolStripSeparator1 = new ToolStripSeparator();
			mpContextMenu.Items.Add(mpToolStripSeparator1);
			// Parent items of submenus, namely Display Point, Display Facets, Shading and both
			// Brush Selection items, get no Click handler. Only their children act.
			mpDisplayPointToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerDisplayPointToolStripMenuItem"));
			mpCurvesToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerCurvesToolStripMenuItem"));
			mpCurvesToolStripMenuItem.Click += new System.EventHandler(this.mpCurvesToolStripMenuItem_Click);
			mpVerticesToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerVerticesToolStripMenuItem"));
			mpVerticesToolStripMenuItem.Click += new System.EventHandler(this.mpVerticesToolStripMenuItem_Click);
			mpDisplayPointToolStripMenuItem.DropDownItems.Add(mpCurvesToolStripMenuItem);
			mpDisplayPointToolStripMenuItem.DropDownItems.Add(mpVerticesToolStripMenuItem);
			mpContextMenu.Items.Add(mpDisplayPointToolStripMenuItem);
			mpDisplayFacetsToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerDisplayFacetsToolStripMenuItem"));
			mpFacetsToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFacetsToolStripMenuItem"));
			mpFacetsToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsToolStripMenuItem_Click);
			mpWireFrameToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerWireFrameToolStripMenuItem"));
			mpWireFrameToolStripMenuItem.Click += new System.EventHandler(this.mpWireFrameToolStripMenuItem_Click);
			mpFacetsWireFrameToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFacetsWireFrameToolStripMenuItem"));
			mpFacetsWireFrameToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsWireFrameToolStripMenuItem_Click);
			mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpFacetsToolStripMenuItem);
			mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpWireFrameToolStripMenuItem);
			mpDisplayFacetsToolStripMenuItem.DropDownItems.Add(mpFacetsWireFrameToolStripMenuItem);
			mpContextMenu.Items.Add(mpDisplayFacetsToolStripMenuItem);
			mpShadingToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerShadingToolStripMenuItem"));
			mpSmoothShadingToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerSmoothShadingToolStripMenuItem"));
			mpSmoothShadingToolStripMenuItem.Click += new System.EventHandler(this.mpSmoothShadingToolStripMenuItem_Click);
			mpFlatShadingToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFlatShadingToolStripMenuItem"));
			mpFlatShadingToolStripMenuItem.Click += new System.EventHandler(this.mpFlatShadingToolStripMenuItem_Click);
			mpShadingToolStripMenuItem.DropDownItems.Add(mpSmoothShadingToolStripMenuItem);
			mpShadingToolStripMenuItem.DropDownItems.Add(mpFlatShadingToolStripMenuItem);
			mpContextMenu.Items.Add(mpShadingToolStripMenuItem);
			mpQuickRenderToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerQuickRenderToolStripMenuItem"));
			mpQuickRenderToolStripMenuItem.Click += new System.EventHandler(this.mpQuickRenderToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpQuickRenderToolStripMenuItem);
			mpToolStripSeparator2 = new ToolStripSeparator();
			mpContextMenu.Items.Add(mpToolStripSeparator2);
			mpFeaturesMoveObjectToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerMoveObjectToolStripMenuItem"));
			mpFeaturesMoveObjectToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesMoveObjectToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFeaturesMoveObjectToolStripMenuItem);
			mpSurfaceMoveObjectToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerMoveObjectToolStripMenuItem"));
			mpSurfaceMoveObjectToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceMoveObjectToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpSurfaceMoveObjectToolStripMenuItem);
			mpFacetsMoveObjectToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerMoveObjectToolStripMenuItem"));
			mpFacetsMoveObjectToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsMoveObjectToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFacetsMoveObjectToolStripMenuItem);
			mpFeaturesRectangleSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerRectangleSelectionToolStripMenuItem"));
			mpFeaturesRectangleSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesRectangleSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFeaturesRectangleSelectionToolStripMenuItem);
			mpSurfaceRectangleSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerRectangleSelectionToolStripMenuItem"));
			mpSurfaceRectangleSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceRectangleSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpSurfaceRectangleSelectionToolStripMenuItem);
			mpFacetsRectangleSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerRectangleSelectionToolStripMenuItem"));
			mpFacetsRectangleSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsRectangleSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFacetsRectangleSelectionToolStripMenuItem);
			mpFeaturesFreeFormSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFreeFormSelectionToolStripMenuItem"));
			mpFeaturesFreeFormSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFeaturesFreeFormSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFeaturesFreeFormSelectionToolStripMenuItem);
			mpSurfaceFreeFormSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFreeFormSelectionToolStripMenuItem"));
			mpSurfaceFreeFormSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceFreeFormSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpSurfaceFreeFormSelectionToolStripMenuItem);
			mpFacetsFreeFormSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerFreeFormSelectionToolStripMenuItem"));
			mpFacetsFreeFormSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsFreeFormSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpFacetsFreeFormSelectionToolStripMenuItem);
			mpSurfaceBrushSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerBrushSelectionToolStripMenuItem"));
			mpSurfaceSmallBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerSmallBrushToolStripMenuItem"));
			mpSurfaceSmallBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceSmallBrushToolStripMenuItem_Click);
			mpSurfaceMediumBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerMediumBrushToolStripMenuItem"));
			mpSurfaceMediumBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceMediumBrushToolStripMenuItem_Click);
			mpSurfaceLargeBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerLargeBrushToolStripMenuItem"));
			mpSurfaceLargeBrushToolStripMenuItem.Click += new System.EventHandler(this.mpSurfaceLargeBrushToolStripMenuItem_Click);
			mpSurfaceBrushSelectionToolStripMenuItem.DropDownItems.Add(mpSurfaceSmallBrushToolStripMenuItem);
			mpSurfaceBrushSelectionToolStripMenuItem.DropDownItems.Add(mpSurfaceMediumBrushToolStripMenuItem);
			mpSurfaceBrushSelectionToolStripMenuItem.DropDownItems.Add(mpSurfaceLargeBrushToolStripMenuItem);
			mpContextMenu.Items.Add(mpSurfaceBrushSelectionToolStripMenuItem);
			mpFacetsBrushSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerBrushSelectionToolStripMenuItem"));
			mpFacetsSmallBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerSmallBrushToolStripMenuItem"));
			mpFacetsSmallBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsSmallBrushToolStripMenuItem_Click);
			mpFacetsMediumBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerMediumBrushToolStripMenuItem"));
			mpFacetsMediumBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsMediumBrushToolStripMenuItem_Click);
			mpFacetsLargeBrushToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerLargeBrushToolStripMenuItem"));
			mpFacetsLargeBrushToolStripMenuItem.Click += new System.EventHandler(this.mpFacetsLargeBrushToolStripMenuItem_Click);
			mpFacetsBrushSelectionToolStripMenuItem.DropDownItems.Add(mpFacetsSmallBrushToolStripMenuItem);
			mpFacetsBrushSelectionToolStripMenuItem.DropDownItems.Add(mpFacetsMediumBrushToolStripMenuItem);
			mpFacetsBrushSelectionToolStripMenuItem.DropDownItems.Add(mpFacetsLargeBrushToolStripMenuItem);
			mpContextMenu.Items.Add(mpFacetsBrushSelectionToolStripMenuItem);
			mpToolStripSeparator3 = new ToolStripSeparator();
			mpContextMenu.Items.Add(mpToolStripSeparator3);
			mpSelectThroughToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerSelectThroughToolStripMenuItem"));
			mpSelectThroughToolStripMenuItem.Click += new System.EventHandler(this.mpSelectThroughToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpSelectThroughToolStripMenuItem);
			mpSelectVisibleToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerSelectVisibleToolStripMenuItem"));
			mpSelectVisibleToolStripMenuItem.Click += new System.EventHandler(this.mpSelectVisibleToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpSelectVisibleToolStripMenuItem);
			mpClearSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerClearSelectionToolStripMenuItem"));
			mpClearSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpClearSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpClearSelectionToolStripMenuItem);
			mpReverseSelectionToolStripMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerReverseSelectionToolStripMenuItem"));
			mpReverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.mpReverseSelectionToolStripMenuItem_Click);
			mpContextMenu.Items.Add(mpReverseSelectionToolStripMenuItem);
			mpToolStripSeparator4 = new ToolStripSeparator();
			mpContextMenu.Items.Add(mpToolStripSeparator4);
			mpLoadForegroundMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerLoadForegroundMenuItem"));
			mpLoadForegroundMenuItem.Click += new System.EventHandler(this.mpLoadForegroundMenuItem_Click);
			mpContextMenu.Items.Add(mpLoadForegroundMenuItem);
			mpRemoveForegroundMenuItem = new ToolStripMenuItem(mpResourceManager.GetString("VxScanViewerRemoveForegroundMenuItem"));
			mpRemoveForegroundMenuItem.Click += new System.EventHandler(this.mpRemoveForegroundMenuItem_Click);
			mpContextMenu.Items.Add(mpRemoveForegroundMenuItem);
			mpContextMenu.ResumeLayout(false);
		}


		/// <summary>
		/// Rebuilds the whole command list between BeginUpdateCommands and EndUpdateCommands.
		/// Commands and selection commands are cleared, and the background is always added first.
		/// Scene commands are added only when pClearViewer is false and drawing is allowed: the GUI
		/// is not AllDisabled, or an entity is being created, which overrides AllDisabled.
		/// Otherwise the viewer cache is cleared and idle selection tools are dropped, leaving just
		/// the background.
		/// </summary>
		private void UpdateViewer3dCommands(bool pClearViewer)
		{
			if (mpVxScanForm != null)
			{
				if (mpViewer != null)
				{
					bool lDrawCommand = mpVxScanForm.GetGuiState() != ConfigurationGuiForm.GuiState.AllDisabled || mpVxScanForm.GetCreatingEntity();
					mpViewer.BeginUpdateCommands();
					mpViewer.ClearCommands();
					mpViewer.ClearSelectionCommands();
					mpViewer.AddCommand(new DrawBackgroundCommand(mpBackgroundTopLeftColor3d, mpBackgroundTopRightColor3d, mpBackgroundBottomLeftColor3d, mpBackgroundBottomRightColor3d));
					if (!pClearViewer && lDrawCommand)
					{
						// Dispatches on the display type to one builder. Each builder that fetches
						// the scan adds nothing when GetScan returns null, and a display type not
						// named here adds nothing, so in both cases the background is all that is
						// drawn.
						switch (mpVxScanForm.GetSelectionManager().GetDisplayType())
						{
							case DisplayType.Project:
								this.CreateScanCommands();
								break;
							case DisplayType.Features:
								this.CreateFeaturesCommands();
								break;
							case DisplayType.Feature:
								this.CreateFeatureCommands();
								break;
							case DisplayType.Entities:
								this.CreateEntitiesCommands();
								break;
							case DisplayType.Entity:
								this.CreateEntityCommands();
								break;
							case DisplayType.TrackingModels:
								this.CreateTrackingModelsCommands();
								break;
							case DisplayType.TrackingModel:
								this.CreateTrackingModelCommands();
								break;
							case DisplayType.TrackingModelFeature:
								this.CreateTrackingModelFeatureCommands();
								break;
							case DisplayType.TrackingSequences:
								this.CreateTrackingSequencesCommands();
								break;
							case DisplayType.TrackingSequence:
								this.CreateTrackingSequenceCommands();
								break;
							case DisplayType.TrackingSequenceModel:
								this.CreateTrackingSequenceModelCommands();
								break;
							case DisplayType.TrackingSequenceModelFeature:
								this.CreateTrackingSequenceModelFeatureCommands();
								break;
							case DisplayType.Points:
								this.CreatePointsCommands();
								break;
							case DisplayType.Surface:
								this.CreateSurfaceCommands();
								break;
							case DisplayType.Facets:
								this.CreateFacetsCommands();
								break;
							case DisplayType.Boundary:
								this.CreateBoundaryCommands();
								break;
							case DisplayType.Texture:
								this.CreateTextureCommands();
								break;
							case DisplayType.RecycleBin:
								this.CreateRecycleBinCommands();
								break;
							case DisplayType.DeletedFacets:
								this.CreateDeletedFacetsCommands();
								break;
						}
					}
					else
					{
						mpViewer.ClearViewerCache();
						this.DeleteSelectionWrapper();
					}
					mpViewer.EndUpdateCommands();
				}
			}
		}


		/// <summary>
		/// While the GUI is Running, draws acquisition data: splats, laser curves and 3D images.
		/// Otherwise it draws facets and scan entities. In both cases it then appends positioning
		/// features, origin, volume box, clipping planes, the optional foreground, distance meter
		/// and position-lost indicator, and finally the selection setup.
		/// </summary>
		private void CreateScanCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreatePositioningFeaturesCommands(lpScan);
				if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() == ConfigurationGuiForm.GuiState.Running ? true : false)
				{
					this.CreateSplatsCommands(lpScan);
					this.CreateLaserCurvesCommand(lpScan);
					this.Create3dImagesCommands(lpScan);
				}
				else
				{
					this.CreateFacetsCommands(lpScan);
					this.CreateScanEntitiesCommand(lpScan);
				}
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateDistanceMeterCommand(lpScan);
				this.CreatePositionLostCommand(lpScan);
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// During rigid-body creation the probe and scene commands replace the positioning
		/// features. Entity-building overlays, probing and the usual volume and overlay commands
		/// follow. CreateSelectionCommands always runs last, so the selection tool matches the
		/// current state.
		/// </summary>
		private void CreateFeaturesCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					this.CreateRigidBodyCreationCommands();
				}
				else
				{
					this.CreatePositioningFeaturesCommands(lpScan);
				}
				this.CreateBuildEntityFeaturesCommand();
				this.CreateBuildEntityCommand();
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateDistanceMeterCommand(lpScan);
				this.CreatePositionLostCommand(lpScan);
				this.CreateProbingCommand();
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Like the Features display, but it also draws facets and omits the distance meter,
		/// position-lost and probing commands.
		/// </summary>
		private void CreateFeatureCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					this.CreateRigidBodyCreationCommands();
				}
				else
				{
					this.CreatePositioningFeaturesCommands(lpScan);
				}
				this.CreateFacetsCommands(lpScan);
				this.CreateBuildEntityFeaturesCommand();
				this.CreateBuildEntityCommand();
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Does nothing unless entities are supported. Positioning features are drawn here only
		/// while probing has started.
		/// </summary>
		private void CreateEntitiesCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().IsEntitySupported())
			{
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					if (mpVxScanForm.GetTrackerManagerGui().IsProbingStarted())
					{
						this.CreatePositioningFeaturesCommands(lpScan);
					}
					this.CreateFacetsCommands(lpScan);
					this.CreateScanEntitiesCommand(lpScan);
					this.CreateProbingCommand();
					this.CreateBoundingBoxCommand(lpScan);
					this.CreateClippingPlanesCommand(lpScan);
					if (mpForegroundImage != null)
					{
						mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
					}
					this.CreateSelectionCommands();
				}
			}
		}


		/// <summary>
		/// Same base as Entities, plus the entity-building command and the entity color-map
		/// overlay. Positioning features are never drawn in this view.
		/// </summary>
		private void CreateEntityCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().IsEntitySupported())
			{
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					this.CreateFacetsCommands(lpScan);
					this.CreateScanEntitiesCommand(lpScan);
					this.CreateBuildEntityCommand();
					this.CreateProbingCommand();
					this.CreateBoundingBoxCommand(lpScan);
					this.CreateClippingPlanesCommand(lpScan);
					if (mpForegroundImage != null)
					{
						mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
					}
					this.CreateOverlayEntityColorMapCommand(lpScan);
					this.CreateSelectionCommands();
				}
			}
		}


		/// <summary>
		/// Does nothing unless tracking is supported. During rigid-body creation it shows the probe
		/// and scene; otherwise it calls the Scan* overload with false.
		/// </summary>
		private void CreateTrackingModelsCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().IsTrackingSupported())
			{
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
					{
						this.CreateRigidBodyCreationCommands();
					}
					else
					{
						this.CreateTrackingModelsCommands(lpScan, false);
					}
					this.CreateOriginCommand(lpScan);
					this.CreateSelectionCommands();
				}
			}
		}


		private void CreateTrackingSequencesCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().IsTrackingSupported())
			{
			}
		}


		/// <summary>
		/// Draws the point curves with origin, volume box, clipping planes and optional foreground,
		/// then sets up selection.
		/// </summary>
		private void CreatePointsCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreateCurvesCommand(lpScan);
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Positioning features appear in the Surface view only while the volume or clipping planes
		/// are being moved. They also appear when the surface parameters changed, volume
		/// positioning is manual and there are no curves. Example: not moving, parameters changed,
		/// automatic positioning off and an empty curve array give 1, so the features are drawn.
		/// The same case with automatic positioning on gives 0, so they are not. The edited box and
		/// moving planes are appended before the regular box and planes.
		/// </summary>
		private void CreateSurfaceCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				bool lSurfaceParametersChanged = mpVxScanForm.GetSurfaceParameters().IsMovingVolume();
				lSurfaceParametersChanged = mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes() || lSurfaceParametersChanged;
				if (mpVxScanForm.GetParametersManager().IsSurfaceParametersChanged())
				{
					int lManualVolumeWithoutCurves;
					// The Surface check is always true inside this builder, so the result rests on
					// the other two conditions.
					if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface && !mpVxScanForm.GetSurfaceParameters().GetUseAutomaticVolumePositioning() && mpVxScanForm.GetConfigurationGuiForm().IsCurveArrayEmpty())
					{
						lManualVolumeWithoutCurves = 1;
					}
					else
					{
						lManualVolumeWithoutCurves = 0;
					}
					lSurfaceParametersChanged = lSurfaceParametersChanged || lManualVolumeWithoutCurves != 0;
				}
				if (lSurfaceParametersChanged)
				{
					this.CreatePositioningFeaturesCommands(lpScan);
				}
				this.CreateSplatsCommands(lpScan);
				this.CreateOriginCommand(lpScan);
				this.CreateEditedBoundingBoxCommand(lpScan);
				this.CreateMovingClippingPlanesCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateDistanceMeterCommand(lpScan);
				this.CreatePositionLostCommand(lpScan);
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Draws facets. While an entity is being created it adds scan entities and the entity
		/// being built; otherwise it draws the origin. Volume box, clipping planes, foreground,
		/// color-map overlay and selection setup follow.
		/// </summary>
		private void CreateFacetsCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreateFacetsCommands(lpScan);
				if (mpVxScanForm.GetCreatingEntity())
				{
					this.CreateScanEntitiesCommand(lpScan);
					this.CreateBuildEntityCommand();
				}
				else
				{
					this.CreateOriginCommand(lpScan);
				}
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateOverlayEntityColorMapCommand(lpScan);
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Does nothing unless texture is supported. Adds the texture projection primitive on top
		/// of the facets.
		/// </summary>
		private void CreateTextureCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().IsTextureSupported())
			{
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					this.CreateFacetsCommands(lpScan);
					this.CreateTextureProjectionPrimitiveCommand(lpScan);
					this.CreateOriginCommand(lpScan);
					this.CreateBoundingBoxCommand(lpScan);
					this.CreateClippingPlanesCommand(lpScan);
					if (mpForegroundImage != null)
					{
						mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
					}
					this.CreateSelectionCommands();
				}
			}
		}


		/// <summary>
		/// Same sequence as DeletedFacets: facets, origin, volume box, clipping planes, optional
		/// foreground and selection setup.
		/// </summary>
		private void CreateRecycleBinCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreateFacetsCommands(lpScan);
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateSelectionCommands();
			}
		}


		private void CreateDeletedFacetsCommands()
		{
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreateFacetsCommands(lpScan);
				this.CreateOriginCommand(lpScan);
				this.CreateBoundingBoxCommand(lpScan);
				this.CreateClippingPlanesCommand(lpScan);
				if (mpForegroundImage != null)
				{
					mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
				}
				this.CreateSelectionCommands();
			}
		}


		/// <summary>
		/// Draws the editable volume box. Five conditions must all hold: the reference section
		/// exists and its total box has a minimum or maximum set, the surface parameters changed,
		/// mShowVolumeBoundingBox is on, and automatic octree is off. UpdateManipulationMode runs
		/// first so the viewer's drag mode matches the volume's moving state. The move-volume color
		/// is used for both wire and fill.
		/// </summary>
		private void CreateEditedBoundingBoxCommand(Scan* lpScan)
		{
			bool lDisplayBoundingBox = false;
			ScanSection* lpScanSection = lpScan->ReferenceScanSection;
			if (lpScanSection != null)
			{
				// lpScan is dereferenced without a null check; the calling builder has already
				// checked it.
				lDisplayBoundingBox = lpScanSection->SectionTotalBoundingBox.TheMin.Set;
				lDisplayBoundingBox = lpScanSection->SectionTotalBoundingBox.TheMax.Set || lDisplayBoundingBox;
			}
			lDisplayBoundingBox = mpVxScanForm.GetParametersManager().IsSurfaceParametersChanged() && lDisplayBoundingBox;
			lDisplayBoundingBox = mShowVolumeBoundingBox && lDisplayBoundingBox;
			if (lDisplayBoundingBox && !mpVxScanForm.GetSurfaceParameters().GetUseAutomaticOctree())
			{
				this.UpdateManipulationMode();
				Color3d lFacesFillColor32 = mpMoveVolumeWireFrameColor;
				mpViewer.AddCommand(new DrawEditedBoundingBoxCommand((BoundingBox3d*)mpVxScanForm.GetSurfaceParameters().GetVolumeBoundingBox(), lFacesFillColor32, lFacesFillColor32, true, mpVxScanForm.GetSurfaceParameters().IsMovingVolume()));
			}
		}


		/// <summary>
		/// Same gate as CreateEditedBoundingBoxCommand with one more condition, clipping planes in
		/// use. The planes are placed on the same volume box, and the last argument says whether
		/// they are currently being moved.
		/// </summary>
		private void CreateMovingClippingPlanesCommand(Scan* lpScan)
		{
			bool lDisplayBoundingBox = false;
			ScanSection* lpScanSection = lpScan->ReferenceScanSection;
			if (lpScanSection != null)
			{
				lDisplayBoundingBox = lpScanSection->SectionTotalBoundingBox.TheMin.Set;
				lDisplayBoundingBox = lpScanSection->SectionTotalBoundingBox.TheMax.Set || lDisplayBoundingBox;
			}
			lDisplayBoundingBox = mpVxScanForm.GetParametersManager().IsSurfaceParametersChanged() && lDisplayBoundingBox;
			lDisplayBoundingBox = mpVxScanForm.GetSurfaceParameters().GetUseClippingPlanes() && lDisplayBoundingBox;
			lDisplayBoundingBox = mShowVolumeBoundingBox && lDisplayBoundingBox;
			if (lDisplayBoundingBox && !mpVxScanForm.GetSurfaceParameters().GetUseAutomaticOctree())
			{
				this.UpdateManipulationMode();
				mpViewer.AddCommand(new DrawMovingClippingPlanesCommand((BoundingBox3d*)mpVxScanForm.GetSurfaceParameters().GetVolumeBoundingBox(), mpMovingClippingPlanesColors3d, mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes()));
			}
		}


		private void CreateForegroundImageCommand()
		{
			if (mpForegroundImage != null)
			{
				mpViewer.AddCommand(new DrawForegroundImageCommand(mpForegroundImage));
			}
		}


		/// <summary>
		/// Added only outside Running while an entity is being created and the wizard exists and
		/// returns a command. The wizard's object itself is added on each rebuild, and the wizard
		/// keeps it between rebuilds.
		/// </summary>
		private void CreateBuildEntityFeaturesCommand()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.Running)
			{
				if (mpVxScanForm.GetCreatingEntity())
				{
					if (mpVxScanForm.mpEntityFrameWizard != null)
					{
						if (mpVxScanForm.mpEntityFrameWizard.GetBuildEntityFeaturesViewer3dCommand() != null)
						{
							mpViewer.AddCommand(mpVxScanForm.mpEntityFrameWizard.GetBuildEntityFeaturesViewer3dCommand());
						}
					}
				}
			}
		}


		/// <summary>
		/// Same gates as CreateBuildEntityFeaturesCommand, for the wizard's entity command.
		/// </summary>
		private void CreateBuildEntityCommand()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.Running)
			{
				if (mpVxScanForm.GetCreatingEntity())
				{
					if (mpVxScanForm.mpEntityFrameWizard != null)
					{
						if (mpVxScanForm.mpEntityFrameWizard.GetBuildEntityViewer3dCommand() != null)
						{
							mpViewer.AddCommand(mpVxScanForm.mpEntityFrameWizard.GetBuildEntityViewer3dCommand());
						}
					}
				}
			}
		}


		/// <summary>
		/// Outside Running and while probing, adds the probe and the tracker scene. The scene uses
		/// the tracker, anchor, highlight and not-found colors from InitializeColor3d.
		/// </summary>
		private void CreateProbingCommand()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.Running)
			{
				if (mpVxScanForm.GetTrackerManagerGui().IsProbingStarted())
				{
					mpViewer.AddCommand(new DrawProbeCommand(mpVxScanForm.GetTrackerManagerGui()));
					mpViewer.AddCommand(new DrawSceneCommand(mpVxScanForm.GetTrackerManagerGui(), mpTrackerTargetColor, mpAnchorColor, mpHighlightTrackerTargetColor, mpHighlightAnchorColor, mpNotFoundAnchorColor, true));
				}
			}
		}


		/// <summary>
		/// Adds the same probe and scene pair as CreateProbingCommand, but is gated on rigid-body
		/// creation. Callers test that condition already, so here it is rechecked.
		/// </summary>
		private void CreateRigidBodyCreationCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.Running)
			{
				if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpViewer.AddCommand(new DrawProbeCommand(mpVxScanForm.GetTrackerManagerGui()));
					mpViewer.AddCommand(new DrawSceneCommand(mpVxScanForm.GetTrackerManagerGui(), mpTrackerTargetColor, mpAnchorColor, mpHighlightTrackerTargetColor, mpHighlightAnchorColor, mpNotFoundAnchorColor, true));
				}
			}
		}


		/// <summary>
		/// While Running, every idle selection tool is dropped. Otherwise a tool from
		/// CreateSelectionWrapper sets the cursor, adds its overlay command and switches the viewer
		/// to 2D moves. With no tool the viewer returns to 3D moves and the default cursor, and
		/// mouse click events are enabled only for a non-empty scan. An empty scan enables them
		/// only in feature or tracking displays during rigid-body creation with features
		/// move-object mode on.
		/// </summary>
		private void CreateSelectionCommands()
		{
			if (mpVxScanForm.GetConfigurationGuiForm().GetGuiState() == ConfigurationGuiForm.GuiState.Running)
			{
				this.DeleteSelectionWrapper();
			}
			else
			{
				Viewer3d.Selection2dWrapper lpSelectionWrapper = this.CreateSelectionWrapper();
				// The cursors come from manifest resources of this assembly named "select.cur",
				// "fselect.cur" and "bselect.cur".
				Assembly assembly = Assembly.GetExecutingAssembly();
				Stream cursorStream;
				if (lpSelectionWrapper != null)
				{
					switch (lpSelectionWrapper.GetSelectionMode())
					{
						case Viewer3d.SelectionMode.Rectangle:
							cursorStream = assembly.GetManifestResourceStream("select.cur");
							mpViewer.Cursor = new Cursor(cursorStream);
							mpViewer.AddSelectionCommand(new DrawSelectionCommand(lpSelectionWrapper));
							mpViewer.CurrentMoveMode = MoveMode.Move2D;
							break;
						case Viewer3d.SelectionMode.FreeForm:
							cursorStream = assembly.GetManifestResourceStream("fselect.cur");
							mpViewer.Cursor = new Cursor(cursorStream);
							mpViewer.AddSelectionCommand(new DrawSelectionCommand(lpSelectionWrapper));
							mpViewer.CurrentMoveMode = MoveMode.Move2D;
							break;
						case Viewer3d.SelectionMode.SmallBrush:
						case Viewer3d.SelectionMode.MediumBrush:
						case Viewer3d.SelectionMode.LargeBrush:
							cursorStream = assembly.GetManifestResourceStream("bselect.cur");
							mpViewer.Cursor = new Cursor(cursorStream);
							mpViewer.AddSelectionCommand(new DrawBrushSelectionCommand(lpSelectionWrapper));
							mpViewer.CurrentMoveMode = MoveMode.Move2D;
							break;
						// A mode not listed above only resets the cursor; CurrentMoveMode keeps
						// its previous value.
						default:
							mpViewer.Cursor = Cursors.Default;
							break;
					}
				}
				else
				{
					mpViewer.Cursor = Cursors.Default;
					mpViewer.CurrentMoveMode = MoveMode.Move3D;
					if (!mpVxScanForm.GetConfigurationGuiForm().IsCurrentScanEmpty() && mpVxScanForm.GetConfigurationGuiForm().GetGuiState() != ConfigurationGuiForm.GuiState.Running)
					{
						mpViewer.EnableMouseClickEvent(true);
					}
					else
					{
						if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModel || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModels)
						{
							if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted() && mpVxScanForm.IsFeaturesMoveObjectModeEnabled())
							{
								mpViewer.EnableMouseClickEvent(true);
								return;
							}
						}
						mpViewer.EnableMouseClickEvent(false);
					}
				}
			}
		}


		/// <summary>
		/// Starts by dropping idle tools, so only a tool still mid-selection survives. The
		/// surviving field is non-null, so it is returned again instead of a new one. A new wrapper
		/// takes its mode from the form and its size from the viewer's current width and height,
		/// and subscribes to SelectionConfirmed. Display types are exclusive, so at most one branch
		/// assigns the result.
		/// </summary>
		private Selection2dWrapper CreateSelectionWrapper()
		{
			this.DeleteSelectionWrapper();
			Selection2dWrapper lpSelectionWrapper = null;
			SelectionMode lSelectionMode;
			if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features)
			{
				if (mpVxScanForm.GetSelectionManager().GetFeaturesSelection().IsFeaturesSelectionPossible() && !mpVxScanForm.IsFeaturesMoveObjectModeEnabled())
				{
					if (mpFeaturesSelection2D == null)
					{
						lSelectionMode = mpVxScanForm.GetFeaturesSelectionMode();
						switch (lSelectionMode)
						{
							case SelectionMode.Rectangle:
								mpFeaturesSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.Rectangle, mpViewer.Width, mpViewer.Height);
								break;
							case SelectionMode.FreeForm:
								mpFeaturesSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.FreeForm, mpViewer.Width, mpViewer.Height);
								break;
						}
						mpFeaturesSelection2D.SelectionConfirmed += new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					}
					lpSelectionWrapper = mpFeaturesSelection2D;
				}
			}
			// Tracking displays share the features tool and offer it only during rigid-body
			// creation, with features selection possible and move-object mode off.
			if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModel || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModels)
			{
				if (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted() && mpVxScanForm.GetSelectionManager().GetFeaturesSelection().IsFeaturesSelectionPossible() && !mpVxScanForm.IsFeaturesMoveObjectModeEnabled())
				{
					if (mpFeaturesSelection2D == null)
					{
						lSelectionMode = mpVxScanForm.GetFeaturesSelectionMode();
						switch (lSelectionMode)
						{
							case SelectionMode.Rectangle:
								mpFeaturesSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.Rectangle, mpViewer.Width, mpViewer.Height);
								break;
							case SelectionMode.FreeForm:
								mpFeaturesSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.FreeForm, mpViewer.Width, mpViewer.Height);
								break;
						}
						mpFeaturesSelection2D.SelectionConfirmed += new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					}
					lpSelectionWrapper = mpFeaturesSelection2D;
				}
			}
			else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				if (!mpVxScanForm.IsSurfaceMoveObjectModeEnabled())
				{
					if (mpSurfaceSelection2D == null)
					{
						lSelectionMode = mpVxScanForm.GetSurfaceSelectionMode();
						switch (lSelectionMode)
						{
							case SelectionMode.Rectangle:
								mpSurfaceSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.Rectangle, mpViewer.Width, mpViewer.Height);
								break;
							case SelectionMode.FreeForm:
								mpSurfaceSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.FreeForm, mpViewer.Width, mpViewer.Height);
								break;
							case SelectionMode.SmallBrush:
								mpSurfaceSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.SmallBrush, mpViewer.Width, mpViewer.Height);
								break;
							// The form's MedBrush maps to the viewer's MediumBrush.
							case SelectionMode.MedBrush:
								mpSurfaceSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.MediumBrush, mpViewer.Width, mpViewer.Height);
								break;
							case SelectionMode.LargeBrush:
								mpSurfaceSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.LargeBrush, mpViewer.Width, mpViewer.Height);
								break;
						}
						mpSurfaceSelection2D.SelectionConfirmed += new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					}
					lpSelectionWrapper = mpSurfaceSelection2D;
				}
			}
			else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets && (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled()) && !mpVxScanForm.IsFacetsMoveObjectModeEnabled())
			{
				if (mpFacetsSelection2D == null)
				{
					lSelectionMode = mpVxScanForm.GetFacetsSelectionMode();
					switch (lSelectionMode)
					{
						case SelectionMode.Rectangle:
							mpFacetsSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.Rectangle, mpViewer.Width, mpViewer.Height);
							break;
						case SelectionMode.FreeForm:
							mpFacetsSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.FreeForm, mpViewer.Width, mpViewer.Height);
							break;
						case SelectionMode.SmallBrush:
							mpFacetsSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.SmallBrush, mpViewer.Width, mpViewer.Height);
							break;
						case SelectionMode.MedBrush:
							mpFacetsSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.MediumBrush, mpViewer.Width, mpViewer.Height);
							break;
						case SelectionMode.LargeBrush:
							mpFacetsSelection2D = new Selection2dWrapper(Viewer3d.SelectionMode.LargeBrush, mpViewer.Width, mpViewer.Height);
							break;
					}
					mpFacetsSelection2D.SelectionConfirmed += new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
				}
				lpSelectionWrapper = mpFacetsSelection2D;
			}
			return lpSelectionWrapper;
		}


		/// <summary>
		/// Resets the cursor, then examines each tool. A tool whose selection is active but not yet
		/// confirmed is kept. Example: a rectangle drag in progress when a background Update
		/// arrives has IsSelectionActive true and IsSelectionConfirmed false, so it survives the
		/// rebuild. Any other tool is unsubscribed, disposed and set to null, so its next creation
		/// reads the current mode.
		/// </summary>
		private void DeleteSelectionWrapper()
		{
			mpViewer.Cursor = Cursors.Default;
			if (mpFeaturesSelection2D != null)
			{
				if (!mpFeaturesSelection2D.IsSelectionActive() || mpFeaturesSelection2D.IsSelectionConfirmed())
				{
					mpFeaturesSelection2D.SelectionConfirmed -= new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					IDisposable lpFeaturesSelection = mpFeaturesSelection2D;
					if (lpFeaturesSelection != null)
					{
						lpFeaturesSelection.Dispose();
					}
					mpFeaturesSelection2D = null;
				}
			}
			if (mpSurfaceSelection2D != null)
			{
				if (!mpSurfaceSelection2D.IsSelectionActive() || mpSurfaceSelection2D.IsSelectionConfirmed())
				{
					mpSurfaceSelection2D.SelectionConfirmed -= new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					IDisposable lpSurfaceSelection = mpSurfaceSelection2D;
					if (lpSurfaceSelection != null)
					{
						lpSurfaceSelection.Dispose();
					}
					mpSurfaceSelection2D = null;
				}
			}
			if (mpFacetsSelection2D != null)
			{
				if (!mpFacetsSelection2D.IsSelectionActive() || mpFacetsSelection2D.IsSelectionConfirmed())
				{
					mpFacetsSelection2D.SelectionConfirmed -= new Selection2dWrapper.SelectionConfirmedDelegate(this.mpSelection2D_SelectionConfirmed);
					IDisposable lpObject = mpFacetsSelection2D;
					if (lpObject != null)
					{
						lpObject.Dispose();
					}
					mpFacetsSelection2D = null;
				}
			}
		}


		/// <summary>
		/// Rectangle and free-form selections go to ClosePathSelectionConfirmed, brush selections
		/// to BrushSelectionConfirmed. Free-form and brush also cancel the viewer's context menu;
		/// rectangle does not. Subscribers of SelectionCompleted are notified after the selection
		/// has been applied.
		/// </summary>
		private void mpSelection2D_SelectionConfirmed(Selection2dWrapper ppSelection)
		{
			switch (ppSelection.GetSelectionMode())
			{
				case Viewer3d.SelectionMode.Rectangle:
					this.ClosePathSelectionConfirmed(ppSelection);
					break;
				case Viewer3d.SelectionMode.FreeForm:
					this.ClosePathSelectionConfirmed(ppSelection);
					mpViewer.CancelContextMenu();
					break;
				case Viewer3d.SelectionMode.SmallBrush:
				case Viewer3d.SelectionMode.MediumBrush:
				case Viewer3d.SelectionMode.LargeBrush:
					this.BrushSelectionConfirmed(ppSelection);
					mpViewer.CancelContextMenu();
					break;
			}
			if (SelectionCompleted != null)
			{
				SelectionCompleted();
			}
		}


		/// <summary>
		/// With pClearCommand true the drawn selection overlays are removed as well. Only the tool
		/// that matches the current display type is reset. In tracking displays the features tool
		/// is left untouched even during rigid-body creation. A refresh is always requested when a
		/// viewer exists.
		/// </summary>
		private void ClearSelection(bool pClearCommand)
		{
			if (mpViewer != null && pClearCommand)
			{
				mpViewer.ClearSelectionCommands();
			}
			if (mpFeaturesSelection2D != null)
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature)
				{
					mpFeaturesSelection2D.ResetSelection();
				}
			}
			if (mpSurfaceSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
			{
				mpSurfaceSelection2D.ResetSelection();
			}
			if (mpFacetsSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
			{
				mpFacetsSelection2D.ResetSelection();
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Chooses what a 3D drag moves. Volume dragging needs the Surface display, a moving
		/// volume, and the move-object key not held. Clipping-plane dragging needs the Surface
		/// display and moving planes. Texture-primitive dragging applies only when neither of the
		/// others does. The result is MoveObject when exactly one of volume or planes is active, or
		/// only the texture primitive. It is MoveViewpoint when volume and planes are both active
		/// or when none is. Example: a moving volume with the move-object key held disables the
		/// volume, so the mode becomes MoveViewpoint unless the texture primitive is moving.
		/// </summary>
		private void UpdateManipulationMode()
		{
			bool lVolumeManipultaionEnabled = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface ? true : false;
			lVolumeManipultaionEnabled = mpVxScanForm.GetSurfaceParameters().IsMovingVolume() && lVolumeManipultaionEnabled;
			int lMoveObjectKeyUp;
			if (mpViewer.GetViewerMouseManager().GetSpecialKeyPressed() == mpViewer.GetViewerMouseManager().GetSpecialKeyCode(ModifierKey.MoveObject))
			{
				lMoveObjectKeyUp = 0;
			}
			else
			{
				lMoveObjectKeyUp = 1;
			}
			lVolumeManipultaionEnabled = lVolumeManipultaionEnabled && lMoveObjectKeyUp != 0;
			bool lClippingPlaneManipulationEnabled = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface ? true : false;
			lClippingPlaneManipulationEnabled = mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes() && lClippingPlaneManipulationEnabled;
			bool lTextureProjectionPrimitiveManipulationEnabled = mpVxScanForm.GetTextureParameters().IsMovingTextureProjectionPrimitive();
			int lNoVolumeManipulation;
			if (lVolumeManipultaionEnabled)
			{
				lNoVolumeManipulation = 0;
			}
			else
			{
				lNoVolumeManipulation = 1;
			}
			lTextureProjectionPrimitiveManipulationEnabled = lTextureProjectionPrimitiveManipulationEnabled && lNoVolumeManipulation != 0;
			int lNoClippingPlaneManipulation;
			if (lClippingPlaneManipulationEnabled)
			{
				lNoClippingPlaneManipulation = 0;
			}
			else
			{
				lNoClippingPlaneManipulation = 1;
			}
			lTextureProjectionPrimitiveManipulationEnabled = lTextureProjectionPrimitiveManipulationEnabled && lNoClippingPlaneManipulation != 0;
			if (lVolumeManipultaionEnabled)
			{
				if (lClippingPlaneManipulationEnabled)
				{
					mpViewer.ManipulationMode = TransformationMode.MoveViewpoint;
				}
				else
				{
					mpViewer.ManipulationMode = TransformationMode.MoveObject;
				}
			}
			else
			{
				if (lClippingPlaneManipulationEnabled)
				{
					mpViewer.ManipulationMode = TransformationMode.MoveObject;
				}
				else if (lTextureProjectionPrimitiveManipulationEnabled)
				{
					mpViewer.ManipulationMode = TransformationMode.MoveObject;
				}
				else
				{
					mpViewer.ManipulationMode = TransformationMode.MoveViewpoint;
				}
			}
		}


		/// <summary>
		/// Applies only to the first enabled context, checked in the order features, surface,
		/// facets. Pressing the move-object key turns that context's move-object mode on and marks
		/// it in mMoveObjectChanged. A later call without the key held turns it off again. Returns
		/// true when a mode changed. A change made by a key press also clears the current selection
		/// and its overlays.
		/// </summary>
		private bool UpdateMoveMode(bool pKeyDown)
		{
			bool lUpdateGui = false;
			int lMoveObjectKeyPressed;
			if (mpViewer.GetViewerMouseManager().GetSpecialKeyPressed() == mpViewer.GetViewerMouseManager().GetSpecialKeyCode(ModifierKey.MoveObject))
			{
				lMoveObjectKeyPressed = 1;
			}
			else
			{
				lMoveObjectKeyPressed = 0;
			}
			bool lMoveObjectKeyDown = (pKeyDown ? 1 : 0) != 0 && lMoveObjectKeyPressed != 0;
			if (this.IsFeature2dSelectionEnabled())
			{
				if (lMoveObjectKeyDown && !mpVxScanForm.IsFeaturesMoveObjectModeEnabled())
				{
					mpVxScanForm.EnableFeaturesMoveObjectMode();
					mMoveObjectChanged = true;
					lUpdateGui = true;
				}
				else if (mMoveObjectChanged)
				{
					mpVxScanForm.DisableFeaturesMoveObjectMode();
					mMoveObjectChanged = false;
					lUpdateGui = true;
				}
			}
			else if (this.IsSurface2dSelectionEnabled())
			{
				if (lMoveObjectKeyDown && !mpVxScanForm.IsSurfaceMoveObjectModeEnabled())
				{
					mpVxScanForm.EnableSurfaceMoveObjectMode();
					mMoveObjectChanged = true;
					lUpdateGui = true;
				}
				else if (mMoveObjectChanged)
				{
					mpVxScanForm.DisableSurfaceMoveObjectMode();
					mMoveObjectChanged = false;
					lUpdateGui = true;
				}
			}
			else if (this.IsFacets2dSelectionEnabled())
			{
				if (lMoveObjectKeyDown && !mpVxScanForm.IsFacetsMoveObjectModeEnabled())
				{
					mpVxScanForm.EnableFacetsMoveObjectMode();
					mMoveObjectChanged = true;
					lUpdateGui = true;
				}
				else if (mMoveObjectChanged)
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mMoveObjectChanged = false;
					lUpdateGui = true;
				}
			}
			if (lMoveObjectKeyDown && lUpdateGui)
			{
				this.ClearSelection(true);
			}
			return lUpdateGui;
		}


		/// <summary>
		/// True when features selection is possible and the display is Feature or Features, or
		/// rigid-body creation has started in any display type.
		/// </summary>
		private bool IsFeature2dSelectionEnabled()
		{
			bool lIsSelectionEnabled = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature ? true : false;
			int lFeaturesDisplay = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features ? 1 : 0;
			lIsSelectionEnabled = (mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted() || lIsSelectionEnabled ? 1 : 0) != 0 || lFeaturesDisplay != 0;
			return (mpVxScanForm.GetSelectionManager().GetFeaturesSelection().IsFeaturesSelectionPossible() && lIsSelectionEnabled ? 1 : 0) != 0;
		}


		/// <summary>
		/// True only in the Surface display with the FitAllCurves volume mode.
		/// </summary>
		private bool IsSurface2dSelectionEnabled()
		{
			bool lIsSelectionEnabled = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface ? true : false;
			int lFitAllCurves = mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves ? 1 : 0;
			return (lIsSelectionEnabled && lFitAllCurves != 0 ? 1 : 0) != 0;
		}


		/// <summary>
		/// True only in the Facets display with edition or triangle-only mode on.
		/// </summary>
		private bool IsFacets2dSelectionEnabled()
		{
			bool lIsSelectionEnabled = mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets ? true : false;
			int lFacetsEditionOrTriangleOnly;
			if (!mpVxScanForm.IsFacetsEditionModeEnabled() && !mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
			{
				lFacetsEditionOrTriangleOnly = 0;
			}
			else
			{
				lFacetsEditionOrTriangleOnly = 1;
			}
			return (lIsSelectionEnabled && lFacetsEditionOrTriangleOnly != 0 ? 1 : 0) != 0;
		}


		/// <summary>
		/// While the volume, clipping planes or texture primitive is being moved, the whole form is
		/// updated once, when the button is released.
		/// </summary>
		private void mpViewer_Mouse3dEventUp(int pX, int pY, MouseButtonUsed pButton)
		{
			if (mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes() || mpVxScanForm.GetSurfaceParameters().IsMovingVolume() || mpVxScanForm.GetTextureParameters().IsMovingTextureProjectionPrimitive())
			{
				mpVxScanForm.Update();
			}
		}


		/// <summary>
		/// Moving the volume or planes by wheel updates the form's expando. In 2D move mode the
		/// wheel resets an in-progress selection but leaves the drawn overlays in place.
		/// </summary>
		private void mpViewer_Mouse3dEventWheel(int pDelta)
		{
			if (mpVxScanForm.GetSurfaceParameters().IsMovingClippingPlanes() || mpVxScanForm.GetSurfaceParameters().IsMovingVolume())
			{
				mpVxScanForm.GetVxScanExpando().Update();
			}
			if (mpViewer.CurrentMoveMode == MoveMode.Move2D)
			{
				this.ClearSelection(false);
			}
		}


		/// <summary>
		/// Forwards the press to the tool that matches the display type. In tracking displays the
		/// features tool receives it only during rigid-body creation. A refresh follows so the
		/// overlay redraws at once; Move and Up below repeat this routing.
		/// </summary>
		private void mpViewer_Mouse2dEventDown(int pX, int pY, MouseButtonUsed pButton)
		{
			if (mpFeaturesSelection2D != null)
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature)
				{
					mpFeaturesSelection2D.Mouse2dEventDown(pX, pY, pButton);
				}
				else if ((mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModel || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModels) && mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpFeaturesSelection2D.Mouse2dEventDown(pX, pY, pButton);
				}
			}
			if (mpSurfaceSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
			{
				mpSurfaceSelection2D.Mouse2dEventDown(pX, pY, pButton);
			}
			if (mpFacetsSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
			{
				mpFacetsSelection2D.Mouse2dEventDown(pX, pY, pButton);
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		private void mpViewer_Mouse2dEventMove(int pX, int pY, MouseButtonUsed pButton)
		{
			if (mpFeaturesSelection2D != null)
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature)
				{
					mpFeaturesSelection2D.Mouse2dEventMove(pX, pY, pButton);
				}
				else if ((mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModel || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModels) && mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpFeaturesSelection2D.Mouse2dEventMove(pX, pY, pButton);
				}
			}
			if (mpSurfaceSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
			{
				mpSurfaceSelection2D.Mouse2dEventMove(pX, pY, pButton);
			}
			if (mpFacetsSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
			{
				mpFacetsSelection2D.Mouse2dEventMove(pX, pY, pButton);
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		private void mpViewer_Mouse2dEventUp(int pX, int pY, MouseButtonUsed pButton)
		{
			if (mpFeaturesSelection2D != null)
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature)
				{
					mpFeaturesSelection2D.Mouse2dEventUp(pX, pY, pButton);
				}
				else if ((mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModel || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.TrackingModels) && mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpFeaturesSelection2D.Mouse2dEventUp(pX, pY, pButton);
				}
			}
			if (mpSurfaceSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
			{
				mpSurfaceSelection2D.Mouse2dEventUp(pX, pY, pButton);
			}
			if (mpFacetsSelection2D != null && mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
			{
				mpFacetsSelection2D.Mouse2dEventUp(pX, pY, pButton);
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// The manipulation mode is recomputed first because it depends on the key now pressed. If
		/// the move mode changed, the form is updated, unless it is already inside an Update, which
		/// avoids re-entering it. Otherwise only a redraw is requested.
		/// </summary>
		private void mpViewer_SpecialKeyDown(SpecialKey pKey)
		{
			UpdateManipulationMode();
			if (UpdateMoveMode(true))
			{
				if (!mpVxScanForm.IsInUpdate())
				{
					mpVxScanForm.Update();
				}
			}
			else if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Same as the key-down handler with pKeyDown false, which lets UpdateMoveMode undo a
		/// key-held move-object mode.
		/// </summary>
		private void mpViewer_SpecialKeyUp(SpecialKey pKey)
		{
			UpdateManipulationMode();
			if (UpdateMoveMode(false))
			{
				if (!mpVxScanForm.IsInUpdate())
				{
					mpVxScanForm.Update();
				}
			}
			else if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Records the key in the viewer's mouse manager, the object whose GetSpecialKeyPressed
		/// UpdateManipulationMode and UpdateMoveMode compare against the move-object key.
		/// </summary>
		private void mpShortcutManager_SpecialKeyDown(SpecialKey pKey)
		{
			mpViewer.GetViewerMouseManager().SetSpecialKeyDown(pKey);
		}


		/// <summary>
		/// Shift releases are not passed to the mouse manager. They reset the in-progress selection
		/// instead and keep its overlay commands.
		/// </summary>
		private void mpShortcutManager_SpecialKeyUp(SpecialKey pKey)
		{
			if (pKey != SpecialKey.Shift)
			{
				mpViewer.GetViewerMouseManager().SetSpecialKeyUp(pKey);
			}
			else
			{
				this.ClearSelection(false);
			}
		}


		/// <summary>
		/// Updates the viewpoint command toward the sensor viewpoint, then redraws if a viewer is
		/// attached.
		/// </summary>
		private void mpResetViewpointToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.UpdateViewpointScanCommand(ResetViewpoint.ToSensorViewpoint);
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


        private void mpFitToScreenToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.UpdateViewpointScanCommand(ResetViewpoint.FitToScreeen);
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Centers the view on the point where the context menu was opened; both calls return that
		/// same location.
		/// </summary>
		private void mpCenterViewpointToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			Point lLocation = mpViewer.GetContextMenuOpenLocation();
			Point lLocation2 = mpViewer.GetContextMenuOpenLocation();
			mpViewer.CenterOnCoordinate(lLocation2.X, lLocation.Y);
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Flips the zoom lock, clears the viewpoint lock, and recomputes the viewpoint command
		/// without resetting it.
		/// </summary>
		private void mpLockZoomToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			int lLockZoom;
			if (mpLockZoomToolStripMenuItem.Checked)
			{
				lLockZoom = 0;
			}
			else
			{
				lLockZoom = 1;
			}
			mpLockZoomToolStripMenuItem.Checked = lLockZoom != 0;
			mpLockViewpointToolStripMenuItem.Checked = false;
			this.UpdateViewpointScanCommand();
		}


		/// <summary>
		/// Flips the viewpoint lock and clears the zoom lock, the mirror image of the zoom lock
		/// handler.
		/// </summary>
		private void mpLockViewpointToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			int lLockViewpoint;
			if (mpLockViewpointToolStripMenuItem.Checked)
			{
				lLockViewpoint = 0;
			}
			else
			{
				lLockViewpoint = 1;
			}
			mpLockViewpointToolStripMenuItem.Checked = lLockViewpoint != 0;
			mpLockZoomToolStripMenuItem.Checked = false;
			this.UpdateViewpointScanCommand();
		}


		/// <summary>
		/// Flips the flag and updates the form; the flag takes effect in the next command rebuild.
		/// </summary>
		private void mpShowVolumeBoundingBoxToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			int lShowVolumeBoundingBox;
			if (mShowVolumeBoundingBox)
			{
				lShowVolumeBoundingBox = 0;
			}
			else
			{
				lShowVolumeBoundingBox = 1;
			}
			mShowVolumeBoundingBox = lShowVolumeBoundingBox != 0;
			mpVxScanForm.Update();
		}


		private void mpShowTextureMenuItem_Click(System.Object sender, EventArgs e)
		{
			int lShowTexture;
			if (mShowTexture)
			{
				lShowTexture = 0;
			}
			else
			{
				lShowTexture = 1;
			}
			mShowTexture = lShowTexture != 0;
			mpVxScanForm.Update();
		}


		private void mpShowProjectionPrimitiveToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			int lShowProjectionPrimitive;
			if (mShowProjectionPrimitive)
			{
				lShowProjectionPrimitive = 0;
			}
			else
			{
				lShowProjectionPrimitive = 1;
			}
			mShowProjectionPrimitive = lShowProjectionPrimitive != 0;
			mpVxScanForm.Update();
		}


		/// <summary>
		/// Opens the viewer's color editor, which lists the 23 colors registered in
		/// InitializeColor3d.
		/// </summary>
		private void mpChangeDisplayColorsMenuItem_Click(System.Object sender, EventArgs e)
		{
			if (mpViewer != null)
			{
				mpViewer.ShowColorForm();
			}
		}


		/// <summary>
		/// The curves and facets primitive and shading items change a field and then rebuild
		/// through this viewer's Update, not the form's.
		/// </summary>
		private void mpCurvesToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Curves;
			this.Update();
		}


		private void mpVerticesToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mCurvePrimitive = DrawCurvesCommand.CurvesPrimitive.Points;
			this.Update();
		}


		private void mpFacetsToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Facets;
			this.Update();
		}


		private void mpWireFrameToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.Wireframe;
			this.Update();
		}


		private void mpFacetsWireFrameToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mPrimitiveType = DrawFacetsBaseCommand.TriangleModelPrimitiveType.FacetsAndWireFrame;
			this.Update();
		}


		private void mpSmoothShadingToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mSmoothShading = true;
			this.Update();
		}


		private void mpFlatShadingToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			mSmoothShading = false;
			this.Update();
		}


		/// <summary>
		/// Flips the viewer's quick rendering flag and rebuilds the commands.
		/// </summary>
		private void mpQuickRenderToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			bool lQuickRendering;
			if (mpViewer.QuickRenderingEnable)
			{
				lQuickRendering = false;
			}
			else
			{
				lQuickRendering = true;
			}
			mpViewer.QuickRenderingEnable = lQuickRendering;
			this.Update();
		}


		/// <summary>
		/// The selection is cleared, overlays included, even when the form is already updating. The
		/// mode change and form Update happen only outside an update.
		/// </summary>
		private void mpFeaturesMoveObjectToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				mpVxScanForm.EnableFeaturesMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpFeaturesRectangleSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				mpVxScanForm.DisableFeaturesMoveObjectMode();
				mpVxScanForm.SetFeaturesSelectionMode(SelectionMode.Rectangle);
				mpVxScanForm.Update();
			}
		}


		private void mpFeaturesFreeFormSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				mpVxScanForm.DisableFeaturesMoveObjectMode();
				mpVxScanForm.SetFeaturesSelectionMode(SelectionMode.FreeForm);
				mpVxScanForm.Update();
			}
		}


		/// <summary>
		/// The surface items act only in FitAllCurves volume mode, the only mode in which a surface
		/// selection tool exists.
		/// </summary>
		private void mpSurfaceMoveObjectToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.EnableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpSurfaceRectangleSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.SetSurfaceSelectionMode(SelectionMode.Rectangle);
				mpVxScanForm.DisableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpSurfaceFreeFormSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.SetSurfaceSelectionMode(SelectionMode.FreeForm);
				mpVxScanForm.DisableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpSurfaceSmallBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.SetSurfaceSelectionMode(SelectionMode.SmallBrush);
				mpVxScanForm.DisableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpSurfaceMediumBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.SetSurfaceSelectionMode(SelectionMode.MedBrush);
				mpVxScanForm.DisableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		private void mpSurfaceLargeBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate() && mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
			{
				mpVxScanForm.SetSurfaceSelectionMode(SelectionMode.LargeBrush);
				mpVxScanForm.DisableSurfaceMoveObjectMode();
				mpVxScanForm.Update();
			}
		}


		/// <summary>
		/// The facets items act only in edition or triangle-only mode, matching
		/// IsFacets2dSelectionEnabled.
		/// </summary>
		private void mpFacetsMoveObjectToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.EnableFacetsMoveObjectMode();
					mpVxScanForm.Update();
				}
			}
		}


		private void mpFacetsRectangleSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mpVxScanForm.SetFacetsSelectionMode(SelectionMode.Rectangle);
					mpVxScanForm.Update();
				}
			}
		}


		private void mpFacetsFreeFormSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mpVxScanForm.SetFacetsSelectionMode(SelectionMode.FreeForm);
					mpVxScanForm.Update();
				}
			}
		}


		/// <summary>
		/// Selecting a brush disables move-object mode and sets the mode on the form. The facets
		/// tool is rebuilt with the new mode only once DeleteSelectionWrapper has disposed the idle
		/// one.
		/// </summary>
		private void mpFacetsSmallBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mpVxScanForm.SetFacetsSelectionMode(SelectionMode.SmallBrush);
					mpVxScanForm.Update();
				}
			}
			mpVxScanForm.Update();
		}


		private void mpFacetsMediumBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mpVxScanForm.SetFacetsSelectionMode(SelectionMode.MedBrush);
					mpVxScanForm.Update();
				}
			}
			mpVxScanForm.Update();
		}


		private void mpFacetsLargeBrushToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			this.ClearSelection(true);
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.IsFacetsEditionModeEnabled() || mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.DisableFacetsMoveObjectMode();
					mpVxScanForm.SetFacetsSelectionMode(SelectionMode.LargeBrush);
					mpVxScanForm.Update();
				}
			}
			mpVxScanForm.Update();
		}


		/// <summary>
		/// Sets the selection depth for the Facets or Surface display. In any other display the
		/// depth is unchanged, but the form is still updated.
		/// </summary>
		private void mpSelectThroughToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
				{
					mpVxScanForm.SetFacetsSelectionDepth(SelectionDepth.Through);
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
				{
					mpVxScanForm.SetSurfaceSelectionDepth(SelectionDepth.Through);
				}
				mpVxScanForm.Update();
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		private void mpSelectVisibleToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets)
				{
					mpVxScanForm.SetFacetsSelectionDepth(SelectionDepth.Visible);
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
				{
					mpVxScanForm.SetSurfaceSelectionDepth(SelectionDepth.Visible);
				}
				mpVxScanForm.Update();
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Clears one selection, chosen in priority order: facet edition, facet triangle-only,
		/// features (including during rigid-body creation), then splats in a FitAllCurves Surface
		/// display. Only the first match is cleared.
		/// </summary>
		private void mpClearSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets && mpVxScanForm.IsFacetsEditionModeEnabled())
				{
					mpVxScanForm.GetSelectionManager().ClearFacetsSelection();
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets && mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.GetSelectionManager().ClearTriangleOnlySelection();
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature || mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpVxScanForm.GetFeaturesSelection().ClearFeaturesSelection();
				}
				else
				{
					if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
					{
						if (mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
						{
							mpVxScanForm.GetSelectionManager().ClearSplatSelection();
						}
					}
				}
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Uses the same priority order as Clear Selection, but reverses the matching selection
		/// instead of clearing it.
		/// </summary>
		private void mpReverseSelectionToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			if (!mpVxScanForm.IsInUpdate())
			{
				if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets && mpVxScanForm.IsFacetsEditionModeEnabled())
				{
					mpVxScanForm.GetSelectionManager().ReverseFacetsSelection();
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Facets && mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled())
				{
					mpVxScanForm.GetSelectionManager().ReverseTriangleOnlySelection();
				}
				else if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature || mpVxScanForm.GetTrackerManagerGui().IsRigidBodyCreationStarted())
				{
					mpVxScanForm.GetFeaturesSelection().ReverseFeaturesSelection();
				}
				else
				{
					if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Surface)
					{
						if (mpVxScanForm.GetSurfaceParameters().GetFitVolumeMode() == ConfigurationGui.UserParametersBase.FitVolumeMode.FitAllCurves)
						{
							mpVxScanForm.GetSelectionManager().ReverseSplatSelection();
						}
					}
				}
			}
			if (mpViewer != null)
			{
				mpViewer.RefreshRequested(true);
			}
		}


		/// <summary>
		/// Replaces the overlay with whatever LoadForegroundImage returns, then updates the form so
		/// the next rebuild shows it.
		/// </summary>
		private void mpLoadForegroundMenuItem_Click(System.Object sender, EventArgs e)
		{
			mpForegroundImage = mpVxScanForm.GetConfigurationGuiForm().LoadForegroundImage();
			mpVxScanForm.Update();
		}


		private void mpRemoveForegroundMenuItem_Click(System.Object sender, EventArgs e)
		{
			mpForegroundImage = null;
			mpVxScanForm.Update();
		}


		/// <summary>
		/// Releases resources only for an explicit Dispose; a false disposing argument does nothing
		/// here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

		/// <summary>
		/// Runs the disposing path, then suppresses finalization for this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
