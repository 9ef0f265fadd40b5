using System;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// The program's start: a new session from the default templates, or the session file given on
	/// the command line.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.Run(args.Length > 0 ? new VxScanForm(args[0], false) : new VxScanForm());
		}
	}
}
