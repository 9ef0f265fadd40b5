// Stand-in for the entity manager's version and licence report that IxviMex's About box reads: the engine stand-in is licensed, has no hardware key, and reports the versions of the GUI libraries loaded in the program.
using System;
using Engine;
using System.Reflection;

/// <summary>The versions and licence state the entity manager fills in place.</summary>
public partial struct VersionInfo
{
    /// <summary>-2/-1: unlicensed; 0: licensed by a hardware key; 1: other licences.</summary>
    public int licenseOption;
    public bool licensed;
    public string hardwareAuthCode;
    public string entityManagerVersion;
    public string libDwgVersion;
    public string trackerGuiVersion;
    public string TrackingGuiVersion;
    public string ProcessGuiVersion;
    public string PhotogrammetryGuiVersion;
    public string PhotoDisplayGuiVersion;
    public string BuildEntityGuiVersion;
    public string Viewer3dGuiVersion;
    public string XPExplorerBarVersion;
    public string UtilitiesGuiVersion;
    public string CompEditGuiVersion;

    /// <summary>The tracking library's version when it is installed (loaded), else empty.</summary>
    public static string Tuple { get { return LoadedVersion("TrackingGui"); } }

    /// <summary>The version of a library loaded in the program, or "" when it is not there.</summary>
    public static string LoadedVersion(string ppName)
    {
        foreach (Assembly lpAssembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (lpAssembly.GetName().Name == ppName)
                return lpAssembly.GetName().Version.ToString();
        }
        return "";
    }
}

/// <summary>The licence's hardware key options.</summary>
public static partial class HardwareKey
{
    /// <summary>The key's DWG export option (none here).</summary>
    public static bool DWG { get { return false; } }
}

/// <summary>The channel from the program to the entity manager.</summary>
public partial class FromToEntityManager
{
    public void GetVersionInfo(ref VersionInfo prInfo)
    {
        prInfo.licenseOption = 0;
        prInfo.licensed = true;
        prInfo.hardwareAuthCode = "";
        prInfo.entityManagerVersion = typeof(FromToEntityManager).Assembly.GetName().Version.ToString();
        prInfo.libDwgVersion = "";
        prInfo.trackerGuiVersion = VersionInfo.LoadedVersion("TrackerGui");
        prInfo.TrackingGuiVersion = VersionInfo.LoadedVersion("TrackingGui");
        prInfo.ProcessGuiVersion = VersionInfo.LoadedVersion("ProcessGui");
        prInfo.PhotogrammetryGuiVersion = VersionInfo.LoadedVersion("PhotogrammetryGui");
        prInfo.PhotoDisplayGuiVersion = VersionInfo.LoadedVersion("PhotoDisplay");
        prInfo.BuildEntityGuiVersion = VersionInfo.LoadedVersion("BuildEntityGui");
        prInfo.Viewer3dGuiVersion = VersionInfo.LoadedVersion("Viewer3d");
        prInfo.XPExplorerBarVersion = VersionInfo.LoadedVersion("XPExplorerBar");
        prInfo.UtilitiesGuiVersion = VersionInfo.LoadedVersion("UtilitiesGui");
        prInfo.CompEditGuiVersion = VersionInfo.LoadedVersion("CompEditGui");
    }
}
