// Stand-in for the engine's exporters and importers of a scan's data (facets in each format, texture, entities, tracking models and sequences, positioning features) and its facet recycling: plain text files holding what the scan holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Engine;

public static unsafe partial class ScanFiles
{
    private static string Text(float pValue)
    {
        return pValue.ToString("R", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the section's facets under the format's name: one "facet" line of nine coordinates
    /// each. False when the file cannot be written.
    /// </summary>
    public static bool SaveFacets(ScanSection* ppSection, string ppFileName, string ppFormat)
    {
        try
        {
            using (StreamWriter lpWriter = new StreamWriter(ppFileName))
            {
                lpWriter.WriteLine("format " + ppFormat);
                foreach (float[] lpFacet in Native.Of<ScanSection.State>(ppSection).mpFacets)
                    lpWriter.WriteLine("facet " + string.Join(" ", Array.ConvertAll(lpFacet, Text)));
            }
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>The items of a kind of data the scan holds (the names of its models, sequences, entities).</summary>
    private static List<string> Items(Scan* ppScan, string ppKind)
    {
        Scan.State lpScan = Scan.Of(ppScan);
        List<string> lpItems = new List<string>();
        if (ppKind == "TrackingModels")
            lpScan.mpTrackingModels.ForEach(lpModel => lpItems.Add(((TrackingModel*)lpModel)->GetName()));
        else if (ppKind == "TrackingSequences")
            lpScan.mpTrackingSequences.ForEach(lpSequence => lpItems.Add(((TrackingSequence*)lpSequence)->GetName()));
        else if (ppKind.StartsWith("Entities"))
            Native.Of<ScanSection.State>(lpScan.mpSection).mpEntities.ForEach(lpEntity => lpItems.Add(NativeEntities.GetName((void*)lpEntity)));
        else if (ppKind == "PositioningFeatures")
        {
            ScanSection.State lpSection = Native.Of<ScanSection.State>(lpScan.mpSection);
            lpSection.mpFeatures.ForEach(lpPoint => lpItems.Add("feature " + string.Join(" ", Array.ConvertAll(lpPoint, Text))));
            lpSection.mpCodedFeatures.ForEach(lpPoint => lpItems.Add("coded " + string.Join(" ", Array.ConvertAll(lpPoint, Text))));
        }
        return lpItems;
    }

    public static bool Save(Scan* ppScan, string ppKind, string ppFileName)
    {
        try
        {
            List<string> lpLines = new List<string> { "kind " + ppKind };
            lpLines.AddRange(Items(ppScan, ppKind));
            File.WriteAllLines(ppFileName, lpLines.ToArray());
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads a file of that kind written by Save; tracking models read back are added to the scan,
    /// positioning features read back replace the section's ("feature" and "coded" lines of coordinates).
    /// </summary>
    public static bool Open(Scan* ppScan, string ppKind, string ppFileName)
    {
        string[] lpLines;
        try
        {
            lpLines = File.ReadAllLines(ppFileName);
        }
        catch (Exception)
        {
            return false;
        }
        if (lpLines.Length == 0 || lpLines[0] != "kind " + ppKind)
            return false;
        if (ppKind == "TrackingModels")
        {
            for (int lLine = 1; lLine < lpLines.Length; lLine++)
                Scan.Of(ppScan).mpTrackingModels.Add((IntPtr)TrackingModel.New(lpLines[lLine]));
        }
        if (ppKind == "PositioningFeatures")
        {
            ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
            foreach (List<float[]> lpFeatures in new[] { lpSection.mpFeatures, lpSection.mpCodedFeatures })
                lpFeatures.Clear();
            foreach (List<bool> lpFlags in new[] { lpSection.mpFeatureSelected, lpSection.mpCodedFeatureSelected, lpSection.mpFeatureInactive, lpSection.mpCodedFeatureInactive })
                lpFlags.Clear();
            for (int lLine = 1; lLine < lpLines.Length; lLine++)
            {
                string lLineText = lpLines[lLine];
                (lLineText.StartsWith("coded ") ? lpSection.mpCodedFeatures : lpSection.mpFeatures).Add(
                    Array.ConvertAll(lLineText.Substring(lLineText.IndexOf(' ') + 1).Split(' '), lText => float.Parse(lText, CultureInfo.InvariantCulture)));
            }
        }
        return true;
    }

    /// <summary>Moves the selected facets of the scan's section to its recycle bin.</summary>
    public static void RecycleSelectedFacets(Scan* ppScan)
    {
        if (ppScan == null)
            return;
        ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
        List<bool> lpSelected = lpSection.Flags(lpSection.mpFacetSelected);
        for (int lFacet = lpSection.mpFacets.Count - 1; lFacet >= 0; lFacet--)
        {
            if (lpSelected[lFacet])
            {
                lpSection.mpRecycledFacets.Add(lpSection.mpFacets[lFacet]);
                lpSection.mpRecycledFacetSelected.Add(false);
                lpSection.mpFacets.RemoveAt(lFacet);
                lpSelected.RemoveAt(lFacet);
                if (lFacet < lpSection.mpTriangleOnlySelected.Count)
                    lpSection.mpTriangleOnlySelected.RemoveAt(lFacet);
                if (lFacet < lpSection.mpSplatSelected.Count)
                    lpSection.mpSplatSelected.RemoveAt(lFacet);
            }
        }
    }

    /// <summary>
    /// Puts recycled facets back: those whose index is in the keys, the selected ones, or all
    /// (a count of -1).
    /// </summary>
    public static void RestoreRecycledFacets(Scan* ppScan, int* ppKeys, int pCount, bool pSelectedOnly)
    {
        if (ppScan == null)
            return;
        ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
        for (int lFacet = lpSection.mpRecycledFacets.Count - 1; lFacet >= 0; lFacet--)
        {
            bool lRestore = pCount == -1 || (pSelectedOnly && lpSection.mpRecycledFacetSelected[lFacet]);
            for (int lKey = 0; lKey < pCount && !lRestore; lKey++)
                lRestore = ppKeys[lKey] == lFacet;
            if (lRestore)
            {
                lpSection.mpFacets.Add(lpSection.mpRecycledFacets[lFacet]);
                lpSection.mpRecycledFacets.RemoveAt(lFacet);
                lpSection.mpRecycledFacetSelected.RemoveAt(lFacet);
            }
        }
    }
}
