using System;

// The fill types of the boundaries, each way between the API and the configuration window:
// VxScanApiOutput gives the window's to the API, VxScanApiInput the API's to the window. Both name
// them as the engine does (FillType), so a value passes unchanged.
internal static class VxScanApiOutput
{
    internal static FillType.Type GetBoundaryFillType(FillType.Type pFillType)
    {
        return pFillType;
    }
}

internal static class VxScanApiInput
{
    internal static FillType.Type GetBoundaryFillType(FillType.Type pFillType)
    {
        return pFillType;
    }
}
