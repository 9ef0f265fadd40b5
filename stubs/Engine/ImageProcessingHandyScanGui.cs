// Stand-in for the engine's hand-held image processing process (ImageProcessingHandyScan) and its results that ImageProcessingHandyScanGui shows: laser curves, target sets, edges, ellipses, laser pixel lists; it holds the parameters and results it is given and calls back the GUI's callbacks; no image is processed.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Engine;

namespace HandyScan
{
    /// <summary>An ellipse fitted to a target's edge: centre, half axes and angle (radians), in image pixels.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct Ellipse
    {
        public double _x;
        public double _y;
        public double _extX;
        public double _extY;
        public double _angle;
    }
}

public partial struct MetaPoint2d { }
public partial struct HeapAllocator { }
public partial struct _EXCEPTION_POINTERS { }

/// <summary>The image processing process: a handle to its state (see Native.cs).</summary>
public unsafe partial struct ImageProcessingHandyScan
{
    public IntPtr mHandle;

    /// <summary>The modes, in the order the GUI's lists show them.</summary>
    public partial struct ActiveZoneType { public enum Type { Manual = 0, Inactive, Calibrated } }
    public partial struct InactiveZoneType { public enum Type { Manual = 0, Automatic, Calibrated } }

    /// <summary>The process calls back through these, in the order AttachCallbacks takes them.</summary>
    public enum Callback { Reset = 0, LoopStarted, LoopAbort, LoopEnded, Done, Count }

    public partial class DetectionParameters
    {
        public uint detectionThreshold = 1;
        public double pointDiameter;
    }

    /// <summary>What the last frame left for one camera: its images (8-bit, rows of the image width) and what was found in them.</summary>
    public partial class Camera
    {
        public byte[] image;
        public byte[] filteredImage;
        /// <summary>Laser curve points, target centres and target edge pixels: x, y, x, y, ...</summary>
        public float[] curve = new float[0];
        public float[] set = new float[0];
        public float[] edges = new float[0];
        public HandyScan.Ellipse[] ellipses = new HandyScan.Ellipse[0];
        /// <summary>The laser pixels of each laser line (null or empty: line not detected).</summary>
        public PixelList.Pixel[][] laserLines = new PixelList.Pixel[0][];
        public int reliable, underExposed, saturated, undetected;
    }

    public partial class State
    {
        public DetectionParameters detectionParameters = new DetectionParameters();
        public double curveSurfaceWidth;
        public ActiveZoneType.Type activeRegion;
        public uint activeRegionLeft, activeRegionRight;
        public InactiveZoneType.Type inactiveRegion;
        public uint inactiveRegionTop, inactiveRegionBottom;
        public bool saveSequence, fileEmulationMode;
        public string sourceFilename = "";
        public uint dataTag;
        public double elapsedTime;
        public int imageWidth, imageHeight, imageOffsetX, imageOffsetY;
        public Camera[] cameras = { new Camera(), new Camera() };
        public IntPtr[] mpCallbacks = new IntPtr[(int)Callback.Count];
    }

    public static ImageProcessingHandyScan* @new()
    {
        return Native.New<ImageProcessingHandyScan>(new State());
    }

    State S { get { return Native.State<State>(mHandle); } }

    public DetectionParameters detectionParameters { get { return S.detectionParameters; } }
    public double curveSurfaceWidth { get { return S.curveSurfaceWidth; } set { S.curveSurfaceWidth = value; } }
    public ActiveZoneType.Type activeRegion { get { return S.activeRegion; } set { S.activeRegion = value; } }
    public uint activeRegionLeft { get { return S.activeRegionLeft; } set { S.activeRegionLeft = value; } }
    public uint activeRegionRight { get { return S.activeRegionRight; } set { S.activeRegionRight = value; } }
    public InactiveZoneType.Type inactiveRegion { get { return S.inactiveRegion; } set { S.inactiveRegion = value; } }
    public uint inactiveRegionTop { get { return S.inactiveRegionTop; } set { S.inactiveRegionTop = value; } }
    public uint inactiveRegionBottom { get { return S.inactiveRegionBottom; } set { S.inactiveRegionBottom = value; } }
    public bool saveSequence { get { return S.saveSequence; } set { S.saveSequence = value; } }
    public bool fileEmulationMode { get { return S.fileEmulationMode; } set { S.fileEmulationMode = value; } }
    public string sourceFilename { get { return S.sourceFilename; } set { S.sourceFilename = value; } }
    public uint dataTag { get { return S.dataTag; } }
    public double elapsedTime { get { return S.elapsedTime; } }
    public int imageWidth { get { return S.imageWidth; } }
    public int imageHeight { get { return S.imageHeight; } }
    public int imageOffsetX { get { return S.imageOffsetX; } }
    public int imageOffsetY { get { return S.imageOffsetY; } }

    /// <summary>The camera's last image, or its filtered image (null: none yet).</summary>
    public byte[] GetImage(int pCamera, bool pFiltered)
    {
        return pFiltered ? S.cameras[pCamera].filteredImage : S.cameras[pCamera].image;
    }

