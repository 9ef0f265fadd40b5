/*
 * Drives the main scanning window through its menus and checks the dialogs, settings and engine
 * state each command leaves behind. For commands that open modal dialogs, a test first starts a
 * one-millisecond timer with Every and then clicks. The timer's handler runs inside the dialog's
 * message loop, finds the visible dialog, fills or reads it and closes it, and the using block
 * stops the timer once the click returns. Registry settings a test changes are captured with Keep
 * and put back in finally blocks. Each test starts from a fresh copy of the shipped template.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ConfigurationGui;
using IxviMex;
using UtilitiesGui;
using Xunit;
using GuiState = ConfigurationGui.ConfigurationGuiForm.GuiState;

namespace Program.Tests
{
  public class IxviMexConfigureTests : IxviMexFixture
  {
    /// <summary>
    /// Runs per test. File.Copy without overwrite throws if the installed template already exists,
    /// so each test needs an installation folder without it. The licence answer is arranged before
    /// any window opens.
    /// </summary>
    public IxviMexConfigureTests()
    {
      File.Copy( ShippedTemplate, InstalledTemplate );
      Licence.AgreeWhenAsked();
    }

    VxScanForm Open()
    {
      // Kept in mForm as well as returned; a single DoEvents lets the new window process its
      // pending messages before tests touch its menus.
      mForm = new VxScanForm();
      Application.DoEvents();
      return mForm;
    }

    // Answers the first visible dialog of its kind, as a user would, once it shows.
    static Timer Every( Func<bool> handler )
    {
      // Ticks at each message pump: a progress form may be shown for one DoEvents only.
      Timer timer = new Timer { Interval = 1 };
      // The handler returns true once it is done, and the timer is then stopped so it acts only
      // once. Disposing the timer in the caller's using also stops it, which covers handlers that
      // never return true.
      timer.Tick += delegate { if( handler() ) timer.Stop(); };
      timer.Start();
      return timer;
    }

    static T Find<T>( Form form, string name ) where T : Control => (T)form.Controls.Find( name, true )[0];

    /// <summary>
    /// Message boxes are matched by their runtime type name and only while visible, so a closed one
    /// still listed is skipped.
    /// </summary>
    static Form MessageBoxShown() => Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Visible && f.GetType().Name == "MessageBoxForm" );

    /// <summary>
    /// The first visible form of that type, or null if none is showing.
    /// </summary>
    static T Shown<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault( f => f.Visible );

    // The scanner settings the stand-in engine holds.
    static unsafe Dictionary<string, object> ScannerParameters() => global::ProcessManager.Of( ConfigurationGui.Module1.amd() ).mpScannerParameters;

    [Fact]
    public void OptionsSetTheLengthUnitsAndTheLanguage()
    {
      // Both settings are captured first so the finally block can put them back, whatever the test
      // changes.
      Action restoreUnit = Keep( RegistryManager.Instance.LengthUnit ), restoreLanguage = Keep( RegistryManager.Instance.Language );
      try
      {
        // Millimetres are set before the window opens, so the assertion below checks that the
        // window reads the unit when it starts.
        RegistryManager.Instance.LengthUnit.SetInt( (int)UnitsManager.LengthUnit.Millimeter );
        VxScanForm form = Open();
        form.Update();
        Assert.Equal( UnitsManager.LengthUnit.Millimeter, UnitsManager.GetLengthUnit() );
        int language = RegistryManager.Instance.Language.GetInt();

        bool toldOfLanguage = false, answered = false;
        // The message box is checked first: after OK it appears over the options form, and closing
        // it ends the timer.
        using( Every( () =>
        {
          Form told = MessageBoxShown();
          if( told != null )
          {
            toldOfLanguage = true;
            told.Close();
            return true;
          }
          VxScanOptionsForm options = Shown<VxScanOptionsForm>();
          // answered keeps the options from being changed again on later ticks while the dialog is
          // still closing.
          if( options != null && !answered )
          {
            Find<ComboBox>( options, "mpLengthUnitsCombo" ).SelectedIndex = (int)UnitsManager.LengthUnit.Inch;
            ComboBox languages = Find<ComboBox>( options, "mpLanguageComboBox" );
            // Moves to the next language, wrapping at the end. With three languages, index 2
            // becomes 0, so the choice always differs when there is more than one language.
            languages.SelectedIndex = ( languages.SelectedIndex + 1 ) % languages.Items.Count;
            // Posted rather than clicked here, so the OK handler, and any message box it opens,
            // runs after this tick returns instead of nested inside it.
            options.BeginInvoke( (Action)Find<Button>( options, "mpOKButton" ).PerformClick );
            answered = true;
          }
          return false;
        } ) )
        {
          Menu( form, "mpConfigureOptionsToolStripMenuItem" ).PerformClick();
        }

        Assert.Equal( UnitsManager.LengthUnit.Inch, UnitsManager.GetLengthUnit() );
        Assert.Equal( (int)UnitsManager.LengthUnit.Inch, RegistryManager.Instance.LengthUnit.GetInt() );
        Assert.True( toldOfLanguage );
        Assert.NotEqual( language, RegistryManager.Instance.Language.GetInt() );
      }
      finally
      {
        restoreUnit();
        restoreLanguage();
        // UnitsManager also holds the unit in memory, so it is reloaded from the restored registry
        // value; restoring the registry alone would leave inches in effect for later tests.
        UnitsManager.SetLengthUnit( (UnitsManager.LengthUnit)RegistryManager.Instance.LengthUnit.GetInt() );
      }
    }

    [Fact]
    public void KeyboardShortcutsListsTheKeyEachFunctionIsBoundTo()
    {
      VxScanForm form = Open();
      form.Update();
      // Maps each label on the shortcut list to the function whose key it should show.
      var functions = new Dictionary<string, ShortcutManagerFunctions>
      {
        ["mpNewSessionKeyLabel"] = ShortcutManagerFunctions.NewSession, ["mpOpenSessionKeyLabel"] = ShortcutManagerFunctions.OpenSession,
        ["mpSaveSessionKeyLabel"] = ShortcutManagerFunctions.SaveSession, ["mpToggleRunningKeyLabel"] = ShortcutManagerFunctions.Start,
        ["mpSaveFacetsKeyLabel"] = ShortcutManagerFunctions.SaveFacets, ["mpAddProjectKeyLabel"] = ShortcutManagerFunctions.AddScan,
        ["mpRemoveProjectKeyLabel"] = ShortcutManagerFunctions.RemoveScan, ["mpResetProjectKeyLabel"] = ShortcutManagerFunctions.ResetScan,
        ["mpLockZoomKeyLabel"] = ShortcutManagerFunctions.ToogleLockZoom, ["mpLockViewpointKeyLabel"] = ShortcutManagerFunctions.ToogleLockViewpoint,
        ["mpResetViewpointKeyLabel"] = ShortcutManagerFunctions.ResetViewpoint, ["mpEditFacetsKeyLabel"] = ShortcutManagerFunctions.ToggleEditFacets,
        ["mpClearSelectionKeyLabel"] = ShortcutManagerFunctions.ClearSelection, ["mpSensorConfigurationKeyLabel"] = ShortcutManagerFunctions.OpenSensorConfigurationForm,
      };
      var shown = new Dictionary<string, string>();
      using( Every( () =>
      {
        ShortcutManagerListForm list = Shown<ShortcutManagerListForm>();
        if( list == null )
          return false;
        foreach( string label in functions.Keys )
          shown[label] = Find<Label>( list, label ).Text;
        Find<Button>( list, "mpOkButton" ).PerformClick();
        return true;
      } ) )
      {
        Menu( form, "mpHelpKeyboardShortcutsToolStripMenuItem" ).PerformClick();
      }
      // The keys the main window binds, by function.
      var bindings = Field<ShortcutManagerKeyFunctionBindings[]>( Field<ShortcutManager>( form, "mpShortcutManager" ), "mpKeyFunctionBindingsArray" );
      foreach( var pair in functions )
        Assert.Equal( new KeysConverter().ConvertToString( bindings.First( binding => binding.Function == (int)pair.Value ).KeyData ), shown[pair.Key] );
    }

    [Fact]
    public void ConfigureScannerOpensTheSensorConfigurationAndTestsTheSensor()
    {
      VxScanForm form = Open();
      form.Update();
      ToolStripMenuItem configuration = Menu( form, "mpConfigureScannerConfigurationToolStripMenuItem" );
      Assert.True( configuration.Enabled );

      // The sensor configuration runs the scanner internally while its window is open.
      configuration.PerformClick();
      SensorConfigurationForm sensorConfiguration = Shown<SensorConfigurationForm>();
      Assert.NotNull( sensorConfiguration );
      Assert.NotEqual( GuiState.Stopped, form.GetGuiState() );
      Assert.False( configuration.Enabled );
      Find<Button>( sensorConfiguration, "mpOkButton" ).PerformClick();
      // DoEvents lets the window handle the dialog's closing before the state is checked.
      Application.DoEvents();
      form.Update();
      Assert.Equal( GuiState.Stopped, form.GetGuiState() );
      Assert.True( configuration.Enabled );

      // Testing the sensor shows its progress and ends stopped.
      bool progressShown = false;
      // |= keeps progressShown true once it is seen, and the handler returns it, so the timer
      // stops at the first tick that finds the progress form.
      using( Every( () => progressShown |= Shown<ProcessGui.ProgressUpdateForm>() != null ) )
      {
        Menu( form, "mpConfigureTestScannerToolStripMenuItem" ).PerformClick();
      }
      Assert.True( progressShown );
      Assert.Equal( GuiState.Stopped, form.GetGuiState() );
      Assert.True( form.GetConfigurationGuiForm().IsScannerReady() );
    }

    // Whether a control is seen whole: inside the client area of each control that holds it, up to its window.
    static bool Whole( Control control )
    {
      // Bounds is relative to the parent, so it is turned into screen coordinates, the same space
      // each ancestor's client area is turned into below.
      Rectangle bounds = control.Parent.RectangleToScreen( control.Bounds );
      // Walks up to the top-level window, whose Parent is null. A 100-pixel-wide button at x 300
      // in a panel 350 pixels wide ends at 400, so it is not contained and the check fails.
      for( Control parent = control.Parent; parent != null; parent = parent.Parent )
        if( !parent.RectangleToScreen( parent.ClientRectangle ).Contains( bounds ) )
          return false;
      return true;
    }

    [Fact]
    public void TheSensorConfigurationShowsThePlugInsControlsBesideItsButtons()
    {
      VxScanForm form = Open();
      form.Update();
      Menu( form, "mpConfigureScannerConfigurationToolStripMenuItem" ).PerformClick();
      SensorConfigurationForm configuration = Shown<SensorConfigurationForm>();
      // One DoEvents lets the dialog lay out the plug-in's controls before they are measured.
      Application.DoEvents();
      foreach( string name in new[] { "mpApplyButton", "mpShutterGroupBox", "mpLaserGroupBox", "mpLaserLinesGroupBox" } )
        Assert.True( Whole( Find<Control>( configuration, name ) ), name );
      Find<Button>( configuration, "mpOkButton" ).PerformClick();
    }

    [Fact]
    public void TheSensorCalibrationShowsTheCalibrationControlAboveItsButtons()
    {
      // The setting is turned on for this test only and restored in finally.
      Action restore = Keep( RegistryManager.Instance.EnableAnalyzeCalibration );
      try
      {
        RegistryManager.Instance.EnableAnalyzeCalibration.SetBool( true );
        VxScanForm form = Open();
        form.Update();
        Menu( form, "mpConfigureScannerCalibrationToolStripMenuItem" ).PerformClick();
        SensorCalibrationForm calibration = Shown<SensorCalibrationForm>();
        Application.DoEvents();
        foreach( string name in new[] { "mpAcquireButton", "mpOptimizeButton", "mpAnalyzeButton", "mpViewer2d3Viewer3dControl", "mpOkButton", "mpCancelButton" } )
          Assert.True( Whole( Find<Control>( calibration, name ) ), name );
        Find<Button>( calibration, "mpCancelButton" ).PerformClick();
      }
      finally
      {
        restore();
      }
    }

    // The sensor parameters' Laser Camera 1 tab chosen; its tab control is returned.
    static TabControl ShowLaserCamera1Tab( ConfigurationGuiForm system )
    {
      TabControl parameters = Find<TabControl>( system, "mpParametersTabControl" );
      // Single throws unless exactly one tab carries this title.
      parameters.SelectedTab = parameters.TabPages.Cast<TabPage>().Single( page => page.Text == "Laser Camera 1" );
      return parameters;
    }

    [Fact]
    public void TheSystemConfigurationShowsTheLaserModelOfTheSensorParameters()
    {
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      VxScanForm form = Open();
      form.Update();
      ConfigurationGuiForm system = ShowSystemScannerTab( form, "mpSensorParametersTabPage" );
      TabControl parameters = ShowLaserCamera1Tab( system );
      Application.DoEvents();
      // The laser tab scrolls to each field, as the user scrolls it.
      foreach( string name in new[] { "mpCorrection0TextBox", "mpCorrection3TextBox", "mpMaximumTemperatureTextBox", "mpCompensationModeComboBox" } )
      {
        Control field = parameters.SelectedTab.Controls.Find( name, true )[0];
        // Fields further down are scrolled into view first, and only then can they be expected to
        // be whole.
        parameters.SelectedTab.ScrollControlIntoView( field );
        Assert.True( Whole( field ), name );
      }
      system.Hide();
    }

    [Fact]
    public void ATemperatureTypedOnTheFirstLaserTabIsKeptAfterApply()
    {
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      VxScanForm form = Open();
      form.Update();
      ConfigurationGuiForm system = ShowSystemScannerTab( form, "mpSensorParametersTabPage" );
      TabControl parameters = ShowLaserCamera1Tab( system );
      // The text box is kept by reference, so the final assertion reads this same control after
      // the system configuration is opened again.
      TextBox minimum = (TextBox)parameters.SelectedTab.Controls.Find( "mpMinimumTemperatureTextBox", true )[0];
      minimum.Text = "15";
      Button apply = Find<Button>( system, "mpApplyButton" );
      Assert.True( apply.Enabled && apply.Visible );
      apply.PerformClick();
      // Cancel after Apply must not undo what Apply stored.
      Find<Button>( system, "mpCancelButton" ).PerformClick();
      Menu( form, "mpConfigureSystemToolStripMenuItem" ).PerformClick();
      Assert.Equal( "15", minimum.Text );
      system.Hide();
    }

    [Fact]
    public void ABlankScannerTemplateHasTheScannersProcessesAndScans()
    {
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      VxScanForm form = Open();
      form.Update();
      Menu( form, "mpConfigureSystemToolStripMenuItem" ).PerformClick();
      ConfigurationGuiForm system = form.GetConfigurationGuiForm();
      Button blank = Find<Button>( system, "mpBlankScannerTemplateButton" );
      Assert.True( blank.Enabled && blank.Visible );
      // Answering runs the click so that a message box it opens does not block the test.
      Answering( blank.PerformClick );
      Assert.Equal( "[Blank scanner template]", Find<TextBox>( system, "mpScannerTemplateTextBox" ).Text );
      Assert.Contains( Find<TabPage>( system, "mpScannerTabPage" ), Find<TabControl>( system, "mpMainControl" ).TabPages.Cast<TabPage>() );
      // The sensor parameters page must be filled by a control from the named assembly.
      Assert.Equal( "SensorParametersHandyScanGui", Find<TabPage>( system, "mpSensorParametersTabPage" ).Controls[0].GetType().Assembly.GetName().Name );

      // Saved, the template names the processes.
      string saved = Path.Combine( mInstallation, "Blank.cst" );
      // The save dialog is answered in advance with the target path, before the Save button opens
      // it.
      AnswerFileDialog( FileAccessControl.Instance().GetTemplateSaveDialog(), saved );
      Button save = Find<Button>( system, "mpSaveScannerTemplateButton" );
      Assert.True( save.Enabled );
      save.PerformClick();
      Assert.Contains( "Acquisition=AcquisitionHandyScan", File.ReadAllLines( saved ) );

      // The tool bar's Scan starts and stops.
      Find<Button>( system, "mpOkButton" ).PerformClick();
      form.Update();
      ScanStartsAndStops( form );
    }

    [Fact]
    public void TheStatusBarShowsTheLaserPowerAndShutterTheSensorConfigurationSets()
    {
      VxScanForm form = Open();
      form.Update();
      Menu( form, "mpConfigureScannerConfigurationToolStripMenuItem" ).PerformClick();
      SensorConfigurationForm sensorConfiguration = Shown<SensorConfigurationForm>();
      // Each pair is a track bar and the value set on it.
      foreach( var (name, value) in new[] { ("mpLaserPowerTrackbar", 35), ("mpShutterTrackbar", 250) } )
      {
        TrackBar bar = Find<TrackBar>( sensorConfiguration, name );
        Assert.True( bar.Visible && bar.Enabled );
        bar.Value = value;
        // Setting Value does not raise Scroll, which only user moves raise, so the protected
        // OnScroll is invoked to raise it as a drag would.
        typeof( TrackBar ).GetMethod( "OnScroll", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic ).Invoke( bar, new object[] { EventArgs.Empty } );
      }
      Find<Button>( sensorConfiguration, "mpOkButton" ).PerformClick();
      Application.DoEvents();
      form.Update();

      // Scanning shows them in the status bar.
      ToolStripMenuItem scanning = Menu( form, "mpProjectScanningToolStripMenuItem" );
      // The first click starts scanning; the panels are read while it runs, and the second click
      // stops it.
      scanning.PerformClick();
      Application.DoEvents();
      string[] panels = Field<StatusBar>( form, "mpStatusBar" ).Panels.Cast<StatusBarPanel>().Select( panel => panel.Text ).ToArray();
      scanning.PerformClick();
      Assert.Contains( panels, text => text.EndsWith( " 35 %" ) );
      // The test expects laser power 35 to show as 35 % and shutter 250 to show as 2.5 ms.
      Assert.Contains( panels, text => text.EndsWith( " 2.5 ms" ) );
    }

    [Fact]
    public void TheTrackerAndProbesMenusAreOfferedOnlyWithATracker()
    {
      VxScanForm form = Open();
      form.Update();
      // The shipped template is a scanner alone.
      Assert.True( Menu( form, "mpConfigureScannerToolStripMenuItem" ).Available );
      // Available is checked rather than Visible, because Available reflects whether the item is
      // offered even while its menu is closed.
      Assert.False( Menu( form, "mpConfigureTrackerToolStripMenuItem" ).Available );
      Assert.False( Menu( form, "mpConfigureProbesToolStripMenuItem" ).Available );
    }

    [Fact]
    public void TheProbeEmulatorStartsAndStopsFromItsMenuItem()
    {
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      VxScanForm form = Open();
      form.Update();
      ToolStripMenuItem emulator = Menu( form, "mpConfigureProbeEmulatorToolStripMenuItem" );
      Assert.True( emulator.Available );
      Assert.False( emulator.Checked );

      // Each click toggles the emulator, and the item's check mark must follow its started state.
      emulator.PerformClick();
      form.Update();
      Assert.True( form.GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeEmulatorStarted() );
      Assert.True( emulator.Checked );

      emulator.PerformClick();
      form.Update();
      Assert.False( form.GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeEmulatorStarted() );
      Assert.False( emulator.Checked );
    }

    [Fact]
    public void SessionParametersAreSavedResetAndRestored()
    {
      string template = Path.Combine( mInstallation, "Configuration", "HandyScan.cst" );
      // The appended Supports line and the Bright.csc file with Shutter=3 are both prepared before
      // the window opens.
      File.AppendAllText( template, "Supports=ModifyScanParameters\n" );
      File.WriteAllText( Path.Combine( mInstallation, "Configuration", "Bright.csc" ), "Shutter=3\n" );
      VxScanForm form = Open();
      form.Update();
      Assert.True( Menu( form, "mpConfigureSessionParametersToolStripMenuItem" ).Available );
      // Settings are saved from a scan.
      ToolStripMenuItem save = Menu( form, "mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem" );
      // Saving needs a scan, so the item stays disabled until CreateScan makes one.
      Assert.False( save.Enabled );
      form.GetConfigurationGuiForm().CreateScan();
      form.Update();
      Assert.True( save.Enabled );

      // Each asks first; the answer OK lets it run.
      int asked = 0;
      using( Every( () =>
      {
        Form question = MessageBoxShown();
        if( question != null )
        {
          asked++;
          // Setting DialogResult on a modal form closes it with that answer. The handler never
          // returns true, so every question during the block is counted until the using disposes
          // the timer.
          question.DialogResult = DialogResult.OK;
        }
        return false;
      } ) )
      {
        // A marker line is inserted after the section header. Its absence after saving shows that
        // the template was rewritten, rather than left as it was or appended to.
        File.WriteAllText( template, File.ReadAllText( template ).Replace( "[Scanner]", "[Scanner]\n# older" ) );
        save.PerformClick();
        Assert.DoesNotContain( "# older", File.ReadAllText( template ) );
        Assert.Contains( "Acquisition=AcquisitionHandyScan", File.ReadAllText( template ) );

        Menu( form, "mpConfigureSessionParametersResetToDefaultParametersToolStripMenuItem" ).PerformClick();
        Assert.Equal( GuiState.Stopped, form.GetGuiState() );
      }
      // One question for saving and one for resetting.
      Assert.Equal( 2, asked );

      // Factory settings: the settings a sensor configuration file set are gone.
      form.GetConfigurationGuiForm().OpenSensorConfigurationFile( "Bright.csc" );
      // Opening the file puts Shutter=3 in the engine's parameters; restoring factory settings
      // must then clear them all.
      Assert.Equal( "3", ScannerParameters()["Shutter"] );
      Menu( form, "mpConfigureSessionParametersRestoreFactorySettingsToolStripMenuItem" ).PerformClick();
      Assert.Empty( ScannerParameters() );
    }

    [Fact]
    public void SavingTheSettingsOfAnOpenedSessionKeepsItsScans()
    {
      string session = Path.Combine( mInstallation, "Part.session" );
      // The session is the shipped template plus a session-parameters support line, a tracker
      // section, and a session with one scan and one facet.
      File.WriteAllLines( session, File.ReadAllLines( ShippedTemplate ).Concat( new[] { "Supports=ModifyScanParameters", "[Tracker]", "Version=1", "[Session]", "CurrentScan=0", "Scan=Part", "Facet=0 0 0 10 0 0 0 10 0" } ) );
      mForm = new VxScanForm( session, false );
      Application.DoEvents();
      mForm.Update();
      ToolStripMenuItem save = Menu( mForm, "mpConfigureSessionParametersSaveCurrentSettingsToolStripMenuItem" );
      Assert.True( save.Enabled );
      using( Every( () =>
      {
        Form question = MessageBoxShown();
        if( question != null )
          question.DialogResult = DialogResult.OK;
        // Stops after answering the single question the save asks.
        return question != null;
      } ) )
      {
        save.PerformClick();
      }
      string[] saved = File.ReadAllLines( session );
      Assert.Contains( "[Scanner]", saved );
      Assert.Contains( "[Tracker]", saved );
      // Saving must rewrite the settings without dropping the tracker section or the scan's facet.
      Assert.Contains( "Facet=0 0 0 10 0 0 0 10 0", saved );
    }

    [Fact]
    public void DiagnosticModeAsksForAKeyThatTheLicenceServiceRefuses()
    {
      VxScanForm form = Open();
      form.Update();
      ToolStripMenuItem diagnostic = Menu( form, "mpConfigureDiagnosticModeToolStripMenuItem" );
      Assert.True( diagnostic.Enabled );

      bool asked = false;
      using( Every( () =>
      {
        DiagnosticModeForm dialog = Shown<DiagnosticModeForm>();
        Form refusal = MessageBoxShown();
        // The refusal is checked first because it shows over the still-open key dialog; closing it
        // and cancelling the dialog ends the exchange.
        if( refusal != null )
        {
          refusal.Close();
          Find<Button>( dialog, "mpCancelButton" ).PerformClick();
          return true;
        }
        // asked keeps the key from being typed and submitted more than once.
        if( dialog != null && !asked )
        {
          asked = true;
          Find<TextBox>( dialog, "mpPasswordCodeTextBox" ).Text = "any key";
          // Posted so that the OK click, and the refusal box it leads to, runs after this tick
          // instead of inside it.
          dialog.BeginInvoke( (Action)Find<Button>( dialog, "mpOkButton" ).PerformClick );
        }
        return false;
      } ) )
      {
        diagnostic.PerformClick();
      }
      Assert.True( asked );
      // A refused key leaves diagnostic mode off, its item unchecked and the window stopped.
      Assert.False( form.GetConfigurationGuiForm().IsDiagnosticModeEnable() );
      Assert.False( diagnostic.Checked );
      Assert.Equal( GuiState.Stopped, form.GetGuiState() );
    }

    [Fact]
    public void AboutShowsTheVersions()
    {
      VxScanForm form = Open();
      form.Update();
      string versions = null;
      using( Every( () =>
      {
        AboutForm about = Shown<AboutForm>();
        if( about == null )
          return false;
        // Read through the private field before the About box closes.
        versions = Field<TextBox>( about, "mpTextBoxComponentVersions" ).Text;
        about.Close();
        return true;
      } ) )
      {
        Menu( form, "mpHelpAboutToolStripMenuItem" ).PerformClick();
      }
      // The component versions text must begin with "IxviMex".
      Assert.StartsWith( "IxviMex", versions );
    }
  }
}
