using System;

// The native functions and module state that VxScanApi.Module1 uses and that its file does not
// declare: the process's API object, its destructor, the C library's memory calls, the OpenGL
// context calls (the OpenGL stand-in) and the engine's error range (stubs/Engine).
namespace VxScanApi {
	internal static partial class Module1 {
		/// <summary>The one API object of the process, set by the host's factory.</summary>
		internal static unsafe VxScanApiImplementation* sApiImplementationPtr;

		/// <summary>Ends the API object: its bridge is disposed (the object's memory is the caller's to free).</summary>
		internal static unsafe void TerminateApiImplementation(VxScanApiImplementation* e) {
			if (e->VxScanApi != 0) {
				VxScanApiBridge.Instance(e->VxScanApi).Dispose();
				e->VxScanApi = 0;
			}
		}

		/// <summary>C++ delete: the C library's free.</summary>
		[System.Runtime.InteropServices.DllImport("libc", EntryPoint = "free")]
		internal static extern unsafe void delete(void* ppMemory);

		internal static unsafe void* memmove(void* ppDestination, void* ppSource, uint pSize) {
			Buffer.MemoryCopy(ppSource, ppDestination, pSize, pSize);
			return ppDestination;
		}

		internal static unsafe HDC__* wglGetCurrentDC() {
			return Graphic.Wgl.wglGetCurrentDC();
		}

		internal static unsafe HGLRC__* wglGetCurrentContext() {
			return Graphic.Wgl.wglGetCurrentContext();
		}

		internal static unsafe int wglMakeCurrent(HDC__* pDC, HGLRC__* pContext) {
			return Graphic.Wgl.wglMakeCurrent(pDC, pContext);
		}

		internal static double air() {
			return VxLegacyApi.Module1.GetErrorMinimum();
		}

		internal static double aiq() {
			return VxLegacyApi.Module1.GetErrorMaximum();
		}

		/// <summary>
		/// The GUI's language as the API names it; a language the API does not list is reported as
		/// Default.
		/// </summary>
		internal static unsafe VxScanApiBase.Language.Type LanguageTypeFromLanguageGui(VxScanApiImplementation* e, UtilitiesGui.LocalizationManager.Language pLanguage) {
			switch (pLanguage) {
				case UtilitiesGui.LocalizationManager.Language.English: return VxScanApiBase.Language.Type.English;
				case UtilitiesGui.LocalizationManager.Language.German: return VxScanApiBase.Language.Type.German;
				case UtilitiesGui.LocalizationManager.Language.Spanish: return VxScanApiBase.Language.Type.Spanish;
				case UtilitiesGui.LocalizationManager.Language.French: return VxScanApiBase.Language.Type.French;
				case UtilitiesGui.LocalizationManager.Language.Japanese: return VxScanApiBase.Language.Type.Japanese;
				case UtilitiesGui.LocalizationManager.Language.Polish: return VxScanApiBase.Language.Type.Polish;
				case UtilitiesGui.LocalizationManager.Language.Portuguese: return VxScanApiBase.Language.Type.Portuguese;
				case UtilitiesGui.LocalizationManager.Language.Chinese: return VxScanApiBase.Language.Type.Chinese;
				default: return VxScanApiBase.Language.Type.Default;
			}
		}
	}
}