    /// <summary>Copies the camera's last results into the caller's objects.</summary>
    public void GetCurve(int pCamera, NonreflectiveCurve* prCurve)
    {
        prCurve->mpPoints = ImageProcessingBuffer.Copy(prCurve->mpPoints, S.cameras[pCamera].curve);
        prCurve->mCount = (uint)S.cameras[pCamera].curve.Length / 2;
    }

    public void GetSet(int pCamera, ReflectiveSet* prSet)
    {
        prSet->mpPoints = ImageProcessingBuffer.Copy(prSet->mpPoints, S.cameras[pCamera].set);
        prSet->mCount = (uint)S.cameras[pCamera].set.Length / 2;
    }

    public void GetEdges(int pCamera, ReflectiveSetDetector* prEdges)
    {
        prEdges->mpPoints = ImageProcessingBuffer.Copy(prEdges->mpPoints, S.cameras[pCamera].edges);
        prEdges->mCount = (uint)S.cameras[pCamera].edges.Length / 2;
    }

    public void GetEllipses(int pCamera, ReflectiveSetEllipseFitter* prEllipses)
    {
        prEllipses->mpEllipses = ImageProcessingBuffer.Copy(prEllipses->mpEllipses, S.cameras[pCamera].ellipses);
        prEllipses->mCount = (uint)S.cameras[pCamera].ellipses.Length;
    }

    /// <summary>Copies the camera's laser lines into prList (sized to the image) and marks which were detected.</summary>
    public void GetPixelList(int pCamera, PixelList* prList)
    {
        PixelList.Pixel[][] lpLines = S.cameras[pCamera].laserLines;
        prList->Generate(lpLines.Length, (uint)S.imageWidth, (uint)S.imageHeight);
        for (int i = 0; i < lpLines.Length; i++)
        {
            prList->mLineCoordinates[i].mIsDetected = lpLines[i] != null && lpLines[i].Length > 0;
            if (lpLines[i] != null) prList->Lines.pixels[i].AddRange(lpLines[i]);
        }
    }

    /// <summary>The camera's laser point counts by class.</summary>
    public void GetLaserStatistics(int pCamera, int* prReliable, int* prUnderExposed, int* prSaturated, int* prUndetected)
    {
        Camera lpCamera = S.cameras[pCamera];
        *prReliable = lpCamera.reliable;
        *prUnderExposed = lpCamera.underExposed;
        *prSaturated = lpCamera.saturated;
        *prUndetected = lpCamera.undetected;
    }

    /// <summary>Attaches the GUI's callbacks (UnmanagedCallback objects, or null to detach).</summary>
    public static void AttachCallbacks(ImageProcessingHandyScan* ppProcess, void* ppReset, void* ppLoopStarted, void* ppLoopAbort, void* ppLoopEnded, void* ppDone)
    {
        IntPtr[] lpCallbacks = ppProcess->S.mpCallbacks;
        lpCallbacks[(int)Callback.Reset] = (IntPtr)ppReset;
        lpCallbacks[(int)Callback.LoopStarted] = (IntPtr)ppLoopStarted;
        lpCallbacks[(int)Callback.LoopAbort] = (IntPtr)ppLoopAbort;
        lpCallbacks[(int)Callback.LoopEnded] = (IntPtr)ppLoopEnded;
        lpCallbacks[(int)Callback.Done] = (IntPtr)ppDone;
    }

    /// <summary>Calls the GUI callback attached for this event (as the running process does), if any.</summary>
    public void Notify(Callback pCallback)
    {
        IntPtr lpCallback = S.mpCallbacks[(int)pCallback];
        if (lpCallback != IntPtr.Zero)
            Native.State<Delegate>(((UnmanagedCallback*)lpCallback)->mHandle).DynamicInvoke((uint)0);
    }
}

/// <summary>The points of a laser curve found in an image (x, y pairs).</summary>
public unsafe partial struct NonreflectiveCurve
{
    public float* mpPoints;
    public uint mCount;

    public static NonreflectiveCurve* Construct(NonreflectiveCurve* ppThis)
    {
        *ppThis = default(NonreflectiveCurve);
        return ppThis;
    }

    /// <summary>The destructor; bit 1 of pFlags also deletes the object (C++ new/delete).</summary>
    public static void Destroy(NonreflectiveCurve* ppThis, uint pFlags)
    {
        ImageProcessingBuffer.Free(ppThis->mpPoints);
        ppThis->mpPoints = null;
        ppThis->mCount = 0;
        if ((pFlags & 1) != 0) VideoOpsProcessInterface.delete(ppThis);
    }
}

/// <summary>The centres of the reflective targets found in an image (x, y pairs).</summary>
public unsafe partial struct ReflectiveSet
{
    public float* mpPoints;
    public uint mCount;

    public static ReflectiveSet* Construct(ReflectiveSet* ppThis)
    {
        *ppThis = default(ReflectiveSet);
        return ppThis;
    }

    public static void Destruct(ReflectiveSet* ppThis)
    {
        ImageProcessingBuffer.Free(ppThis->mpPoints);
        *ppThis = default(ReflectiveSet);
    }
}

