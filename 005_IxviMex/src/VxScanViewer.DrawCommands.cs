/*
 * Turns the loaded scan into draw commands for the 3D viewer and turns 2D selections and clicks on
 * the viewer back into feature or facet selections. Each Create method reads the scan pointer from
 * the configuration form and adds one or more commands to mpViewer, using the colors and show
 * flags held by the viewer and the form. UpdateSelectionProjection works out, from the current
 * viewpoint, the pixel projection stored in mWidth, mHeight, mCenterX, mCenterY, mFloatAxisX and
 * mFloatAxisY. The selection handlers and the click handler call it first and then pass those
 * fields on. ReleaseResources unhooks the viewer's events and disposes the context menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationGui;
using ProcessGui;
using Viewer3d;

namespace IxviMex
{
	/// <summary>
	/// The viewer's members that its piece calls and does not hold: the draw commands made for
	/// each part of the scan, the viewpoint command, the confirmed 2D selections and the clicks.
	/// </summary>
	public unsafe partial class VxScanViewer : IDisposable
	{
		/// <summary>Sets the scan viewpoint command, resetting the viewpoint as asked.</summary>
		internal void UpdateViewpointScanCommand(ResetViewpoint pResetViewpoint)
		{
			// Without a viewer or a form the current viewpoint command is left as it is.
			if (mpViewer != null && mpVxScanForm != null)
			{
				// GetScan gives a pointer; when it is null no viewpoint command is set.
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					mpViewer.ChangeViewpointCommand(new SetViewpointScanCommand(lpScan, pResetViewpoint, IsRunning()));
				}
			}
		}

		private void CreatePositioningFeaturesCommands(Scan* lpScan)
		{
			// Features use three colors: normal, inactive and selected. The coded features on the
			// next line share the same selected color.
			mpViewer.AddCommand(new DrawPositioningFeaturesCommand(lpScan, mpPositioningFeatureColor3d, mpInactivePositioningFeatureColor3d, mpSelectedPositioningFeatureColor3d, 0.0f, 0.0f, true));
			mpViewer.AddCommand(new DrawCodedFeaturesCommand(lpScan, mpCodedFeatureColor3d, mpSelectedPositioningFeatureColor3d, true));
			mpViewer.AddCommand(new DrawObservedPositioningFeaturesCommand(lpScan, mpObservedPositioningFeatureColor3d, 0.0f));
		}

		private void CreateSplatsCommands(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawSplatsCommand(lpScan, mpOutsideSurfaceColor3d, mpInsideSurfaceColor3d, DrawSplatsCommand.SplatsType.LowRes, mpVxScanForm));
			// The selected low-resolution splats use one color for both the outside and the inside
			// face.
			mpViewer.AddCommand(new DrawSplatsCommand(lpScan, mpSelectedSurfaceColor3d, mpSelectedSurfaceColor3d, DrawSplatsCommand.SplatsType.SelectedLowRes, mpVxScanForm));
		}

		private void CreateLaserCurvesCommand(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawLaserCurvesCommand(lpScan, mpLaserLineColor3d));
		}

		private void Create3dImagesCommands(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawCurrentNotPositioned3dImageFacetsCommand(lpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 0, false, mPrimitiveType, "NotPositioned3dImage"));
			mpViewer.AddCommand(new DrawPositioned3dImageFacetsCommand(lpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 0, false, mPrimitiveType, "Positioned3dImage"));
		}

		/// <summary>The facets, with the selected ones over them; textured when texture is shown.</summary>
		private void CreateFacetsCommands(Scan* lpScan)
		{
			// Facets are textured only when the viewer's texture flag and the texture parameters'
			// enable flag are both set; otherwise the plain facets command is added.
			if (mShowTexture && mpVxScanForm.GetTextureParameters().GetEnableTexture())
			{
				mpViewer.AddCommand(new DrawTexturedFacetsCommand(lpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 0, mPrimitiveType, "TexturedFacets"));
			}
			else
			{
				mpViewer.AddCommand(new DrawFacetsCommand(lpScan, mpOutsideFacetsColor3d, mpInsideFacetsColor3d, mSmoothShading, 0, false, mPrimitiveType, "Facets"));
			}
			// The selected facets command is added whichever of the two facet commands was chosen.
			mpViewer.AddCommand(new DrawSelectedFacetsCommand(lpScan, mpSelectedFacetsColor3d, mpSelectedFacetsColor3d, false, -1, mPrimitiveType));
			// Deleted facets are drawn only in the recycle bin and deleted facets displays.
			if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.RecycleBin || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.DeletedFacets)
			{
				mpViewer.AddCommand(new DrawDeletedFacetsCommand(lpScan, mpDeletedFacetsColor3d, mpUndeletedFacetsColor3d, false, -2, mPrimitiveType));
			}
			// Protected facets are drawn only while the protect facets mode is on.
			if (mpVxScanForm.IsProtectFacetsModeEnabled())
			{
				mpViewer.AddCommand(new DrawProtectedFacetsCommand(lpScan, mpProtectedFacetsColor3d, false, -1, mPrimitiveType));
			}
		}

		private void CreateScanEntitiesCommand(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawEntitiesCommand(lpScan, mpEntitiesDefaultColor3d, mpSelectedEntityColor3d, mpEntitiesDefaultColor3d, mpVxScanForm.GetShowEntityColorMap()));
		}

		private void CreateOriginCommand(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawScanOriginCommand(lpScan, mpVxScanForm.GetCreatingEntity(), false, null));
		}

		private void CreateBoundingBoxCommand(Scan* lpScan)
		{
			if (mShowVolumeBoundingBox)
			{
				mpViewer.AddCommand(new DrawVolumeBoundingBoxCommand(lpScan, mpVolumeBoundingBoxWireColor3d, mpVolumeBoundingBoxFillColor3d, mpVolumeBoundingBoxCornerColor3d));
			}
		}

		private void CreateClippingPlanesCommand(Scan* lpScan)
		{
			// Clipping planes need the bounding box to be shown and the surface parameters to use
			// clipping planes. If either is off, nothing is drawn.
			if (mShowVolumeBoundingBox && mpVxScanForm.GetSurfaceParameters().GetUseClippingPlanes())
			{
				mpViewer.AddCommand(new DrawClippingPlanesCommand(lpScan, mpClippingPlanesColor3d, mpClippingPlanesFillColor3d));
			}
		}

		private void CreateDistanceMeterCommand(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawDistanceMeterCommand(lpScan, mDistanceMeterTimeoutMs));
		}

		/// <summary>The "position lost" warning while scanning (image and sound as the form's settings say).</summary>
		private void CreatePositionLostCommand(Scan* lpScan)
		{
			if (IsRunning())
			{
				// The command is added only while scanning is running, so the warning never
				// appears on a stopped scan.
				mpViewer.AddCommand(new PositionLostCommand(lpScan, true, false, 500, 500, 1000, mpResourceManager.GetString("VxScanViewerPositionLost")));
			}
		}

		private void CreateOverlayEntityColorMapCommand(Scan* lpScan)
		{
			// The overlay needs both the color map flag and the left panel, because its boundaries
			// come from that panel's color map control.
			if (mpVxScanForm.GetShowEntityColorMap() && mpVxScanForm.GetVxScanExpando() != null)
			{
				mpViewer.AddCommand(new DrawOverlayColorMapCommand((ErrorBoundaries*)mpVxScanForm.GetVxScanExpando().mpEntityColorMapControl.Boundaries));
			}
		}

		/// <summary>The tracking models are made of features: their features are drawn, with the selected ones.</summary>
		private void CreateTrackingModelsCommands(Scan* lpScan, bool pSequence)
		{
			this.CreatePositioningFeaturesCommands(lpScan);
		}

		private void CreateTrackingModelCommands()
		{
			this.CreateTrackingModelsCommands();
		}

		private void CreateTrackingModelFeatureCommands()
		{
			this.CreateTrackingModelsCommands();
		}

		private void CreateTrackingSequenceCommands()
		{
			// Nothing is drawn unless tracking is supported and a scan is loaded. Then the
			// tracking features are drawn, followed by the origin.
			if (mpVxScanForm.GetConfigurationGuiForm().IsTrackingSupported())
			{
				Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
				if (lpScan != null)
				{
					this.CreateTrackingModelsCommands(lpScan, true);
					this.CreateOriginCommand(lpScan);
				}
			}
		}

		private void CreateTrackingSequenceModelCommands()
		{
			this.CreateTrackingSequenceCommands();
		}

		private void CreateTrackingSequenceModelFeatureCommands()
		{
			this.CreateTrackingSequenceCommands();
		}

		private void CreateCurvesCommand(Scan* lpScan)
		{
			mpViewer.AddCommand(new DrawCurvesCommand(lpScan, mpPrimarySectionCurveColor3d, mpCurrentSectionCurveColor3d, mpSecondarySectionColor3d, mCurvePrimitive, true, true, false));
		}

		/// <summary>The facets and their boundaries (the holes' borders).</summary>
		private void CreateBoundaryCommands()
		{
			// The boundary display adds the facets, their boundaries, the origin and the selection
			// commands, in that order, and adds none of them when no scan is loaded.
			Scan* lpScan = (Scan*)mpVxScanForm.GetConfigurationGuiForm().GetScan();
			if (lpScan != null)
			{
				this.CreateFacetsCommands(lpScan);
				mpViewer.AddCommand(new DrawBoundariesCommand(lpScan));
				this.CreateOriginCommand(lpScan);
				this.CreateSelectionCommands();
			}
		}

		private void CreateTextureProjectionPrimitiveCommand(Scan* lpScan)
		{
			// With no projection primitive in the texture parameters, no projection command is
			// added.
			TextureProjectionPrimitive* lpPrimitive = (TextureProjectionPrimitive*)mpVxScanForm.GetTextureParameters().GetTextureProjectionPrimitive();
			if (lpPrimitive != null)
			{
				mpViewer.AddCommand(new DrawTextureProjectionCommand(lpScan, lpPrimitive, mpTextureProjectionPrimitiveColor3d, mpEditedTextureProjectionPrimitiveColor3d, mShowProjectionPrimitive));
			}
		}

		/// <summary>The four background corner colors, as red, green, blue fractions.</summary>
		internal void GetBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
		{
			// Each corner buffer receives three floats. For example, a color of (255, 128, 0)
			// becomes (1.0, about 0.502, 0.0).
			Fractions(mpBackgroundTopLeftColor3d.GetColor(), ppTopLeftColor);
			Fractions(mpBackgroundTopRightColor3d.GetColor(), ppTopRightColor);
			Fractions(mpBackgroundBottomLeftColor3d.GetColor(), ppBottomLeftColor);
			Fractions(mpBackgroundBottomRightColor3d.GetColor(), ppBottomRightColor);
		}

		private static void Fractions(Color pColor, float* prColor)
		{
			// The caller's buffer must hold at least three floats; indices 0 to 2 are written.
			prColor[0] = pColor.R / 255.0f;
			prColor[1] = pColor.G / 255.0f;
			prColor[2] = pColor.B / 255.0f;
		}

		/// <summary>
		/// The view plane of the current viewpoint in pixels: a point p is at
		/// (p.axisX + centerX, p.axisY + centerY) on the screen (y down).
		/// </summary>
		private void UpdateSelectionProjection()
		{
			float* lpFrom = stackalloc float[3];
			float* lpTo = stackalloc float[3];
			float* lpUp = stackalloc float[3];
			double lFovY;
			mpViewer.GetViewpointManager().GetViewpoint((tvmet.Vector3f*)lpFrom, (tvmet.Vector3f*)lpTo, (tvmet.Vector3f*)lpUp, &lFovY);
			// The viewing direction runs from the eye to the looked-at point, and its length is
			// the distance used for the scale.
			double[] lDirection = { lpTo[0] - lpFrom[0], lpTo[1] - lpFrom[1], lpTo[2] - lpFrom[2] };
			double lDistance = Math.Sqrt(lDirection[0] * lDirection[0] + lDirection[1] * lDirection[1] + lDirection[2] * lDirection[2]);
			// The cross product of direction and up points to the screen's right.
			double[] lRight = { lDirection[1] * lpUp[2] - lDirection[2] * lpUp[1], lDirection[2] * lpUp[0] - lDirection[0] * lpUp[2], lDirection[0] * lpUp[1] - lDirection[1] * lpUp[0] };
			// Up is recomputed as right × direction, so it is perpendicular to both even when the
			// viewpoint's up vector is tilted.
			double[] lUp = { lRight[1] * lDirection[2] - lRight[2] * lDirection[1], lRight[2] * lDirection[0] - lRight[0] * lDirection[2], lRight[0] * lDirection[1] - lRight[1] * lDirection[0] };
			double lRightLength = Math.Sqrt(lRight[0] * lRight[0] + lRight[1] * lRight[1] + lRight[2] * lRight[2]);
			double lUpLength = Math.Sqrt(lUp[0] * lUp[0] + lUp[1] * lUp[1] + lUp[2] * lUp[2]);
			mWidth = mpViewer.Width;
			mHeight = mpViewer.Height;
			// Pixels per unit at the looked-at point.
			double lScale = (lDistance > 0.0 && lFovY > 0.0) ? mHeight / (2.0 * lDistance * Math.Tan(lFovY * Math.PI / 360.0)) : 1.0;
			mFloatAxisX = new float[3];
			mFloatAxisY = new float[3];
			for (int lIndex = 0; lIndex < 3; lIndex++)
			{
				// Each axis is the unit right or up vector times the scale. The y axis is negated
				// because screen y grows downward. A zero-length vector, which happens when the
				// direction is parallel to up, gives a zero axis.
				mFloatAxisX[lIndex] = lRightLength > 0.0 ? (float)(lRight[lIndex] / lRightLength * lScale) : 0.0f;
				mFloatAxisY[lIndex] = lUpLength > 0.0 ? (float)(-lUp[lIndex] / lUpLength * lScale) : 0.0f;
			}
			// The centers are chosen so that the looked-at point projects onto the middle of the
			// view: to·axisX + centerX = width / 2.
			mCenterX = mWidth / 2.0 - (lpTo[0] * mFloatAxisX[0] + lpTo[1] * mFloatAxisX[1] + lpTo[2] * mFloatAxisX[2]);
			mCenterY = mHeight / 2.0 - (lpTo[0] * mFloatAxisY[0] + lpTo[1] * mFloatAxisY[1] + lpTo[2] * mFloatAxisY[2]);
		}

		/// <summary>
		/// A rectangle or free-form selection ends: the features or facets projected inside it are
		/// selected (unselected with Ctrl).
		/// </summary>
		private void ClosePathSelectionConfirmed(Selection2dWrapper ppSelection)
		{
			PointF[] lpCurve = ppSelection.GetGraphicPath().PathPoints;
			// A path with fewer than three points encloses no area, so nothing is selected or
			// unselected.
			if (lpCurve.Length < 3)
			{
				return;
			}
			// The projection is recomputed here so that it matches the view as it is when the
			// selection ends.
			this.UpdateSelectionProjection();
			bool lUnselect = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			if (ppSelection == mpFeaturesSelection2D)
			{
				if (lUnselect)
					mpVxScanForm.GetFeaturesSelection().UnselectFeatures(lpCurve, (float)mWidth, (float)mHeight, (float)mCenterX, (float)mCenterY, mFloatAxisX, mFloatAxisY);
				else
					mpVxScanForm.GetFeaturesSelection().SelectFeatures(lpCurve, (float)mWidth, (float)mHeight, (float)mCenterX, (float)mCenterY, mFloatAxisX, mFloatAxisY, true, false);
			}
			else
			{
				// The kind passed is 2 for the surface selection, otherwise 1 in triangle-only
				// mode, otherwise 0.
				int lKind = (ppSelection == mpSurfaceSelection2D) ? 2 : (mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled() ? 1 : 0);
				IxviMex.Module1.SelectFacetsInCurve(mpVxScanForm.GetConfigurationGuiForm().GetScan(), lKind, lpCurve, (float)mCenterX, (float)mCenterY, mFloatAxisX, mFloatAxisY, !lUnselect);
				mpVxScanForm.Update();
			}
		}

		/// <summary>
		/// A brush stroke ends: the surface or facets under it, as wide as the brush draws it (its
		/// ratio of the view's height), are selected (unselected with Ctrl).
		/// </summary>
		private void BrushSelectionConfirmed(Selection2dWrapper ppSelection)
		{
			this.UpdateSelectionProjection();
			int lKind = (ppSelection == mpSurfaceSelection2D) ? 2 : (mpVxScanForm.IsFacetsSelectTriangleOnlyModeEnabled() ? 1 : 0);
			// The brush width in pixels is the brush ratio times the view height, with a minimum
			// of 1. For example, 0.02 × 600 gives 12.
			IxviMex.Module1.SelectFacetsInCurve(mpVxScanForm.GetConfigurationGuiForm().GetScan(), lKind, ppSelection.GetGraphicPath().PathPoints, (float)mCenterX, (float)mCenterY, mFloatAxisX, mFloatAxisY, (Control.ModifierKeys & Keys.Control) != Keys.Control, Math.Max(1.0f, ppSelection.GetBrushRatio() * (float)mHeight));
			mpVxScanForm.Update();
		}

		/// <summary>A click on a positioning feature selects it (Ctrl adds it to the selection); the open entity wizard takes the click as its vertex.</summary>
		private void mpViewer_Mouse3dEventClick(int pX, int pY, MouseButtonUsed pButton)
		{
			// The wizard receives the click first; the feature selection below can still run on
			// the same click.
			if (mpVxScanForm.mpEntityFrameWizard != null)
			{
				mpVxScanForm.mpEntityFrameWizard.mpAddEntityMethod_MouseClick(pX, pY);
			}
			if (mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Features || mpVxScanForm.GetSelectionManager().GetDisplayType() == DisplayType.Feature)
			{
				this.UpdateSelectionProjection();
				// The click becomes an 8 × 8 pixel square path, so features projected within 4
				// pixels of it are hit. The flag passed after the axes is false when Ctrl is held.
				PointF[] lpSquare = { new PointF(pX - 4, pY - 4), new PointF(pX + 4, pY - 4), new PointF(pX + 4, pY + 4), new PointF(pX - 4, pY + 4) };
				mpVxScanForm.GetFeaturesSelection().SelectFeatures(lpSquare, (float)mWidth, (float)mHeight, (float)mCenterX, (float)mCenterY, mFloatAxisX, mFloatAxisY, (Control.ModifierKeys & Keys.Control) != Keys.Control, false);
			}
		}

		/// <summary>Detaches from the viewer and releases the 2D selections.</summary>
		private void ReleaseResources()
		{
			if (mpViewer != null)
			{
				// Each removal builds a new delegate for the same method on this object, which
				// matches the one added because delegates compare by target and method.
				mpViewer.Mouse3dEventClick -= new Viewer3dControl.Mouse3dEventClickDelegate(this.mpViewer_Mouse3dEventClick);
				mpViewer.Mouse3dEventUp -= new Viewer3dControl.Mouse3dEventUpDelegate(this.mpViewer_Mouse3dEventUp);
				mpViewer.Mouse3dEventWheel -= new Viewer3dControl.Mouse3dEventWheelDelegate(this.mpViewer_Mouse3dEventWheel);
				mpViewer.Mouse2dEventDown -= new Viewer3dControl.Mouse2dEventDownDelegate(this.mpViewer_Mouse2dEventDown);
				mpViewer.Mouse2dEventMove -= new Viewer3dControl.Mouse2dEventMoveDelegate(this.mpViewer_Mouse2dEventMove);
				mpViewer.Mouse2dEventUp -= new Viewer3dControl.Mouse2dEventUpDelegate(this.mpViewer_Mouse2dEventUp);
				mpViewer.SpecialKeyDown -= new Viewer3dControl.SpecialKeyDownDelegate(this.mpViewer_SpecialKeyDown);
				mpViewer.SpecialKeyUp -= new Viewer3dControl.SpecialKeyUpDelegate(this.mpViewer_SpecialKeyUp);
				this.DeleteSelectionWrapper();
			}
			if (mpContextMenu != null)
			{
				// The menu is disposed and then set to null, so a second call skips it.
				mpContextMenu.Dispose();
				mpContextMenu = null;
			}
		}
	}
}
