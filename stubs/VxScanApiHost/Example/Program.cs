// The calling program's part (an example): creates the API on a stand-in implementation object,
// opens the scan window, calls a handful of entry points and prints what they return and the
// callbacks it receives. Usage: VxScanApiExample.exe [folder for its files] (default: the temp folder).
using System;
using System.IO;
using System.Windows.Forms;

unsafe static class Program
{
    static void Print(string pCall, object pResult)
    {
        Console.WriteLine(pCall + " -> " + pResult);
    }

    [STAThread]
    static int Main(string[] args)
    {
        string lFolder = args.Length > 0 ? args[0] : Path.GetTempPath();
        Directory.CreateDirectory(lFolder);

        // The API's installation (its installer's part): the API's folder, which holds the default
        // templates (Configuration/*.cst).
        string lInstallation = Path.GetDirectoryName(typeof(VxLegacyApi.ApiManager).Assembly.Location);
        UtilitiesGui.RegistryManager.Instance.InstallationPath.Set(lInstallation);

        // The API object with the host's event callback, and its bridge.
        VxLegacyApi.ApiManager.AddInstance();
        VxScanApiImplementation* lpApi = VxScanApiImplementation.New();
        lpApi->mpOnEventCallback = VxScanCallbackBase.New((pEvent, pData) => Console.WriteLine("  callback: " + (VxScanApiImplementation.Event)pEvent + " " + pData));
        lpApi->VxScanApi = VxScanApiBridge.Create(lpApi, UtilitiesGui.LocalizationManager.Language.English, false);
        VxScanApi.Module1.sApiImplementationPtr = lpApi;

        Print("CreateLegacyApiDefaultScannerSmallSession", Module1.CreateLegacyApiDefaultScannerSmallSession(lpApi));
        VxScanApiBridge.Instance(lpApi->VxScanApi).SetScanGuiLocation(0, 0);
        VxScanApiBridge.Instance(lpApi->VxScanApi).SetScanGuiSize(1024, 720);
        Module1.ShowScanGui(lpApi, VxScanApiBase.DisplayMode.Type.Full, false);
        Application.DoEvents();
        Print("scan window shown", VxScanApiBridge.Instance(lpApi->VxScanApi).IsScanGuiVisible());

        // Facets: none in a new, empty scan, then those of a session (scanner and tracker) holding one.
        Module1.tl(lpApi);
        string lFacets = Path.Combine(lFolder, "facets.stl");
        fixed (char* lpFacets = lFacets)
            Print("SaveFacets (empty scan)", Module1.SaveFacets(lpApi, lpFacets));
        string lSession = Path.Combine(lFolder, "one-facet.session");
        File.WriteAllLines(lSession, File.ReadAllLines(Path.Combine(lInstallation, "Configuration", "HandyScan.cst")));
        File.AppendAllLines(lSession, new[] { "[Tracker]", "Version=1", "[Session]", "CurrentScan=0", "Scan=Part", "Facet=0 0 0 10 0 0 0 10 0" });
        fixed (char* lpSession = lSession)
            Print("LoadSessionFile", Module1.LoadSessionFile(lpApi, lpSession));
        fixed (char* lpFacets = lFacets)
            Print("SaveFacets", Module1.SaveFacets(lpApi, lpFacets) + " (" + lFacets + (File.Exists(lFacets) ? " written)" : " not written)"));
        fixed (char* lpBad = Path.Combine(lFolder, "no such folder", "facets.stl"))
            Print("SaveFacets (a folder that does not exist)", Module1.SaveFacets(lpApi, lpBad));

        // A parameter read, changed and read again.
        Print("GetSpikeFilterLevel", Module1.GetSpikeFilterLevel(lpApi));
        Module1.SetSpikeFilterLevel(lpApi, 0.8);
        Module1.ApplyFacetsParameters(lpApi);
        Print("GetSpikeFilterLevel after SetSpikeFilterLevel(0.8)", Module1.GetSpikeFilterLevel(lpApi));

        // The probing API: a probe tip added (activated under a new name).
        HPSLegacyImplementation* lpProbing = HPSLegacyImplementation.New();
        lpProbing->mpOnEventCallback = HPSCallbackBase.New((pEvent, pData) => Console.WriteLine("  probing callback: " + (HPSLegacyApi.Event)pEvent));
        lpProbing->HPSLegacy = HPSLegacyBridge.Create(lpProbing, false);
        Module1.ec = lpProbing;
        fixed (char* lpTip = "Tip 6 mm")
            Print("SetActiveTip(\"Tip 6 mm\", 6, straight)", Module1.SetActiveTip(lpProbing, lpTip, 6.0f, false));
        Print("KrlGetTotalNumOfTips", VxScanApi.Module1.Implementation_KrlGetTotalNumOfTips(lpProbing));

        // The host keeps the scan window's events going (DoEvents) for five seconds, then ends the API.
        for (int lTick = 0; lTick < 50 && VxScanApiBridge.Instance(lpApi->VxScanApi).IsScanGuiVisible(); lTick++)
        {
            VxScanApi.Module1.Implementation_DoEvents(lpApi);
            System.Threading.Thread.Sleep(100);
        }
        Module1.TerminateHPSApiObject();
        VxScanApi.Module1.TerminateApiObject();
        return 0;
    }
}
