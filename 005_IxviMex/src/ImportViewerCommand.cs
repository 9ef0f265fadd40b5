/*
 * Defines a 3D viewer command that keeps caller-supplied pointers to the main triangle model, its
 * visibility flag and a session importer, and builds two Color3d settings for outside and inside
 * facets. Each color gets a localized name from the string table, an opaque default color, and the
 * shared subpath with its own key.
 */
using System.Resources;
using Viewer3d;
using System.Drawing;

namespace IxviMex {
	internal class ImportViewerCommand : Viewer3dCommandBase
	{
		#region Constructors

        unsafe public ImportViewerCommand(TriangleModelHeapAllocator* ppMainModel, bool* ppMainModelVisible, SessionImporter* ppSessionImporter)
            : base(true)
		{
            mpMainTriangleModel = ppMainModel;
            mpMainModelVisible = ppMainModelVisible;
		    mpSessionImporter = ppSessionImporter;

            // If building either color throws, the object is disposed before the exception is
            // rethrown, so base disposal still runs for a half-built command.
            try
            {
                mpResourceManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
                Color lOutsideColor = Color.FromArgb(255, 64, 64, 255);
                mpMainOutsideColor = new Color3d(mpResourceManager.GetString("VxScanViewerOutsideFacetsColor3d"), lOutsideColor, spSubRegistryPath, "ColorOfOutsideFacets", true);
                Color lInsideColor = Color.FromArgb(255, 255, 255, 255);
                mpMainInsideColor = new Color3d(mpResourceManager.GetString("VxScanViewerInsideFacetsColor3d"), lInsideColor, spSubRegistryPath, "ColorOfInsideFacets", true);
            }
            catch
            {
                Dispose(true);
                throw;
            }
		}

	    private void ReleaseUnmanagedResources()
	    {
	    }

	    #endregion

		#region Destructor 

		/// <summary>
		/// Forwards the flag to the base class; the pointers held here are not freed by this class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
        #endregion

        #region Fields

        private static string spSubRegistryPath = "VxScanViewer";

        // externally supplied
        private ResourceManager mpResourceManager;
        unsafe private TriangleModelHeapAllocator* mpMainTriangleModel;
        unsafe private bool* mpMainModelVisible;
        unsafe private SessionImporter* mpSessionImporter;
	    private Color3d mpMainOutsideColor;
	    private Color3d mpMainInsideColor;

	    #endregion
	}
}
