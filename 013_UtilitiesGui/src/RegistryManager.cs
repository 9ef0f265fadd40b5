/*
 * Persists application settings as string values in the Windows registry. Each public field is an
 * entry object whose subclass fixes its hive and key: options and colours go under the current
 * user, and setup and configuration values go under the local machine. Each subclass opens its key
 * once, the first time an entry of that kind is built, keeps it in a static field, and routes
 * reads and writes through RegistryManager's static helpers. Configuration entries are tagged with
 * their own name and AES-encrypted with a pass string built from the static configuration id, so
 * SetConfigurationId must be called before any of them is read or written.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;

namespace UtilitiesGui
{
	/// <summary>
	/// All entries are created by field initialisers, so building the singleton opens every key
	/// these entry classes use.
	/// </summary>
	public class RegistryManager : IDisposable
	{
		/// <summary>
		/// Options entries live in a current-user key and are stored as plain strings; the second
		/// argument is the value returned while the entry has never been written.
		/// </summary>
		public RegistryEntryBase Language						= new OptionsRegistryEntry("Language", "0");
		public RegistryEntryBase DefaultTreeViewType			= new OptionsRegistryEntry("DefaultTreeViewType","0");
		public RegistryEntryBase LengthUnit						= new OptionsRegistryEntry("LengthUnit","0");
		public RegistryEntryBase AngleUnit						= new OptionsRegistryEntry("AngleUnit","1");
		public RegistryEntryBase PressionUnit					= new OptionsRegistryEntry("PressionUnit","0");
		public RegistryEntryBase TemperatureUnit				= new OptionsRegistryEntry("TemperatureUnit","0");
		public RegistryEntryBase UseLengthAsAngleInCorrosion	= new OptionsRegistryEntry("UseLengthAsAngleInCorrosion", "False");
		public RegistryEntryBase GoToFacetsOnStop				= new OptionsRegistryEntry("GoToFacetsOnStop","True");
		public RegistryEntryBase PositionLostPlaySound			= new OptionsRegistryEntry("PositionLostPlaySound","False");
		public RegistryEntryBase PositionLostShowLabel			= new OptionsRegistryEntry("PositionLostShowLabel","False");
		public RegistryEntryBase ShowToolbarTextLabel			= new OptionsRegistryEntry("ShowToolbarTextLabel","True");
		public RegistryEntryBase UseProjectsFolder				= new OptionsRegistryEntry("UseProjectsFolder","True");
		public RegistryEntryBase MouseMode						= new OptionsRegistryEntry("MouseMode","0");
		public RegistryEntryBase UseAutoNextInEntitiesCreation	= new OptionsRegistryEntry("UseAutoNextInEntitiesCreation","False");
		public RegistryEntryBase WindowMaximized				= new OptionsRegistryEntry("WindowMaximized","False");
		public RegistryEntryBase WindowLocationX				= new OptionsRegistryEntry("WindowLocationX","12");
		public RegistryEntryBase WindowLocationY				= new OptionsRegistryEntry("WindowLocationY","735");
		public RegistryEntryBase WindowSizeW					= new OptionsRegistryEntry("WindowSizeW","1225");
		public RegistryEntryBase WindowSizeH					= new OptionsRegistryEntry("WindowSizeH","720");
		public RegistryEntryBase CorrosionWindowMaximized		= new OptionsRegistryEntry("CorrosionWindowMaximized","False");
		public RegistryEntryBase CorrosionWindowLocationX		= new OptionsRegistryEntry("CorrosionWindowLocationX","-1");
		public RegistryEntryBase CorrosionWindowLocationY		= new OptionsRegistryEntry("CorrosionWindowLocationY","-1");
		public RegistryEntryBase CorrosionWindowSizeW			= new OptionsRegistryEntry("CorrosionWindowSizeW","-1");
		public RegistryEntryBase CorrosionWindowSizeH			= new OptionsRegistryEntry("CorrosionWindowSizeH","-1");
		public RegistryEntryBase StatusFormPosition_Reference	= new OptionsRegistryEntry("StatusFormPosition_Reference","");
		public RegistryEntryBase StatusFormPosition_ProbeStatus	= new OptionsRegistryEntry("StatusFormPosition_ProbeStatus","");
		public RegistryEntryBase StatusFormPosition_ProbePosition = new OptionsRegistryEntry("StatusFormPosition_ProbePosition","");
		public RegistryEntryBase StatusFormPosition_TrackingModelsPosition = new OptionsRegistryEntry("StatusFormPosition_TrackingModelsPosition","");
		public RegistryEntryBase StatusFormPosition_ScannerStatus = new OptionsRegistryEntry("StatusFormPosition_ScannerStatus","");
		public RegistryEntryBase StatusFormPosition_ScannerCalibrationStatus = new OptionsRegistryEntry("StatusFormPosition_ScannerCalibrationStatus","");
		public RegistryEntryBase StatusFormPosition_UserParametersTracking	= new OptionsRegistryEntry("StatusFormPosition_UserParametersTracking","");
		public RegistryEntryBase StatusFormPosition_TrackingGraphics = new OptionsRegistryEntry("StatusFormPosition_TrackingGraphics","");
		public RegistryEntryBase StatusFormPosition_TrackingTable = new OptionsRegistryEntry("StatusFormPosition_TrackingTable","");
		public RegistryEntryBase StatusFormPosition_TrackingProjection = new OptionsRegistryEntry("StatusFormPosition_TrackingProjection","");
		public RegistryEntryBase StatusFormPosition_PhotogrammetryPhotoBrowser = new OptionsRegistryEntry("StatusFormPosition_PhotogrammetryPhotoBrowser","");
		public RegistryEntryBase StatusFormPosition_PhotogrammetryFeaturesTable = new OptionsRegistryEntry("StatusFormPosition_PhotogrammetryFeaturesTable","");
		public RegistryEntryBase StatusFormPosition_PhotogrammetryDetailsControl = new OptionsRegistryEntry("StatusFormPosition_PhotogrammetryDetailsControl","");
		public RegistryEntryBase StatusFormPosition_PhotogrammetryUserParamtersControl = new OptionsRegistryEntry("StatusFormPosition_PhotogrammetryUserParamtersControl","");
		public RegistryEntryBase PhotogrammetryMainControl_PhotoBrowser_StatusFormState = new OptionsRegistryEntry("PhotogrammetryMainControl_PhotoBrowser_StatusFormState","1");
		public RegistryEntryBase PhotogrammetryMainControl_FeaturesTable_StatusFormState = new OptionsRegistryEntry("PhotogrammetryMainControl_FeaturesTable_StatusFormState","1");
		public RegistryEntryBase PhotogrammetryMainControl_DisplayMode = new OptionsRegistryEntry("PhotogrammetryMainControl_DisplayMode","0");
		public RegistryEntryBase ProductionSoftwareConsolePort	= new OptionsRegistryEntry("ProductionSoftwareConsolePort","COM1");
		public RegistryEntryBase ProductionSoftwareSIO1Port		= new OptionsRegistryEntry("ProductionSoftwareSIO1Port","COM2");
		public RegistryEntryBase ProductionSoftwareCalibrationPath = new OptionsRegistryEntry("ProductionSoftwareCalibrationPath","C:\\Calibration");
		public RegistryEntryBase ProductionSoftwareCalibrationStation = new OptionsRegistryEntry("ProductionSoftwareCalibrationStation","");
		public RegistryEntryBase ProductionSoftwareNetworkPath = new OptionsRegistryEntry("ProductionSoftwareNetworkPath","");
		public RegistryEntryBase CalibrationObjectsSoftwareStation = new OptionsRegistryEntry("CalibrationObjectsSoftwareStation","");
		public RegistryEntryBase CalibrationObjectsSoftwareAiconPath = new OptionsRegistryEntry("CalibrationObjectsSoftwareAiconPath","");
		public RegistryEntryBase CalibrationObjectsSoftwareSavePath = new OptionsRegistryEntry("CalibrationObjectsSoftwareSavePath","");
		public RegistryEntryBase CalibrationObjectsSoftwareNetworkPath = new OptionsRegistryEntry("CalibrationObjectsSoftwareNetworkPath","");
		public RegistryEntryBase VdiAnalysisSoftwareValidationStation = new OptionsRegistryEntry("VdiAnalysisSoftwareValidationStation","");
		public RegistryEntryBase VdiAnalysisSoftwareCalibrationStation = new OptionsRegistryEntry("VdiAnalysisSoftwareCalibrationStation","");
		public RegistryEntryBase VdiAnalysisSoftwareSavePath	= new OptionsRegistryEntry("VdiAnalysisSoftwareSavePath","");
		public RegistryEntryBase VdiAnalysisSoftwareNetworkPath = new OptionsRegistryEntry("VdiAnalysisSoftwareNetworkPath","");
		public RegistryEntryBase LensAnalyserDefaultCstFile		= new OptionsRegistryEntry("LensAnalyserDefaultCstFile","");

		/// <summary>
		/// Colour defaults are four comma-separated numbers; one default contains spaces after its
		/// commas, and nothing in this file normalises the format.
		/// </summary>
		public RegistryEntryBase ColorOfPositioningFeatures			= new ColorsRegistryEntry("ColorOfPositioningFeatures","255,191,191,191");
		public RegistryEntryBase ColorOfDeadPositioningFeatures		= new ColorsRegistryEntry("ColorOfDeadPositioningFeatures","255,102,102,102");
		public RegistryEntryBase ColorOfSelectedPositioningFeatures = new ColorsRegistryEntry("ColorOfSelectedPositioningFeatures","255,255,230,51");
		public RegistryEntryBase ColorOfObservedPositioningFeatures = new ColorsRegistryEntry("ColorOfObservedPositioningFeatures","255,230,0,51");
		public RegistryEntryBase ColorOfLaserLine					= new ColorsRegistryEntry("ColorOfLaserLine","255,255,0,0");
		public RegistryEntryBase ColorOfCurrentSectionCurve			= new ColorsRegistryEntry("ColorOfCurrentSectionCurve","255,204,102,255");
		public RegistryEntryBase ColorOfPrimarySectionCurve			= new ColorsRegistryEntry("ColorOfPrimarySectionCurve","255,102,26,255");
		public RegistryEntryBase ColorOfSecondarySectionCurve		= new ColorsRegistryEntry("ColorOfSecondarySectionCurve","102,102,102,255");
		public RegistryEntryBase ColorOfInsideSurface				= new ColorsRegistryEntry("ColorOfInsideSurface","255,0,51,0");
		public RegistryEntryBase ColorOfOutsideSurface				= new ColorsRegistryEntry("ColorOfOutsideSurface","255,102,26,255");
		public RegistryEntryBase ColorOfOutsideHighResSurface		= new ColorsRegistryEntry("ColorOfOutsideHighResSurface","255,255,200,0");
		public RegistryEntryBase ColorOfSelectedSurface				= new ColorsRegistryEntry("ColorOfSelectedSurface","255,255,128,0");
		public RegistryEntryBase ColorOfOutsideFacets				= new ColorsRegistryEntry("ColorOfOutsideFacets","255,64,64,255");
		public RegistryEntryBase ColorOfInsideFacets					= new ColorsRegistryEntry("ColorOfInsideFacets","255,255,255,255");
		public RegistryEntryBase ColorOfUndeletedFacets				= new ColorsRegistryEntry("ColorOfUndeletedFacets","25,128,128,128");
		public RegistryEntryBase ColorOfSelectedFacets				= new ColorsRegistryEntry("ColorOfSelectedFacets","255,255,128,0");
		public RegistryEntryBase ColorOfDeletedFacets				= new ColorsRegistryEntry("ColorOfDeletedFacets","255,255,51,26");
		public RegistryEntryBase ColorOfCornerSphere					= new ColorsRegistryEntry("ColorOfCornerSphere","128,255,192,0");
		public RegistryEntryBase ColorOfWireFrame					= new ColorsRegistryEntry("ColorOfWireFrame","192,255,192,0");
		public RegistryEntryBase ColorOfClippingPlanesWireFrame		= new ColorsRegistryEntry("ColorOfClippingPlanesWireFrame","128,255,255,255");
		public RegistryEntryBase ColorOfMoveVolumeWireFrame			= new ColorsRegistryEntry("ColorOfMoveVolumeWireFrame","255,255,0,0");
		public RegistryEntryBase ColorOfClippingPlanesMoveVolume		= new ColorsRegistryEntry("ColorOfClippingPlanesMoveVolume","255,100,0,100");
		public RegistryEntryBase ColorOfFaceFill						= new ColorsRegistryEntry("ColorOfFaceFill","64,192,192,0");
		public RegistryEntryBase ColorOfClippingPlanesFaceFill		= new ColorsRegistryEntry("ColorOfClippingPlanesFaceFill","25,255,255,255");
		public RegistryEntryBase ColorOfSelectionZone				= new ColorsRegistryEntry("ColorOfSelectionZone","64,255,0,0");
		public RegistryEntryBase ColorOfExcludedFacets				= new ColorsRegistryEntry("ColorOfExcludedFacets","255,204,204,0");
		public RegistryEntryBase ColorOfTextureProjectionPrimitive	= new ColorsRegistryEntry("ColorOfTextureProjectionPrimitive","255,0,0,0");
		public RegistryEntryBase ColorOfEditedTextureProjectionPrimitive	= new ColorsRegistryEntry("ColorOfEditedTextureProjectionPrimitive","255, 0, 0, 255");
		public RegistryEntryBase ColorOfBackgroundTopLeft			= new ColorsRegistryEntry("ColorOfBackgroundTopLeft","255,191,191,255");
		public RegistryEntryBase ColorOfBackgroundTopRight			= new ColorsRegistryEntry("ColorOfBackgroundTopRight","255,191,191,255");
		public RegistryEntryBase ColorOfBackgroundBottomLeft		= new ColorsRegistryEntry("ColorOfBackgroundBottomLeft","255,64,64,255");
		public RegistryEntryBase ColorOfBackgroundBottomRight		= new ColorsRegistryEntry("ColorOfBackgroundBottomRight","255,64,64,255");
		/// <summary>
		/// Setup entries share one key under the local machine hive and are stored unencrypted.
		/// </summary>
		public RegistryEntryBase InstallationPath					= new SetupRegistryEntry("InstallationPath","");
		public RegistryEntryBase ExecutionPath						= new SetupRegistryEntry("ExecutionPath","");
		public RegistryEntryBase ShowLicenseText					= new SetupRegistryEntry("ShowLicenseText","True");
		public RegistryEntryBase CameraDriverFileName				= new SetupRegistryEntry("CameraDriverFileName","");
		public RegistryEntryBase VXscanModuleState					= new SetupRegistryEntry("VXscanModuleState", "0");
		public RegistryEntryBase VXprobeModuleState					= new SetupRegistryEntry("VXprobeModuleState","0");
		public RegistryEntryBase VXshotModuleState					= new SetupRegistryEntry("VXshotModuleState","0");
		public RegistryEntryBase VXtrackModuleState					= new SetupRegistryEntry("VXtrackModuleState", "0");
		/// <summary>
		/// Configuration entries sit under the local machine hive and are encrypted unless the
		/// constructor gets false.
		/// </summary>
		public RegistryEntryBase ShowConfigureSystem				= new ConfigurationRegistryEntry("ShowConfigureSystem","False");
		public RegistryEntryBase ShowDevelopperParameters			= new ConfigurationRegistryEntry("ShowDevelopperParameters","False");
		public RegistryEntryBase ShowMenuInSimpleMode				= new ConfigurationRegistryEntry("ShowMenuInSimpleMode","False");
		public RegistryEntryBase ShowPositioningInTree				= new ConfigurationRegistryEntry("ShowPositioningInTree","True");
		public RegistryEntryBase ShowEntitiesInTree					= new ConfigurationRegistryEntry("ShowEntitiesInTree","True");
		public RegistryEntryBase ShowTrackingInTree					= new ConfigurationRegistryEntry("ShowTrackingInTree","True");
		public RegistryEntryBase ShowPointsInTree					= new ConfigurationRegistryEntry("ShowPointsInTree","False");
		public RegistryEntryBase ShowSurfaceInTree					= new ConfigurationRegistryEntry("ShowSurfaceInTree","True");
		public RegistryEntryBase ShowFacetsInTree					= new ConfigurationRegistryEntry("ShowFacetsInTree","True");
		public RegistryEntryBase ShowTextureInTree					= new ConfigurationRegistryEntry("ShowTextrueInTree","True");
		public RegistryEntryBase ShowRecycleBinInTree				= new ConfigurationRegistryEntry("ShowRecycleBinInTree","True");
		public RegistryEntryBase AllowMultipleInstances				= new ConfigurationRegistryEntry("AllowMultipleInstances","False");
		public RegistryEntryBase EnableScanCalibrationTarget		= new ConfigurationRegistryEntry("EnableScanCalibrationTarget","False");
		public RegistryEntryBase SaveBinaryFormat					= new ConfigurationRegistryEntry("SaveBinaryFormat","True");
		public RegistryEntryBase UseConsoleInApp					= new ConfigurationRegistryEntry("UseConsoleInApp","False");
		public RegistryEntryBase OpenCstIfNoSensor					= new ConfigurationRegistryEntry("OpenCstIfNoSensor","False");
		public RegistryEntryBase EnableAnalyzeCalibration			= new ConfigurationRegistryEntry("EnableAnalyzeCalibration","False");
		public RegistryEntryBase EnableDiagnosticMode				= new ConfigurationRegistryEntry("EnableDiagnosticMode","False");
		public RegistryEntryBase SuperUserMode						= new ConfigurationRegistryEntry("SuperUserMode","True");
		/// <summary>
		/// The false argument stores this entry as plain text, without the name tag or encryption
		/// the other configuration entries use.
		/// </summary>
		public RegistryEntryBase UserModeAccess						= new ConfigurationRegistryEntry("UserModeAccess","",false);
		public RegistryEntryBase ShowExceptionStackTrace			= new ConfigurationRegistryEntry("ShowExceptionStackTrace","False");
		public RegistryEntryBase EnablePrototypeFeatures			= new ConfigurationRegistryEntry("EnablePrototypeFeatures","False");

		/// <summary>
		/// Null until the first use of Instance, InitializeRegistry or CleanRegistry; CleanRegistry
		/// sets it back to null.
		/// </summary>
		private static RegistryManager spInstance = null;
		/// <summary>
		/// Creates the manager lazily on first access; entry classes read this property only to
		/// force that creation.
		/// </summary>
		public static RegistryManager Instance
		{
			get
			{
				if (spInstance == null)
					spInstance = new RegistryManager();
				return spInstance;
			}
		}

		/// <summary>
		/// Private, so the only instances come from Instance, CreateInstance, InitializeRegistry or
		/// CleanRegistry.
		/// </summary>
		private RegistryManager()
		{
		}

		/// <summary>
		/// Static and shared by every instance; ConfigurationString reads it each time an encoded
		/// value is read or written.
		/// </summary>
		private static int mConfigurationId = 0;

		public void SetConfigurationId(int pConfigurationId)
		{
			RegistryManager.mConfigurationId = pConfigurationId;
		}

		/// <summary>
		/// Builds the AES pass string for encoded entries. It scales a 22-element table by a
		/// divisor taken from the configuration id, then reorders it: positions 0 to 10 of the
		/// result take elements 21 down to 11, and positions 11 to 21 take elements 0 to 10. Each
		/// element becomes one character, and the last two characters are dropped. The remaining
		/// string is returned as Base64 of its UTF-8 bytes.
		/// </summary>
		private static String ConfigurationString()
		{
			UTF8Encoding encoding = new UTF8Encoding();
			int[] a = new int[22];
			a[0] = 0;
			a[1] = 0;
			a[2] = 0;
			a[3] = 0;
			a[4] = 0;
			a[5] = 0;
			a[6] = 0;
			a[7] = 0;
			a[8] = 0;
			a[9] = 0;
			a[10] = 0;
			a[11] = 0;
			a[12] = 0;
			a[13] = 0;
			a[14] = 0;
			a[15] = 0;
			a[16] = 0;
			a[17] = 0;
			a[18] = 0;
			a[19] = 0;
			a[20] = 0;
			a[21] = 0;
			Int32 divider = RegistryManager.mConfigurationId / 7359761;
			for (Int32 i = 0; i < 22; ++i)
			{
				a[i] = a[i] / divider;
			}
			String applicationString = "";
			// halfIndex is 11 for the 22-element table; for i = 0 the first branch reads a[21],
			// and for i = 11 the second branch reads a[0].
			for (int i = 0, l = a.Length; i < l; ++i)
			{
				Int32 halfIndex = l / 2;
				if (i < halfIndex)
				{
					applicationString += Convert.ToString(Convert.ToChar(a[-i + l -1]));
				}
				else
				{
					applicationString += Convert.ToString(Convert.ToChar(a[i - halfIndex]));
				}
			}
			applicationString = applicationString.Substring(0, applicationString.Length - 2);
			return Convert.ToBase64String(encoding.GetBytes(applicationString));
		}

		/// <summary>
		/// A null key makes this a no-op, so entries whose key could not be opened silently drop
		/// writes. Flush pushes each value to the store at once.
		/// </summary>
		internal static void Write(RegistryKey ppKey, String ppEntry, String ppValue)
		{
			if (ppKey != null)
			{
				ppKey.SetValue(ppEntry, ppValue);
				ppKey.Flush();
			}
		}

		/// <summary>
		/// The value is encrypted before the null-key check, so the pass string is built even when
		/// nothing is written.
		/// </summary>
		internal static void WriteEncoded(RegistryKey ppKey, String ppEntry, String ppValue)
		{
			// Encoding
			String string64 = Utilities.AESEncrypt(ppValue, RegistryManager.ConfigurationString());
			if (ppKey != null)
			{
				ppKey.SetValue(ppEntry, string64);
				ppKey.Flush();
			}
		}

		/// <summary>
		/// Returns the default when either the key or the value is missing. Any stored registry
		/// type is turned into text with ToString.
		/// </summary>
		internal static String Read(RegistryKey ppKey, String ppEntry, String ppDefault)
		{
			Object value = (ppKey != null) ? ppKey.GetValue(ppEntry) : null;
			return (value != null) ? value.ToString() : ppDefault;
		}

		/// <summary>
		/// Only stored values are decrypted; the default is returned as given, so defaults must be
		/// plain text.
		/// </summary>
		internal static String ReadEncoded(RegistryKey ppKey, String ppEntry, String ppDefault)
		{
			// Decoding
			Object value = (ppKey != null) ? ppKey.GetValue(ppEntry) : null;
			return (value != null) ? Utilities.AESDecrypt(value.ToString(), RegistryManager.ConfigurationString()) : ppDefault;
		}

		/// <summary>
		/// True only when the key is open and the value exists, whatever its type or content.
		/// </summary>
		internal static Boolean IsAvailable(RegistryKey ppKey, String ppEntry)
		{
			return ppKey != null && ppKey.GetValue(ppEntry) != null;
		}

		/// <summary>
		/// false stops DeleteValue from throwing when the value does not exist, so deleting twice
		/// is harmless.
		/// </summary>
		internal static void DeleteEntry(RegistryKey ppKey, String ppEntry)
		{
			if (ppKey != null)
			{
				ppKey.DeleteValue(ppEntry, false);
				ppKey.Flush();
			}
		}

		private static void CreateInstance()
		{
			if (spInstance == null)
				spInstance = new RegistryManager();
		}

		/// <summary>
		/// Creates the root key in both hives, giving it to ConfigurePermission, which closes each
		/// handle. It then makes sure the singleton exists.
		/// </summary>
		public static void InitializeRegistry()
		{
			ConfigurePermission(Registry.LocalMachine.CreateSubKey(GlobalDefinitionsBase.Instance().GetRegistryPath()));
			ConfigurePermission(Registry.CurrentUser.CreateSubKey(GlobalDefinitionsBase.Instance().GetRegistryPath()));
			if (spInstance == null)
				spInstance = new RegistryManager();
		}

		/// <summary>
		/// Deletes the configuration, setup and root keys from the local machine hive, in that
		/// order. DeleteSubKey throws for a key that still has sub-keys, so this order matters if
		/// the first two lie under the root path.
		/// </summary>
		public static void CleanRegistry()
		{
			if (spInstance == null)
				spInstance = new RegistryManager();
			Registry.LocalMachine.DeleteSubKey(GlobalDefinitionsBase.Instance().GetConfigurationRegistryPath());
			Registry.LocalMachine.DeleteSubKey(GlobalDefinitionsBase.Instance().GetSetupRegistryPath());
			Registry.LocalMachine.DeleteSubKey(GlobalDefinitionsBase.Instance().GetRegistryPath());
			// After disposal the singleton is cleared, so the next Instance call builds a new
			// manager. The static keys held by the entry classes are not reset.
			if (spInstance != null)
				spInstance.Dispose();
			spInstance = null;
		}

		/// <summary>
		/// Grants the built-in Users group full control of the key; the inheritance flags carry the
		/// rule to sub-keys created beneath it. The handle is closed afterwards, so callers must
		/// not use it again.
		/// </summary>
		internal static void ConfigurePermission(RegistryKey lpKey)
		{
			if (lpKey != null)
			{
				RegistrySecurity rs = lpKey.GetAccessControl();
				RegistryAccessRule rule = new RegistryAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
																RegistryRights.FullControl,
																InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
																PropagationFlags.None,
																AccessControlType.Allow);
				rs.AddAccessRule(rule);
				lpKey.SetAccessControl(rs);
				lpKey.Close();
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Holds no resources of its own; the registry keys belong to the entry classes' static
		/// fields.
		/// </summary>
		protected virtual void Dispose(Boolean lpDisposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// All options entries share one current-user key opened by the first options entry built.
	/// </summary>
	internal class OptionsRegistryEntry : RegistryEntryBase
	{
		private static RegistryKey spKey = null;

		public OptionsRegistryEntry(String ppEntry, String ppDefault) : base(ppEntry, ppDefault)
		{
			if (spKey == null)
				spKey = Registry.CurrentUser.CreateSubKey(GlobalDefinitionsBase.Instance().GetOptionRegistryPath());
			mpKey = spKey;
		}

		protected override void Write(String ppValue)
		{
			// Accesses Instance only so the singleton exists; the result is discarded.
			RegistryManager.Instance.GetType();
			RegistryManager.Write(spKey, mpEntry, ppValue);
		}

		protected override String Read()
		{
			RegistryManager.Instance.GetType();
			return RegistryManager.Read(mpKey, mpEntry, mpDefault);
		}
	}

	/// <summary>
	/// Colour entries normally share one current-user key, but the three-argument constructor gives
	/// an entry its own key.
	/// </summary>
	public class ColorsRegistryEntry : RegistryEntryBase
	{
		private static RegistryKey spKey = null;

		public ColorsRegistryEntry(String ppEntry, String ppDefault) : base(ppEntry, ppDefault)
		{
			if (spKey == null)
				spKey = Registry.CurrentUser.CreateSubKey(GlobalDefinitionsBase.Instance().GetColorRegistryPath());
			mpKey = spKey;
		}

		/// <summary>
		/// An entry kept in its own sub-key of the colour key.
		/// </summary>
		public ColorsRegistryEntry(String ppEntry, String ppDefault, String ppSubPath) : base(ppEntry, ppDefault)
		{
			// Opens a separate key per entry and leaves the shared static key untouched, so Write
			// and Read below use mpKey rather than spKey.
			mpKey = Registry.CurrentUser.CreateSubKey(GlobalDefinitionsBase.Instance().GetColorRegistryPath() + "\\" + ppSubPath);
		}

		protected override void Write(String ppValue)
		{
			RegistryManager.Instance.GetType();
			RegistryManager.Write(this.mpKey, this.mpEntry, ppValue);
		}

		protected override String Read()
		{
			RegistryManager.Instance.GetType();
			return RegistryManager.Read(this.mpKey, this.mpEntry, this.mpDefault);
		}
	}

	/// <summary>
	/// All setup entries share one local-machine key opened by the first setup entry built.
	/// </summary>
	internal class SetupRegistryEntry : RegistryEntryBase
	{
		private static RegistryKey spKey = null;

		public SetupRegistryEntry(String ppEntry, String ppDefault) : base(ppEntry, ppDefault)
		{
			if (spKey == null)
				spKey = Registry.LocalMachine.CreateSubKey(GlobalDefinitionsBase.Instance().GetSetupRegistryPath());
			mpKey = spKey;
		}

		protected override void Write(String ppValue)
		{
			RegistryManager.Instance.GetType();
			RegistryManager.Write(spKey, mpEntry, ppValue);
		}

		protected override String Read()
		{
			RegistryManager.Instance.GetType();
			return RegistryManager.Read(mpKey, mpEntry, mpDefault);
		}
	}

	/// <summary>
	/// Encoded values are tagged with the entry name before encryption, and Read uses the tag's
	/// position to recover the value.
	/// </summary>
	internal class ConfigurationRegistryEntry : RegistryEntryBase
	{
		/// <summary>
		/// Set per entry; only the three-argument constructor can turn encoding off.
		/// </summary>
		private Boolean mEncode;
		private static RegistryKey spKey = null;

		/// <summary>
		/// Encoding is on unless stated otherwise.
		/// </summary>
		public ConfigurationRegistryEntry(String ppEntry, String ppDefault) : this(ppEntry, ppDefault, true)
		{
		}

		public ConfigurationRegistryEntry(String ppEntry, String ppDefault, Boolean pEncode) : base(ppEntry, ppDefault)
		{
			if (spKey == null)
				spKey = Registry.LocalMachine.CreateSubKey(GlobalDefinitionsBase.Instance().GetConfigurationRegistryPath());
			mpKey = spKey;
			mEncode = pEncode;
		}

		/// <summary>
		/// When encoding is on, the entry name is added to the value before encryption. For entry
		/// "SaveBinaryFormat", "True" (in any letter case) becomes "TrueSaveBinaryFormat", and
		/// "False" becomes "SaveBinaryFormatFalse".
		/// </summary>
		protected override void Write(String ppValue)
		{
			if (this.mEncode)
			{
				String tostr = ppValue;
				if (String.Compare(ppValue, "True", true) == 0)
				{
					tostr = tostr + mpEntry;
				}
				else
				{
					tostr = mpEntry + tostr;
				}
				// Encoding
				RegistryManager.Instance.GetType();
				RegistryManager.WriteEncoded(mpKey, mpEntry, tostr);
			}
			else
			{
				// No Encoding
				RegistryManager.Instance.GetType();
				RegistryManager.Write(mpKey, mpEntry, ppValue);
			}
		}

		/// <summary>
		/// Decrypts the stored value and strips the name tag added by Write.
		/// "SaveBinaryFormatFalse" starts with the name, so the text after it gives "False".
		/// "TrueSaveBinaryFormat" only contains it, so the text before it gives "True".
		/// </summary>
		protected override String Read()
		{
			if (this.mEncode)
			{
				RegistryManager.Instance.GetType();
				String value = RegistryManager.ReadEncoded(mpKey, mpEntry, mpDefault);
				// The tag is found by an ordinal, case-sensitive search, matching the exact name
				// Write used.
				if (value.StartsWith(mpEntry))
				{
					return value.Substring(mpEntry.Length);
				}
				else
				{
					if (value.Contains(mpEntry))
					{
						return value.Substring(0, value.IndexOf(mpEntry));
					}
				}
				// Reached when the name is absent, for example when the unencrypted default is
				// returned.
				return value;
			}
			else
			{
				RegistryManager.Instance.GetType();
				return RegistryManager.Read(mpKey, mpEntry, mpDefault);
			}
		}
	}
}
