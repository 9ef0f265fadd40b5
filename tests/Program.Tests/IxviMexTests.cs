using System;
using System.Collections.Generic;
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
  public class IxviMexTests : IxviMexFixture
  {
    // The installation holds the shipped template; the licence text is agreed to on its form.
    public IxviMexTests()
    {
      File.Copy( ShippedTemplate, InstalledTemplate );
      Licence.AgreeWhenAsked();
    }

    // The main window as the program opens it: a new session from the default templates.
    VxScanForm Open()
    {
      mForm = new VxScanForm();
      Application.DoEvents();
      return mForm;
    }

    [Fact]
    public void TheMainWindowOpensWithANewSessionFromTheShippedTemplate()
    {
      VxScanForm form = Open();

      Assert.True( form.Visible );
      Assert.Same( form, VxScanForm.GetVxScanForm() );
      Assert.True( form.GetConfigurationGuiForm().IsSessionValid() );
      Assert.True( form.GetConfigurationGuiForm().IsScannerReady() );
      Assert.Equal( Path.Combine( mInstallation, "Configuration", "HandyScan.cst" ), form.GetConfigurationGuiForm().GetScannerTemplateFileName() );
      Assert.Equal( GuiState.Stopped, form.GetGuiState() );
      Assert.StartsWith( GlobalDefinitionsBase.Instance().GetSoftwareName(), form.Text );
    }

    [Fact]
    public void TheUpdatePassEnablesAndShowsMenuItemsByState()
    {
      VxScanForm form = Open();
      ToolStripMenuItem newSession = Menu( form, "mpFileNewSessionToolStripMenuItem" );

      form.Update();
      Assert.True( newSession.Enabled );
      Assert.True( newSession.Available );

      // Running: a new session may not be opened.
      form.GetConfigurationGuiForm().SetGuiState( GuiState.Running );
      form.Update();
      Assert.False( newSession.Enabled );

      form.GetConfigurationGuiForm().SetGuiState( GuiState.Stopped );
      form.Update();
      Assert.True( newSession.Enabled );
      // The Configure and Help menus follow the state too: offered again once stopped.
      Assert.True( Menu( form, "mpConfigureToolStripMenuItem" ).Enabled );
      Assert.True( Menu( form, "mpHelpToolStripMenuItem" ).Enabled );

      // Outside the full display the item is not offered at all.
      form.SetDisplayMode( DisplayMode.ViewerOnly );
      form.Update();
      Assert.False( newSession.Available );
      form.SetDisplayMode( DisplayMode.Full );
      form.Update();
      Assert.True( newSession.Available );
    }
    // File > Quit ends the program: once the session has quit, the window closes.
    [Fact]
    public void QuitFromTheFileMenuClosesTheWindow()
    {
      VxScanForm form = Open();
      Menu( form, "mpFileQuitToolStripMenuItem" ).PerformClick();
      for( DateTime end = DateTime.Now.AddSeconds( 10 ); !form.IsDisposed && DateTime.Now < end; )
        Application.DoEvents();
      Assert.True( form.IsDisposed );
      mForm = null;
    }

    // File > Quit right after Apply in Configure > System, that window still open with the focus on
    // Apply: the window closes all the same (the System window's tabs are cleared as it goes).
    [Fact]
    public void QuitAfterApplyInConfigureSystemClosesTheWindow()
    {
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      VxScanForm form = Open();
      ConfigurationGuiForm system = ShowSystemScannerTab( form, "mpSensorParametersTabPage" );
      Control Find( string name ) => system.Controls.Find( name, true )[0];
      Find( "mpGammaTextBox" ).Text = "2.2";
      Button apply = (Button)Find( "mpApplyButton" );
      Assert.True( apply.Enabled && apply.Visible );
      // A mouse click focuses the button it presses; PerformClick only raises the click.
      apply.Focus();
      apply.PerformClick();
      Application.DoEvents();
      Menu( form, "mpFileQuitToolStripMenuItem" ).PerformClick();
      for( DateTime end = DateTime.Now.AddSeconds( 10 ); !form.IsDisposed && DateTime.Now < end; )
        Application.DoEvents();
      Assert.True( form.IsDisposed );
      mForm = null;
    }

    [Fact]
    public void TheScanButtonStartsScanningAndAgainStopsIt()
    {
      ScanStartsAndStops( Open() );
    }
    // Once the clipping planes have been adjusted and another mode is shown, Scan works again.
    [Fact]
    public void TheScanButtonStartsScanningAfterTheClippingPlanesAreAdjusted()
    {
      VxScanForm form = Open();
      form.SetDisplayMode( DisplayMode.AdjustClippingPlane );
      form.SetDisplayMode( DisplayMode.Full );
      form.Update();
      ScanStartsAndStops( form );
    }
    [Fact]
    public void ASessionSavedFromTheFileMenuOpensAgain()
    {
      VxScanForm form = Open();
      form.GetConfigurationGuiForm().CreateScan();
      form.Update();
      string saved = Path.Combine( mInstallation, "Saved.ses" );
      AnswerFileDialog( FileAccessControl.Instance().GetSessionSaveDialog(), saved );
      Menu( form, "mpFileSaveSessionToolStripMenuItem" ).PerformClick();
      Application.DoEvents();
      string written = Directory.GetFiles( mInstallation, "Saved*" ).Single();

      AnswerFileDialog( FileAccessControl.Instance().GetSessionOpenDialog(), written );
      Menu( form, "mpFileOpenSessionToolStripMenuItem" ).PerformClick();
      Application.DoEvents();
      Assert.True( form.GetConfigurationGuiForm().IsSessionValid() );
      Assert.Equal( written, form.GetConfigurationGuiForm().GetSessionFileName() );
    }

    [Fact]
    public void TheSessionAndFeaturesDialogsOfferTheirFileTypes()
    {
      VxScanForm form = Open();
      form.GetConfigurationGuiForm().CreateScan();
      form.Update();
      FileAccessControl files = FileAccessControl.Instance();
      var dialogs = new Dictionary<string, FileDialog>
      {
        ["mpFileOpenSessionToolStripMenuItem"] = files.GetSessionOpenDialog(), ["mpFileSaveSessionToolStripMenuItem"] = files.GetSessionSaveDialog(),
        ["mpFileOpenTrackingModelToolStripMenuItem"] = files.GetFeaturesOpenDialog(),
      };
      foreach( var pair in dialogs )
      {
        // The dialog's "Files of type" as it shows, then the dialog cancelled.
        int types = -1;
        WhenFileDialogShown( pair.Value, () =>
        {
          types = Field<ComboBox>( pair.Value, "fileTypeComboBox" ).Items.Count;
          Field<Button>( pair.Value, "cancelButton" ).PerformClick();
        } );
        ToolStripMenuItem item = Menu( form, pair.Key );
        Assert.True( item.Enabled && item.Available, pair.Key );
        item.PerformClick();
        Assert.True( types > 0, pair.Key );
      }
    }

    [Fact]
    public void OpeningAFileThatIsNotASessionShowsTheProgramsError()
    {
      VxScanForm form = Open();
      string notes = Path.Combine( mInstallation, "Notes.txt" );
      File.WriteAllText( notes, "Not a session" );
      string shown = null;
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) =>
      {
        foreach( Form box in Application.OpenForms.Cast<Form>().Where( f => f is ProcessGui.ExceptionForm && f.Visible ).ToArray() )
        {
          shown = Field<Label>( box, "mpCatchMessageLabel" ).Text;
          box.BeginInvoke( new Action( box.Close ) );
        }
      };
      timer.Start();
      AnswerFileDialog( FileAccessControl.Instance().GetSessionOpenDialog(), notes );
      Menu( form, "mpFileOpenSessionToolStripMenuItem" ).PerformClick();
      timer.Dispose();

      Assert.Equal( new System.Resources.ResourceManager( "ConfigurationGui.StringTable", typeof( ConfigurationGuiForm ).Assembly ).GetString( "ConfigurationGuiFormException" ), shown );
      Assert.False( form.GetConfigurationGuiForm().IsSessionValid() );
    }

    // An exception on the window's thread (Apply with the Gamma "abc" in Configure > System), raised
    // while the program runs from its own start, shows the report form; Continue keeps the window up.
    [Fact]
    public void AnExceptionOnTheWindowsThreadShowsTheReportFormAndContinueKeepsTheWindow()
    {
      const System.Reflection.BindingFlags Static = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public;
      System.Reflection.FieldInfo handlers = typeof( Application ).GetField( "ThreadException", Static );
      object before = handlers.GetValue( null );
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      string reported = null;
      bool keptUp = false;
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) =>
      {
        ProcessGui.UnhandledExceptionForm report = Application.OpenForms.OfType<ProcessGui.UnhandledExceptionForm>().FirstOrDefault( f => f.Visible );
        if( report != null )
        {
          report.Invoke( (MethodInvoker)delegate { reported = Field<TextBox>( report, "mpStackTraceTextBox" ).Text; Field<Button>( report, "mpContinueButton" ).PerformClick(); } );
          return;
        }
        VxScanForm form = Application.OpenForms.OfType<VxScanForm>().FirstOrDefault( f => f.Visible );
        if( form == null || mForm != null )
          return;
        mForm = form;
        ConfigurationGuiForm system = ShowSystemScannerTab( form, "mpSensorParametersTabPage" );
        Control Find( string name ) => system.Controls.Find( name, true )[0];
        Find( "mpGammaTextBox" ).Text = "abc";
        // Handlers run in turn: this one once the program's own has returned. It ends the program.
        Application.ThreadException += ( s2, e2 ) =>
        {
          keptUp = form.Visible;
          Menu( form, "mpFileQuitToolStripMenuItem" ).PerformClick();
        };
        // Apply clicked as X delivers it: its button down and up posted to its window, for the program's loop.
        Control apply = Find( "mpApplyButton" );
        Assert.True( apply.Enabled && apply.Visible );
        Type msg = typeof( Form ).Assembly.GetType( "System.Windows.Forms.Msg" );
        foreach( int message in new[] { 0x201, 0x202 } )
          typeof( Form ).Assembly.GetType( "System.Windows.Forms.XplatUI" ).GetMethod( "PostMessage", Static, null, new[] { typeof( IntPtr ), msg, typeof( IntPtr ), typeof( IntPtr ) }, null )
            .Invoke( null, new object[] { apply.Handle, Enum.ToObject( msg, message ), (IntPtr)( message == 0x201 ? 1 : 0 ), (IntPtr)( 5 << 16 | 5 ) } );
      };
      timer.Start();
      try
      {
        typeof( VxScanForm ).Assembly.EntryPoint.Invoke( null, new object[] { new string[0] } );
      }
      finally
      {
        timer.Dispose();
        handlers.SetValue( null, before );
      }
      Assert.StartsWith( typeof( FormatException ).FullName, reported );
      Assert.True( keptUp );
      Assert.True( mForm.IsDisposed );
      mForm = null;
    }
  }
}
