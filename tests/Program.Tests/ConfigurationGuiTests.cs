/*
 * Tests the configuration form end to end against a temporary installation folder that the shared
 * RegistryManager points to. The constructor empties that folder, makes its Configuration
 * subfolder, redirects the installation path and turns two registry switches off. Dispose puts the
 * previous path back and resets the diagnostic and super-user settings, because those values
 * outlive each test. Each test makes its forms through NewForm, which first refreshes the copied
 * template. SessionWithData adds scan data, and Every answers modal dialogs from timer ticks while
 * the form's call blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigurationGui;
using Engine;
using UtilitiesGui;
using Xunit;
using FunctionResult = ConfigurationGui.ConfigurationGuiForm.FunctionResult;

namespace Program.Tests
{
  public unsafe class ConfigurationGuiTests : IDisposable
  {
    /// <summary>
    /// One fixed folder is shared by every test of the class; the constructor deletes and remakes
    /// it, so no file from an earlier test survives.
    /// </summary>
    readonly string mInstallation = Path.Combine( Path.GetTempPath(), "ConfigurationGuiTests" );
    /// <summary>
    /// Read in the constructor before the path is redirected, and written back by Dispose.
    /// </summary>
    readonly string mPreviousInstallation;
    /// <summary>
    /// Every form made by NewForm, disposed together in Dispose.
    /// </summary>
    readonly List<ConfigurationGuiForm> mForms = new List<ConfigurationGuiForm>();

    /// <summary>
    /// The template shipped beside the test assembly, never changed; each test works on copies in
    /// the installation folder.
    /// </summary>
    static string ShippedTemplate => Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "Configuration", "HandyScan.cst" );

    public ConfigurationGuiTests()
    {
      // The id the form itself sets in its constructor: the encoded entries need it before any form exists.
      RegistryManager.Instance.SetConfigurationId( 893448941 );
      mPreviousInstallation = RegistryManager.Instance.InstallationPath.Get();
      // Deleted recursively with its content, so templates written by an earlier test, such as
      // a.cst and b.cst, cannot take part in the next one.
      if( Directory.Exists( mInstallation ) )
        Directory.Delete( mInstallation, true );
      Directory.CreateDirectory( Path.Combine( mInstallation, "Configuration" ) );
      RegistryManager.Instance.InstallationPath.Set( mInstallation );
      RegistryManager.Instance.OpenCstIfNoSensor.Set( "False" );
      RegistryManager.Instance.EnableDiagnosticMode.Set( "False" );
    }

    public void Dispose()
    {
      foreach( ConfigurationGuiForm form in mForms )
        form.Dispose();
      RegistryManager.Instance.InstallationPath.Set( mPreviousInstallation );
      RegistryManager.Instance.EnableDiagnosticMode.Set( "False" );
      // One test turns super-user mode off; setting it back to "True" keeps that out of later
      // tests.
      RegistryManager.Instance.SuperUserMode.Set( "True" );
    }

    // A form as the program makes it, pop-ups off, with the shipped template in the installation.
    ConfigurationGuiForm NewForm()
    {
      // Overwrites the copy, so a second form in one test, or a test that deleted the copy, still
      // starts from the shipped template.
      File.Copy( ShippedTemplate, Path.Combine( mInstallation, "Configuration", "HandyScan.cst" ), true );
      ConfigurationGuiForm form = new ConfigurationGuiForm();
      // Pop-ups are turned off before the form is used, so calls that would show one return their
      // result instead.
      form.DisablePopUps();
      mForms.Add( form );
      return form;
    }

    // The session file of one scan with a facet and two positioning features (the engine's text form).
    string SessionWithData()
    {
      string file = Path.Combine( mInstallation, "data.csf" );
      // The template's lines come first, then a session section: each facet has three vertices of
      // three coordinates. The two facet lines reappear unchanged in the output that SaveFacets
      // writes.
      File.WriteAllLines( file, File.ReadAllLines( ShippedTemplate ).Concat( new[] { "[Session]", "CurrentScan=0", "Scan=Part",
        "Facet=0 0 0 10 0 0 0 10 0", "Facet=0 0 5 10 0 5 0 10 5", "Feature=1 2 3", "Feature=50 50 50", "CodedFeature=4 5 6" } ) );
      return file;
    }

    // Runs the handler on each tick of the test thread's message loop until it returns true.
    static Timer Every( Func<bool> handler )
    {
      // A Windows Forms timer ticks on the test thread whenever a message loop runs, including a
      // modal dialog's loop. That is how the handler reaches dialogs opened by a call that has not
      // yet returned. Callers dispose the timer with using.
      Timer timer = new Timer { Interval = 50 };
      timer.Tick += delegate { if( handler() ) timer.Stop(); };
      timer.Start();
      return timer;
    }

    static T Find<T>( Form form, string name ) where T : Control => (T)form.Controls.Find( name, true )[0];

    [Fact]
    public void ANewSessionFromTheShippedTemplateShowsThePlugInsInTheProcessTabs()
    {
      ConfigurationGuiForm form = NewForm();
      // Also expected to pick up the template that NewForm copied as the scanner's, leaving the
      // scanner ready.
      Assert.Equal( FunctionResult.Ok, form.CreateSessionFromDefaultTemplates() );
      form.Show();
      Application.DoEvents();

      Assert.True( form.IsScannerReady() );
      Assert.Equal( Path.Combine( mInstallation, "Configuration", "HandyScan.cst" ), form.GetScannerTemplateFileName() );
      Assert.Contains( Find<TabPage>( form, "mpScannerTabPage" ), Find<TabControl>( form, "mpMainControl" ).TabPages.Cast<TabPage>() );
      string[] pages = { "mpAcquisitionTabPage", "mpImageProcessingTabPage", "mpPositioningTabPage", "mpCurveReconstructionTabPage", "mpSurfaceReconstructionTabPage", "mpSensorParametersTabPage" };
      string[] plugIns = { "AcquisitionHandyScanGui", "ImageProcessingHandyScanGui", "PositioningHandyScanGui", "CurveReconstructionHandyScanGui", "SurfaceReconstructionHandyScanGui", "SensorParametersHandyScanGui" };
      // Each process tab's first control is expected to come from the plug-in assembly of the same
      // position in the list.
      Assert.Equal( plugIns, pages.Select( page => Find<TabPage>( form, page ).Controls[0].GetType().Assembly.GetName().Name ) );
      Assert.Equal( "AcquisitionHandyScan", Find<TextBox>( form, "mpAcquisitionProcessTextBox" ).Text );
      form.Hide();
    }

    [Fact]
    public void EachSensorIsTakenFromTheFirstTemplateThatBringsItUp()
    {
      ConfigurationGuiForm form = NewForm();
      File.Delete( Path.Combine( mInstallation, "Configuration", "HandyScan.cst" ) );
      File.WriteAllText( Path.Combine( mInstallation, "Configuration", "a.cst" ), "[Tracker]\nVersion=2\n" );
      // a.cst brings only a tracker. b.cst brings the scanner and also a tracker, yet the tracker
      // is expected from a.cst, and no template brings photogrammetry.
      File.WriteAllLines( Path.Combine( mInstallation, "Configuration", "b.cst" ), File.ReadAllLines( ShippedTemplate ).Concat( new[] { "[Tracker]", "Version=3" } ) );

      Assert.Equal( FunctionResult.Ok, form.CreateSessionFromDefaultTemplates() );
      Assert.EndsWith( "b.cst", form.GetScannerTemplateFileName() );
      Assert.EndsWith( "a.cst", form.GetTrackerTemplateFileName() );
      Assert.Null( form.GetPhotogrammetryTemplateFileName() );

      foreach( string file in Directory.GetFiles( Path.Combine( mInstallation, "Configuration" ) ) )
        File.Delete( file );
      // With no template left, creation fails with ConfigurationFileNotFound, and the session is
      // then expected to be invalid.
      Assert.Equal( FunctionResult.ConfigurationFileNotFound, form.CreateSessionFromDefaultTemplates() );
      Assert.False( form.IsSessionValid() );
    }

    [Fact]
    public void TheScanFlowRaisesItsRequestedAndCompletedEventsInOrder()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      List<string> events = new List<string>();
      form.StartRequested += () => events.Add( "StartRequested" );
      form.StartCompleted += pData => events.Add( "StartCompleted" );
      form.SuspendRequested += () => events.Add( "SuspendRequested" );
      form.SuspendCompleted += () => events.Add( "SuspendCompleted" );
      form.ResumeRequested += () => events.Add( "ResumeRequested" );
      form.ResumeCompleted += () => events.Add( "ResumeCompleted" );
      form.StopRequested += () => events.Add( "StopRequested" );
      form.StopCompleted += pData => events.Add( "StopCompleted" );
      form.StepRequested += () => events.Add( "StepRequested" );
      form.StepCompleted += pData => events.Add( "StepCompleted" );
      form.HaltRequested += () => events.Add( "HaltRequested" );
      form.HaltCompleted += pData => events.Add( "HaltCompleted" );
      form.ResetRequested += () => events.Add( "ResetRequested" );
      form.ResetCompleted += pData => events.Add( "ResetCompleted" );

      // Events are checked only at the end, so each call is expected to raise its Requested and
      // Completed events before it returns. Step runs from the stopped state, and Halt follows a
      // second Start.
      Assert.Equal( FunctionResult.Ok, form.Start() );
      Assert.True( form.IsRunning() );
      Assert.Equal( ConfigurationGuiForm.GuiState.Running, form.GetGuiState() );
      form.Suspend();
      Assert.Equal( ConfigurationGuiForm.GuiState.Suspended, form.GetGuiState() );
      form.Resume();
      form.Stop();
      Assert.False( form.IsRunning() );
      Assert.Equal( ConfigurationGuiForm.GuiState.Stopped, form.GetGuiState() );
      form.Step();
      form.Start();
      form.Halt();
      form.Reset();

      Assert.Equal( new[] { "StartRequested", "StartCompleted", "SuspendRequested", "SuspendCompleted", "ResumeRequested", "ResumeCompleted",
        "StopRequested", "StopCompleted", "StepRequested", "StepCompleted", "StartRequested", "StartCompleted", "HaltRequested", "HaltCompleted",
        "ResetRequested", "ResetCompleted" }, events );
      // The sequence leaves one scan and the form enabled after Reset.
      Assert.Equal( 1, form.GetScanCount() );
      Assert.True( form.Enabled );
    }

    [Fact]
    public void ASavedSessionLoadsBackAndEachFailureHasItsResult()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      form.CreateScan( "Part" );
      string file = Path.Combine( mInstallation, "session.csf" );
      // Saved, destroyed and loaded back: the scan name, scanner readiness and session file name
      // are all expected to come back from the file.
      Assert.Equal( FunctionResult.Ok, form.SaveSessionFile( file ) );

      form.DestroySession();
      Assert.Equal( 0, form.GetScanCount() );
      Assert.Equal( FunctionResult.Ok, form.LoadSessionFile( file, true, null ) );
      Assert.Equal( "Part", form.GetScanName() );
      Assert.True( form.IsScannerReady() );
      Assert.Equal( file, form.GetSessionFileName() );

      // Each failure maps to its own result: a missing session file gives Error, a folder that
      // does not exist gives CannotSaveSessionFile, and a missing scanner template gives
      // ErrorReadingFile.
      Assert.Equal( FunctionResult.Error, form.LoadSessionFile( Path.Combine( mInstallation, "missing.csf" ), true, null ) );
      Assert.Equal( FunctionResult.CannotSaveSessionFile, form.SaveSessionFile( Path.Combine( mInstallation, "no", "such", "folder.csf" ) ) );
      Assert.Equal( FunctionResult.ErrorReadingFile, form.ConfigureSessionWithScannerTemplate( Path.Combine( mInstallation, "missing.cst" ), false ) );
    }

    [Fact]
    public void AForegroundImageLoadsAndAFileThatIsNoImageGivesTheWindowBack()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      string image = Path.Combine( mInstallation, "front.png" );
      using( System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap( 4, 3 ) )
        bitmap.Save( image, System.Drawing.Imaging.ImageFormat.Png );
      // The caller owns and disposes the returned bitmap; saving it shows that it holds a readable
      // image.
      using( System.Drawing.Bitmap loaded = form.LoadForegroundImage( image ) )
        loaded.Save( Path.Combine( mInstallation, "copy.png" ) );
      Assert.Equal( ConfigurationGuiForm.GuiState.Stopped, form.GetGuiState() );

      string notAnImage = Path.Combine( mInstallation, "notes.png" );
      File.WriteAllText( notAnImage, "not an image" );
      // Loading a file that is no image is expected to throw, with the form back in the stopped
      // state afterwards.
      Assert.ThrowsAny<Exception>( () => form.LoadForegroundImage( notAnImage ) );
      Assert.Equal( ConfigurationGuiForm.GuiState.Stopped, form.GetGuiState() );
    }

    [Fact]
    public void FacetsAreSavedInEachModeAndOnlyFromAScanWithASurface()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      // Without a scan the result is NoValidScan; a scan without facets gives
      // NoValidTriangleModel.
      Assert.Equal( FunctionResult.NoValidScan, form.SaveFacets( Path.Combine( mInstallation, "none.stl" ), ConfigurationGuiForm.SaveFacetsMode.BinarySTL ) );
      form.CreateScan( "Empty" );
      Assert.Equal( FunctionResult.NoValidTriangleModel, form.SaveFacets( Path.Combine( mInstallation, "none.stl" ), ConfigurationGuiForm.SaveFacetsMode.BinarySTL ) );

      form.LoadSessionFile( SessionWithData(), true, null );
      // For every mode, the file is named after the mode, its first line is "format " followed by
      // the mode's name, and the two facets from SessionWithData follow.
      foreach( ConfigurationGuiForm.SaveFacetsMode mode in Enum.GetValues( typeof( ConfigurationGuiForm.SaveFacetsMode ) ) )
      {
        string file = Path.Combine( mInstallation, "facets." + mode );
        Assert.Equal( FunctionResult.Ok, form.SaveFacets( file, mode ) );
        string[] lines = File.ReadAllLines( file );
        Assert.Equal( "format " + mode, lines[0] );
        Assert.Equal( new[] { "facet 0 0 0 10 0 0 0 10 0", "facet 0 0 5 10 0 5 0 10 5" }, lines.Skip( 1 ) );
      }
      // Filter index 16 maps to BinaryHxb and index 1 to BinarySTL.
      Assert.Equal( ConfigurationGuiForm.SaveFacetsMode.BinaryHxb, form.SaveFacetsDialogFilterToEnum( 16 ) );
      Assert.Equal( ConfigurationGuiForm.SaveFacetsMode.BinarySTL, form.SaveFacetsDialogFilterToEnum( 1 ) );
    }

    [Fact]
    public void AppliedParametersStayAndCancelledChangesGoBack()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      UserParametersManager parameters = form.GetParametersManager();
      int applied = 0;
      parameters.TextureContrastBrightnessApplied += () => applied++;

      UserParametersSurface surface = parameters.GetSurfaceParameters();
      // A set value counts as a change until ApplyParameters; after that, ResetParameters returns
      // to the applied value (High), not to the one set last (Low).
      surface.SetResolutionLevel( ConfigurationGui.UserParametersBase.ResolutionLevel.High );
      Assert.True( parameters.IsSurfaceParametersChanged() );
      Assert.True( surface.ApplyParameters() );
      Assert.False( parameters.IsSurfaceParametersChanged() );
      surface.SetResolutionLevel( ConfigurationGui.UserParametersBase.ResolutionLevel.Low );
      surface.ResetParameters();
      Assert.Equal( ConfigurationGui.UserParametersBase.ResolutionLevel.High, surface.GetResolutionLevel() );

      // A volume size of 50 is expected to make ApplyParameters fail.
      surface.SetVolumeSize( 50.0f );
      Assert.False( surface.ApplyParameters() );

      UserParametersTexture texture = parameters.GetTextureParameters();
      // Applying the contrast raises TextureContrastBrightnessApplied once. Resetting after that
      // keeps the applied contrast of 0.25 and brings the unapplied brightness back to 0.0.
      texture.SetTextureContrast( 0.25 );
      Assert.True( texture.ApplyParameters() );
      Assert.Equal( 1, applied );
      texture.SetTextureBrightness( 0.5 );
      texture.ResetParameters();
      Assert.Equal( 0.0, texture.GetTextureBrightness() );
      Assert.Equal( 0.25, texture.GetTextureContrast() );
    }

    [Fact]
    public void SelectionsChangeTheScanAndRaiseTheirEvents()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      form.LoadSessionFile( SessionWithData(), true, null );
      UserSelectionManager selections = form.GetSelectionManager();
      List<string> events = new List<string>();
      selections.FeaturesSelectionChanged += () => events.Add( "Features" );
      selections.EntitiesSelectionChanged += () => events.Add( "Entities" );
      selections.FacetsSelectionChanged += () => events.Add( "Facets" );
      selections.SplatSelectionChanged += () => events.Add( "Splats" );
      selections.RecycledFacetsSelectionChanged += () => events.Add( "RecycledFacets" );

      // Selects feature 1, so the selected count becomes 1.
      selections.GetFeaturesSelection().ToggleScanFeatureSelection( 1 );
      Assert.True( selections.GetFeaturesSelection().IsScanFeatureSelected( 1 ) );
      Assert.Equal( 1, selections.GetFeaturesSelection().GetSelectedScanFeaturesCount() );

      ScanSection* section = ((Scan*)form.GetScan())->GetCurrentSection();
      // The session data holds no entity, so a plane is put straight into the current section's
      // native entity list to give entity index 0.
      Native.Of<ScanSection.State>( section ).mpEntities.Add( (IntPtr)Native.New<Vx.clEntity2.EntityBase>( new Vx.clEntity2.EntityBase.State { mType = EntityType.Type.Plane, mpName = "Plane 1" } ) );
      selections.GetEntitiesSelection().ToggleEntitySelection( 0 );
      Assert.Equal( 1, selections.GetEntitiesSelection().GetSelectedEntitiesCount() );

      // Reversing an empty facet selection selects both facets. Deleting them moves both to the
      // recycled facets, giving a count of 2.
      selections.ReverseFacetsSelection();
      selections.ReverseSplatSelection();
      form.DeleteSelectedFacets();
      Assert.Equal( 2, selections.GetFacetsSelection().GetRecycledFacetCount() );
      selections.GetFacetsSelection().ToggleRecycledFacetsSelection( 1 );
      Assert.Equal( 1, selections.GetFacetsSelection().GetSelectedRecycledFacetCount() );

      // Each kind of selection raised its own event exactly once, in the order the selections were
      // made.
      Assert.Equal( new[] { "Features", "Entities", "Facets", "Splats", "RecycledFacets" }, events );

      // Unselecting a listed part of the entities keeps the others selected.
      Native.Of<ScanSection.State>( section ).mpEntities.Add( (IntPtr)Native.New<Vx.clEntity2.EntityBase>( new Vx.clEntity2.EntityBase.State { mType = EntityType.Type.Plane, mpName = "Plane 2" } ) );
      selections.GetEntitiesSelection().SelectEntity( 1 );
      int* first = stackalloc int[1];
      // The pointer overload, given one entry from first; entity 1 is expected to stay selected.
      selections.GetEntitiesSelection().UnselectEntity( first, 1 );
      Assert.True( selections.GetEntitiesSelection().IsEntitySelected( 1 ) );
      selections.GetEntitiesSelection().SelectEntity( 0 );
      // The array overload unselects entity 1 and leaves entity 0 selected.
      selections.GetEntitiesSelection().UnselectEntity( new[] { 1 } );
      Assert.True( selections.GetEntitiesSelection().IsEntitySelected( 0 ) );
      Assert.False( selections.GetEntitiesSelection().IsEntitySelected( 1 ) );
    }

    [Fact]
    public void TheSensorFormsRunInTheirModeAndGiveItBackWhenClosed()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      List<string> events = new List<string>();
      form.SensorConfigurationFormOpened += () => events.Add( "ConfigurationOpened" );
      form.SensorConfigurationFormClosed += () => events.Add( "ConfigurationClosed" );
      form.SensorCalibrationFormOpened += () => events.Add( "CalibrationOpened" );
      form.SensorCalibrationFormClosed += () => events.Add( "CalibrationClosed" );
      form.InternalStartCompleted += pData => events.Add( "InternalStartCompleted" );
      form.InternalStopCompleted += pData => events.Add( "InternalStopCompleted" );

      // The configuration form is shown without blocking. It runs the process in
      // SensorConfiguration mode, and cancelling it stops the process and sets the mode back to
      // Normal.
      Assert.Equal( FunctionResult.Ok, form.ShowSensorConfigurationForm() );
      Form configuration = Application.OpenForms.OfType<SensorConfigurationForm>().Single();
      Assert.True( configuration.Visible );
      Assert.Equal( ConfigurationGuiForm.ProcessMode.SensorConfiguration, form.GetProcessMode() );
      Assert.True( form.IsRunning() );
      Find<Button>( configuration, "mpCancelButton" ).PerformClick();
      Assert.False( configuration.Visible );
      Assert.False( form.IsRunning() );
      Assert.Equal( ConfigurationGuiForm.ProcessMode.Normal, form.GetProcessMode() );

      Assert.Equal( FunctionResult.Ok, form.ShowSensorCalibrationForm( 0 ) );
      Form calibration = Application.OpenForms.OfType<SensorCalibrationForm>().Single();
      Assert.Equal( ConfigurationGuiForm.ProcessMode.SensorCalibration, form.GetProcessMode() );
      Find<Button>( calibration, "mpCancelButton" ).PerformClick();
      Assert.Equal( ConfigurationGuiForm.ProcessMode.Normal, form.GetProcessMode() );

      // Both forms raise the same order of events: opened, internal start, internal stop, closed.
      Assert.Equal( new[] { "ConfigurationOpened", "InternalStartCompleted", "InternalStopCompleted", "ConfigurationClosed",
        "CalibrationOpened", "InternalStartCompleted", "InternalStopCompleted", "CalibrationClosed" }, events );
    }

    [Fact]
    public void DiagnosticModeAsksForAKeyUnlessTheRegistryGrantsIt()
    {
      ConfigurationGuiForm form = NewForm();
      form.CreateSessionFromDefaultTemplates();
      form.Show();

      // The evaluation window closed 60 days after its release date: the key dialog appears, and
      // the licence service refuses the key.
      bool asked = false;
      // On a first tick the key dialog is filled and its OK click posted. On a later tick the
      // refusal box is closed and the dialog cancelled, which returns true and stops the timer.
      // Until then, EnableDiagnosticMode stays in the dialog's modal loop.
      using( Every( () =>
      {
        DiagnosticModeForm dialog = Application.OpenForms.OfType<DiagnosticModeForm>().FirstOrDefault( f => f.Visible );
        // A message box is recognised only by its type name containing "MessageBox".
        Form refusal = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && f.GetType().Name.Contains( "MessageBox" ) );
        if( refusal != null )
        {
          refusal.Close();
          Find<Button>( dialog, "mpCancelButton" ).PerformClick();
          return true;
        }
        if( dialog != null && !asked )
        {
          asked = true;
          Find<TextBox>( dialog, "mpPasswordCodeTextBox" ).Text = "any key";
          // Posted, so that the refusal's modal loop runs outside this tick.
          Button ok = Find<Button>( dialog, "mpOkButton" );
          dialog.BeginInvoke( (Action)ok.PerformClick );
        }
        return false;
      } ) )
      {
        Assert.False( form.EnableDiagnosticMode() );
      }
      Assert.True( asked );
      Assert.False( form.IsDiagnosticModeEnable() );

      // Granted by the registry: no key is asked, only the folder of the diagnostic files.
      RegistryManager.Instance.EnableDiagnosticMode.Set( "True" );
      ConfigurationGuiForm granted = NewForm();
      granted.CreateSessionFromDefaultTemplates();
      granted.Show();
      bool keyAsked = false;
      using( Every( () =>
      {
        keyAsked |= Application.OpenForms.OfType<DiagnosticModeForm>().Any( f => f.Visible );
        // Any visible form other than a configuration form is taken as the folder dialog and
        // closed; the timer stops once one is closed.
        Form folder = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && !( f is ConfigurationGuiForm ) );
        folder?.Close();
        return folder != null;
      } ) )
      {
        Assert.True( granted.EnableDiagnosticMode() );
      }
      Assert.False( keyAsked );
      form.Hide();
      granted.Hide();
    }

    [Fact]
    public void SuperUserModeOpensOnlyWithTheStoredPassword()
    {
      ConfigurationGuiForm form = NewForm();
      RegistryManager.Instance.SuperUserMode.Set( "False" );
      // The form rereads the registry here, so the mode is off before the password test starts.
      form.UpdateSuperUserMode();
      Assert.False( form.IsSuperUserModeEnabled() );
      // The stored access value is the text encrypted with AESEncrypt under the string from
      // GetProcessGuiString.
      RegistryManager.Instance.UserModeAccess.Set( Utilities.AESEncrypt( "0123456789" + "secret", Utilities.GetProcessGuiString() ) );

      // The timer fills and confirms the password dialog whenever one is visible and closes any
      // error box. It never returns true, so it runs until the using ends after
      // InvokeSuperUserMode returns.
      Func<string, bool> invoke = password =>
      {
        using( Every( () =>
        {
          PasswordDialog dialog = Application.OpenForms.OfType<PasswordDialog>().FirstOrDefault( f => f.Visible );
          Form error = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && f.GetType().Name.Contains( "MessageBox" ) );
          error?.Close();
          if( dialog != null )
          {
            Find<TextBox>( dialog, "mpPasswordTextBox" ).Text = password;
            Find<Button>( dialog, "mpOkButton" ).PerformClick();
          }
          return false;
        } ) )
        {
          return form.InvokeSuperUserMode();
        }
      };
      // The stored text is in lower case, yet "SECRET" is expected to open the mode, so the test
      // requires a comparison that ignores case; "other" is refused.
      Assert.True( invoke( "SECRET" ) );
      Assert.False( invoke( "other" ) );
    }
  }
}
