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

		// Radius, in millimetres, of a drawn target.
		protected const float sTargetRadius = 2.5f;

		/// <summary>
		/// A line from one point to each point of a vector (a target and the photos that see it, a
		/// photo and the targets it sees).
		/// </summary>
		protected unsafe void DrawLinesTo(Viewer3dPainter ppPainter, tvmet.f* ppFrom, PositionVector* ppTo, Color3d ppColor)
		{
			if( ppTo == null )
			{
				return;
			}
			tvmet.f lOffset = new tvmet.f(0, 0, 0);
			for( int i = 0; i < ppTo->size(); i++ )
			{
				ppPainter.DrawLine((tvmet.Vector3f*)ppFrom, (tvmet.Vector3f*)ppTo->at(i), ppColor, (tvmet.Vector3f*)&lOffset);
			}
		}

	}
}
