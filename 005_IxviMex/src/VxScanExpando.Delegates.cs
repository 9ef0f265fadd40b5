/*
 * Declares the delegate types for the events VxScanExpando raises. VxLeftSideControl subscribes
 * handlers of these shapes in AttachVxScanForm and removes them in Terminate.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using PhotoDisplay;
using UtilitiesGui;
using PhotogrammetryGui;
using TrackerGui;
using Viewer3d;

namespace IxviMex
{
	public partial class VxScanExpando : System.Windows.Forms.UserControl
	{
		// Dispose(bool): declared once, in VxScanExpando.cs (this copy called a Shutdown that no piece holds)
		public delegate void ShowAiconFormRequestedDelegate();
		public delegate void PopMessageBoxOkDelegate( string pMessage, string pTitle );
		public delegate void OptimizePositioningParametersDelegate();
		public delegate void OptimizeSurfaceRequestedDelegate();
		/// <summary>
		/// The only delegate with a result: the handler reports whether the protect-facets change
		/// took effect, and false when disabling is refused.
		/// </summary>
		public delegate bool ProtectFacetsRequestedDelegate( bool pEnabled );
		public delegate void OpenTextureDelegate();
		public delegate void SaveTextureDelegate();
		public delegate void OpenTextureSnapshotDelegate();
		public delegate void SaveTextureSnapshotDelegate();
	}
}
