// Stand-in for the engine's process-manager calls on a scan's tracking data (sequences and models) that ConfigurationGui makes through ProcessManagerGui: kept in the scan, nothing is tracked.
using System;
using System.Collections.Generic;
using Engine;

public unsafe partial struct Scan
{
    public partial class State
    {
        public int mSelectedSequence = -1;
        /// <summary>The feature selected in a tracking model: its model, its index and kind.</summary>
        public int mSelectedModel = -1;
        public int mSelectedFeature = -1;
        public bool mSelectedFeatureCoded;
    }

    /// <summary>The count of the scan's tracking sequences, as the native list spells it.</summary>
    public SequenceList mSequenceList
    {
        get
        {
            SequenceList lList;
            fixed (Scan* lpThis = &this)
                lList.mCount = Of(lpThis).mpTrackingSequences.Count;
            return lList;
        }
    }

    public partial struct SequenceList
    {
        public int mCount;
    }
}

public static unsafe partial class ProcessManagerGui
{
    private static Session GetSession()
    {
        return ProcessManager.Of(ProcessManager.Instance());
    }

    public static Scan* GetGuiScan()
    {
        return GetSession().GetCurrentScan();
    }

    public static ProcessBase.ProcessMode.Type GetProcessMode()
    {
        return GetSession().mProcessMode;
    }

    /// <summary>The stand-in scanner answers as soon as it is configured.</summary>
    public static void InitializeSensor()
    {
        Session lpSession = GetSession();
        if (lpSession.IsCreated(Engine.Session.Scanner))
            lpSession.mpReady.Add(Engine.Session.Scanner);
    }

    public static bool IsVirtualizationEnabled(Scan* ppScan)
    {
        return GetSession().mVirtualization;
    }

    public static TrackingSequence* GetTrackingSequence(Scan* ppScan)
    {
        Scan.State lpScan = Scan.Of(ppScan);
        return GetTrackingSequence(ppScan, lpScan.mSelectedSequence);
    }

    public static TrackingSequence* GetTrackingSequence(Scan* ppScan, int pIndex)
    {
        List<IntPtr> lpSequences = Scan.Of(ppScan).mpTrackingSequences;
        return pIndex >= 0 && pIndex < lpSequences.Count ? (TrackingSequence*)lpSequences[pIndex] : null;
    }

    public static TrackingModel* GetTrackingModel(Scan* ppScan, int pIndex)
    {
        List<IntPtr> lpModels = Scan.Of(ppScan).mpTrackingModels;
        return pIndex >= 0 && pIndex < lpModels.Count ? (TrackingModel*)lpModels[pIndex] : null;
    }

    /// <summary>Adds an empty sequence (or, with pCopy, a copy of the selected one) and selects it.</summary>
    public static void AddSequence(Scan* ppScan, bool pCopy)
    {
        Scan.State lpScan = Scan.Of(ppScan);
        TrackingSequence* lpSequence = TrackingSequence.New("Sequence " + (lpScan.mpTrackingSequences.Count + 1));
        TrackingSequence* lpSelected = GetTrackingSequence(ppScan);
        if (pCopy && lpSelected != null)
        {
            foreach (TrackingSequenceModel lpModel in Native.Of<TrackingSequenceState>(lpSelected).Models)
                lpSequence->AddModel(lpModel.Model, lpModel.Information);
        }
        lpScan.mpTrackingSequences.Add((IntPtr)lpSequence);
        lpScan.mSelectedSequence = lpScan.mpTrackingSequences.Count - 1;
    }

    /// <summary>Copies one sequence (or every one, for index -1) at the end of the list.</summary>
    public static void CopySequence(Scan* ppScan, int pIndex)
    {
        Scan.State lpScan = Scan.Of(ppScan);
        int lCount = lpScan.mpTrackingSequences.Count;
        for (int lIndex = 0; lIndex < lCount; lIndex++)
        {
            if (pIndex == -1 || pIndex == lIndex)
            {
                lpScan.mSelectedSequence = lIndex;
                AddSequence(ppScan, true);
            }
        }
    }

    public static void RemoveTrackingSequence(Scan* ppScan, int pIndex)
    {
        Scan.State lpScan = Scan.Of(ppScan);
        if (pIndex >= 0 && pIndex < lpScan.mpTrackingSequences.Count)
        {
            lpScan.mpTrackingSequences.RemoveAt(pIndex);
            if (lpScan.mSelectedSequence >= lpScan.mpTrackingSequences.Count)
                lpScan.mSelectedSequence = lpScan.mpTrackingSequences.Count - 1;
        }
    }

    /// <summary>Adds the tracking model of a coded feature: a model named after its code.</summary>
    public static void AddTrackingModelFromCodedFeature(Scan* ppScan, int pCode)
    {
        Scan.Of(ppScan).mpTrackingModels.Add((IntPtr)TrackingModel.New("Model " + pCode));
    }

    public static void RemovesTrackingModel(Scan* ppScan, int pIndex)
    {
        List<IntPtr> lpModels = Scan.Of(ppScan).mpTrackingModels;
        if (pIndex >= 0 && pIndex < lpModels.Count)
            lpModels.RemoveAt(pIndex);
    }

    public static void AddModel(TrackingSequence* ppSequence, TrackingModel* ppModel)
    {
        if (ppSequence != null && ppModel != null)
            ppSequence->AddModel(ppModel, ModelInformation.New(ModelInformation.AxisType.Type.All, ModelInformation.AxisType.Type.All));
    }

    public static int GetModelNumber(TrackingSequence* ppSequence)
    {
        return ppSequence == null ? 0 : ppSequence->GetNumberOfModels();
    }

    public static int GetModelIndex(TrackingSequence* ppSequence, TrackingModel* ppModel)
    {
        List<TrackingSequenceModel> lpModels = Native.Of<TrackingSequenceState>(ppSequence).Models;
        return lpModels.FindIndex(lpModel => lpModel.Model == ppModel);
    }

    public static bool FindModel(TrackingSequence* ppSequence, TrackingModel* ppModel)
    {
        return ppSequence != null && GetModelIndex(ppSequence, ppModel) >= 0;
    }

    public static void RemoveModel(TrackingSequence* ppSequence, int pIndex)
    {
        List<TrackingSequenceModel> lpModels = Native.Of<TrackingSequenceState>(ppSequence).Models;
        if (pIndex >= 0 && pIndex < lpModels.Count)
            lpModels.RemoveAt(pIndex);
    }

    public static void RemoveAllModel(TrackingSequence* ppSequence)
    {
        Native.Of<TrackingSequenceState>(ppSequence).Models.Clear();
    }
}
