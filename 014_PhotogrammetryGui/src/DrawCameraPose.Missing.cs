namespace PhotogrammetryGui
{
	using System;
	using System.Collections;
	using Viewer3d;
	using MathLib;

	/// <summary>
	/// The members of the camera pose command that its file calls and did not hold.
	/// </summary>
	internal partial class DrawCameraPose
	{
		// Half width, half height and depth, in millimetres, of the pyramid drawn for a camera.
		private const float sCameraHalfWidth = 20.0f;
		private const float sCameraHalfHeight = 15.0f;
		private const float sCameraDepth = 30.0f;

		/// <summary>
		/// The camera models start null: poses are drawn as pyramids of lines.
		/// </summary>
		public unsafe DrawCameraPose(PhotogrammetryManagerGui ppPhotogrammetryManagerGui, Color3d ppCameraColor, Boolean pShowAllPose)
			: base(false, ppPhotogrammetryManagerGui)
		{
			mShowAllPose = pShowAllPose;
			mpCameraColor = ppCameraColor;
			mpLineColor = new ArrayList();
			mpLineColor.Add(PhotogrammetryManagerGui.GetSelectedColor());

			mpPose = null;
			mpSelectedPose = null;
			mpObservedEntityCenter = null;
			mpCameraModel = null;
			mpCameraDecimateModel = null;
		}

		/// <summary>
		/// Reads the poses again from the engine, and the targets the selected one sees.
		/// </summary>
		private unsafe void LoadPoses()
		{
			DeletePoses();
			if (mpPhotogrammetryManagerGui.IsSessionValid())
			{
				PhotogrammetryManager* lpManager = mpPhotogrammetryManagerGui.GetPhotogrammetryManager();
				mpPose = NativeModule.GetCameraPoses(lpManager);
				for (int i = 0; i < mpPose->size(); i++)
				{
					if (mpPose->at(i)->is_selected)
					{
						mpSelectedPose = mpPose->at(i);
					}
				}
				if (mpSelectedPose != null)
				{
					mpObservedEntityCenter = NativeModule.GetEntitiesObservedByPose(lpManager, mpSelectedPose->id);
				}
			}
		}

		/// <summary>
		/// Each camera is a pyramid from its centre to the four corners of its image plane, in the
		/// pose colour (the selected one in the selection colour). Without "show all", only the
		/// selected pose is drawn. The full draw adds a line to each target the selected pose sees.
		/// </summary>
		private unsafe bool InternalExecute(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache, Boolean pQuick)
		{
			LoadPoses();
			if (mpPose == null)
			{
				return true;
			}
			ppPainter.EnableLights(mEnableLight);
			tvmet.f lOffset = new tvmet.f(0, 0, 0);
			tvmet.f* lpCorners = stackalloc tvmet.f[4];
			for (int i = 0; i < mpPose->size(); i++)
			{
				CameraPose* lpPose = mpPose->at(i);
				if (!mShowAllPose && lpPose != mpSelectedPose)
				{
					continue;
				}
				Color3d lColor = (lpPose == mpSelectedPose) ? PhotogrammetryManagerGui.GetSelectedColor() : mpCameraColor;
				lpCorners[0] = Transform.Apply(lpPose->rotation, lpPose->center, -sCameraHalfWidth, -sCameraHalfHeight, sCameraDepth);
				lpCorners[1] = Transform.Apply(lpPose->rotation, lpPose->center, sCameraHalfWidth, -sCameraHalfHeight, sCameraDepth);
				lpCorners[2] = Transform.Apply(lpPose->rotation, lpPose->center, sCameraHalfWidth, sCameraHalfHeight, sCameraDepth);
				lpCorners[3] = Transform.Apply(lpPose->rotation, lpPose->center, -sCameraHalfWidth, sCameraHalfHeight, sCameraDepth);
				for (int k = 0; k < 4; k++)
				{
					ppPainter.DrawLine((tvmet.Vector3f*)&lpPose->center, (tvmet.Vector3f*)&lpCorners[k], lColor, (tvmet.Vector3f*)&lOffset);
					ppPainter.DrawLine((tvmet.Vector3f*)&lpCorners[k], (tvmet.Vector3f*)&lpCorners[(k + 1) % 4], lColor, (tvmet.Vector3f*)&lOffset);
				}
			}
			if (!pQuick && mpSelectedPose != null)
			{
				DrawLinesTo(ppPainter, &mpSelectedPose->center, mpObservedEntityCenter, (Color3d)mpLineColor[0]);
			}
			return true;
		}

		/// <summary>
		/// Every camera centre counts in the zoom fit.
		/// </summary>
		public override unsafe void GetCommandZoomFitInfo(ref ZoomFitAccumulator prZoomFitAccumulator)
		{
			LoadPoses();
			for (int i = 0; mpPose != null && i < mpPose->size(); i++)
			{
				tvmet.f p = mpPose->at(i)->center;
				prZoomFitAccumulator.AddPoint(p.x, p.y, p.z);
			}
		}

		/// <summary>
		/// Contents are destroyed before the pointers are deleted; clearing the fields makes a
		/// second call do nothing.
		/// </summary>
		private unsafe void DeletePoses()
		{
			mpSelectedPose = null;
			if (mpPose != null)
			{
				NativeModule.DestroyCameraPoseVector(mpPose);
				NativeModule.delete(mpPose);
				mpPose = null;
			}
			if (mpObservedEntityCenter != null)
			{
				NativeModule.DestroyPositionVector(mpObservedEntityCenter);
				NativeModule.delete(mpObservedEntityCenter);
				mpObservedEntityCenter = null;
			}
		}
	}
}
