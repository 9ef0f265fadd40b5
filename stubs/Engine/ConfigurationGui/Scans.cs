// Stand-in for the engine's scans as ConfigurationGui sees them: a named scan, its current section and the facets of that section's surface, kept in the session and written to/read from the session file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Engine;

public unsafe partial struct Scan
{
    /// <summary>A scan: its name and its current section.</summary>
    public partial class State
    {
        public string mpName;
        /// <summary>A native copy of the name, for callers that read it as a C string.</summary>
        public IntPtr mpNameChars;
        public ScanSection* mpSection;

        public void SetName(string ppName)
        {
            mpName = ppName;
            if (mpNameChars != IntPtr.Zero)
                Marshal.FreeHGlobal(mpNameChars);
            mpNameChars = Marshal.StringToHGlobalUni(ppName);
        }

        /// <summary>Empties the scan: no entity, no facet.</summary>
        public void Clear()
        {
            ScanSection.State lpSection = Native.Of<ScanSection.State>(mpSection);
            lpSection.mpEntities.Clear();
            lpSection.mpFacets.Clear();
        }
    }

    public static State Of(void* ppScan)
    {
        return Native.Of<State>(ppScan);
    }
}

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>The facets of the section's surface: nine coordinates (three corners) each.</summary>
        public List<float[]> mpFacets = new List<float[]>();
    }
}

namespace Engine
{
    public unsafe partial class Session
    {
        public bool mHighResolution;

        /// <summary>Copies a scan's positioning features to every other scan.</summary>
        public void CopyFeatures(Scan* ppScan)
        {
            ScanSection.State lpSource = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
            foreach (IntPtr lpOther in mpScans)
            {
                if (lpOther == (IntPtr)ppScan)
                    continue;
                ScanSection.State lpTarget = Native.Of<ScanSection.State>(Scan.Of((void*)lpOther).mpSection);
                lpTarget.mpFeatures = lpSource.mpFeatures.ConvertAll(lpPoint => (float[])lpPoint.Clone());
                lpTarget.mpCodedFeatures = lpSource.mpCodedFeatures.ConvertAll(lpPoint => (float[])lpPoint.Clone());
                lpTarget.mpFeatureSelected.Clear();
                lpTarget.mpCodedFeatureSelected.Clear();
            }
        }

        public Scan* GetCurrentScan()
        {
            return mCurrentScan < 0 || mCurrentScan >= mpScans.Count ? null : (Scan*)mpScans[mCurrentScan];
        }

        public int FindScan(string ppName)
        {
            for (int lIndex = 0; lIndex < mpScans.Count; lIndex++)
            {
                if (Scan.Of((void*)mpScans[lIndex]).mpName == ppName)
                    return lIndex;
            }
            return -1;
        }

        /// <summary>Adds an empty scan of that name and makes it the current one.</summary>
        public Scan* CreateScan(string ppName)
        {
            Scan.State lpState = new Scan.State();
            lpState.mpSection = Native.New<ScanSection>(new ScanSection.State());
            lpState.SetName(ppName);
            Scan* lpScan = Native.New<Scan>(lpState);
            mpScans.Add((IntPtr)lpScan);
            mCurrentScan = mpScans.Count - 1;
            return lpScan;
        }

        public void DestroyScan(int pIndex)
        {
            if (pIndex >= 0 && pIndex < mpScans.Count)
            {
                mpScans.RemoveAt(pIndex);
                if (mCurrentScan >= mpScans.Count)
                    mCurrentScan = mpScans.Count - 1;
            }
        }

