// Stand-in for the engine's coded positioning feature queries that IxviMex's feature details read: a coded feature's handle is its index in the scan's section plus one, and its code is that index (the stand-in numbers its coded targets in order).
using System;
using Engine;

public static unsafe partial class NativeFeatureFunctions
{
    /// <summary>The handle of the scan's coded feature at an index, or zero when there is none.</summary>
    public static IntPtr GetScanCodedFeature(Scan* ppScan, int pIndex)
    {
        if (ppScan == null || pIndex < 0 || pIndex >= Native.Of<ScanSection.State>(Scan.Of(ppScan).mpSection).mpCodedFeatures.Count)
            return IntPtr.Zero;
        return new IntPtr(pIndex + 1);
    }

    /// <summary>The code of a coded feature given by its handle.</summary>
    public static int GetFeatureCode(IntPtr pFeature)
    {
        return (int)pFeature - 1;
    }
}
