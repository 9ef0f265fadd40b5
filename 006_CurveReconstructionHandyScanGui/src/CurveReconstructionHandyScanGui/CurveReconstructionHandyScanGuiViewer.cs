/*
 * Builds the command lists that a 3D viewer control uses to draw an array of curves over a
 * four-corner gradient background. A viewer is attached first, which also sets up the colors, and
 * then a curve array. Each attach or state change first sets the viewpoint command and then
 * rebuilds the draw commands between BeginUpdateCommands and EndUpdateCommands. The curve array
 * pointer and the running flag are state shared by the viewpoint builder and the draw builder.
 */
using System;
using Viewer3d;

namespace CurveReconstructionHandyScanGui
{
	public class CurveReconstructionHandyScanGuiViewer : IDisposable
	{
		internal Viewer3dControl mpViewer;

		private unsafe CurveReconstructionHandyScan* mpProcess;

		private bool mRunning;

		/// <summary>
		/// Unmanaged curve array that is both drawn and used to set the viewpoint; null means there
		/// is nothing to draw and the default viewpoint is used. This class never frees it.
		/// </summary>
		private unsafe Curve3dArray* mpCurve3dArray;

		private Color3d mpBackgroundTopLeftColor3d;

		private Color3d mpBackgroundTopRightColor3d;

		private Color3d mpBackgroundBottomLeftColor3d;

		private Color3d mpBackgroundBottomRightColor3d;

		private Color3d mpCurvesLineColor3d;

		/// <summary>
		/// Passed to every Color3d as the shared path, each color with its own value name.
		/// </summary>
		private static string spSubRegistryPath = "CurveReconstructionHandyScanGuiViewerColor";

		public unsafe CurveReconstructionHandyScanGuiViewer()
		{
			mpViewer = null;
			mRunning = false;
			mpCurve3dArray = null;
		}

		/// <summary>
		/// Colors are created only here, so drawing depends on this call coming first. A null
		/// argument keeps the previous viewer and colors.
		/// </summary>
		public void AttachViewer3d(Viewer3dControl ppViewer)
		{
			if ((object)ppViewer != null)
			{
				mpViewer = ppViewer;
				InitializeColor3d();
				if ((object)mpViewer != null)
				{
					UpdateViewer3dCommands(pClearViewer: false);
				}
			}
		}

		public unsafe void AttachProcess(CurveReconstructionHandyScan* ppProcess)
		{
			mpProcess = ppProcess;
			CreateViewpointCommand();
		}

		/// <summary>
		/// A null pointer detaches the curves: the viewpoint reverts to the default, and the viewer
		/// is cleared, which also drops its cache. A refresh is requested in both cases.
		/// </summary>
		public unsafe void AttachCurve3dArray(Curve3dArray* ppCurve3dArray)
		{
			if (ppCurve3dArray != null)
			{
				mpCurve3dArray = ppCurve3dArray;
				CreateViewpointCommand();
				UpdateViewer3dCommands(pClearViewer: false);
			}
			else
			{
				mpCurve3dArray = null;
				CreateViewpointCommand();
				UpdateViewer3dCommands(pClearViewer: true);
			}
			Viewer3dControl viewer3dControl = mpViewer;
			if (viewer3dControl != null)
			{
				viewer3dControl.RefreshRequested(true);
			}
		}

		public void UpdateInterface()
		{
			if ((object)mpViewer != null)
			{
				UpdateViewer3dCommands(pClearViewer: false);
			}
		}

		public void RefreshViewer3d()
		{
			Viewer3dControl viewer3dControl = mpViewer;
			if (viewer3dControl != null)
			{
				viewer3dControl.RefreshRequested(true);
			}
		}

		public void ClearViewer3d()
		{
			if ((object)mpViewer != null)
			{
				UpdateViewer3dCommands(pClearViewer: true);
			}
		}

		public void Update()
		{
			if ((object)mpViewer != null)
			{
				UpdateViewer3dCommands(pClearViewer: false);
			}
		}

