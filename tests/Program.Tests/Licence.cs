using System.Reflection;
using System.Windows.Forms;
using IxviMex;
using UtilitiesGui;

namespace Program.Tests
{
  /// <summary>
  /// Tests begin behind the licence-text agreement: the registry is left as a user who has not
  /// agreed yet finds it, and the test answers the agreement form the way that user does.
  /// </summary>
  static class Licence
  {
    public static void AgreeWhenAsked()
    {
      RegistryManager.Instance.ShowLicenseText.Clear();
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) =>
      {
        foreach( Form form in Application.OpenForms )
        {
          if( form is VxScanLicenseForm )
          {
            timer.Stop();
            timer.Dispose();
            Button agree = (Button)typeof( VxScanLicenseForm ).GetField( "mpAgreeButton", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( form );
            agree.PerformClick();
            return;
          }
        }
      };
      timer.Start();
    }
  }
}
