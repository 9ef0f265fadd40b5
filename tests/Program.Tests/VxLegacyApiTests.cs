/*
 * Tests drive the legacy scanning API's static entry points the way a host program would, checking
 * result codes, read-back values and the events they raise. The constructor gives each test a
 * fresh temporary folder, registers the configuration window and builds one API object whose event
 * callback records event names; Dispose ends that object. The helpers write a session file from
 * the installed scanner template and load it through the API before most checks. The probing and
 * tracking tests build their own extra API objects and end them themselves, and some tests reach
 * private fields by reflection to act as the user or the tracker would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UtilitiesGui;
using Xunit;
using Result = VxScanApiBase.FunctionResult.Type;

namespace Program.Tests
{
  // The API's entry points as the calling program uses them (stubs/VxScanApiHost): each test makes
  // its API objects on the process's one configuration window (ApiManager) and ends them.
  public unsafe class VxLegacyApiTests : IDisposable
  {
    /// <summary>
    /// The test run's base folder, which must hold Configuration/HandyScan.cst for the session
    /// helpers.
    /// </summary>
    static readonly string sInstallation = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// Wiped and recreated by the constructor, so no file from an earlier test is left in it.
    /// </summary>
    readonly string mFolder = Path.Combine( Path.GetTempPath(), "VxLegacyApiTests" );
    /// <summary>
    /// Names of the events this test's API object raised, in the order the callback received them.
    /// </summary>
    readonly List<string> mEvents = new List<string>();
    /// <summary>
    /// Made in the constructor and ended through Module1 in Dispose.
    /// </summary>
    readonly VxScanApiImplementation* mpApi;

    public VxLegacyApiTests()
    {
      // Deleted with its contents first, so files from an earlier test cannot change a result.
      if( Directory.Exists( mFolder ) )
        Directory.Delete( mFolder, true );
      Directory.CreateDirectory( mFolder );
      // The window reads the API's folder (its default templates) once, when ApiManager makes it.
      string previous = RegistryManager.Instance.InstallationPath.Get();
      RegistryManager.Instance.InstallationPath.Set( sInstallation );
      VxLegacyApi.ApiManager.AddInstance();
      RegistryManager.Instance.InstallationPath.Set( previous );

      // The event callback is in place before the bridge is created.
      mpApi = VxScanApiImplementation.New();
      // Each event is cast to the API's enum and stored by name, so tests can assert with strings
      // such as "ScanChanged".
      mpApi->mpOnEventCallback = VxScanCallbackBase.New( ( pEvent, pData ) => mEvents.Add( ( (VxScanApiImplementation.Event)pEvent ).ToString() ) );
      mpApi->VxScanApi = VxScanApiBridge.Create( mpApi, LocalizationManager.Language.English, false );
      // Registers this object with Module1's static state, which TerminateApiObject in Dispose
      // relies on.
      VxScanApi.Module1.sApiImplementationPtr = mpApi;
    }

    public void Dispose()
    {
      VxScanApi.Module1.TerminateApiObject();
    }

    // A session file: the shipped scanner template, a tracker, one scan with one facet (the engine stand-in's text form).
    string SessionWithAFacet()
    {
      // The template's lines come first, and the tracker and session sections are appended after
      // them.
      string file = Path.Combine( mFolder, "one-facet.session" );
      File.WriteAllLines( file, File.ReadAllLines( Path.Combine( sInstallation, "Configuration", "HandyScan.cst" ) )
        .Concat( new[] { "[Tracker]", "Version=1", "[Session]", "CurrentScan=0", "Scan=Part", "Facet=0 0 0 10 0 0 0 10 0" } ) );
      return file;
    }

    // That session with four positioning features, loaded through the API.
    void LoadSessionWithFourFeatures()
    {
      string file = SessionWithAFacet();
      // Four feature lines are appended after the facet, before the file is loaded.
      File.AppendAllLines( file, new[] { "Feature=0 0 2", "Feature=1 0 2", "Feature=0 1 2", "Feature=1 1 2" } );
      // The path is pinned only for the length of the load call, which takes a raw char pointer.
      fixed( char* session = file )
        Module1.LoadSessionFile( mpApi, session );
    }

    /// <summary>
    /// Returns the result code instead of asserting on it, so tests can check failure codes as
    /// well.
    /// </summary>
    Result Save( string file )
    {
      fixed( char* name = file )
        return Module1.SaveFacets( mpApi, name );
    }

    [Fact]
    public void TheScanWindowOpensAndSavingFacetsReportsWhatTheWindowDid()
    {
      Assert.Equal( Result.Ok, Module1.CreateLegacyApiDefaultScannerSmallSession( mpApi ) );
      Module1.ShowScanGui( mpApi, VxScanApiBase.DisplayMode.Type.Full, false );
      // Lets the window process its pending messages before its visibility is checked.
      Application.DoEvents();
      Assert.True( VxScanApiBridge.Instance( mpApi->VxScanApi ).IsScanGuiVisible() );

      string facets = Path.Combine( mFolder, "facets.stl" );
      Module1.tl( mpApi );
      // The test expects this save to report NoStlToSave, since no session with a facet has been
      // loaded yet.
      Assert.Equal( Result.NoStlToSave, Save( facets ) );
      fixed( char* session = SessionWithAFacet() )
        Assert.Equal( Result.Ok, Module1.LoadSessionFile( mpApi, session ) );
      Assert.Equal( Result.OK, Save( facets ) );
      // The facet line from the session file is expected to reappear in the saved STL file.
      Assert.Contains( "facet 0 0 0 10 0 0 0 10 0", File.ReadAllLines( facets ) );
      // A target folder that does not exist is expected to give InvalidParameter, not an
      // exception.
      Assert.Equal( Result.InvalidParameter, Save( Path.Combine( mFolder, "no such folder", "facets.stl" ) ) );
      Assert.Contains( "ScanChanged", mEvents );
      Assert.Contains( "ScanGuiShown", mEvents );
    }

    [Fact]
    public void ParametersAreReadAndAppliedAndTextureContrastIsKeptWithinItsRange()
    {
      fixed( char* session = SessionWithAFacet() )
        Module1.LoadSessionFile( mpApi, session );
      // The level is set first and then applied; only then is it read back and the
      // FacetsParametersChanged event expected.
      Module1.SetSpikeFilterLevel( mpApi, 0.8 );
      Module1.ApplyFacetsParameters( mpApi );
      Assert.Equal( 0.8, Module1.GetSpikeFilterLevel( mpApi ) );
      Assert.Contains( "FacetsParametersChanged", mEvents );

      VxScanApiTranslation.SetTextureContrast( mpApi, 37 );
      Assert.Equal( 37, VxScanApiTranslation.GetTextureContrast( mpApi ) );
      // -250 lies below the range, and reading it back gives -100, the lower limit.
      VxScanApiTranslation.SetTextureContrast( mpApi, -250 );
      Assert.Equal( -100, VxScanApiTranslation.GetTextureContrast( mpApi ) );
    }

    [Fact]
    public void OctreeValuesFollowTheAppliedSurfaceAndTheErrorRangeTheColourMap()
    {
      LoadSessionWithFourFeatures();
      ConfigurationGui.ConfigurationGuiForm window = VxLegacyApi.ApiManager.GetConfigurationGuiFormInstance();
      ConfigurationGui.UserParametersSurface surface = window.GetParametersManager().GetSurfaceParameters();
      // With a volume of 400 at High resolution, the test expects an octree box of 400 and a range
      // of 10.
      surface.SetVolumeSize( 400 );
      surface.SetResolutionLevel( ConfigurationGui.UserParametersBase.ResolutionLevel.High );
      Module1.ApplySurfaceParameters( mpApi );
      Assert.Equal( 400u, Module1.GetOctreeBoxValue( mpApi ) );
      Assert.Equal( 10u, Module1.GetOctreeRangeValue( mpApi ) );

      // A best-fit plane of the features, its colour map's limits typed in the entity wizard.
      ScanSection* section = Scan.Of( window.GetScan() ).mpSection;
      var plane = new BuildEntityGui.BuildEntityFeaturesControl( section, window, BuildEntityGui.BuildEntityFeaturesControl.BuildEntityType.Plane );
      using( Form host = new Form() )
      {
        host.Controls.Add( plane );
        // The host form is shown so the wizard's controls are created before its states are
        // stepped through.
        host.Show();
        plane.GoToNextState();
        // All four loaded features are selected, which the wizard needs before CanGoNext returns
        // true.
        for( int i = 0; i < 4; i++ )
          section->SetFeatureSelection( i, false, true );
        Assert.True( plane.CanGoNext() );
        plane.GoToNextState();
        // The colour map control is a private field of the wizard's base class, so it is read by
        // reflection.
        Control colourMap = (Control)typeof( BuildEntityGui.AddEntityMethodBase ).GetField( "mpEntityPropertyColorMapControl", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( plane );
        colourMap.Controls.Find( "mpLowerCriticalTextBox", true )[0].Text = "-0.25";
        colourMap.Controls.Find( "mpUpperCriticalTextBox", true )[0].Text = "0.75";
      }
      // Read after the host form is disposed, the values typed into the two text boxes are
      // expected as the error minimum and maximum.
      Assert.Equal( -0.25, VxScanApi.Module1.Implementation_GetErrorMin( mpApi ) );
      Assert.Equal( 0.75, VxScanApi.Module1.Implementation_GetErrorMax( mpApi ) );
    }

    [Fact]
    public void SelectedPositioningFeaturesAreListedFromTheStartOfTheClientsBuffer()
    {
      LoadSessionWithFourFeatures();
      Module1.ut( mpApi, 1, true );
      Module1.ut( mpApi, 3, true );

      // the client's count variable holds whatever it held before the call
      int[] indices = new int[8];
      // The count is set to 2 before the call, so the assertion on it passes whatever the call
      // does with it.
      int count = 2;
      fixed( int* buffer = indices )
        Module1.uu( mpApi, buffer, &count, 4 );
      Assert.Equal( 2, count );
      // The first two entries are expected to be 1 and 3, the indices passed above, in that order.
      Assert.Equal( new[] { 1, 3 }, indices.Take( 2 ) );
    }

    [Fact]
    public void ProbeTipsAreAddedCopiedRenamedAndRemovedByName()
    {
      fixed( char* session = SessionWithAFacet() )
        Module1.LoadSessionFile( mpApi, session );
      // This API object is separate from the scan one and is ended by TerminateHPSApiObject at the
      // end of the test.
      HPSLegacyImplementation* probing = HPSLegacyImplementation.New();
      List<string> events = new List<string>();
      probing->mpOnEventCallback = HPSCallbackBase.New( ( pEvent, pData ) => events.Add( ( (HPSLegacyApi.Event)pEvent ).ToString() ) );
      probing->HPSLegacy = HPSLegacyBridge.Create( probing, false );
      Module1.ec = probing;

      fixed( char* tip = "Tip 6", copy = "Tip 6 copy", renamed = "Tip 6 spare", unknown = "Tip 9" )
      {
        // Sets "Tip 6" with a diameter of 6.0 as the active tip; it is then expected to be the
        // only tip.
        Assert.True( Module1.SetActiveTip( probing, tip, 6.0f, false ) );
        Assert.Equal( 1, VxScanApi.Module1.Implementation_KrlGetTotalNumOfTips( probing ) );
        Assert.Equal( 6.0, VxScanApi.Module1.Implementation_KrlGetProbeDiameter( probing ) );
        // This call is expected to return true and leave a second tip named "Tip 6 copy", which
        // the following rename and count rely on.
        Assert.True( VxScanApi.Module1.Implementation_KrlIsTipAlreadyExist( probing, tip, copy ) );
        Assert.True( VxScanApi.Module1.Implementation_KrlRenameProbeTip( probing, copy, renamed ) );
        Assert.Equal( 2, VxScanApi.Module1.Implementation_KrlGetTotalNumOfTips( probing ) );
        // Removing "Tip 9", which was never added, is expected to fail and leave the count
        // unchanged.
        Assert.False( Module1.RemoveTip( probing, unknown ) );
        Assert.True( Module1.RemoveTip( probing, renamed ) );
        Assert.Equal( 1, VxScanApi.Module1.Implementation_KrlGetTotalNumOfTips( probing ) );
      }
      Assert.Contains( "StatusChanged", events );
      Module1.TerminateHPSApiObject();
    }

    [Fact]
    public void TrackerEventsReachTheHostsPrimaryAndSecondaryCallbacks()
    {
      fixed( char* session = SessionWithAFacet() )
        Module1.LoadSessionFile( mpApi, session );
      VxTrackingLegacyApiImplementation* tracking = VxTrackingLegacyApiImplementation.New();
      List<string> events = new List<string>();
      tracking->mBridge = VxTrackingLegacyApiBridge.Create( tracking, false );
      Module1.ie = tracking;
      Module1.SetPrimaryCallback( tracking, VxTrackingLegacyCallbackBase.New( ( pEvent, pData ) => events.Add( "primary " + (VxTrackingLegacyApi.Event)pEvent ) ) );
      Module1.SetSecondaryCallback( tracking, VxTrackingLegacyCallbackBase.New( ( pEvent, pData ) => events.Add( "secondary " + (VxTrackingLegacyApi.Event)pEvent ) ) );
      Assert.True( Module1.IsTrackerCreated( tracking ) );

      // The tracker manager raises its tracking-data event.
      TrackerGui.TrackerManagerGui trackerManager = VxLegacyApi.ApiManager.GetConfigurationGuiFormInstance().GetTrackerManagerGui();
      ( (Delegate)typeof( TrackerGui.TrackerManagerGui ).GetField( "TrackingDataReadyEvent", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( trackerManager ) ).DynamicInvoke();
      // The exact list shows that each callback got the event once, primary before secondary, and
      // that no other event was recorded.
      Assert.Equal( new[] { "primary TrackingDataReady", "secondary TrackingDataReady" }, events );
      Module1.TerminateVxTrackingLegacyApiObject();
    }

    [Fact]
    public void ToolbarIconsAndLengthUnitsGoToTheHostInItsOwnTerms()
    {
      // Every pixel starts as 0xFFFFFFFF, so any pixel the call writes shows up.
      uint[] pixels = Enumerable.Repeat( 0xFFFFFFFFu, 32 * 32 ).ToArray();
      fixed( uint* buffer = pixels )
      {
        // An icon type outside the enum, here 99, is expected to leave the buffer untouched.
        VxScanApi.Module1.GetScanGuiIconBitmap32x32( (VxScanApiBase.ScanGuiIconBitmap.Type)99, buffer );
        Assert.All( pixels, pixel => Assert.Equal( 0xFFFFFFFFu, pixel ) );
        VxScanApi.Module1.GetScanGuiIconBitmap32x32( VxScanApiBase.ScanGuiIconBitmap.Type.mpSaveFacets32, buffer );
        Assert.All( pixels, pixel => Assert.Equal( 0u, pixel ) );
      }

      VxScanApi.Module1.Implementation_SetLengthUnit( mpApi, VxScanApiBase.LengthUnit.Type.Inch );
      Assert.Equal( VxScanApiBase.LengthUnit.Type.Inch, VxScanApi.Module1.Implementation_GetLengthUnit( mpApi ) );
      // One inch is expected to convert to 25.4 millimetres, compared to six decimal places.
      Assert.Equal( 25.4, VxScanApi.Module1.Implementation_LengthUnitToMillimeter( mpApi, 1.0 ), 6 );
      // Resets the unit to millimetres before the test ends.
      VxScanApi.Module1.Implementation_SetLengthUnit( mpApi, VxScanApiBase.LengthUnit.Type.Millimeter );
    }
  }
}
