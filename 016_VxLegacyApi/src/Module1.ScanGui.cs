using System;

// The entry point that opens the scan window: the API's display mode is turned into the window's
// (ToGuiDisplayMode) and the bridge creates or shows the window in it, optionally scanning at once.
internal unsafe partial class Module1
{
	internal static void ShowScanGui(VxScanApiImplementation* e, VxScanApiBase.DisplayMode.Type pDisplayMode, bool pStartScanning)
	{
		if (PreservesGLContext(e))
		{
			*SavedDeviceContext(e) = wglGetCurrentDC();
			*SavedRenderingContext(e) = wglGetCurrentContext();
		}
		VxScanApiBridge.Instance(BridgeId(e)).ShowScanGui(ToGuiDisplayMode(e, pDisplayMode), pStartScanning);
		if (PreservesGLContext(e))
		{
			uint renderingContext = (uint)*SavedRenderingContext(e);
			if (renderingContext != 0)
			{
				wglMakeCurrent(*SavedDeviceContext(e), renderingContext);
			}
		}
	}
}
