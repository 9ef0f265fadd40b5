/*
 * Module1 implements the native-facing entry points of the scanning API. Most functions receive a
 * pointer to a native implementation struct, cast its HPSLegacy or VxScanApi field to int, and use
 * that as the key to select a bridge instance. The call is then forwarded to configuration,
 * tracker or photogrammetry GUI objects, or to the global units manager. Probe-tip queries go
 * through the tracker manager GUI and fall back to false or 0 when that GUI is absent. Callback
 * registrations only store pointers on the struct. The class also supplies fixed version numbers,
 * copies embedded icon bitmaps into caller buffers, and runs a teardown sequence that terminates
 * and frees the static implementation pointer before removing the ApiManager instance.
 */
using System;

using VxScanApi;

namespace VxScanApi {
	internal static partial class Module1 {
		/// <summary>
		/// Binds to the C runtime free in libc with the cdecl convention, so any pointer passed
		/// must come from the matching C allocator. Freeing memory from any other allocator, or
		/// freeing it twice, corrupts the native heap.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("libc", EntryPoint = "free", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		[System.Security.SuppressUnmanagedCodeSecurity]
		public static extern unsafe void ReleaseNativeObject(void* pObject);

		/// <summary>
		/// Returns false when there is no tracker manager GUI or when no tip named ppName exists.
		/// Otherwise it copies the tip found under ppName to a new tip named ppNewName and returns
		/// true. True therefore means the copy was requested, not just that the name was found.
		/// </summary>
		internal static unsafe bool Implementation_KrlIsTipAlreadyExist(HPSLegacyImplementation *e, char *ppName, char *ppNewName) {
			// The (int) cast of the struct's HPSLegacy field is the key that selects the bridge
			// instance. Every call in these functions repeats this lookup chain rather than
			// caching the result.
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return false;

			// In C#, char is a UTF-16 code unit, so ppName is read as a zero-terminated wide
			// string. Passing a narrow byte string here would misread the text.
			string _lName = new string(ppName);
			
			// This existence check runs before the index lookup below, so GetTipIndexFromName only
			// ever receives a name the tracker already knows.
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeTipAlreadyExist(_lName) == false)
				return false;

			TrackerGui.TrackerManagerGui _lTrackerManagerGui = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui();
			string _lNewName = new string(ppNewName);
			// The source index is looked up through the cached _lTrackerManagerGui, while CopyTip
			// is invoked on a freshly fetched GUI. Both come from the same bridge chain, so they
			// refer to the same tracker state only as long as that chain returns the same object.
			HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().CopyTip(_lTrackerManagerGui.GetTipIndexFromName(_lName), _lNewName);

			return true;
		}

		/// <summary>
		/// Follows the same guard sequence as the copy function above: false without a tracker GUI,
		/// false when ppName is unknown, otherwise the tip at that name's index is renamed to
		/// ppNewName and true is returned. The new name is not checked here for emptiness or
		/// collision with an existing tip.
		/// </summary>
		internal static unsafe bool Implementation_KrlRenameProbeTip(HPSLegacyImplementation *e, char *ppName, char *ppNewName) {
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return false;

			string _lName = new string(ppName);
			
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().IsProbeTipAlreadyExist(_lName) == false)
				return false;

			TrackerGui.TrackerManagerGui _lTrackerManagerGui = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui();
			string _lNewName = new string(ppNewName);
			HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().RenameTip(_lTrackerManagerGui.GetTipIndexFromName(_lName), _lNewName);