/// <summary>The edge pixels of the reflective targets (x, y pairs).</summary>
public unsafe partial struct ReflectiveSetDetector
{
    public float* mpPoints;
    public uint mCount;

    public static ReflectiveSetDetector* Construct(ReflectiveSetDetector* ppThis)
    {
        *ppThis = default(ReflectiveSetDetector);
        return ppThis;
    }

    public static void Destruct(ReflectiveSetDetector* ppThis)
    {
        ImageProcessingBuffer.Free(ppThis->mpPoints);
        *ppThis = default(ReflectiveSetDetector);
    }
}

/// <summary>The ellipses fitted to the reflective targets' edges.</summary>
public unsafe partial struct ReflectiveSetEllipseFitter
{
    public HandyScan.Ellipse* mpEllipses;
    public uint mCount;

    public static ReflectiveSetEllipseFitter* Construct(ReflectiveSetEllipseFitter* ppThis)
    {
        *ppThis = default(ReflectiveSetEllipseFitter);
        return ppThis;
    }

    public static void Destruct(ReflectiveSetEllipseFitter* ppThis)
    {
        ImageProcessingBuffer.Free(ppThis->mpEllipses);
        *ppThis = default(ReflectiveSetEllipseFitter);
    }
}

/// <summary>
/// The laser pixels found in a camera image, by laser line (at most 8), each with its detected flag.
/// The caller allocates it with C++ new and sets the flags; the pixels are kept by the engine for
/// the list's address until Reset.
/// </summary>
public unsafe partial struct PixelList
{
    public LineCoordinatesArray mLineCoordinates;

    /// <summary>One laser pixel: its image position and class (0 under-exposed, 1 reliable, 2 saturated).</summary>
    public struct Pixel
    {
        public float x, y;
        public int type;
    }

    public struct LineCoordinates
    {
        public bool mIsDetected;
    }

    public struct LineCoordinatesArray
    {
        LineCoordinates m0, m1, m2, m3, m4, m5, m6, m7;

        public ref LineCoordinates this[int pIndex]
        {
            get { fixed (LineCoordinates* lp = &m0) return ref lp[pIndex]; }
        }
    }

    internal partial class State
    {
        public uint width, height;
        public List<Pixel>[] pixels = new List<Pixel>[0];
    }

    static readonly Dictionary<IntPtr, State> sLists = new Dictionary<IntPtr, State>();

    /// <summary>This list's pixels (an empty list before Generate).</summary>
    internal State Lines
    {
        get
        {
            fixed (PixelList* lpThis = &this)
            {
                State lpState;
                return sLists.TryGetValue((IntPtr)lpThis, out lpState) ? lpState : new State();
            }
        }
    }

    /// <summary>Empties the list into pLineCount lines (at most 8) of an image pWidth x pHeight.</summary>
    public void Generate(int pLineCount, uint pWidth, uint pHeight)
    {
        State lpState = new State { width = pWidth, height = pHeight, pixels = new List<Pixel>[Math.Min(pLineCount, 8)] };
        for (int i = 0; i < lpState.pixels.Length; i++) lpState.pixels[i] = new List<Pixel>();
        fixed (PixelList* lpThis = &this) sLists[(IntPtr)lpThis] = lpState;
    }

    /// <summary>Empties the list into pLineCount lines, keeping the image size.</summary>
    public void Generate(int pLineCount)
    {
        Generate(pLineCount, Lines.width, Lines.height);
    }

    public uint GetWidth() { return Lines.width; }
    public uint GetHeight() { return Lines.height; }
    public int GetLineCount() { return Lines.pixels.Length; }
    public int GetPixelCount(int pLine) { return Lines.pixels[pLine].Count; }
    public Pixel GetPixel(int pLine, int pIndex) { return Lines.pixels[pLine][pIndex]; }

    /// <summary>Drops the pixels.</summary>
    public void Reset()
    {
        fixed (PixelList* lpThis = &this) sLists.Remove((IntPtr)lpThis);
    }
}

/// <summary>The engine's file-name helpers.</summary>
public static partial class iOperatingSystem
{
    /// <summary>The folder part of a file name, with its last separator.</summary>
    public static string ExtractPath(string pFilename)
    {
        return pFilename.Substring(0, pFilename.LastIndexOfAny(new[] { '/', '\\' }) + 1);
    }

    public static char[] GetChars(string pString)
    {
        return pString.ToCharArray();
    }
}

/// <summary>The engine's own copies of result arrays in native memory.</summary>
internal static unsafe class ImageProcessingBuffer
{
    public static T* Copy<T>(T* ppOld, T[] pSource) where T : unmanaged
    {
        Free(ppOld);
        T* lpCopy = (T*)Marshal.AllocHGlobal(Math.Max(1, pSource.Length) * sizeof(T));
        for (int i = 0; i < pSource.Length; i++) lpCopy[i] = pSource[i];
        return lpCopy;
    }

    public static void Free(void* ppBuffer)
    {
        if (ppBuffer != null) Marshal.FreeHGlobal((IntPtr)ppBuffer);
    }
}
