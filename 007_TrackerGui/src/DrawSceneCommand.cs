/*
 * Holds the tracker GUI and the colours for targets and anchors in their normal, highlighted and
 * not-found states, and decides when the scene must be redrawn.
 */
using System;
using System.Runtime.InteropServices;
using Viewer3d;
using PhotoDisplay;

namespace TrackerGui
{
  public class DrawSceneCommand : Viewer3dCommandBase
  {
    public DrawSceneCommand(TrackerManagerGui ppTrackerManagerGui,
      Color3d ppTargetColor,
      Color3d ppAnchorColor,
      Color3d ppHighligtedTargetColor,
      Color3d ppHighligtedAnchorColor,
      Color3d ppNotFoundAnchorColor,
      [MarshalAs(UnmanagedType.U1)] bool pZoomFitEnabled) : 
      base(true, pZoomFitEnabled)
    {
      mpTrackerManagerGui = ppTrackerManagerGui;
      mpTargetColor = ppTargetColor;
      mpAnchorColor = ppAnchorColor;
      mpHighligtedTargetColor = ppHighligtedTargetColor;
      mpHighligtedAnchorColor = ppHighligtedAnchorColor;
      mpNotFoundAnchorColor = ppNotFoundAnchorColor;
    }

    /// <summary>
    /// Computes IsSceneChanged() AND (IsRigidBodyCreationStarted() OR probing mode is
    /// OpticalProbing). The non-short-circuit | and &amp; call all three getters on every call.
    /// Example: a changed scene with creation not started and a non-optical mode gives false.
    /// </summary>
    public override unsafe void NeedRefresh(TimeSpan pEllapsedTime, 
      bool* prNeedRefresh)
    {
      *prNeedRefresh = false;

      *prNeedRefresh = mpTrackerManagerGui.IsRigidBodyCreationStarted() | 
        *prNeedRefresh;
      *prNeedRefresh = *prNeedRefresh | 
        (mpTrackerManagerGui.GetProbingMode() == 
        ProbingMode.OpticalProbing);
      *prNeedRefresh = mpTrackerManagerGui.IsSceneChanged() & 
        *prNeedRefresh;
    }

    protected TrackerManagerGui mpTrackerManagerGui;
    protected Color3d mpTargetColor;
    protected Color3d mpAnchorColor;
    protected Color3d mpHighligtedTargetColor;
    protected Color3d mpHighligtedAnchorColor;
    protected Color3d mpNotFoundAnchorColor;
  }
}