			return true;
		}

		internal static unsafe double Implementation_KrlGetProbeDiameter(HPSLegacyImplementation *e) {
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return 0.0;

			TrackerGui.TipInfo _lInfo = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetActiveTipInfo();
			if (_lInfo != null)
				return Convert.ToDouble(_lInfo.mTipDiameter);
			else
				return 0.0;
		}

		/// <summary>
		/// Returns 0 when no tracker GUI exists. Otherwise it returns the GUI's own active-tip
		/// index unchanged.
		/// </summary>
		internal static unsafe int Implementation_KrlGetActiveProbeTipIndex(HPSLegacyImplementation *e) {
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return 0;
		
			return HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetActiveTipIndex();
		}

		/// <summary>
		/// Returns 0 when no tracker GUI exists. Otherwise it returns the GUI's tip count.
		/// </summary>
		internal static unsafe int Implementation_KrlGetTotalNumOfTips(HPSLegacyImplementation *e) {
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return 0;

			return HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetTipCount();
		}

		/// <summary>
		/// pIndex is passed straight to GetTipInfo with no range check in this method, so
		/// out-of-range handling is left to the tracker GUI. A null TipInfo yields 0.0.
		/// </summary>
		internal static unsafe double Implementation_KrlGetProbeTipDiameter(HPSLegacyImplementation *e, int pIndex) {
			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return 0.0;

			TrackerGui.TipInfo _lInfo = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetTipInfo(pIndex);
			if (_lInfo != null)
				return Convert.ToDouble(_lInfo.mTipDiameter);
			else
				return 0.0;
		}

		/// <summary>
		/// Reads the bent flag of the tip at pIndex. The result is false both when the tracker GUI
		/// or the tip info is missing and when the tip is simply not bent.
		/// </summary>
		internal static unsafe bool Implementation_KrlProbeTipIsBended(HPSLegacyImplementation *e, int pIndex) {

			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return false;

			TrackerGui.TipInfo _lInfo = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetTipInfo(pIndex);
			if (_lInfo != null)
				return _lInfo.mIsTipBended;
			else
				return false;
		}

		/// <summary>
		/// Reads the calibrated flag of the tip at pIndex, with the same false fallback for a
		/// missing GUI or missing tip info.
		/// </summary>
		internal static unsafe bool Implementation_KrlProbeTipIsCalibrated(HPSLegacyImplementation *e, int pIndex) {

			if (HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui() == null)
				return false;

			TrackerGui.TipInfo _lInfo = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetTrackerManagerGui().GetTipInfo(pIndex);
			if (_lInfo != null)
				return _lInfo.mIsTipCalibrated;
			else
				return false;
		}

		/// <summary>
		/// Unlike the tip functions, this forwards straight to the bridge with no tracker-GUI
		/// guard.
		/// </summary>
		internal static unsafe bool Implementation_IsCurrentProbeReady(HPSLegacyImplementation *e) {

			return HPSLegacyBridge.Instance((int)e->HPSLegacy).IsCurrentProbeReady();
		}

		/// <summary>
		/// Forwards the visibility query straight to the bridge instance, with no guard.
		/// </summary>
		internal static unsafe bool Implementation_KrlIsProbeVisible(HPSLegacyImplementation *e) {

			return HPSLegacyBridge.Instance((int)e->HPSLegacy).IsCurrentProbeVisible();
		}

		/// <summary>
		/// Fills two caller-owned vectors: X, Y and Z go into the position and I, J and K into the
		/// direction, each read by its own GetProbePosition call. Both pointers must be non-null
		/// and have room for three components.
		/// </summary>
		internal static unsafe void Implementation_GetKRLProbeInfo(HPSLegacyImplementation *e, VxScanApiBase.Vector3d *prPosition, VxScanApiBase.Vector3d *prDirection) {
			prPosition->Data[0] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.X);
			prPosition->Data[1] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.Y);
			prPosition->Data[2] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.Z);
			prDirection->Data[0] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.I);
			prDirection->Data[1] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.J);
			prDirection->Data[2] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetProbePosition(HPSLegacyBridge.Value.K);
		}

		/// <summary>
		/// Same layout as the probe-info function, filled from the last measured position.
		/// *prSingle additionally receives the bridge's single-shot flag, so prSingle must also be
		/// a valid pointer.
		/// </summary>
		internal static unsafe void Implementation_GetLastMeasuredPosition(HPSLegacyImplementation *e, VxScanApiBase.Vector3d *prPosition, VxScanApiBase.Vector3d *prDirection, bool *prSingle) {
			prPosition->Data[0] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.X);
			prPosition->Data[1] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.Y);
			prPosition->Data[2] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.Z);
			prDirection->Data[0] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.I);
			prDirection->Data[1] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.J);
			prDirection->Data[2] = HPSLegacyBridge.Instance((int)e->HPSLegacy).GetLastMeasuredPosition(HPSLegacyBridge.Value.K);
			*prSingle = HPSLegacyBridge.Instance((int)e->HPSLegacy).IsSingleShot();
		}

		/// <summary>
		/// Asks the configuration form directly whether photogrammetry is supported.
		/// </summary>
		internal static unsafe bool Implementation_IsPhotogrammetrySupported(HPSLegacyImplementation *e) {
			return HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().IsPhotogrammetrySupported();
		}

		/// <summary>
		/// Calls IsPhotogrammetryStarted on whatever the photogrammetry manager GUI accessor
		/// returns, without the null check the tracker functions use.
		/// </summary>
		internal static unsafe bool Implementation_IsPhotogrammetryStarted(HPSLegacyImplementation *e) {
			return HPSLegacyBridge.Instance((int)e->HPSLegacy).GetConfigurationGuiForm().GetPhotogrammetryManagerGui().IsPhotogrammetryStarted();
		}

		/// <summary>
		/// The nine As…Ancestor functions (for the base type through VxScanApi008) all return e
		/// unchanged and ignore pInstancePtr. Each ancestor view of the object is therefore the
		/// same pointer.
		/// </summary>
		internal static unsafe VxScanApiBase* Implementation_AsFirstAncestor(VxScanApiBase *e, VxScanApiBase *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi001* Implementation_AsSecondAncestor(VxScanApi001 *e, VxScanApi001 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi002* Implementation_AsThirdAncestor(VxScanApi002 *e, VxScanApi002 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi003* Implementation_AsFourthAncestor(VxScanApi003 *e, VxScanApi003 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi004* Implementation_AsFifthAncestor(VxScanApi004 *e, VxScanApi004 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi005* Implementation_AsSixthAncestor(VxScanApi005 *e, VxScanApi005 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi006* Implementation_AsSeventhAncestor(VxScanApi006 *e, VxScanApi006 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi007* Implementation_AsEighthAncestor(VxScanApi007 *e, VxScanApi007 *pInstancePtr) {
			return e;
		}

		internal static unsafe VxScanApi008* Implementation_AsNinthAncestor(VxScanApi008 *e, VxScanApi008 *pInstancePtr) {
			return e;
		}

		/// <summary>
		/// Deletion notification hook that does nothing. Neither pointer is read or freed here.
		/// </summary>
		internal static unsafe void Implementation__VxScanApiDeleting(void *e, void *pCppObj) {
			return;
		}

        /// <summary>
        /// The DLL reports version 1.1 with build number 1150. The build number matches
        /// GetSoftwareVersionBuild further down.
        /// </summary>
        internal static int GetDllVersionMajor() {
            return 1;
        }

        internal static int GetDllVersionMinor() {
            return 1;
        }

        internal static int GetDllBuildNumber() {
            return 1150;
        }

        /// <summary>
        /// DLL initialization performs no work in this class.
        /// </summary>
        internal static void InitializeDll() {
            return;
        }

        /// <summary>
        /// DLL termination performs no work in this class. Object teardown is handled by
        /// TerminateApiObject.
        /// </summary>
        internal static void TerminateDll() {
            return;
        }

        /// <summary>
        /// Teardown order matters. The implementation is first terminated while its memory is still
        /// valid, then freed through the saved copy of the pointer, and only then is the static
        /// pointer cleared. Clearing it means a second call skips the block instead of freeing
        /// twice. ApiManager.RemoveInstance runs whether or not a pointer was present.
        /// </summary>
        internal static unsafe void TerminateApiObject() {
            if (sApiImplementationPtr != null) {
                VxScanApiImplementation* _lptr;
                _lptr = sApiImplementationPtr;
                TerminateApiImplementation(sApiImplementationPtr);
                delete((void*)_lptr);
                sApiImplementationPtr = null;
            }

            VxLegacyApi.ApiManager.RemoveInstance();
        }

        /// <summary>
        /// Copies one embedded icon into the caller's buffer as 32-bit ARGB pixels. Enum values
        /// without a case return immediately and leave ppBitmap untouched. The buffer must hold
        /// Stride × Height bytes. For a 32-pixel-square image the stride is 32 × 4 = 128 bytes, so
        /// 128 × 32 = 4096 bytes, or 1024 uint values, are written.
        /// </summary>
        internal static unsafe void GetScanGuiIconBitmap32x32(VxScanApiBase.ScanGuiIconBitmap.Type pIcon, uint* ppBitmap) {
            string _imageName;

            switch (pIcon) {
                case VxScanApiBase.ScanGuiIconBitmap.Type.VXelements32:
                    _imageName = "VXelements32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpNewSession32:
                    _imageName = "mpNewSession32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpOpenSession32:
                    _imageName = "mpOpenSession32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpSaveSession32:
                    _imageName = "mpSaveSession32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpSaveFacets32:
                    _imageName = "mpSaveFacets32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpSavePositioning32:
                    _imageName = "mpSavePositioning32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpAddProject32:
                    _imageName = "mpAddProject32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpRemoveProject32:
                    _imageName = "mpRemoveProject32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpScanPlay32:
                    _imageName = "mpScanPlay32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpScanPause32:
                    _imageName = "mpScanPause32";
                    break;

                case VxScanApiBase.ScanGuiIconBitmap.Type.mpResetProject32:
                    _imageName = "mpResetProject32";
                    break;

                default:
                    return;
            }

            // A new ResourceManager over the "VxScanApi.ImageTable" resources of the executing
            // assembly is built on each call. The switch above supplies the resource key.
            System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("VxScanApi.ImageTable", System.Reflection.Assembly.GetExecutingAssembly());
            try {
                System.Drawing.Bitmap _sourceBitmap;
                // ResourceManager.GetObject returns null for a missing key. The next member access
                // on _sourceBitmap then throws, and the catch below logs the resource name.
                _sourceBitmap = (System.Drawing.Bitmap)_resourceManager.GetObject(_imageName);

                // A fresh 1x1 bitmap's drawing surface carries the default resolution (under Mono the
                // bitmap itself reports none), and the source is set to that resolution before its
                // pixels are locked.
                using (System.Drawing.Bitmap _aBitmap = new System.Drawing.Bitmap(1, 1))
                using (System.Drawing.Graphics _aGraphics = System.Drawing.Graphics.FromImage(_aBitmap)) {
                    _sourceBitmap.SetResolution(_aGraphics.DpiX, _aGraphics.DpiY);
                }

                System.Drawing.Rectangle _rectangle = new System.Drawing.Rectangle(0, 0, _sourceBitmap.Width, _sourceBitmap.Height);
                // Locking with Format32bppArgb makes every pixel exactly 4 bytes in the locked
                // view, whatever the stored format of the resource. This fixed size is what the
                // byte count in the copy below relies on.
                System.Drawing.Imaging.BitmapData _bitmapDataSource = _sourceBitmap.LockBits(_rectangle, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                System.IntPtr _pointerSource = _bitmapDataSource.Scan0;
                // The copy covers whole rows including any stride padding. The caller's buffer
                // size, not this code, is what limits how much may safely be written.
                memmove(ppBitmap, _pointerSource.ToPointer(), (uint)(_bitmapDataSource.Stride * _sourceBitmap.Height));

                // The lock is released before the bitmap is disposed, because a locked bitmap's
                // pixel memory must not be released while the lock is held.
                _sourceBitmap.UnlockBits(_bitmapDataSource);

                // The empty using block exists only to dispose the resource bitmap once its pixels
                // have been copied.
                using (System.Drawing.Bitmap _aBitmap = _sourceBitmap) {
                }
            }
            catch (System.Exception) {
                // Any failure is only written to the console. The caller gets no error result, and
                // ppBitmap may be unwritten or partly written.
                System.Console.WriteLine("An error occured while loading images from image table : " + _imageName);
            }
        }

        /// <summary>
        /// Reports API version 8, the same value that Implementation_GetApiVersion returns. The two
        /// must be changed together.
        /// </summary>
        internal static int GetAPIVersion() {
            return 8;
        }

        /// <summary>
        /// Together with the two functions below, this reports software version 5.1, build 1150.
        /// </summary>
        internal static int GetSoftwareVersionMajor() {
            return 5;
        }

        internal static int GetSoftwareVersionMinor() {
            return 1;
        }

        internal static int GetSoftwareVersionBuild() {
            return 1150;
        }

        /// <summary>
        /// Returns a fixed 8, matching GetAPIVersion. The e argument is not read.
        /// </summary>
        internal static unsafe int Implementation_GetApiVersion(VxScanApiImplementation* e) {
            return 8;
        }

        /// <summary>
        /// When miOpenGlAlive is nonzero, the caller's current WGL device context and rendering
        /// context are saved before the bridge pumps events. Afterwards the saved context is made
        /// current again, so whatever context the event processing left current is replaced by the
        /// caller's. The restore is skipped when no context was current at save time.
        /// </summary>
        internal static unsafe void Implementation_DoEvents(VxScanApiImplementation* e) {
            if (e->miOpenGlAlive != 0) {
                e->miOpenGlDevice = wglGetCurrentDC();
                e->miOpenGlContext = wglGetCurrentContext();
            }

            VxScanApiBridge.Instance((int)e->VxScanApi).DoEvents();

            if (e->miOpenGlAlive != 0) {
                HGLRC__* _lGlRenderingContext;

                _lGlRenderingContext = e->miOpenGlContext;
                if (_lGlRenderingContext != null)
                    wglMakeCurrent(e->miOpenGlDevice, _lGlRenderingContext);
            }
        }

        /// <summary>
        /// This overload takes a narrow sbyte string, and the next takes a wide char string. Both
        /// hand the pointer unchanged to the bridge's matching SetSoftwareName.
        /// </summary>
        internal static unsafe void Implementation_SetSoftwareName(VxScanApiImplementation* e, sbyte* ppSoftwareName) {
            VxScanApiBridge.Instance((int)e->VxScanApi).SetSoftwareName(ppSoftwareName);
        }

        internal static unsafe void Implementation_SetSoftwareName(VxScanApiImplementation* e, char* ppSoftwareName) {
            VxScanApiBridge.Instance((int)e->VxScanApi).SetSoftwareName(ppSoftwareName);
        }

        /// <summary>
        /// Forwards the icon visibility flag to the bridge.
        /// </summary>
        internal static unsafe void Implementation_SetSoftwareIconVisible(VxScanApiImplementation* e, bool pVisible) {
            VxScanApiBridge.Instance((int)e->VxScanApi).SetSoftwareIconVisible(pVisible);
        }

        /// <summary>
        /// The GUI's language value is translated to the API enum by LanguageTypeFromLanguageGui.
        /// </summary>
        internal static unsafe VxScanApiBase.Language.Type Implementation_GetLanguage(VxScanApiImplementation* e) {
            return LanguageTypeFromLanguageGui(e, VxScanApiBridge.Instance((int)e->VxScanApi).GetLanguage());
        }

        /// <summary>
        /// Reads the global units manager rather than anything on e. The five known units map
        /// one-to-one, and any other value is reported as Millimeter.
        /// </summary>
        internal static unsafe VxScanApiBase.LengthUnit.Type Implementation_GetLengthUnit(VxScanApiImplementation* e) {
            VxScanApiBase.LengthUnit.Type _result;
            switch (UtilitiesGui.UnitsManager.GetLengthUnit()) {
                case UtilitiesGui.UnitsManager.LengthUnit.Millimeter:
                    _result = VxScanApiBase.LengthUnit.Type.Millimeter;
                    break;

                case UtilitiesGui.UnitsManager.LengthUnit.Centimeter:
                    _result = VxScanApiBase.LengthUnit.Type.Centimeter;
                    break;

                case UtilitiesGui.UnitsManager.LengthUnit.Meter:
                    _result = VxScanApiBase.LengthUnit.Type.Meter;
                    break;

                case UtilitiesGui.UnitsManager.LengthUnit.Inch:
                    _result = VxScanApiBase.LengthUnit.Type.Inch;
                    break;

                case UtilitiesGui.UnitsManager.LengthUnit.Foot:
                    _result = VxScanApiBase.LengthUnit.Type.Foot;
                    break;

                default:
                    _result = VxScanApiBase.LengthUnit.Type.Millimeter;
                    break;
            }

            return _result;
        }

        /// <summary>
        /// The API unit maps to the GUI enum, with unknown values falling back to Millimeter. The
        /// unit is applied to the global units manager and also written to the registry manager's
        /// LengthUnit setting. The stored integer is the GUI enum's value, not the API enum's.
        /// </summary>
        internal static unsafe void Implementation_SetLengthUnit(VxScanApiImplementation* e, VxScanApiBase.LengthUnit.Type pLengthUnits) {
            UtilitiesGui.UnitsManager.LengthUnit _lLengthUnit;

            switch (pLengthUnits) {
                case VxScanApiBase.LengthUnit.Type.Millimeter:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Millimeter;
                    break;

                case VxScanApiBase.LengthUnit.Type.Centimeter:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Centimeter;
                    break;

                case VxScanApiBase.LengthUnit.Type.Meter:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Meter;
                    break;

                case VxScanApiBase.LengthUnit.Type.Inch:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Inch;
                    break;

                case VxScanApiBase.LengthUnit.Type.Foot:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Foot;
                    break;

                default:
                    _lLengthUnit = UtilitiesGui.UnitsManager.LengthUnit.Millimeter;
                    break;
            }

            UtilitiesGui.UnitsManager.SetLengthUnit(_lLengthUnit);
            UtilitiesGui.RegistryManager.Instance.LengthUnit.SetInt((int)_lLengthUnit);
        }

        /// <summary>
        /// Converts using whatever length unit is currently set globally, so the result depends on
        /// the last SetLengthUnit call or stored setting.
        /// </summary>
        internal static unsafe double Implementation_LengthUnitToMillimeter(VxScanApiImplementation* e, double pLengthToConvert) {
            return UtilitiesGui.UnitsManager.LengthUnitToMillimeter(pLengthToConvert);
        }

        /// <summary>
        /// This is the reverse conversion, and it also depends on the current global length unit.
        /// </summary>
        internal static unsafe double Implementation_MillimeterToLengthUnit(VxScanApiImplementation* e, double pLengthToConvert) {
            return UtilitiesGui.UnitsManager.MillimeterToLengthUnit(pLengthToConvert);
        }

        internal static unsafe double Implementation_GetErrorMin(VxScanApiImplementation* e) {
            return air();
        }

        internal static unsafe double Implementation_GetErrorMax(VxScanApiImplementation* e) {
            return aiq();
        }

        /// <summary>
        /// Each Register… function stores ppCallback in its own field on e, replacing any earlier
        /// pointer. Nothing in this class invokes the callbacks. The caller must keep each callback
        /// object alive while it is registered.
        /// </summary>
        internal static unsafe void Implementation_RegisterAnomalyDetectedCallback(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAnomalyDetectedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterGetCalibrationErrorCallback(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnGetCalibrationErrorCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAnomalyCorrectedCallback(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAnomalyCorrectedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterIndividualLaserStripeCaptured(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventIndividualLaserStripeCapturedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterLaserStripeExtracted(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventLaserStripeExtractedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterLaserPeakFound(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventLaserPeakFoundCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterLaserFinallyFailed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventLaserFinallyFailedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterLaserRestartFailed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventLaserRestartFailedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterLaserFoundFixed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventLaserFoundFixedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterIrregularCapture(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventIrregularCaptureCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterRegularCapture(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventRegularCaptureCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMinVariationBetweenStripePeak(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMinVariationBetweenStripePeakCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationTimeout(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationTimeoutCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationResume(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationResumeCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationTimerElapsed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationTimerElapsedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationCameraFailed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationCameraFailedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationMarkerFound(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationMarkerFoundCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationMarkerTimeout(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationMarkerTimeoutCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationConnectionLost(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationConnectionLostCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationFixed(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationFixedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationLost(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationLostCallback = ppCallback;
        }

        /// <summary>
        /// The field here lacks the Callback suffix of its neighbours, but it is used the same way:
        /// the last pointer registered is the one kept.
        /// </summary>
        internal static unsafe void Implementation_RegisterNavigationFrameTimeOut(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationFrameTimeOut = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationAvailable(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationAvailableCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterPostProcessingListItemName(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventPostProcessingListItemNameCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterPostProcessingListItemStatus(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventPostProcessingListItemStatusCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterPostProcessingListItemProgression(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventPostProcessingListItemProgressionCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterPostProcessingListItemIconVisibility(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventPostProcessingListItemIconVisibilityCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterPostProcessingListComplete(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventPostProcessingListCompleteCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMultipleCapture(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMultipleCaptureCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterCapturesNull(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventCapturesNullCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterCapturesVariationOverMax(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventCapturesVariationOverMaxCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNotEnoughPointsFound(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNotEnoughPointsFoundCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterClipping(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventClippingCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterCapturesCorrected(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventCapturesCorrectedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMultipleExtraction(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMultipleExtractionCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterExtractedWidthOutsideOfRange(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventExtractedWidthOutsideOfRangeCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMaxSpacingBetweenLinesReached(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMaxSpacingBetweenLinesReachedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMinimalExtractionReached(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMinimalExtractionReachedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMinimalExtractionNotReached(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMinimalExtractionNotReachedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMinimalStripesFound(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMinimalStripesFoundCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterMinimalStripesNotFound(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventMinimalStripesNotFoundCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterReCapture(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventReCaptureCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAddMissingPoint(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAddMissingPointCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterDisableLaser(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventDisableLaserCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterExtractionDecreased(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventExtractionDecreasedCallback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterNavigationTimerElapsedWhileMeasuring(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventNavigationTimerElapsedWhileMeasuringCallback = ppCallback;
        }

        /// <summary>
        /// The five AdditionalEvent registrations fill five generic callback slots on e, one field
        /// each.
        /// </summary>
        internal static unsafe void Implementation_RegisterAdditionalEvent1(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAdditionalEvent1Callback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAdditionalEvent2(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAdditionalEvent2Callback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAdditionalEvent3(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAdditionalEvent3Callback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAdditionalEvent4(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAdditionalEvent4Callback = ppCallback;
        }

        internal static unsafe void Implementation_RegisterAdditionalEvent5(VxScanApiImplementation* e, VxScanCallbackBase* ppCallback) {
            e->mpOnEventAdditionalEvent5Callback = ppCallback;
        }

        /// <summary>
        /// Opens the sensor file manager GUI of the configuration form. Nothing is returned to the
        /// caller.
        /// </summary>
        internal static unsafe void Implementation_OpenSensorFileManager(VxScanApiImplementation* e) {
            VxScanApiBridge.Instance((int)e->VxScanApi).GetConfigurationGuiForm().ShowSensorFileManagerGui();
        }

        /// <summary>
        /// The calibration form receives the bridge's current navigation mode. Its result is
        /// translated value by value into the API's FunctionResult. The pairs follow the case list
        /// below rather than matching names: for example, CanceledByUser becomes InvalidChoice and
        /// ErrorWritingFile becomes InvalidSize. Any result not listed is reported as Ok.
        /// </summary>
        internal static unsafe VxScanApiBase.FunctionResult.Type Implementation_OpenSensorCalibration(VxScanApiImplementation* e) {
            VxScanApiBase.FunctionResult.Type _result;
            switch (VxScanApiBridge.Instance((int)e->VxScanApi).GetConfigurationGuiForm().ShowSensorCalibrationForm(VxScanApiBridge.Instance((int)e->VxScanApi).GetNavigationMode())) {
                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Ok:
                    _result = VxScanApiBase.FunctionResult.Type.Ok;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.CanceledByUser:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidChoice;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoPositioningObject:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidPointer;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidString;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidUse;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidSize;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidScan:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidProject;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.ConfigurationFileNotFound:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidSetting;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoSensorSupport:
                    _result = VxScanApiBase.FunctionResult.Type.InvalidBuild;
                    break;

                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
                    _result = VxScanApiBase.FunctionResult.Type.NotInitialized;
                    break;
                // NoValidTriangleModel is reported as ProjectNotInitialized.
                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
                    _result = VxScanApiBase.FunctionResult.Type.ProjectNotInitialized;
                    break;
                // The generic Error result becomes Unknown.
                case ConfigurationGui.ConfigurationGuiForm.FunctionResult.Error:
                    _result = VxScanApiBase.FunctionResult.Type.Unknown;
                    break;
                // Values outside the listed cases fall through to Ok, so a caller cannot tell them
                // from a real success.
                default:
                    _result = VxScanApiBase.FunctionResult.Type.Ok;
                    break;
            }

            return _result;
        }
	}
}
