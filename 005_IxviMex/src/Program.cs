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
			// An exception on the UI thread shows the report form (Save report / Continue / Quit).
			Application.ThreadException += (sender, e) => ProcessGui.UnhandledExceptionForm.Show(e.Exception.ToString(), Form.ActiveForm);
			Application.Run(args.Length > 0 ? new VxScanForm(args[0], false) : new VxScanForm());
		}
	}
}
