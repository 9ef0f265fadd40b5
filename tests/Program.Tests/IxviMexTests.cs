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

    [Fact]
    public void TheScanButtonStartsScanningAndAgainStopsIt()
    {
      VxScanForm form = Open();
      VxScanToolBar toolBar = Field<VxScanToolBar>( form, "mpVxScanToolBar" );

      Press( toolBar, "mpScanButton" );
      Application.DoEvents();
      Assert.Equal( GuiState.Running, form.GetGuiState() );

      // The button that started the scan stops it.
      Press( toolBar, "mpScanButton" );
      Application.DoEvents();
      Assert.Equal( GuiState.Stopped, form.GetGuiState() );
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
  }
}
