// Stand-in for the engine's session importer (the import-scans wizard): reads other session files' scans and their facets (the session file format of the engine stand-in) and adds the chosen ones to the current scan; plain state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Engine;

public unsafe partial struct SessionImporter
{
    public partial class State
    {
        /// <summary>The sessions read: their names and, per scan, its name and facets.</summary>
        public List<string> mpSessionNames = new List<string>();
        public List<List<KeyValuePair<string, List<float[]>>>> mpScans = new List<List<KeyValuePair<string, List<float[]>>>>();
    }

    public static SessionImporter* New()
    {
        return Native.New<SessionImporter>(new State());
    }

    private static State Of(SessionImporter* ppImporter)
    {
        return Native.Of<State>(ppImporter);
    }

    /// <summary>Reads a session file's scans; false when it is not a session the engine can read.</summary>
    public static bool AddSession(SessionImporter* ppImporter, string ppFileName)
    {
        ConfigurationFile lpFile;
        try
        {
            lpFile = ConfigurationFile.Read(ppFileName);
        }
        catch (Exception)
        {
            return false;
        }
        List<KeyValuePair<string, List<float[]>>> lpScans = new List<KeyValuePair<string, List<float[]>>>();
        foreach (KeyValuePair<string, string> lpLine in lpFile.mpLines)
        {
            if (lpLine.Key == "Session/Scan")
                lpScans.Add(new KeyValuePair<string, List<float[]>>(lpLine.Value, new List<float[]>()));
            else if (lpLine.Key == "Session/Facet" && lpScans.Count > 0)
                lpScans[lpScans.Count - 1].Value.Add(Array.ConvertAll(lpLine.Value.Split(' '), lText => float.Parse(lText, CultureInfo.InvariantCulture)));
        }
        if (lpScans.Count == 0)
            return false;
        Of(ppImporter).mpSessionNames.Add(Path.GetFileNameWithoutExtension(ppFileName));
        Of(ppImporter).mpScans.Add(lpScans);
        return true;
    }

    public static int GetSessionCount(SessionImporter* ppImporter) { return Of(ppImporter).mpSessionNames.Count; }
    public static string GetSessionName(SessionImporter* ppImporter, int pSession) { return Of(ppImporter).mpSessionNames[pSession]; }
    public static int GetScanCount(SessionImporter* ppImporter, int pSession) { return Of(ppImporter).mpScans[pSession].Count; }
    public static string GetScanName(SessionImporter* ppImporter, int pSession, int pScan) { return Of(ppImporter).mpScans[pSession][pScan].Key; }

    /// <summary>Adds a read scan's facets to a scan's current section.</summary>
    public static void Import(SessionImporter* ppImporter, int pSession, int pScan, void* ppTargetScan)
    {
        ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppTargetScan).mpSection);
        foreach (float[] lpFacet in Of(ppImporter).mpScans[pSession][pScan].Value)
            lpSection.mpFacets.Add((float[])lpFacet.Clone());
    }

    public static void Release(SessionImporter* ppImporter)
    {
        Native.Free(*(IntPtr*)ppImporter);
        *(IntPtr*)ppImporter = IntPtr.Zero;
    }
}
