/*
 * Draws the tracked probe from the tracker GUI's position and direction, but only while probing or
 * rigid-body creation is running and the probe is visible. It reports a refresh whenever the GUI
 * says the probe position has changed.
 */
using System;
using System.Runtime.InteropServices;
using Viewer3d;

namespace TrackerGui
{
  public class DrawProbeCommand :  Viewer3dCommandBase
  {
    public DrawProbeCommand(TrackerManagerGui ppTrackerManagerGui) : 
      base(true)
    {
      mpTrackerManagerGui = ppTrackerManagerGui;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public override bool ExecuteCommand(ViewpointManager 
      ppViewpointManager, Viewer3dPainter ppPainter, 
      Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
    {
      // Cleared first, before any early return, so NeedRefresh reports no change until the GUI
      // marks a new probe position.
      mpTrackerManagerGui.ResetProbePositionChanged();

      if ((!mpTrackerManagerGui.IsProbingStarted()) && 
        (!mpTrackerManagerGui.IsRigidBodyCreationStarted()))
      {
        return true;
      }

      if (!mpTrackerManagerGui.IsProbeVisible()) 
      {
        return true;
      }

      ppPainter.EnableLights(mEnableLight);

      // The last argument is half the tip diameter, so a diameter of 4.0 is passed as 2.0.
      ppPainter.DrawProbe(mpTrackerManagerGui.GetPosition(), 
                          mpTrackerManagerGui.GetDirection(), 
                          mpTrackerManagerGui.GetProbeTipDiameter() * 0.5f);

      return true;
    }

    unsafe public override void NeedRefresh(TimeSpan pEllapsedTime, 
      bool* prNeedRefresh)
    {
      *prNeedRefresh = mpTrackerManagerGui.IsProbePositionChanged();
    }

	  TrackerManagerGui mpTrackerManagerGui;
  }
}
