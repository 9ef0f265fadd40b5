namespace PhotogrammetryGui
{
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Viewer3d;

	/// <summary>
	/// Base for the photogrammetry draw commands; keeps the manager they read from and passes the
	/// light flag to the viewer base.
	/// </summary>
	internal class PhotogrammetryCommandBase : Viewer3dCommandBase
	{
		protected unsafe PhotogrammetryManagerGui mpPhotogrammetryManagerGui;
		public unsafe PhotogrammetryCommandBase([MarshalAs(UnmanagedType.U1)] bool pLight,PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
			: base(pLight)
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;
		}

	}
}