        /// <summary>
        /// Writes the session: the sensors' template sections, the process mode, then each scan with
        /// its facets ("Facet=" and nine coordinates) and positioning features ("Feature=",
        /// "CodedFeature=" and three).
        /// </summary>
        public void SaveSession(string ppFileName)
        {
            using (StreamWriter lpWriter = new StreamWriter(ppFileName))
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> lpTemplate in mpTemplates)
                {
                    ConfigurationFile.Write(lpWriter, lpTemplate.Key, lpTemplate.Value);
                }
                lpWriter.WriteLine("[Session]");
                lpWriter.WriteLine("ProcessMode=" + mProcessMode);
                lpWriter.WriteLine("CurrentScan=" + mCurrentScan);
                foreach (IntPtr lpScan in mpScans)
                {
                    Scan.State lpState = Scan.Of((void*)lpScan);
                    lpWriter.WriteLine("Scan=" + lpState.mpName);
                    ScanSection.State lpSection = Native.Of<ScanSection.State>(lpState.mpSection);
                    foreach (KeyValuePair<string, List<float[]>> lpData in new Dictionary<string, List<float[]>> { { "Facet", lpSection.mpFacets }, { "Feature", lpSection.mpFeatures }, { "CodedFeature", lpSection.mpCodedFeatures } })
                    {
                        foreach (float[] lpValues in lpData.Value)
                            lpWriter.WriteLine(lpData.Key + "=" + string.Join(" ", Array.ConvertAll(lpValues, lValue => lValue.ToString("R", CultureInfo.InvariantCulture))));
                    }
                }
            }
        }

        [DllImport("libc")]
        private static extern IntPtr mmap(IntPtr ppAddress, UIntPtr pLength, int pProtection, int pFlags, int pFile, IntPtr pOffset);

        [DllImport("libc")]
        private static extern int munmap(IntPtr ppAddress, UIntPtr pLength);

        /// <summary>Replaces the session by the one of a session file; false when it cannot be read.</summary>
        public bool LoadSession(string ppFileName)
        {
            // The load replaces the session: one that fails leaves none, as the form has already
            // torn the process flow down.
            DestroySession();
            ConfigurationFile lpFile = null;
            try
            {
                lpFile = ConfigurationFile.Read(ppFileName);
            }
            catch (Exception)
            {
            }
            // A file without a session section is not a session: the engine reports it through the
            // exception callback (an ANSI message) and loads nothing.
            if (lpFile == null || !lpFile.mpSections.ContainsKey("Session"))
            {
                // The callback's 32-bit value is the message's address: the message is asked for at a low address.
                byte[] lpText = System.Text.Encoding.Default.GetBytes("Not a session file: " + ppFileName + "\0");
                IntPtr lpMessage = mmap((IntPtr)0x10000000, (UIntPtr)lpText.Length, 3 /* read, write */, 0x22 /* private, anonymous */, -1, IntPtr.Zero);
                Marshal.Copy(lpText, 0, lpMessage, lpText.Length);
                Notify(SessionCallback.Exception, (uint)lpMessage.ToInt64());
                munmap(lpMessage, (UIntPtr)lpText.Length);
                return false;
            }
            mLoadingSession = true;
            foreach (string lSensor in new string[] { Scanner, Tracker, Photogrammetry })
            {
                if (lpFile.mpSections.ContainsKey(lSensor))
                    Create(lSensor, lpFile.mpSections[lSensor]);
            }
            int lCurrentScan = -1;
            foreach (KeyValuePair<string, string> lpLine in lpFile.mpLines)
            {
                if (lpLine.Key == "Session/ProcessMode")
                    mProcessMode = (ProcessBase.ProcessMode.Type)Enum.Parse(typeof(ProcessBase.ProcessMode.Type), lpLine.Value);
                else if (lpLine.Key == "Session/CurrentScan")
                    lCurrentScan = int.Parse(lpLine.Value, CultureInfo.InvariantCulture);
                else if (lpLine.Key == "Session/Scan")
                    CreateScan(lpLine.Value);
                else if (mpScans.Count > 0 && (lpLine.Key == "Session/Facet" || lpLine.Key == "Session/Feature" || lpLine.Key == "Session/CodedFeature"))
                {
                    ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of((void*)mpScans[mpScans.Count - 1]).mpSection);
                    (lpLine.Key == "Session/Facet" ? lpSection.mpFacets : lpLine.Key == "Session/Feature" ? lpSection.mpFeatures : lpSection.mpCodedFeatures).Add(
                        Array.ConvertAll(lpLine.Value.Split(' '), lText => float.Parse(lText, CultureInfo.InvariantCulture)));
                }
            }
            mCurrentScan = lCurrentScan < mpScans.Count ? lCurrentScan : mpScans.Count - 1;
            mLoadingSession = false;
            return true;
        }
    }
}
