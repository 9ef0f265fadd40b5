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

/// <summary>The acquisition settings a tracking sequence was recorded with (the tracker's defaults until set).</summary>
public partial class TrackingSequenceState
{
    public TriggerType.Type TriggerType = global::TriggerType.Type.MASTER;
    public TriggerPolarityType.Type TriggerPolarity = TriggerPolarityType.Type.HIGH;
    public float AcquisitionRate = 30.0f;
    public int DecimationRate;
    public int FilterDelay;
}

public unsafe partial struct TrackingSequence
{
    public float GetAcquisitionRate() { return State.AcquisitionRate; }
    public TriggerType.Type GetTriggerType() { return State.TriggerType; }
    public TriggerPolarityType.Type GetTriggerPolarity() { return State.TriggerPolarity; }
    public int GetDecimationRate() { return State.DecimationRate; }
    public int GetFilterDelay() { return State.FilterDelay; }

    /// <summary>The time selected in the sequence.</summary>
    public uint GetModelSequenceTiming() { return State.SelectedTime; }

    /// <summary>The features seen at the selected time in the first pModelCount models.</summary>
    public int GetModelFeatureCount(int pModelCount)
    {
        int lTimeIndex = State.Times.IndexOf(State.SelectedTime);
        int lCount = 0;
        if (lTimeIndex < 0)
            return 0;
        for (int lModel = 0; lModel < pModelCount && lModel < State.Models.Count; lModel++)
            lCount += State.Models[lModel].Samples[lTimeIndex].Features.Count;
        return lCount;
    }
}
