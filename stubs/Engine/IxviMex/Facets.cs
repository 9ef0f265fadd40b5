// Stand-in for the engine's facets editing: protecting facets from the isolated-patches filter, and the facets filters run when the facets parameters are applied (decimate triangles, remove isolated patches, fill holes); plain geometry on the current section's facets.
using System;
using System.Collections.Generic;
using System.Linq;
using Engine;

public unsafe partial struct ScanSection
{
    public partial class State
    {
        /// <summary>Facets that the isolated-patches filter leaves in place.</summary>
        public HashSet<float[]> mpProtectedFacets = new HashSet<float[]>();
        private TriangleModelHeapAllocator* mpRecycledFacetsModel;

        /// <summary>The facets model of one key of the recycle bin (a recycled facet).</summary>
        public TriangleModelHeapAllocator* RecycledFacetsModel()
        {
            if (mpRecycledFacetsModel == null)
                mpRecycledFacetsModel = Native.New<TriangleModelHeapAllocator>(new TriangleModelHeapAllocator.State { mTriangleCount = 1 });
            return mpRecycledFacetsModel;
        }
    }
}

public static unsafe partial class ConfigurationGuiNative
{
    /// <summary>Protects (or unprotects) the selected facets of the scan's section.</summary>
    public static void ScanSection_ProtectSelectedFacets(Scan* ppScan, bool pProtect)
    {
        if (ppScan == null)
            return;
        ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
        List<bool> lpSelected = lpSection.Flags(lpSection.mpFacetSelected);
        for (int lFacet = 0; lFacet < lpSection.mpFacets.Count; lFacet++)
        {
            if (lpSelected[lFacet] && pProtect)
                lpSection.mpProtectedFacets.Add(lpSection.mpFacets[lFacet]);
            else if (lpSelected[lFacet])
                lpSection.mpProtectedFacets.Remove(lpSection.mpFacets[lFacet]);
        }
    }

