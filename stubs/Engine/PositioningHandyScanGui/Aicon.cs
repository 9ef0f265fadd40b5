// Stand-in for the link to the outside Aicon photogrammetry system (AiconIntegration, its parameters, its 3D features and error codes) and the Windows window handle HWND__: it holds what it is given and answers "not connected" unless a caller connects it; no photogrammetry is run.
using System;
using System.Collections.Generic;
using Engine;

/// <summary>A window handle (Windows SDK HWND).</summary>
public partial struct HWND__
{
    public int unused;
}

/// <summary>The link's result codes.</summary>
public partial struct AiconErrorCode
{
    public enum Type
    {
        ERR_OK = 0,
        ERR_POINTS_COORDINATES_SAVED,
        ERR_POINTS_COORDINATES_NOT_SAVED,
        ERR_TARGET_CAMERA_ANGLES_SAVED,
        ERR_TARGET_CAMERA_ANGLES_NOT_SAVED,
        ERR_AICON_PROCESSING_CANCELED_BY_USER,
        ERR_AICON_NOT_CONNECTED
    }

    public static string ConvertToString(Type pCode)
    {
        return pCode == Type.ERR_AICON_NOT_CONNECTED ? "The Aicon system is not connected." : pCode.ToString();
    }
}

/// <summary>The measured 3D features of an Aicon model.</summary>
public unsafe partial struct Aicon3dFeature
{
    public IntPtr mHandle;

    public enum Kind { Coded = 0, Uncoded, ScaleBar, ReferenceCross, Inactive }

    /// <summary>One feature: its code, position, deviations and number of observations.</summary>
    public partial class Feature
    {
        public uint code;
        public Kind kind;
        public double x, y, z;
        public double deviationX, deviationY, deviationZ, deviation;
        public int observations;
    }

    public List<Feature> features { get { return Native.State<List<Feature>>(mHandle); } }
}

/// <summary>The Aicon parameters: the reference crosses and the scale bars of the measurement.</summary>
public unsafe partial struct AiconParameters
{
    public IntPtr mHandle;

    /// <summary>A reference cross: its name and its targets (code and position each).</summary>
    public unsafe partial struct ReferenceCrossInfo
    {
        public IntPtr mHandle;

        public partial class State
        {
            public string name = "";
            public uint[] codes = new uint[0];
            public double[] x = new double[0], y = new double[0], z = new double[0];
        }

        public State state { get { return Native.State<State>(mHandle); } }
    }

    /// <summary>A scale bar: its name, its two target codes, their distance and whether it is used.</summary>
    public partial class ScaleBar
    {
        public string name = "";
        public uint target1, target2;
        public double distance;
        public bool active = true;
    }

    public partial class State
    {
        public List<IntPtr> mpReferenceCrosses = new List<IntPtr>();
        public List<ScaleBar> mpScaleBars = new List<ScaleBar>();
    }

    public State state { get { return Native.State<State>(mHandle); } }

    /// <summary>Adds a reference cross (its state stays owned by these parameters).</summary>
    public ReferenceCrossInfo* AddReferenceCross(ReferenceCrossInfo.State pCross)
    {
        ReferenceCrossInfo* lpCross = Native.New<ReferenceCrossInfo>(pCross);
        state.mpReferenceCrosses.Add((IntPtr)lpCross);
        return lpCross;
    }

    public int GetReferenceCrossCount() { return state.mpReferenceCrosses.Count; }

    public ReferenceCrossInfo* GetReferenceCross(int pIndex) { return (ReferenceCrossInfo*)state.mpReferenceCrosses[pIndex]; }
}

/// <summary>The link to the Aicon system: its project, photos, parameters and last model.</summary>
public unsafe partial struct AiconIntegration
{
    public IntPtr mHandle;

    public partial class State
    {
        /// <summary>Whether the outside system answers; the link reports "not connected" until it is set.</summary>
        public bool mConnected;
        public bool mProcessing;
        public string mProjectName = "";
        public string mImagesPath = "";
        public List<string> mpPhotos = new List<string>();
        public AiconParameters* mpParameters = Native.New<AiconParameters>(new AiconParameters.State());
        public Aicon3dFeature* mpModel = Native.New<Aicon3dFeature>(new List<Aicon3dFeature.Feature>());
        /// <summary>The thread and owner window of the running Aicon dialog (none: 0 and null).</summary>
        public int mDialogThreadId;
        public HWND__* mpDialogOwner;
    }

    public static AiconIntegration* New(State pState)
    {
        return Native.New<AiconIntegration>(pState);
    }

    public State state { get { return Native.State<State>(mHandle); } }

    public static bool IsValid(AiconIntegration* ppIntegration)
    {
        return ppIntegration != null && ppIntegration->mHandle != IntPtr.Zero;
    }

    public bool IsObjectCreated() { return mHandle != IntPtr.Zero; }

    public bool IsProcessing() { return state.mProcessing; }

    public void GetProjectName(out string prName) { prName = state.mProjectName; }

    /// <summary>The number of photos, or "unknown" while the system is not connected.</summary>
    public void GetNumberPhotos(out string prCount)
    {
        prCount = state.mConnected ? state.mpPhotos.Count.ToString() : "unknown";
    }

    public void GetImagesPath(out string prPath) { prPath = state.mImagesPath; }

    public AiconParameters* GetParameters() { return state.mpParameters; }

    public Aicon3dFeature* GetAiconModel() { return state.mpModel; }

    public void SetDialog(int pThreadId, HWND__* ppOwner)
    {
        state.mDialogThreadId = pThreadId;
        state.mpDialogOwner = ppOwner;
    }

    public void RemoveDialog()
    {
        state.mDialogThreadId = 0;
        state.mpDialogOwner = null;
    }

    /// <summary>Asks the system to measure the project: not connected, it answers so; else the project is the current one.</summary>
    public void CreateAiconModel(string ppProjectName, ref int prCode)
    {
        prCode = (int)Open(ppProjectName);
    }

    public void EditAiconModel(string ppProjectName, ref int prCode)
    {
        prCode = (int)Open(ppProjectName);
    }

    private AiconErrorCode.Type Open(string ppProjectName)
    {
        if (!state.mConnected)
            return AiconErrorCode.Type.ERR_AICON_NOT_CONNECTED;
        state.mProjectName = ppProjectName;
        return AiconErrorCode.Type.ERR_OK;
    }
}
