using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationGui;
using IxviMex;
using UtilitiesGui;
using Xunit;

namespace Program.Tests
{
  /// <summary>
  /// What the main window's tests share: an installation folder of the test class's own (the class
  /// puts its template there), the registry pointed at it and put back after, and the window
  /// disposed with its pop-ups off.
  /// </summary>
  public abstract class IxviMexFixture : IDisposable
  {
    protected readonly string mInstallation;
    readonly string mPreviousInstallation;
    readonly bool mPreviousShowLicenseText;
    // Tests that use Configure > System turn it on; it is put back after each test.
    readonly Action mRestoreShowConfigureSystem;
    protected VxScanForm mForm;

    protected static string ShippedTemplate => Path.Combine( Path.GetDirectoryName( new Uri( typeof( ConfigurationGuiForm ).Assembly.CodeBase ).LocalPath ), "Configuration", "HandyScan.cst" );

    protected string InstalledTemplate => Path.Combine( mInstallation, "Configuration", "HandyScan.cst" );

    protected IxviMexFixture()
    {
      mInstallation = Path.Combine( Path.GetTempPath(), GetType().Name );
      mPreviousInstallation = RegistryManager.Instance.InstallationPath.Get();
      mPreviousShowLicenseText = RegistryManager.Instance.ShowLicenseText.GetBool();
      if( Directory.Exists( mInstallation ) )
        Directory.Delete( mInstallation, true );
      Directory.CreateDirectory( Path.Combine( mInstallation, "Configuration" ) );
      RegistryManager.Instance.InstallationPath.Set( mInstallation );
      RegistryManager.Instance.SetConfigurationId( 893448941 ); // the program's key for its encoded settings (as the main window sets it)
      mRestoreShowConfigureSystem = Keep( RegistryManager.Instance.ShowConfigureSystem );
      RegistryManager.Instance.OpenCstIfNoSensor.Set( "False" );
    }

    public void Dispose()
    {
      if( mForm != null )
      {
        mForm.GetConfigurationGuiForm().DisablePopUps();
        mForm.Dispose();
      }
      RegistryManager.Instance.InstallationPath.Set( mPreviousInstallation );
      RegistryManager.Instance.ShowLicenseText.SetBool( mPreviousShowLicenseText );
      mRestoreShowConfigureSystem();
    }

    protected static ToolStripMenuItem Menu( Form form, string name ) =>
      Items( form.MainMenuStrip.Items ).OfType<ToolStripMenuItem>().Single( item => item.Name == name );

    static IEnumerable<ToolStripItem> Items( ToolStripItemCollection items ) =>
      items.Cast<ToolStripItem>().SelectMany( item => new[] { item }.Concat( item is ToolStripDropDownItem menu ? Items( menu.DropDownItems ) : Enumerable.Empty<ToolStripItem>() ) );

    // Does what the user does in the next file dialog, once it shows.
    protected static void WhenFileDialogShown( FileDialog dialog, Action answer )
    {
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) =>
      {
        if( Field<object>( dialog, "form" ) is Form form && form.Visible )
        {
          timer.Stop();
          timer.Dispose();
          answer();
        }
      };
      timer.Start();
    }

    // Answers the next file dialog with a file name (and the file type at that index, if given), the
    // way a user chooses and types them and presses the button.
    protected static void AnswerFileDialog( FileDialog dialog, string fileName, int fileType = -1 ) =>
      WhenFileDialogShown( dialog, () =>
      {
        ComboBox types = Field<ComboBox>( dialog, "fileTypeComboBox" );
        if( fileType >= 0 && types.Items.Count > fileType )
          types.SelectedIndex = fileType;
        Field<ComboBox>( dialog, "fileNameComboBox" ).Text = fileName;
        Field<Button>( dialog, "openSaveButton" ).PerformClick();
      } );