    /// <summary>
    /// Runs the facets filters with the parameters applied: decimation (where the scanner supports
    /// it) merges the corners closer than the threshold times the mean edge length; the patches
    /// smaller than the threshold times the largest one go to the recycle bin, protected facets
    /// staying; the holes of a patch whose border is at most the threshold times its outer border
    /// are filled. The facets selection is cleared.
    /// </summary>
    public static void ApplyFacetsParameters(Scan* ppScan)
    {
        if (ppScan == null)
            return;
        ScanSection.State lpSection = Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection);
        if (Current().Supports("DecimateTriangle"))
            Decimate(lpSection.mpFacets, GetParameter("Facets.DecimateTriangleThreshold", 0.0));
        RemoveIsolatedPatches(lpSection, GetParameter("Facets.RemoveIsolatedPatchesThreshold", 0.0));
        FillHoles(lpSection.mpFacets, GetParameter("Facets.FillHolesThreshold", 0.0));
        lpSection.mpFacetSelected.Clear();
        lpSection.mpTriangleOnlySelected.Clear();
        lpSection.mpSplatSelected.Clear();
    }

    private static Tuple<float, float, float> Corner(float[] ppFacet, int pCorner)
    {
        return Tuple.Create(ppFacet[3 * pCorner], ppFacet[3 * pCorner + 1], ppFacet[3 * pCorner + 2]);
    }

    private static void Decimate(List<float[]> ppFacets, double pThreshold)
    {
        double lLength = 0.0;
        foreach (float[] lpFacet in ppFacets)
            for (int lCorner = 0; lCorner < 3; lCorner++)
                lLength += Math.Sqrt(Enumerable.Range(0, 3).Sum(lAxis => Math.Pow(lpFacet[3 * lCorner + lAxis] - lpFacet[3 * ((lCorner + 1) % 3) + lAxis], 2)));
        double lCell = ppFacets.Count == 0 ? 0.0 : pThreshold * lLength / (3 * ppFacets.Count);
        if (lCell <= 0.0)
            return;
        // Corners in one cell become one: their mean.
        Dictionary<Tuple<long, long, long>, List<int>> lpCells = new Dictionary<Tuple<long, long, long>, List<int>>();
        for (int lIndex = 0; lIndex < 3 * ppFacets.Count; lIndex++)
        {
            float[] lpFacet = ppFacets[lIndex / 3];
            int lCorner = 3 * (lIndex % 3);
            Tuple<long, long, long> lpKey = Tuple.Create((long)Math.Floor(lpFacet[lCorner] / lCell), (long)Math.Floor(lpFacet[lCorner + 1] / lCell), (long)Math.Floor(lpFacet[lCorner + 2] / lCell));
            if (!lpCells.ContainsKey(lpKey))
                lpCells[lpKey] = new List<int>();
            lpCells[lpKey].Add(lIndex);
        }
        foreach (List<int> lpCorners in lpCells.Values)
        {
            for (int lAxis = 0; lAxis < 3; lAxis++)
            {
                float lMean = (float)lpCorners.Average(lIndex => ppFacets[lIndex / 3][3 * (lIndex % 3) + lAxis]);
                foreach (int lIndex in lpCorners)
                    ppFacets[lIndex / 3][3 * (lIndex % 3) + lAxis] = lMean;
            }
        }
        ppFacets.RemoveAll(lpFacet => Corner(lpFacet, 0).Equals(Corner(lpFacet, 1)) || Corner(lpFacet, 1).Equals(Corner(lpFacet, 2)) || Corner(lpFacet, 2).Equals(Corner(lpFacet, 0)));
    }

    /// <summary>The patch of each facet (facets sharing a corner are in one patch).</summary>
    private static int[] Patches(List<float[]> ppFacets)
    {
        int[] lpParent = Enumerable.Range(0, ppFacets.Count).ToArray();
        Func<int, int> lpRoot = null;
        lpRoot = lFacet => lpParent[lFacet] == lFacet ? lFacet : (lpParent[lFacet] = lpRoot(lpParent[lFacet]));
        Dictionary<Tuple<float, float, float>, int> lpFirst = new Dictionary<Tuple<float, float, float>, int>();
        for (int lFacet = 0; lFacet < ppFacets.Count; lFacet++)
        {
            for (int lCorner = 0; lCorner < 3; lCorner++)
            {
                int lOther;
                if (lpFirst.TryGetValue(Corner(ppFacets[lFacet], lCorner), out lOther))
                    lpParent[lpRoot(lFacet)] = lpRoot(lOther);
                else
                    lpFirst[Corner(ppFacets[lFacet], lCorner)] = lFacet;
            }
        }
        return Enumerable.Range(0, ppFacets.Count).Select(lpRoot).ToArray();
    }

    private static void RemoveIsolatedPatches(ScanSection.State ppSection, double pThreshold)
    {
        int[] lpPatches = Patches(ppSection.mpFacets);
        Dictionary<int, int> lpSizes = lpPatches.GroupBy(lPatch => lPatch).ToDictionary(lpGroup => lpGroup.Key, lpGroup => lpGroup.Count());
        int lLargest = lpSizes.Count == 0 ? 0 : lpSizes.Values.Max();
        for (int lFacet = ppSection.mpFacets.Count - 1; lFacet >= 0; lFacet--)
        {
            if (lpSizes[lpPatches[lFacet]] < pThreshold * lLargest && !ppSection.mpProtectedFacets.Contains(ppSection.mpFacets[lFacet]))
            {
                ppSection.mpRecycledFacets.Add(ppSection.mpFacets[lFacet]);
                ppSection.mpRecycledFacetSelected.Add(false);
                ppSection.mpFacets.RemoveAt(lFacet);
            }
        }
    }

    private static void FillHoles(List<float[]> ppFacets, double pThreshold)
    {
        // The border edges (used by one facet), walked against the facets' own direction.
        int[] lpPatches = Patches(ppFacets);
        Dictionary<Tuple<float, float, float>, Tuple<float, float, float>> lpNext = new Dictionary<Tuple<float, float, float>, Tuple<float, float, float>>();
        Dictionary<Tuple<float, float, float>, int> lpPatchOf = new Dictionary<Tuple<float, float, float>, int>();
        HashSet<Tuple<Tuple<float, float, float>, Tuple<float, float, float>>> lpEdges = new HashSet<Tuple<Tuple<float, float, float>, Tuple<float, float, float>>>();
        for (int lFacet = 0; lFacet < ppFacets.Count; lFacet++)
            for (int lCorner = 0; lCorner < 3; lCorner++)
                lpEdges.Add(Tuple.Create(Corner(ppFacets[lFacet], lCorner), Corner(ppFacets[lFacet], (lCorner + 1) % 3)));
        foreach (Tuple<Tuple<float, float, float>, Tuple<float, float, float>> lpEdge in lpEdges)
        {
            if (!lpEdges.Contains(Tuple.Create(lpEdge.Item2, lpEdge.Item1)))
                lpNext[lpEdge.Item2] = lpEdge.Item1;
        }
        for (int lFacet = 0; lFacet < ppFacets.Count; lFacet++)
            for (int lCorner = 0; lCorner < 3; lCorner++)
                lpPatchOf[Corner(ppFacets[lFacet], lCorner)] = lpPatches[lFacet];
        List<List<Tuple<float, float, float>>> lpLoops = new List<List<Tuple<float, float, float>>>();
        HashSet<Tuple<float, float, float>> lpVisited = new HashSet<Tuple<float, float, float>>();
        foreach (Tuple<float, float, float> lpStart in lpNext.Keys)
        {
            List<Tuple<float, float, float>> lpLoop = new List<Tuple<float, float, float>>();
            for (Tuple<float, float, float> lpCorner = lpStart; lpCorner != null && lpVisited.Add(lpCorner); lpCorner = lpNext.ContainsKey(lpCorner) ? lpNext[lpCorner] : null)
                lpLoop.Add(lpCorner);
            if (lpLoop.Count >= 3)
                lpLoops.Add(lpLoop);
        }
        foreach (IGrouping<int, List<Tuple<float, float, float>>> lpPatchLoops in lpLoops.GroupBy(lpLoop => lpPatchOf[lpLoop[0]]))
        {
            int lOuter = lpPatchLoops.Max(lpLoop => lpLoop.Count);
            List<Tuple<float, float, float>> lpOuter = lpPatchLoops.First(lpLoop => lpLoop.Count == lOuter);
            foreach (List<Tuple<float, float, float>> lpHole in lpPatchLoops.Where(lpLoop => lpLoop != lpOuter && lpLoop.Count <= pThreshold * lOuter))
            {
                for (int lCorner = 1; lCorner + 1 < lpHole.Count; lCorner++)
                    ppFacets.Add(new[] { lpHole[0].Item1, lpHole[0].Item2, lpHole[0].Item3, lpHole[lCorner].Item1, lpHole[lCorner].Item2, lpHole[lCorner].Item3, lpHole[lCorner + 1].Item1, lpHole[lCorner + 1].Item2, lpHole[lCorner + 1].Item3 });
            }
        }
    }
}
