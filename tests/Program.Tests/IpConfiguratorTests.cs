/*
 * Drives the IP configuration form in-process and checks both what it shows and what it does. Each
 * test picks a connection through the combo box, types or saves settings and clicks a button. It
 * then reads the netsh log file, the captured message box texts and the registry key saved under
 * the adapter's GUID. The static constructor and the constructor set the environment before any
 * form exists, so the form's netsh calls and registry writes land in test locations. Dispose
 * removes the key and the log, so each test starts with no saved settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using IpConfigurator;
using Microsoft.Win32;
using Xunit;

namespace Program.Tests
{
  // The form as the README starts it: stubs/netsh on PATH (the stand-in only records to $NETSH_LOG),
  // Mono's machine registry in a temporary folder; each test removes the adapter's saved key.
  public class IpConfiguratorTests : IDisposable
  {
    const string KeyPath = @"Software\Zennofen\IpConfigurator";
    /// <summary>
    /// A fresh name per test instance, so one test's netsh lines never reach another test's
    /// assertions. The file exists only once netsh has run, which the invalid-address test relies
    /// on.
    /// </summary>
    readonly string log = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".netsh.log" );
    /// <summary>
    /// Texts of every message box answered through Click, in order; tests read the final one with
    /// Last.
    /// </summary>
    readonly List<string> messages = new List<string>();
    readonly IpConfigurationForm form = new IpConfigurationForm();
    readonly ComboBox combo;

    /// <summary>
    /// Runs once, before any instance, so the registry location and the PATH entry are in place
    /// before the first form is created. The netsh directory goes first so it is found ahead of any
    /// other netsh on PATH.
    /// </summary>
    static IpConfiguratorTests()
    {
      Environment.SetEnvironmentVariable( "MONO_REGISTRY_PATH", Path.Combine( Path.GetTempPath(), "IpConfiguratorTests.registry" ) );
      // Resolved from the test binaries' folder, up one level and then into stubs/netsh.
      string stub = Path.GetFullPath( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "netsh" ) );
      Environment.SetEnvironmentVariable( "PATH", stub + Path.PathSeparator + Environment.GetEnvironmentVariable( "PATH" ) );
    }

    public IpConfiguratorTests()
    {
      // Set per instance and before the form is shown, because each test has its own log file.
      Environment.SetEnvironmentVariable( "NETSH_LOG", log );
      form.Show();
      // Lets the form process its pending messages after Show, so the connection list is filled
      // before the combo box is read.
      Application.DoEvents();
      combo = Get<ComboBox>( "mpConnectionComboBox" );
    }

    public void Dispose()
    {
      // The GUID is read before Close, while the form's text box can still be reached.
      string guid = Text( "mpAdapterGuidTextBox" );
      form.Close();
      // With false, DeleteSubKey does not throw when the key is absent, so tests that saved
      // nothing are disposed the same way.
      Registry.LocalMachine.OpenSubKey( KeyPath, true ).DeleteSubKey( guid, false );
      // File.Delete does not throw for a missing file, as after a test in which netsh never ran.
      File.Delete( log );
    }

    /// <summary>
    /// Searches all nested controls; a missing name makes the [0] index throw, so the test fails at
    /// once.
    /// </summary>
    T Get<T>( string name ) where T : Control => (T)form.Controls.Find( name, true )[0];
    string Text( string name ) => Get<TextBox>( name ).Text;
    /// <summary>
    /// Null when nothing is saved for the adapter, since OpenSubKey returns null for a missing key.
    /// </summary>
    RegistryKey Saved() => Registry.LocalMachine.OpenSubKey( KeyPath + "\\" + Text( "mpAdapterGuidTextBox" ) );

    void SelectLast()
    {
      // Clearing first makes the next assignment a real change, so SelectedIndexChanged fires even
      // when the last item is already selected. With a single connection, index 0 is both the
      // initial and the last index, and without this the form would not reload.
      combo.SelectedIndex = -1;
      combo.SelectedIndex = combo.Items.Count - 1;
    }

    void Type( string address )
    {
      string[] parts = address.Split( '.' );
      for( int i = 0; i < 4; i++ )
        Get<TextBox>( "mpClientAddress" + i + "TextBox" ).Text = parts[i];
    }

    // Clicks the button, answering "Yes" to every message box it opens and keeping their texts.
    void Click( string button ) => messages.AddRange( IxviMexFixture.Answering( Get<Button>( button ).PerformClick, DialogResult.Yes ) );

    [Fact]
    public void ListsThisMachinesConnections()
    {
      // Loopback is excluded and the order is kept, so the combo box must list the rest in the
      // order the framework enumerates them.
      var expected = NetworkInterface.GetAllNetworkInterfaces().Where( n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback ).Select( n => n.Name );
      Assert.Equal( expected, combo.Items.Cast<string>() );
      Assert.Equal( 0, combo.SelectedIndex );
    }

    [Fact]
    public void ChoosingAConnectionFillsItsDetails()
    {
      SelectLast();
      NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().First( n => n.Name == combo.Text );
      IPInterfaceProperties properties = adapter.GetIPProperties();
      // Only the first IPv4 entries count; an adapter without one is expected to show 0.0.0.0.
      var address = properties.UnicastAddresses.FirstOrDefault( a => a.Address.AddressFamily == AddressFamily.InterNetwork );
      var gateway = properties.GatewayAddresses.FirstOrDefault( a => a.Address.AddressFamily == AddressFamily.InterNetwork );
      Assert.Equal( adapter.Id, Text( "mpAdapterGuidTextBox" ) );
      Assert.Equal( adapter.Description, Text( "mpAdapterDescriptionTextBox" ) );
      Assert.Equal( address?.Address.ToString() ?? "0.0.0.0", Text( "mpAddressTextBox" ) );
      Assert.Equal( address?.IPv4Mask.ToString() ?? "0.0.0.0", Text( "mpMaskTextBox" ) );
      Assert.Equal( gateway?.Address.ToString() ?? "0.0.0.0", Text( "mpGatewayTextBox" ) );
      Assert.True( Get<Button>( "mpUseConnectionButton" ).Enabled );
      // Revert stays disabled because Dispose removed any saved key for this adapter.
      Assert.False( Get<Button>( "mpRevertButton" ).Enabled );
    }

    [Fact]
    public void UseConnectionRunsNetshAndSavesTheOriginalSettings()
    {
      SelectLast();
      // The current address and mask are captured before typing, since these are the values the
      // form must save for a later revert.
      string address = Text( "mpAddressTextBox" ), mask = Text( "mpMaskTextBox" );
      Type( "198.51.100.7" );
      Click( "mpUseConnectionButton" );
      // Exactly one netsh line is expected, with the typed address and the mask the form chose.
      Assert.Equal( new[] { "interface ip set address name=" + combo.Text + " static 198.51.100.7 255.255.255.0" }, File.ReadAllLines( log ) );
      Assert.Equal( "Connection configured successfully.", messages.Last() );
      using( RegistryKey saved = Saved() )
      {
        Assert.Equal( combo.Text, saved.GetValue( "Connection" ) );
        Assert.Equal( address, saved.GetValue( "Address" ) );
        Assert.Equal( mask, saved.GetValue( "Mask" ) );
      }
      Assert.True( Get<Button>( "mpRevertButton" ).Enabled );
    }

    [Theory]
    [InlineData( false, "static 198.51.100.20 255.255.0.0" )]
    [InlineData( true, "dhcp" )]
    public void RevertRunsNetshWithTheSavedSettingsAndRemovesThem( bool dhcp, string expected )
    {
      // The first selection puts the adapter GUID in the text box so the key can be named. The
      // second selection makes the form reload and find the key, which enables Revert.
      SelectLast();
      using( RegistryKey saved = Registry.LocalMachine.CreateSubKey( KeyPath + "\\" + Text( "mpAdapterGuidTextBox" ) ) )
      {
        saved.SetValue( "Address", "198.51.100.20" );
        saved.SetValue( "Mask", "255.255.0.0" );
        // EnableDHCP picks the netsh form: true expects "dhcp", and false expects the static
        // address and mask written above.
        saved.SetValue( "EnableDHCP", dhcp );
      }
      SelectLast();
      Click( "mpRevertButton" );
      Assert.Equal( new[] { "interface ip set address name=" + combo.Text + " " + expected }, File.ReadAllLines( log ) );
      // After reverting, the saved key must be gone.
      Assert.Null( Saved() );
    }

    [Theory]
    [InlineData( "300.1.1.1" )]
    [InlineData( "010.1.1.1" )]
    public void AnInvalidAddressShowsTheErrorAndRunsNothing( string address )
    {
      SelectLast();
      Type( address );
      Click( "mpUseConnectionButton" );
      Assert.Equal( "The IP address " + address + " is not valid.", messages.Last() );
      // No log file means netsh was never started.
      Assert.False( File.Exists( log ) );
      Assert.Null( Saved() );
    }
  }
}