    // A click (left or right) on a node of a tree as Mono delivers it: the button's down and up
    // messages to the tree's window procedure there, once the tree shows enabled with the node in view.
    protected static void Click( TreeView view, TreeNode node, MouseButtons button = MouseButtons.Left )
    {
      Point point = new Point( node.Bounds.X + 2, node.Bounds.Y + node.Bounds.Height / 2 );
      Assert.True( view.Enabled && view.Visible && view.ClientRectangle.Contains( point ) );
      IntPtr at = (IntPtr)( point.Y << 16 | point.X );
      bool left = button == MouseButtons.Left;
      // WM_LBUTTONDOWN (MK_LBUTTON) or WM_RBUTTONDOWN (MK_RBUTTON), then its button up.
      foreach( Message message in new[] { Message.Create( view.Handle, left ? 0x201 : 0x204, (IntPtr)( left ? 1 : 2 ), at ), Message.Create( view.Handle, left ? 0x202 : 0x205, IntPtr.Zero, at ) } )
        typeof( Control ).GetMethod( "WndProc", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( view, new object[] { message } );
      Application.DoEvents();
    }

    // Configure > System pressed in the main window's menu, showing the scanner's tab of that name.
    protected static ConfigurationGuiForm ShowSystemScannerTab( VxScanForm form, string tab )
    {
      Menu( form, "mpConfigureSystemToolStripMenuItem" ).PerformClick();
      ConfigurationGuiForm system = form.GetConfigurationGuiForm();
      Control Find( string name ) => system.Controls.Find( name, true )[0];
      ( (TabControl)Find( "mpMainControl" ) ).SelectedTab = (TabPage)Find( "mpScannerTabPage" );
      ( (TabControl)Find( "mpScannerTabControl" ) ).SelectedTab = (TabPage)Find( tab );
      Application.DoEvents();
      return system;
    }

    // The user answers OK (or the answer given) to each message box shown while the action runs;
    // their texts are returned.
    internal static List<string> Answering( Action action, DialogResult answer = DialogResult.OK )
    {
      List<string> messages = new List<string>();
      using( Timer timer = new Timer { Interval = 50 } )
      {
        timer.Tick += delegate
        {
          foreach( Form box in Application.OpenForms.Cast<Form>().Where( f => f.GetType().Name == "MessageBoxForm" && f.Visible ).ToArray() )
          {
            messages.Add( (string)box.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( box ) );
            box.DialogResult = answer;
          }
        };
        timer.Start();
        action();
      }
      return messages;
    }

    // A mouse event raised on a control as the user's mouse makes it, once the control shows enabled.
    protected static void Raise( Control control, string handler, MouseEventArgs e )
    {
      Assert.True( control.Enabled && control.Visible );
      typeof( Control ).GetMethod( handler, BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( control, new object[] { e } );
    }

    // A tool bar button of the program's own kind (they have no PerformClick), pressed as the
    // user's click does: once it shows enabled, with its main part clickable, its click event is raised.
    protected static void Press( object owner, string name )
    {
      Control button = Field<Control>( owner, name );
      Assert.True( button.Enabled && button.Visible && ( !( button is ProcessGui.VxScanToolBarButton main ) || main.VxScanButtonEnabledMainButton ), name );
      FieldInfo click = button.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic ).Single( field => field.Name.EndsWith( "_Click" ) && typeof( Delegate ).IsAssignableFrom( field.FieldType ) );
      ( (Delegate)click.GetValue( button ) ).DynamicInvoke();
    }

    // The tool bar's Scan starts scanning, and the same button stops it.
    protected static void ScanStartsAndStops( VxScanForm form )
    {
      VxScanToolBar toolBar = Field<VxScanToolBar>( form, "mpVxScanToolBar" );
      Press( toolBar, "mpScanButton" );
      Application.DoEvents();
      Assert.Equal( ConfigurationGuiForm.GuiState.Running, form.GetGuiState() );
      Press( toolBar, "mpScanButton" );
      Application.DoEvents();
      Assert.Equal( ConfigurationGuiForm.GuiState.Stopped, form.GetGuiState() );
    }

    // A registry value as it was, put back when the test ends.
    protected static Action Keep( RegistryEntryBase entry )
    {
      bool available = entry.IsAvailable();
      string value = available ? entry.Get() : null;
      return () => { if( available ) entry.Set( value ); else entry.Clear(); };
    }

    // A field of any access, declared by the owner's type or one of its bases.
    protected static T Field<T>( object owner, string name )
    {
      for( Type type = owner.GetType(); type != null; type = type.BaseType )
      {
        FieldInfo field = type.GetField( name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public );
        if( field != null )
          return (T)field.GetValue( owner );
      }
      throw new MissingFieldException( name );
    }
  }
}
