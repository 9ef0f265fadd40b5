/*
 * Holds native camera pose data for a viewer command. ExecuteCommand and QuickExecute both hand
 * off to InternalExecute and differ only in its last flag. DeletePoses releases the native pose
 * data when the command is disposed explicitly.
 */
namespace PhotogrammetryGui
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Viewer3d;
	using ProcessGui;
	using System.Collections;

	internal partial class DrawCameraPose : PhotogrammetryCommandBase
	{
		private Boolean				mShowAllPose;
		private Color3d				mpCameraColor;
		private ArrayList			mpLineColor;

		private unsafe CameraPoseVector* mpPose;
		private unsafe CameraPose* mpSelectedPose;
		private unsafe PositionVector*			mpObservedEntityCenter;
		private unsafe TriangleModelHeapAllocator* mpCameraModel;
		private unsafe TriangleModelHeapAllocator* mpCameraDecimateModel;

		public unsafe override bool ExecuteCommand(ViewpointManager ppViewpointManager,Viewer3dPainter ppPainter,Viewer3dMouseManagerBase ppMouseManager,Viewer3dCache ppCache)
		{
			// The full draw passes false as the last flag to InternalExecute.
			return InternalExecute(ppViewpointManager,ppPainter,ppMouseManager,ppCache,false);
		}

		public unsafe override bool QuickExecute(ViewpointManager ppViewpointManager,Viewer3dPainter ppPainter,Viewer3dMouseManagerBase ppMouseManager,Viewer3dCache ppCache)
		{
			// Does the same work as ExecuteCommand, with the last flag set to true.
			return InternalExecute(ppViewpointManager,ppPainter,ppMouseManager,ppCache,true);
		}

		/// <summary>
		/// Native poses are freed only when e is true; the finally block still disposes the base if
		/// DeletePoses throws.
		/// </summary>
		protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] Boolean e)
		{
			if(e)
			{
				try
				{
					DeletePoses();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}


	}
}
