/*
 * Runs the IP configuration form as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace IpConfigurator
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.Run( new IpConfigurationForm() );
    }
  }
}