		/// <summary>
		/// The whole list is rebuilt on each call, with the background always added before any
		/// curves. When clearing, the curves are skipped and the viewer cache is emptied as well.
		/// </summary>
		public void UpdateViewer3dCommands(bool pClearViewer)
		{
			Viewer3dControl viewer3dControl = mpViewer;
			if (viewer3dControl != null)
			{
				viewer3dControl.BeginUpdateCommands();
				mpViewer.ClearCommands();
				mpViewer.ClearSelectionCommands();
				mpViewer.AddCommand(new DrawBackgroundCommand(mpBackgroundTopLeftColor3d, mpBackgroundTopRightColor3d, mpBackgroundBottomLeftColor3d, mpBackgroundBottomRightColor3d));
				if (!pClearViewer)
				{
					CreateCurveArrayCommand();
				}
				else
				{
					mpViewer.ClearViewerCache();
				}
				mpViewer.EndUpdateCommands();
			}
		}

		/// <summary>
		/// The cache is cleared only on a true-to-false change: calling SetRunning(false) twice
		/// after SetRunning(true) clears it once. The viewpoint is rebuilt because it receives the
		/// running flag.
		/// </summary>
		public void SetRunning(bool pRunning)
		{
			if (mRunning && !pRunning)
			{
				mpViewer.ClearViewerCache();
			}
			mRunning = pRunning;
			CreateViewpointCommand();
			if ((object)mpViewer != null)
			{
				UpdateViewer3dCommands(pClearViewer: false);
			}
		}

		public bool IsRunning()
		{
			return mRunning;
		}

		/// <summary>
		/// With curves attached, the viewpoint command takes the array and the running flag;
		/// otherwise a generic viewpoint command is used.
		/// </summary>
		internal unsafe void CreateViewpointCommand()
		{
			if ((object)mpViewer != null)
			{
				Curve3dArray* ptr = mpCurve3dArray;
				if (ptr != null)
				{
					mpViewer.ChangeViewpointCommand(new SetViewpointCurve3dArrayCommand(ptr, mRunning));
				}
				else
				{
					mpViewer.ChangeViewpointCommand(new SetViewpointCommand(true));
				}
			}
		}

		private unsafe void CreateCurveArrayCommand()
		{
			Curve3dArray* ptr = mpCurve3dArray;
			if (ptr != null)
			{
				mpViewer.AddCommand(new DrawCurvesArrayCommand(ptr, mpCurvesLineColor3d, DrawCurvesArrayCommand.CurvesPrimitive.Curves));
			}
		}

		private void InitializeColor3d()
		{
			if ((object)mpViewer != null)
			{
				// The default colors are a light blue top (191,191,255) and a darker blue bottom
				// (64,64,255). The curves default to red. Each value is handed to Color3d as its
				// default.
				System.Drawing.Color backColor = System.Drawing.Color.FromArgb(255, 191, 191, 255);
				mpBackgroundTopLeftColor3d = new Color3d("Background Top Left", backColor, spSubRegistryPath, "ColorOfBackgroundTopLeft");
				System.Drawing.Color backColor2 = System.Drawing.Color.FromArgb(255, 191, 191, 255);
				mpBackgroundTopRightColor3d = new Color3d("Background Top Right", backColor2, spSubRegistryPath, "ColorOfBackgroundTopRight");
				System.Drawing.Color backColor3 = System.Drawing.Color.FromArgb(255, 64, 64, 255);
				mpBackgroundBottomLeftColor3d = new Color3d("Background Bottom Left", backColor3, spSubRegistryPath, "ColorOfBackgroundBottomLeft");
				System.Drawing.Color backColor4 = System.Drawing.Color.FromArgb(255, 64, 64, 255);
				mpBackgroundBottomRightColor3d = new Color3d("Background Bottom Right", backColor4, spSubRegistryPath, "ColorOfBackgroundBottomRight");
				System.Drawing.Color backColor5 = System.Drawing.Color.FromArgb(255, 255, 0, 0);
				mpCurvesLineColor3d = new Color3d("Curves Line", backColor5, spSubRegistryPath, "ColorOfCurvesLine");
			}
		}

		/// <summary>
		/// Resources are released only on the explicit Dispose path, not from a finalizer.
		/// </summary>
		protected virtual void Dispose(bool pDisposing)
		{
			if (pDisposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(pDisposing: true);
			GC.SuppressFinalize(this);
		}

		private void ReleaseResources()
		{
		}
	}
}
