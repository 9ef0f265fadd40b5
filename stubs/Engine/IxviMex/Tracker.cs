// Stand-in for the tracker engine's calibration volumes and scale bars that IxviMex's tracker panel reads through TrackerGui: plain lists, set by the caller.
using System.Collections.Generic;
using System.IO;

public unsafe partial struct CTrackManager
{
    public partial class State
    {
        /// <summary>The calibration volumes the tracker offers (none until the device reports them).</summary>
        public List<double> mpCalibrationVolumes = new List<double>();
        /// <summary>The imported scale bars, by name, and the one in use (-1: none).</summary>
        public List<string> mpScaleBars = new List<string>();
        public int mCurrentScaleBar = -1;
    }
}

public static unsafe partial class CTrackManager_Bridge
{
    public static double[] CTrackManager_GetCalibrationVolumes(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mpCalibrationVolumes.ToArray(); }
    public static void CTrackManager_SetCalibrationVolume(CTrackManager* ppManager, double pVolume) { CTrackManager.Of(ppManager).mCalibrationVolume = pVolume; }
    public static int CTrackManager_GetScaleBarCount(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mpScaleBars.Count; }
    public static string CTrackManager_GetScaleBarName(CTrackManager* ppManager, uint pIndex) { return CTrackManager.Of(ppManager).mpScaleBars[(int)pIndex]; }
    public static int CTrackManager_GetCurrentScaleBar(CTrackManager* ppManager) { return CTrackManager.Of(ppManager).mCurrentScaleBar; }
    public static void CTrackManager_SetCurrentScaleBar(CTrackManager* ppManager, uint pIndex) { CTrackManager.Of(ppManager).mCurrentScaleBar = (int)pIndex; }

    /// <summary>Adds the scale bar of a file (named after the file) and makes it the one in use.</summary>
    public static void CTrackManager_ImportScaleBar(CTrackManager* ppManager, string ppFileName)
    {
        CTrackManager.State lpState = CTrackManager.Of(ppManager);
        lpState.mpScaleBars.Add(Path.GetFileNameWithoutExtension(ppFileName));
        lpState.mCurrentScaleBar = lpState.mpScaleBars.Count - 1;
    }
}
