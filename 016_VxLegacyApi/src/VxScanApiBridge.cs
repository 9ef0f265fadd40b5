/*
 * Bridges a native scanning API implementation to the managed configuration and scan windows.
 * Native code calls Create to build a bridge and gets back its GCHandle as an int, then passes
 * that int to Instance to reach the bridge on each later call. The constructor subscribes the
 * bridge to the events of the shared configuration form and of its parameter and selection
 * managers, and Dispose(true) removes those subscriptions and releases the unmanaged buffers the
 * bridge owns. Display settings are cached in fields, forwarded to the scan window whenever it
 * exists, and reapplied on every ShowScanGui, because the window is only created on first show.
 * Returned strings live in bridge-owned unmanaged buffers that are replaced on the next call of
 * the same getter, while colors are copied three floats at a time between caller arrays and bridge
 * buffers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;


// This class is used to communicate between the C++ world and the outside internal C# world

// PRAGMA DEPRECATED WARNING NOT TAKEN INTO ACCOUNT FOR NOW
#pragma warning disable 618

// PRAGMA UNUSED WARNING NOT TAKEN INTO ACCOUNT FOR NOW
#pragma warning disable 169

// PRAGMA EVENT DECLARED BUT NOT USED WARNING NOT TAKEN INTO ACCOUNT FOR NOW
#pragma warning disable 67

#pragma warning disable 1591


partial class VxScanApiBridge : IDisposable
{
    /// <summary>
    /// Comma separator array held as a static field, so one array serves every bridge instead of
    /// being built at each use.
    /// </summary>
    private static char[] sSplitChar = new char[] { ',' };

	private UtilitiesGui.GlobalDefinitionsBase mpGlobalDefinitions = null;

    /// <summary>
    /// Window position as last set by SetScanGuiLocation. -1 means unset, and ShowScanGui applies
    /// the position only when both values are zero or more.
    /// </summary>
    private int mScanGuiLocationX = -1;
    private int mScanGuiLocationY = -1;
    /// <summary>
    /// Window size from SetScanGuiSize. -1 means unset, and ShowScanGui applies the size only when
    /// both width and height are above zero, so a 0 or negative value in either one keeps the
    /// form's own size.
    /// </summary>
    private int mScanGuiWidth = -1;
    private int mScanGuiHeight = -1;
    /// <summary>
    /// Cached title. Null means no title was given, and in that case ShowScanGui leaves the form's
    /// title unchanged.
    /// </summary>
    private String mpScanGuiTitle = null;
    /// <summary>
    /// Window flags are cached so they survive until the scan form exists. Each setter stores its
    /// value here first, and ShowScanGui pushes every flag to the form on each show. Several
    /// getters refresh the cached value from the form when it exists.
    /// </summary>
    private bool mShowControlBox = true;
    private bool mShowCloseButtonOnly = false;
    private bool mShowToolbarButtonText = false;
    private bool mTopMost = false;
    private bool mGotoFacetsOnStop = true;

    /// <summary>
    /// Border style is cached like the flags above and copied to FormBorderStyle on every
    /// ShowScanGui.
    /// </summary>
    private FormBorderStyle mBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;

    /// <summary>
    /// Unmanaged color buffers, allocated in the constructor and released in Dispose(true). The
    /// copy loops move exactly three floats (12 bytes) through each buffer. The same pointers are
    /// handed to the scan form to fill or read, so the buffers must stay allocated for as long as
    /// the form may use them.
    /// </summary>
    private unsafe float* mpTopLeftColor = null;
    private unsafe float* mpTopRightColor = null;
    private unsafe float* mpBottomLeftColor = null;
    private unsafe float* mpBottomRightColor = null;
    private unsafe float* mpViewerManipulationColor = null;

    /// <summary>
    /// Mouse navigation mode, loaded by ReadRegistry and passed to the form's SetMouseMode on each
    /// show.
    /// </summary>
    private int mNavigationMode = 0;

    /// <summary>
    /// mpFeatureName and mpReferenceName hold the strings returned to native callers by
    /// GetPositioningFeatureName and GetReferenceName. The bridge owns them: each getter frees its
    /// previous buffer before building a new one, so a returned pointer is valid only until the
    /// next call of the same getter or until Dispose. Dispose frees every one of these six that is
    /// non-null.
    /// </summary>
    private unsafe sbyte* mpFeatureName = null;
    private unsafe sbyte* mpReferenceName = null;
    private unsafe sbyte* mpDeletedFacetsName = null;
    /// <summary>
    /// Wide-character counterparts of the buffers above. Dispose frees each one that is non-null,
    /// the same as the narrow ones.
    /// </summary>
    private unsafe Char* mpFeatureNameUnicode = null;
    private unsafe Char* mpReferenceNameUnicode = null;
    private unsafe Char* mpDeletedFacetsNameUnicode = null;

    /// <summary>
    /// Normal GCHandle to this bridge, allocated in the constructor. Its IntPtr form is the integer
    /// that Create returns and Instance decodes. While allocated, it keeps the bridge reachable
    /// even when no managed reference exists, and it is freed as the last step of Dispose(true).
    /// </summary>
    private GCHandle mHandle;

    private unsafe VxScanApiImplementation* mpVxScanApiImplementation = null;

	/// <summary>
	/// Configuration form taken from VxLegacyApi.ApiManager in the constructor. Many API calls go
	/// through it or through its parameter and selection managers.
	/// </summary>
	private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm = null;
    /// <summary>
    /// Scan window. It is null until CreateScanGui runs on the first ShowScanGui. Other methods
    /// that touch it check for null first, and Dispose(true) disposes it and resets it to null.
    /// </summary>
    private IxviMex.VxScanForm mpVxScanForm = null;
    /// <summary>
    /// Set to true just before ShowScanGui hides the form to change display mode, so the flag is
    /// already true while the VisibleChanged event raised by that Hide is handled.
    /// </summary>
    private Boolean mTemporaryCloseVxScanForm = false;


    /// <summary>
    /// Builds the bridge for one native implementation. It takes a handle to itself, sets UI
    /// options and the language, allocates the color buffers, loads settings from the registry,
    /// picks the pop-up mode, and subscribes to the configuration, parameter, selection and unit
    /// events listed below. Create calls this constructor and then runs the license check.
    /// </summary>
    public unsafe VxScanApiBridge(VxScanApiImplementation* ppVxScanApiImplementation,
                                    UtilitiesGui.LocalizationManager.Language pLanguage,
                                    bool pShowPopUps)
    {
        this.mpVxScanApiImplementation = ppVxScanApiImplementation;

        // Allocated first, so the bridge is reachable through a handle from the start. Create
        // converts this handle to the integer given to native code.
        GCHandle hdl = GCHandle.Alloc(this);
        this.mHandle = hdl;

        // Enable XP style look and feel
        System.Windows.Forms.Application.EnableVisualStyles();

        // Used in VxScanApi.DoEvents to handle 2 threads in the same for
        Control.CheckForIllegalCrossThreadCalls = false;

        // The same form object must stay in this field for the bridge's whole lifetime, because
        // Dispose(true) unsubscribes from it through this field.
        this.mpConfigurationGuiForm = VxLegacyApi.ApiManager.GetConfigurationGuiFormInstance();

        // Set the language before reading the registry because language is registry dependent
        UtilitiesGui.LocalizationManager.Instance().SetLanguage(pLanguage);

        // Allocate color arrays pointers
        this.mpTopLeftColor = (float*)Module1vc13.new_ptr__(12);
        // All five buffers must exist before ReadRegistry below, which writes the four corner
        // colors and the manipulation color through these pointers.
        this.mpTopRightColor = (float*)Module1vc13.new_ptr__(12);
        this.mpBottomLeftColor = (float*)Module1vc13.new_ptr__(12);
        this.mpBottomRightColor = (float*)Module1vc13.new_ptr__(12);
        this.mpViewerManipulationColor = (float*)Module1vc13.new_ptr__(12);

        // Update settings from registry
		ReadRegistry();
        // The registry stores the unit as an int, which is cast directly to the LengthUnit enum.
        // This runs before the bridge subscribes to UnitsChanged at the end of the constructor, so
        // the bridge's handler is not yet attached when this unit is set.
        UtilitiesGui.UnitsManager.SetLengthUnit((UtilitiesGui.UnitsManager.LengthUnit)UtilitiesGui.RegistryManager.Instance.LengthUnit.GetInt());;

        // pShowPopUps also decides, in Create, whether the license form is shown.
        if (pShowPopUps)
        {
            this.mpConfigurationGuiForm.EnablePopUps();
        }
        else
        {
            this.mpConfigurationGuiForm.DisablePopUps();
        }

		// Configuration GUI
		this.mpConfigurationGuiForm.ParametersChanged += new ConfigurationGui.ConfigurationGuiForm.ParametersChangedDelegate(this.mpConfigurationGuiForm_ParametersChanged);
		// Every handler added here has a matching removal in Dispose(true). A handler added here
		// without its removal there would leave the form holding a delegate to a disposed bridge
		// whose buffers and handle are already released.
		this.mpConfigurationGuiForm.ScanInvalid += new ConfigurationGui.ConfigurationGuiForm.ScanInvalidDelegate(this.mpConfigurationGuiForm_ScanInvalid);
		this.mpConfigurationGuiForm.ScanChanged += new ConfigurationGui.ConfigurationGuiForm.ScanChangedDelegate(this.mpConfigurationGuiForm_ScanChanged);
		this.mpConfigurationGuiForm.ProcessModeChanged += new ConfigurationGui.ConfigurationGuiForm.ProcessModeChangedDelegate(this.mpConfigurationGuiForm_ProcessModeChanged);
		this.mpConfigurationGuiForm.ScanDataReady += new ConfigurationGui.ConfigurationGuiForm.ScanDataReadyDelegate(this.mpConfigurationGuiForm_ScanDataReady);

		// Requested and Completed events come in pairs for reset, step, start, suspend, resume,
		// stop and halt, and each event is wired to its own handler.
		this.mpConfigurationGuiForm.ResetRequested += new ConfigurationGui.ConfigurationGuiForm.ResetRequestedDelegate(this.mpConfigurationGuiForm_ResetRequested);
		this.mpConfigurationGuiForm.ResetCompleted += new ConfigurationGui.ConfigurationGuiForm.ResetCompletedDelegate(this.mpConfigurationGuiForm_ResetCompleted);

		this.mpConfigurationGuiForm.StepRequested += new ConfigurationGui.ConfigurationGuiForm.StepRequestedDelegate(this.mpConfigurationGuiForm_StepRequested);
		this.mpConfigurationGuiForm.StepCompleted += new ConfigurationGui.ConfigurationGuiForm.StepCompletedDelegate(this.mpConfigurationGuiForm_StepCompleted);

		this.mpConfigurationGuiForm.StartRequested += new ConfigurationGui.ConfigurationGuiForm.StartRequestedDelegate(this.mpConfigurationGuiForm_StartRequested);
		this.mpConfigurationGuiForm.StartCompleted += new ConfigurationGui.ConfigurationGuiForm.StartCompletedDelegate(this.mpConfigurationGuiForm_StartCompleted);

		this.mpConfigurationGuiForm.SuspendRequested += new ConfigurationGui.ConfigurationGuiForm.SuspendRequestedDelegate(this.mpConfigurationGuiForm_SuspendRequested);
		this.mpConfigurationGuiForm.SuspendCompleted += new ConfigurationGui.ConfigurationGuiForm.SuspendCompletedDelegate(this.mpConfigurationGuiForm_SuspendCompleted);

		this.mpConfigurationGuiForm.ResumeRequested += new ConfigurationGui.ConfigurationGuiForm.ResumeRequestedDelegate(this.mpConfigurationGuiForm_ResumeRequested);
		this.mpConfigurationGuiForm.ResumeCompleted += new ConfigurationGui.ConfigurationGuiForm.ResumeCompletedDelegate(this.mpConfigurationGuiForm_ResumeCompleted);

		this.mpConfigurationGuiForm.StopRequested += new ConfigurationGui.ConfigurationGuiForm.StopRequestedDelegate(this.mpConfigurationGuiForm_StopRequested);
		this.mpConfigurationGuiForm.StopCompleted += new ConfigurationGui.ConfigurationGuiForm.StopCompletedDelegate(this.mpConfigurationGuiForm_StopCompleted);

		this.mpConfigurationGuiForm.HaltRequested += new ConfigurationGui.ConfigurationGuiForm.HaltRequestedDelegate(this.mpConfigurationGuiForm_HaltRequested);
		this.mpConfigurationGuiForm.HaltCompleted += new ConfigurationGui.ConfigurationGuiForm.HaltCompletedDelegate(this.mpConfigurationGuiForm_HaltCompleted);

		this.mpConfigurationGuiForm.SensorConfigurationFormOpened += new ConfigurationGui.ConfigurationGuiForm.SensorConfigurationFormOpenedDelegate(this.mpConfigurationGuiForm_SensorConfigurationFormOpened);
		this.mpConfigurationGuiForm.SensorConfigurationFormClosed += new ConfigurationGui.ConfigurationGuiForm.SensorConfigurationFormClosedDelegate(this.mpConfigurationGuiForm_SensorConfigurationFormClosed);

		this.mpConfigurationGuiForm.SensorCalibrationFormOpened += new ConfigurationGui.ConfigurationGuiForm.SensorCalibrationFormOpenedDelegate(this.mpConfigurationGuiForm_SensorCalibrationFormOpened);
		this.mpConfigurationGuiForm.SensorCalibrationFormClosed += new ConfigurationGui.ConfigurationGuiForm.SensorCalibrationFormClosedDelegate(this.mpConfigurationGuiForm_SensorCalibrationFormClosed);

		this.mpConfigurationGuiForm.ViewTextureFormOpened += new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormOpenedDelegate(this.mpConfigurationGuiForm_ViewTextureOpened);
		this.mpConfigurationGuiForm.ViewTextureFormClosed += new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormClosedDelegate(this.mpConfigurationGuiForm_ViewTextureClosed);

		this.mpConfigurationGuiForm.ExceptionCaught += new ConfigurationGui.ConfigurationGuiForm.ExceptionCaughtDelegate(this.mpConfigurationGuiForm_ExceptionCaught);

		this.mpConfigurationGuiForm.SensorPlugged += new ConfigurationGui.ConfigurationGuiForm.SensorPluggedDelegate(this.mpConfigurationGuiForm_SensorPlugged);
		this.mpConfigurationGuiForm.SensorUnplugged += new ConfigurationGui.ConfigurationGuiForm.SensorUnpluggedDelegate(this.mpConfigurationGuiForm_SensorUnplugged);


		this.mpConfigurationGuiForm.OutOfMemory += new ConfigurationGui.ConfigurationGuiForm.OutOfMemoryDelegate(this.mpConfigurationGuiForm_OutOfMemory);

		this.mpConfigurationGuiForm.AiconFormOpened += new ConfigurationGui.ConfigurationGuiForm.AiconFormOpenedDelegate(this.mpConfigurationGuiForm_AiconFormOpened);
		this.mpConfigurationGuiForm.AiconFormClosed += new ConfigurationGui.ConfigurationGuiForm.AiconFormClosedDelegate(this.mpConfigurationGuiForm_AiconFormClosed);

		this.mpConfigurationGuiForm.AiconStartRequested += new ConfigurationGui.ConfigurationGuiForm.AiconStartRequestedDelegate(this.mpConfigurationGuiForm_AiconStartRequested);
		this.mpConfigurationGuiForm.AiconStartCompleted += new ConfigurationGui.ConfigurationGuiForm.AiconStartCompletedDelegate(this.mpConfigurationGuiForm_AiconStartCompleted);

		this.mpConfigurationGuiForm.AiconStopRequested += new ConfigurationGui.ConfigurationGuiForm.AiconStopRequestedDelegate(this.mpConfigurationGuiForm_AiconStopRequested);
		this.mpConfigurationGuiForm.AiconStopCompleted += new ConfigurationGui.ConfigurationGuiForm.AiconStopCompletedDelegate(this.mpConfigurationGuiForm_AiconStopCompleted);

		// User Parameter
		this.mpConfigurationGuiForm.GetParametersManager().FeaturesUserParametersChanged += new ConfigurationGui.UserParametersManager.FeaturesUserParametersChangedDelegate(this.UserParameters_FeaturesUserParametersChanged);
		// GetParametersManager is called anew for each event here and again in Dispose(true). The
		// removals therefore only match if it returns the same manager object both times.
		this.mpConfigurationGuiForm.GetParametersManager().SurfaceUserParametersChanged += new ConfigurationGui.UserParametersManager.SurfaceUserParametersChangedDelegate(this.UserParameters_SurfaceUserParametersChanged);
		this.mpConfigurationGuiForm.GetParametersManager().FacetsUserParametersChanged += new ConfigurationGui.UserParametersManager.FacetsUserParametersChangedDelegate(this.UserParameters_FacetUserParametersChanged);
		this.mpConfigurationGuiForm.GetParametersManager().TextureUserParametersChanged += new ConfigurationGui.UserParametersManager.TextureUserParametersChangedDelegate(this.UserParameters_TextureUserParametersChanged);
		this.mpConfigurationGuiForm.GetParametersManager().TextureContrastBrightnessApplied += new ConfigurationGui.UserParametersManager.TextureContrastBrightnessAppliedDelegate(this.UserParameters_TextureContrastBrightnessApplied);

		// User Selection
		this.mpConfigurationGuiForm.GetSelectionManager().FeaturesStateChanged += new ConfigurationGui.UserSelectionManager.FeaturesStateChangedDelegate(this.UserSelection_FeaturesStateChanged);
		// Same rule as for the parameter manager: GetSelectionManager must return the same object
		// at subscription and at disposal.
		this.mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged += new ConfigurationGui.UserSelectionManager.FeaturesSelectionChangedDelegate(this.UserSelection_FeaturesSelectionChangedDelegate);
		this.mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged += new ConfigurationGui.UserSelectionManager.EntitiesSelectionChangedDelegate(this.UserSelection_EntitiesSelectionChanged);
		this.mpConfigurationGuiForm.GetSelectionManager().EntityOriginChanged += new ConfigurationGui.UserSelectionManager.EntityOriginChangedDelegate(this.UserSelection_EntityOriginChanged);
		this.mpConfigurationGuiForm.GetSelectionManager().EntitiesChanged += new ConfigurationGui.UserSelectionManager.EntitiesChangedDelegate(this.UserSelection_EntitiesChanged);
		this.mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsSelectionChanged += new ConfigurationGui.UserSelectionManager.RecycledFacetsSelectionChangedDelegate(this.UserSelection_RecycledFacetsSelectionChanged);
		this.mpConfigurationGuiForm.GetSelectionManager().FacetsSelectionChanged += new ConfigurationGui.UserSelectionManager.FacetsSelectionChangedDelegate(this.UserSelection_FacetsSelectionChanged);
		this.mpConfigurationGuiForm.GetSelectionManager().SplatSelectionChanged += new ConfigurationGui.UserSelectionManager.SplatSelectionChangedDelegate(this.UserSelection_SplatSelectionChanged);

		// Units
		UtilitiesGui.UnitsManager.Instance.UnitsChanged += new UtilitiesGui.UnitsManager.UnitsChangedDelegate(this.UnitsManager_UnitsChanged);
    }

    #region "IDisposable members"

    /// <summary>
    /// Standard dispose pattern: releases everything through Dispose(true), then tells the garbage
    /// collector not to finalize this object.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// With bDisposing false, nothing is released: not the event subscriptions, not the unmanaged
    /// buffers and not the GCHandle. With true, it unsubscribes every handler added by the
    /// constructor and by CreateScanGui, disposes the scan window, frees each non-null unmanaged
    /// buffer and nulls its field, and frees the GCHandle last. A second Free on the same handle
    /// throws InvalidOperationException, so each bridge is disposed once.
    /// </summary>
    protected virtual unsafe void Dispose(bool bDisposing)
    {
        if (bDisposing)
        {
            // dispose managed resources

			// Configuration GUI
            this.mpConfigurationGuiForm.ParametersChanged -= new ConfigurationGui.ConfigurationGuiForm.ParametersChangedDelegate(this.mpConfigurationGuiForm_ParametersChanged);
            // Removal works with a freshly created delegate because delegates compare equal when
            // they target the same object and method.
            this.mpConfigurationGuiForm.ScanInvalid -= new ConfigurationGui.ConfigurationGuiForm.ScanInvalidDelegate(this.mpConfigurationGuiForm_ScanInvalid);
            this.mpConfigurationGuiForm.ScanChanged -= new ConfigurationGui.ConfigurationGuiForm.ScanChangedDelegate(this.mpConfigurationGuiForm_ScanChanged);
			this.mpConfigurationGuiForm.ProcessModeChanged -= new ConfigurationGui.ConfigurationGuiForm.ProcessModeChangedDelegate(this.mpConfigurationGuiForm_ProcessModeChanged);
			this.mpConfigurationGuiForm.ScanDataReady -= new ConfigurationGui.ConfigurationGuiForm.ScanDataReadyDelegate(this.mpConfigurationGuiForm_ScanDataReady);

			this.mpConfigurationGuiForm.ResetRequested -= new ConfigurationGui.ConfigurationGuiForm.ResetRequestedDelegate(this.mpConfigurationGuiForm_ResetRequested);
			this.mpConfigurationGuiForm.ResetCompleted -= new ConfigurationGui.ConfigurationGuiForm.ResetCompletedDelegate(this.mpConfigurationGuiForm_ResetCompleted);

			this.mpConfigurationGuiForm.StepRequested -= new ConfigurationGui.ConfigurationGuiForm.StepRequestedDelegate(this.mpConfigurationGuiForm_StepRequested);
			this.mpConfigurationGuiForm.StepCompleted -= new ConfigurationGui.ConfigurationGuiForm.StepCompletedDelegate(this.mpConfigurationGuiForm_StepCompleted);

			this.mpConfigurationGuiForm.StartRequested -= new ConfigurationGui.ConfigurationGuiForm.StartRequestedDelegate(this.mpConfigurationGuiForm_StartRequested);
			this.mpConfigurationGuiForm.StartCompleted -= new ConfigurationGui.ConfigurationGuiForm.StartCompletedDelegate(this.mpConfigurationGuiForm_StartCompleted);

			this.mpConfigurationGuiForm.SuspendRequested -= new ConfigurationGui.ConfigurationGuiForm.SuspendRequestedDelegate(this.mpConfigurationGuiForm_SuspendRequested);
			this.mpConfigurationGuiForm.SuspendCompleted -= new ConfigurationGui.ConfigurationGuiForm.SuspendCompletedDelegate(this.mpConfigurationGuiForm_SuspendCompleted);

			this.mpConfigurationGuiForm.ResumeRequested -= new ConfigurationGui.ConfigurationGuiForm.ResumeRequestedDelegate(this.mpConfigurationGuiForm_ResumeRequested);
			this.mpConfigurationGuiForm.ResumeCompleted -= new ConfigurationGui.ConfigurationGuiForm.ResumeCompletedDelegate(this.mpConfigurationGuiForm_ResumeCompleted);

			this.mpConfigurationGuiForm.StopRequested -= new ConfigurationGui.ConfigurationGuiForm.StopRequestedDelegate(this.mpConfigurationGuiForm_StopRequested);
			this.mpConfigurationGuiForm.StopCompleted -= new ConfigurationGui.ConfigurationGuiForm.StopCompletedDelegate(this.mpConfigurationGuiForm_StopCompleted);

			this.mpConfigurationGuiForm.HaltRequested -= new ConfigurationGui.ConfigurationGuiForm.HaltRequestedDelegate(this.mpConfigurationGuiForm_HaltRequested);
			this.mpConfigurationGuiForm.HaltCompleted -= new ConfigurationGui.ConfigurationGuiForm.HaltCompletedDelegate(this.mpConfigurationGuiForm_HaltCompleted);

			this.mpConfigurationGuiForm.SensorConfigurationFormOpened -= new ConfigurationGui.ConfigurationGuiForm.SensorConfigurationFormOpenedDelegate(this.mpConfigurationGuiForm_SensorConfigurationFormOpened);
			this.mpConfigurationGuiForm.SensorConfigurationFormClosed -= new ConfigurationGui.ConfigurationGuiForm.SensorConfigurationFormClosedDelegate(this.mpConfigurationGuiForm_SensorConfigurationFormClosed);

			this.mpConfigurationGuiForm.SensorCalibrationFormOpened -= new ConfigurationGui.ConfigurationGuiForm.SensorCalibrationFormOpenedDelegate(this.mpConfigurationGuiForm_SensorCalibrationFormOpened);
			this.mpConfigurationGuiForm.SensorCalibrationFormClosed -= new ConfigurationGui.ConfigurationGuiForm.SensorCalibrationFormClosedDelegate(this.mpConfigurationGuiForm_SensorCalibrationFormClosed);

			this.mpConfigurationGuiForm.ViewTextureFormOpened -= new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormOpenedDelegate(this.mpConfigurationGuiForm_ViewTextureOpened);
			this.mpConfigurationGuiForm.ViewTextureFormClosed -= new ConfigurationGui.ConfigurationGuiForm.ViewTextureFormClosedDelegate(this.mpConfigurationGuiForm_ViewTextureClosed);

			this.mpConfigurationGuiForm.ExceptionCaught -= new ConfigurationGui.ConfigurationGuiForm.ExceptionCaughtDelegate(this.mpConfigurationGuiForm_ExceptionCaught);

			this.mpConfigurationGuiForm.SensorPlugged -= new ConfigurationGui.ConfigurationGuiForm.SensorPluggedDelegate(this.mpConfigurationGuiForm_SensorPlugged);
			this.mpConfigurationGuiForm.SensorUnplugged -= new ConfigurationGui.ConfigurationGuiForm.SensorUnpluggedDelegate(this.mpConfigurationGuiForm_SensorUnplugged);

			this.mpConfigurationGuiForm.OutOfMemory -= new ConfigurationGui.ConfigurationGuiForm.OutOfMemoryDelegate(this.mpConfigurationGuiForm_OutOfMemory);

			this.mpConfigurationGuiForm.AiconFormOpened -= new ConfigurationGui.ConfigurationGuiForm.AiconFormOpenedDelegate(this.mpConfigurationGuiForm_AiconFormOpened);
			this.mpConfigurationGuiForm.AiconFormClosed -= new ConfigurationGui.ConfigurationGuiForm.AiconFormClosedDelegate(this.mpConfigurationGuiForm_AiconFormClosed);

			this.mpConfigurationGuiForm.AiconStartRequested -= new ConfigurationGui.ConfigurationGuiForm.AiconStartRequestedDelegate(this.mpConfigurationGuiForm_AiconStartRequested);
			this.mpConfigurationGuiForm.AiconStartCompleted -= new ConfigurationGui.ConfigurationGuiForm.AiconStartCompletedDelegate(this.mpConfigurationGuiForm_AiconStartCompleted);

			this.mpConfigurationGuiForm.AiconStopRequested -= new ConfigurationGui.ConfigurationGuiForm.AiconStopRequestedDelegate(this.mpConfigurationGuiForm_AiconStopRequested);
			this.mpConfigurationGuiForm.AiconStopCompleted -= new ConfigurationGui.ConfigurationGuiForm.AiconStopCompletedDelegate(this.mpConfigurationGuiForm_AiconStopCompleted);

			// User Parameter
            this.mpConfigurationGuiForm.GetParametersManager().FeaturesUserParametersChanged -= new ConfigurationGui.UserParametersManager.FeaturesUserParametersChangedDelegate(this.UserParameters_FeaturesUserParametersChanged);
            this.mpConfigurationGuiForm.GetParametersManager().SurfaceUserParametersChanged -= new ConfigurationGui.UserParametersManager.SurfaceUserParametersChangedDelegate(this.UserParameters_SurfaceUserParametersChanged);
            this.mpConfigurationGuiForm.GetParametersManager().FacetsUserParametersChanged -= new ConfigurationGui.UserParametersManager.FacetsUserParametersChangedDelegate(this.UserParameters_FacetUserParametersChanged);
            this.mpConfigurationGuiForm.GetParametersManager().TextureUserParametersChanged -= new ConfigurationGui.UserParametersManager.TextureUserParametersChangedDelegate(this.UserParameters_TextureUserParametersChanged);
            this.mpConfigurationGuiForm.GetParametersManager().TextureContrastBrightnessApplied -= new ConfigurationGui.UserParametersManager.TextureContrastBrightnessAppliedDelegate(this.UserParameters_TextureContrastBrightnessApplied);

			// User Selection
            this.mpConfigurationGuiForm.GetSelectionManager().FeaturesStateChanged -= new ConfigurationGui.UserSelectionManager.FeaturesStateChangedDelegate(this.UserSelection_FeaturesStateChanged);
            this.mpConfigurationGuiForm.GetSelectionManager().FeaturesSelectionChanged -= new ConfigurationGui.UserSelectionManager.FeaturesSelectionChangedDelegate(this.UserSelection_FeaturesSelectionChangedDelegate);
			this.mpConfigurationGuiForm.GetSelectionManager().EntitiesSelectionChanged -= new ConfigurationGui.UserSelectionManager.EntitiesSelectionChangedDelegate(this.UserSelection_EntitiesSelectionChanged);
			this.mpConfigurationGuiForm.GetSelectionManager().EntityOriginChanged -= new ConfigurationGui.UserSelectionManager.EntityOriginChangedDelegate(this.UserSelection_EntityOriginChanged);
			this.mpConfigurationGuiForm.GetSelectionManager().EntitiesChanged -= new ConfigurationGui.UserSelectionManager.EntitiesChangedDelegate(this.UserSelection_EntitiesChanged);
			this.mpConfigurationGuiForm.GetSelectionManager().RecycledFacetsSelectionChanged -= new ConfigurationGui.UserSelectionManager.RecycledFacetsSelectionChangedDelegate(this.UserSelection_RecycledFacetsSelectionChanged);
			this.mpConfigurationGuiForm.GetSelectionManager().FacetsSelectionChanged -= new ConfigurationGui.UserSelectionManager.FacetsSelectionChangedDelegate(this.UserSelection_FacetsSelectionChanged);
			this.mpConfigurationGuiForm.GetSelectionManager().SplatSelectionChanged -= new ConfigurationGui.UserSelectionManager.SplatSelectionChangedDelegate(this.UserSelection_SplatSelectionChanged);

			// Units
			UtilitiesGui.UnitsManager.Instance.UnitsChanged -= new UtilitiesGui.UnitsManager.UnitsChangedDelegate(this.UnitsManager_UnitsChanged);


            // The VisibleChanged handler added in CreateScanGui is removed before the form is
            // disposed, so events raised while the form is being disposed no longer reach this
            // bridge.
            if (this.mpVxScanForm != null)
            {
                this.mpVxScanForm.VisibleChanged -= new System.EventHandler(this.mpVxScanForm_VisibleChanged);
                (this.mpVxScanForm as IDisposable).Dispose();
                this.mpVxScanForm = null;
            }

            // release unmanaged resources

            Char* pTmpUnicodeChar = null;
            // The temporaries only hold a field's value for the null test and the delete. Each
            // field is still set to null afterwards, so a later null test skips it.
            sbyte* pTmpChar = null;
            float* pTmpColor = null;

            // Each buffer is freed only when non-null, and its field is then cleared. A name
            // getter that was never called therefore leaves nothing to free here.
            if (this.mpFeatureName != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(this.mpFeatureName);
                this.mpFeatureName = null;
            }
            if (this.mpFeatureNameUnicode != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(this.mpFeatureNameUnicode);
                this.mpFeatureNameUnicode = null;
            }

            pTmpChar = this.mpReferenceName;
            if (pTmpChar != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpChar);
                this.mpReferenceName = null;
            }

            pTmpUnicodeChar = this.mpReferenceNameUnicode;
            if (pTmpUnicodeChar != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpUnicodeChar);
                this.mpReferenceNameUnicode = null;
            }

            if (this.mpDeletedFacetsName != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(this.mpDeletedFacetsName);
                this.mpDeletedFacetsName = null;
            }
            if (this.mpDeletedFacetsNameUnicode != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(this.mpDeletedFacetsNameUnicode);
                this.mpDeletedFacetsNameUnicode = null;
            }

            // The color buffers are freed after the scan form was disposed above, because the form
            // was given these pointers.
            pTmpColor = this.mpTopLeftColor;
            if (pTmpColor != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpColor);
                this.mpTopLeftColor = null;
            }

            pTmpColor = this.mpTopRightColor;
            if (pTmpColor != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpColor);
                this.mpTopRightColor = null;
            }

            pTmpColor = this.mpBottomLeftColor;
            if (pTmpColor != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpColor);
                this.mpBottomLeftColor = null;
            }

            pTmpColor = this.mpBottomRightColor;
            if (pTmpColor != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpColor);
                this.mpBottomRightColor = null;
            }

            pTmpColor = this.mpViewerManipulationColor;
            if (pTmpColor != null)
            {
                // delete allocated unmanaged datas
                Module1vc13.delete_ptr__(pTmpColor);
                this.mpViewerManipulationColor = null;
            }

            // free the GCHandle
            this.mHandle.Free();
        }
    }

    #endregion


    #region "Bridge Static Constructor/Destructor"

    /// <summary>
    /// Entry point for native code. It builds a bridge and returns its GCHandle as an int, or
    /// returns 0 when pop-ups are enabled and the license form's ShowForm returns false. Native
    /// code passes the returned value to Instance for each later call. With pShowPopUps false, the
    /// license form is never shown.
    /// </summary>
    public static unsafe int Create(VxScanApiImplementation* ppVxScanApiImplementation,
                                    UtilitiesGui.LocalizationManager.Language pLanguage,
                                    bool pShowPopUps)
    {
        VxScanApiBridge pVxScanApiBridge = new VxScanApiBridge(ppVxScanApiImplementation, pLanguage, pShowPopUps);
        if (pShowPopUps && !IxviMex.VxScanLicenseForm.ShowForm())
        {
            if(pVxScanApiBridge != null)
            {
                // Disposing here releases the bridge's handle, buffers and event subscriptions,
                // since no handle is handed out that native code could later use to dispose it.
                pVxScanApiBridge.Dispose();
            }
            return 0;
        }

        // ToIntPtr gives the pointer-sized value that identifies the handle, and Instance reverses
        // it with FromIntPtr.
        IntPtr memNative = GCHandle.ToIntPtr(pVxScanApiBridge.mHandle);
        try
        {
            // IntPtr.ToInt32 throws OverflowException when the value does not fit in 32 bits,
            // which can happen in a 64-bit process. The bridge is then disposed and the exception
            // rethrown, so the caller gets no handle and the bridge's resources are released.
            return (memNative.ToInt32());
        }
        catch (OverflowException)
        {
            pVxScanApiBridge.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Turns an int from Create back into the bridge. The value must come from Create on a bridge
    /// not yet disposed. GCHandle.FromIntPtr throws on a zero pointer, so the 0 that Create returns
    /// on license refusal cannot be passed here.
    /// </summary>
    public static VxScanApiBridge Instance(int pHandle)
    {
        IntPtr myIntPtr = new IntPtr(pHandle);
        GCHandle myGCHandle = GCHandle.FromIntPtr(myIntPtr);

        // Target is the bridge object itself, kept alive by the handle allocated in the
        // constructor.
        return (VxScanApiBridge)myGCHandle.Target;
    }

    #endregion


    #region "Timing Functions"

    // Used to handle message of two thread in the same time
    public void DoEvents()
    {
        // Pumps the pending Windows messages of the calling thread's queue before returning.
        System.Windows.Forms.Application.DoEvents();
    }

    #endregion "Timing Functions"


    #region "Static Functions"

    public unsafe void SetSoftwareName(Char* ppSoftwareName)
    {
        // new String(char*) reads UTF-16 characters up to the first null character, so the native
        // buffer must be null terminated.
        String pTmpSoftwareName = new String(ppSoftwareName);
        UtilitiesGui.GlobalDefinitionsBase.SetSoftwareName(pTmpSoftwareName);
    }

    public unsafe void SetSoftwareName(sbyte* ppSoftwareName)
    {
        // new String(sbyte*) reads bytes up to the first zero byte, so this buffer must also be
        // terminated.
        String pTmpSoftwareName = new String(ppSoftwareName);
        UtilitiesGui.GlobalDefinitionsBase.SetSoftwareName(pTmpSoftwareName);
    }

    public void SetSoftwareIconVisible(bool pVisible)
    {
        UtilitiesGui.GlobalDefinitionsBase.SetSoftwareIconVisible(pVisible);
    }

    public unsafe void SetSoftwareIcon(Char* ppFileName)
    {
        String pTmpFileName = new String(ppFileName);
        // The icon is loaded from the file on each call. If the file cannot be read, the Icon
        // constructor throws and nothing is set.
        Icon pIcon = new Icon(pTmpFileName);
        UtilitiesGui.GlobalDefinitionsBase.SetSoftwareIcon(pIcon);
    }

    public unsafe void SetSoftwareIcon(sbyte* ppFileName)
    {
        String pTmpFileName = new String(ppFileName);
        Icon pIcon = new Icon(pTmpFileName);
        UtilitiesGui.GlobalDefinitionsBase.SetSoftwareIcon(pIcon);
    }

    public UtilitiesGui.LocalizationManager.Language GetLanguage()
    {
        return (UtilitiesGui.LocalizationManager.Instance().GetLanguage());
    }

    #endregion "Static Functions"


    #region "Scan Gui"

    // Create and Show scan gui
    // Show if necessary
    public bool IsScanGuiVisible()
    {
        // False both when the window is hidden and when it has never been created.
        if (this.mpVxScanForm != null)
        {
            return (this.mpVxScanForm.Visible);
        }
        return (false);
    }

    /// <summary>
    /// Shows the scan window in the given display mode, creating it on first use. Every cached
    /// setting is reapplied before showing, so values set while no window existed take effect here.
    /// With pStartScanning true, the form's own ShowScanGui(true) shows the window; otherwise plain
    /// Show is used. Either way, the window then gets the normal state.
    /// </summary>
    public unsafe void ShowScanGui(IxviMex.DisplayMode pDisplayMode, bool pStartScanning)
    {
        // Create (and Show) the GUI if necessary
        this.CreateScanGui();

        // Changing the mode of a visible window goes through a hide first, and the flag marks that
        // hide as part of this mode change.
        if (this.mpVxScanForm.Visible && (this.mpVxScanForm.GetDisplayMode() != pDisplayMode))
        {
            this.mTemporaryCloseVxScanForm = true;
            this.mpVxScanForm.Hide();
        }

        // The mode is set before Show, so the window appears already in the requested mode.
        this.mpVxScanForm.SetDisplayMode(pDisplayMode);
        this.mpVxScanForm.SetControlBoxCloseButtonOnly(this.mShowCloseButtonOnly);
        this.mpVxScanForm.SetShowToolBarTextLabel(this.mShowToolbarButtonText);
        this.mpVxScanForm.SetControlBoxVisible(this.mShowControlBox);
        this.mpVxScanForm.SetWindowsTopMost(this.mTopMost);
        this.mpVxScanForm.SetGotoFacetsOnStop(this.mGotoFacetsOnStop);
        this.mpVxScanForm.FormBorderStyle = this.mBorderStyle;
        // These are the bridge's own buffers, filled by ReadRegistry or by the Set...Color
        // methods, not the caller's arrays.
        this.mpVxScanForm.SetViewerBackgroundColor(this.mpTopLeftColor, this.mpTopRightColor, this.mpBottomLeftColor, this.mpBottomRightColor);
        this.mpVxScanForm.SetViewerManipulationColor(this.mpViewerManipulationColor);
        this.mpVxScanForm.SetMouseMode(this.mNavigationMode);

        // With the defaults (-1, -1), this is skipped. SetScanGuiLocation(0, 0) passes the test
        // and is applied.
        if ((this.mScanGuiLocationX >= 0) && (this.mScanGuiLocationY >= 0))
        {
            this.mpVxScanForm.SetWindowLocation(this.mScanGuiLocationX, this.mScanGuiLocationY);
        }

        // Both dimensions must be positive. A size of (800, 0) is ignored entirely rather than
        // applying the width alone.
        if (this.mScanGuiWidth > 0 && this.mScanGuiHeight > 0)
        {
            this.mpVxScanForm.SetWindowSize(this.mScanGuiWidth, this.mScanGuiHeight);
        }

        if (this.mpScanGuiTitle != null)
        {
            this.mpVxScanForm.SetWindowsTitle(this.mpScanGuiTitle);
        }

        if (pStartScanning)
        {
            this.mpVxScanForm.ShowScanGui(true);
        }
        else
        {
            this.mpVxScanForm.Show();
        }

        // Forces the normal window state after showing, so a window left minimized or maximized
        // comes back at its normal size.
        this.mpVxScanForm.WindowState = FormWindowState.Normal;
    }

    public void ShowScanGui(IxviMex.DisplayMode pDisplayMode)
    {
        // Shows the window without starting a scan.
        ShowScanGui(pDisplayMode, false);
    }

    /// <summary>
    /// Setters in this region share one pattern: store the value in the cached field, then forward
    /// it to the window only if the window exists. Otherwise, the next ShowScanGui applies the
    /// cached value.
    /// </summary>
    public void SetScanGuiLocation(int pX, int pY)
    {
        this.mScanGuiLocationX = pX;
        this.mScanGuiLocationY = pY;

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetWindowLocation(pX, pY);
        }
    }

    public void SetScanGuiSize(int pWidth, int pHeight)
    {
        this.mScanGuiWidth = pWidth;
        this.mScanGuiHeight = pHeight;

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetWindowSize(pWidth, pHeight);
        }
    }

    /// <summary>
    /// A null title is cached but not sent to the window, so the window keeps whatever title it
    /// had.
    /// </summary>
    public void SetScanGuiTitle(String ppTitle)
    {
        this.mpScanGuiTitle = ppTitle;
        if (this.mpVxScanForm != null && ppTitle != null)
        {
            this.mpVxScanForm.SetWindowsTitle(this.mpScanGuiTitle);
        }
    }

    public String GetScanGuiTitle()
    {
        if (this.mpVxScanForm != null)
        {
            // The live window title takes precedence over the cached one and replaces it.
            this.mpScanGuiTitle = this.mpVxScanForm.GetWindowsTitle();
        }
        if (this.mpScanGuiTitle != null)
        {
            return (this.mpScanGuiTitle);
        }
        // Never returns null. With no window and no title set, the caller gets an empty string.
        return (String.Empty);
    }

    public void SetScanGuiControlBox(bool pShow)
    {
        this.mShowControlBox = pShow;
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetControlBoxVisible(pShow);
        }
    }

    public void SetScanGuiControlBoxCloseButtonOnly(bool pShow)
    {
        this.mShowCloseButtonOnly = pShow;
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetControlBoxCloseButtonOnly(pShow);
        }
    }

    /// <summary>
    /// Getters here read the value back from the window when it exists and store it in the cache,
    /// so the cache follows changes made on the window itself.
    /// </summary>
    public bool GetScanGuiControlBoxFlag()
    {
        if (this.mpVxScanForm != null)
        {
            this.mShowControlBox = this.mpVxScanForm.GetControlBoxVisible();
        }
        return (this.mShowControlBox);
    }

    public void SetScanGuiTopMost(bool pTopMost)
    {
        this.mTopMost = pTopMost;
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetWindowsTopMost(pTopMost);
        }
    }

    public bool GetScanGuiTopMostFlag()
    {
        if (this.mpVxScanForm != null)
        {
            this.mTopMost = this.mpVxScanForm.GetWindowsTopMostFlag();
        }
        return (this.mTopMost);
    }

    public void SetScanGuiBorder(FormBorderStyle pBorderStyle)
    {
        this.mBorderStyle = pBorderStyle;
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.FormBorderStyle = pBorderStyle;
        }
    }

    public FormBorderStyle GetScanGuiBorder()
    {
        if (this.mpVxScanForm != null)
        {
            this.mBorderStyle = this.mpVxScanForm.FormBorderStyle;
        }
        return (this.mBorderStyle);
    }

    public bool GetScanGuiToolBarTextLabel()
    {
        if (this.mpVxScanForm != null)
        {
            this.mShowToolbarButtonText = this.mpVxScanForm.GetShowToolBarTextLabel();
        }
        return (this.mShowToolbarButtonText);
    }

    public void SetScanGuiToolBarTextLabel(bool pShow)
    {
        this.mShowToolbarButtonText = pShow;
        // Unlike SetGotoFacetsOnStop, this setter always writes the registry, so the choice is
        // what ReadRegistry loads for the next bridge.
        UtilitiesGui.RegistryManager.Instance.ShowToolbarTextLabel.SetBool(pShow);

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetShowToolBarTextLabel(this.mShowToolbarButtonText);
        }
    }

    #endregion


    #region "3D Viewer"

    // Viewer background color

    public unsafe void GetViewerBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
    {
        // Refreshes the bridge's buffers from the window first when it exists, so the caller
        // receives the colors the window currently holds. Without a window, the caller receives
        // the values last set or loaded from the registry.
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.GetViewerBackgroundColor(this.mpTopLeftColor, this.mpTopRightColor, this.mpBottomLeftColor, this.mpBottomRightColor);
        }

        // On x64, memcpy(ppTopLeftColor, this.mpTopLeftColor, 3* sizeof(float)) is slow AND buggy 
        // so copying memory directly with statement following. This workaround must work for any chips
        // Note this issue was found in VxScanApiBridge::GetViewerBackgroundColor, VxScanApiBridge::SetViewerBackgroundColor
        // VxScanApiBridge::GetViewerManipulationColor and VxScanApiBridge::SetViewerManipulationColor
        Int32 index = 0;
        // The copy walks one pointer through the top-right array and reaches the other three
        // destinations through byte offsets from it. For example, with ppTopRightColor at address
        // 1000 and ppTopLeftColor at 988, delta3 is -12. Index 0, 4 and 8 then write to 988, 992
        // and 996, the three floats of the top-left array.
        Int32 delta3 = (Int32)((Byte*)ppTopLeftColor-(Byte*)ppTopRightColor);
        Int32 delta2 = (Int32)((Byte*)ppBottomLeftColor-(Byte*)ppTopRightColor);
        Int32 delta1 = (Int32)((Byte*)ppBottomRightColor-(Byte*)ppTopRightColor);
        float* pPtrToCopy;
        do
        {
            // Each pass copies the same component (0, 1 or 2) of all four corners, read from the
            // four bridge buffers at the same byte index.
            pPtrToCopy = (float*)((Byte*)ppTopRightColor + index);
            *(float*)((Byte*)pPtrToCopy + delta3) = *(float*)((Byte*)this.mpTopLeftColor + index);
            *pPtrToCopy = *(float*)((Byte*)this.mpTopRightColor + index);
            *(float*)((Byte*)pPtrToCopy + delta2) = *(float*)((Byte*)this.mpBottomLeftColor + index);
            *(float*)((Byte*)pPtrToCopy + delta1) = *(float*)((Byte*)this.mpBottomRightColor + index);
            // The do-while runs for index 0, 4 and 8, which is three passes, and stops at 12 = 3 *
            // sizeof(float). Each caller array must hold at least three floats.
            index += sizeof(float);
        }
        while ((int)index < 3 * sizeof(float));
    }

    /// <summary>
    /// Copies three floats from each caller array into the bridge's buffers, using the same offset
    /// scheme as GetViewerBackgroundColor in reverse. It then passes the buffers to the window if
    /// it exists; otherwise, the values wait in the buffers for the next ShowScanGui.
    /// </summary>
    public unsafe void SetViewerBackgroundColor(float* ppTopLeftColor, float* ppTopRightColor, float* ppBottomLeftColor, float* ppBottomRightColor)
    {
        // See comment in VxScanApiBridge::GetViewerBackgroundColor
        Int32 index = 0;
        Int32 delta3 = (Int32)((Byte*)ppTopLeftColor - (Byte*)ppTopRightColor);
        Int32 delta2 = (Int32)((Byte*)ppBottomLeftColor - (Byte*)ppTopRightColor);
        Int32 delta1 = (Int32)((Byte*)ppBottomRightColor - (Byte*)ppTopRightColor);
        float* pPtrToCopy;
        do
        {
            pPtrToCopy = (float*)((Byte*)ppTopRightColor + index);
            *(float*)((Byte*)this.mpTopLeftColor + index) = *(float*)((Byte*)pPtrToCopy + delta3);
            *(float*)((Byte*)this.mpTopRightColor + index) = *pPtrToCopy;
            *(float*)((Byte*)this.mpBottomLeftColor + index) = *(float*)((Byte*)pPtrToCopy + delta2);
            *(float*)((Byte*)this.mpBottomRightColor + index) = *(float*)((Byte*)pPtrToCopy + delta1);
            index += sizeof(float);
        }
        while ((int)index < 3 * sizeof(float));

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetViewerBackgroundColor(this.mpTopLeftColor, this.mpTopRightColor, this.mpBottomLeftColor, this.mpBottomRightColor);
        }

    }

    // Viewer manipulation color

    public unsafe void GetViewerManipulationColor(float* ppColor)
    {
        // Same read-back as for the background color: the window refreshes the bridge buffer
        // first, then three floats are copied out to ppColor.
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.GetViewerManipulationColor(this.mpViewerManipulationColor);
        }

        // See comment in VxScanApiBridge::GetViewerBackgroundColor
        Int32 index = 0;
        // Three passes, for index 0, 4 and 8. ppColor must point to at least three floats.
        do
        {
            *(float*)((Byte*)ppColor + index) = *(float*)((Byte*)this.mpViewerManipulationColor + index);
            index += sizeof(float);
        }
        while ((int)index < 3 * sizeof(float));
    }

    public unsafe void SetViewerManipulationColor(float* ppColor)
    {
        // See comment in VxScanApiBridge::GetViewerBackgroundColor
        Int32 index = 0;
        // The caller's three floats are copied into the bridge buffer before the window sees them,
        // so the caller's array may be reused once this returns.
        do
        {
            *(float*)((Byte*)this.mpViewerManipulationColor + index) = *(float*)((Byte*)ppColor + index);
            index += sizeof(float);
        }
        while ((int)index < 3 * sizeof(float));

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetViewerManipulationColor(this.mpViewerManipulationColor);
        }
    }

    // Navigation mode

    public int GetNavigationMode()
    {
        // Refreshes from the window when present. Otherwise, returns the registry value loaded in
        // the constructor or the last value set.
        if (this.mpVxScanForm != null)
        {
            this.mNavigationMode = this.mpVxScanForm.GetMouseMode();
        }
        return (this.mNavigationMode);
    }

    public void SetNavigationMode(int pNavigationMode)
    {
        this.mNavigationMode = pNavigationMode;
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetMouseMode(pNavigationMode);
        }
    }

    // Facets navigation mode

    public bool IsGotoFacetsOnStop()
    {
        return (this.mGotoFacetsOnStop);
    }

    /// <summary>
    /// The registry is written only when pUpdateRegistry is true. The form receives the flag
    /// directly.
    /// </summary>
    public void SetGotoFacetsOnStop(bool pGotoFacets, bool pUpdateRegistry)
    {
        this.mGotoFacetsOnStop = pGotoFacets;

        if (pUpdateRegistry)
        {
            UtilitiesGui.RegistryManager.Instance.GoToFacetsOnStop.SetBool(pGotoFacets);
        }

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetGotoFacetsOnStop(this.mGotoFacetsOnStop);
        }
    }

    /// <summary>
    /// Does nothing until the scan window has been created.
    /// </summary>
    public void ApplyCurrentViewPoint()
    {
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.ApplyCurrentViewPoint();
        }
    }

    #endregion


    #region "Positioning Features"

    /// <summary>
    /// Returns a null-terminated narrow copy of the name of the positioning feature at index
    /// pPositioning. The name comes from the feature selection, goes through the UnicodeToByteChar
    /// converter, and is copied into a new unmanaged buffer owned by the bridge. The previous
    /// buffer is freed first, so native callers must copy the string before the next call.
    /// </summary>
    public unsafe sbyte* GetPositioningFeatureName(int pPositioning)
    {
        // The old buffer is released and its field cleared before the new name is built, so the
        // earlier pointer is invalid from this point on.
        if (this.mpFeatureName != null)
        {
            // delete allocated unmanaged datas
            Module1vc13.delete_ptr__(this.mpFeatureName);
            this.mpFeatureName = null;
        }
        ProcessGui.UnicodeToByteChar pUnicodeToCharConverter = new ProcessGui.UnicodeToByteChar(this.mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetScanFeatureName(pPositioning));

        sbyte* otherChar = pUnicodeToCharConverter.Pointer();
        sbyte* srcChar;

        srcChar = otherChar;
        // This guard keeps the scan from stepping past the terminator of an empty string. With "",
        // the pointer stays put and the length is 0.
        if (*srcChar != 0)
        {
            do
            {
                srcChar++;
            }
            while (*srcChar != 0);
        }
        // For example, for "P12" the scan stops on the zero after three bytes, so valLength is 3
        // and four bytes are allocated, one of them for the terminator.
        UInt32 valLength = (UInt32)(srcChar - otherChar);
        this.mpFeatureName = (sbyte*)Module1vc13.new_ptr__(valLength + 1);

        srcChar = pUnicodeToCharConverter.Pointer();
        sbyte* dstChar = this.mpFeatureName;

        sbyte valChar;
        // The do-while copies the terminating zero too before it stops, which is why the buffer
        // needs the extra byte.
        do
        {
            valChar = *srcChar;
            *dstChar = valChar;

            srcChar++;
            dstChar++;
        }
        while (valChar != 0);

        // always delete this converter
        if (pUnicodeToCharConverter != null)
        {
            (pUnicodeToCharConverter as IDisposable).Dispose();
        }

        return (this.mpFeatureName);
    }

    public unsafe int GetPositioningFeatureIndex(Char* ppFeatureName)
    {
        // Both overloads return whatever GetScanFeatureIndex gives for the converted name. The
        // wide version reads UTF-16 characters and the narrow one reads single bytes, each up to a
        // null terminator.
        String pFeatureName = new String(ppFeatureName);

        return (this.mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetScanFeatureIndex(pFeatureName));
    }

    public unsafe int GetPositioningFeatureIndex(sbyte* ppFeatureName)
    {
        String pFeatureName = new String(ppFeatureName);

        return (this.mpConfigurationGuiForm.GetSelectionManager().GetFeaturesSelection().GetScanFeatureIndex(pFeatureName));
    }

    #endregion


    #region "Views"

    /// <summary>
    /// Nothing happens, not even the display-type switch, when the scan window has not been
    /// created.
    /// </summary>
    public void RefreshFeaturesInScanGui(bool pSetTreeView)
    {
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.GetVxScanTreeView().RefreshFeaturesChildNodes();
            if (pSetTreeView)
            {
                this.mpConfigurationGuiForm.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Features);
            }
        }
    }

    #endregion


    #region "Entities"

    /// <summary>
    /// Same scheme as GetPositioningFeatureName, for the name of reference entity pReference. The
    /// previous mpReferenceName buffer is freed, the name is converted to narrow characters, and a
    /// buffer of length plus one owned by the bridge receives it, terminator included.
    /// </summary>
    public unsafe sbyte* GetReferenceName(uint pReference)
    {
        if (this.mpReferenceName != null)
        {
            // delete allocated unmanaged datas
            Module1vc13.delete_ptr__(this.mpReferenceName);
            this.mpReferenceName = null;
        }

        ProcessGui.UnicodeToByteChar pUnicodeToCharConverter = new ProcessGui.UnicodeToByteChar(this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().GetEntityNameInEntityType((int)pReference, VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference));

        sbyte* otherChar = pUnicodeToCharConverter.Pointer();
        sbyte* srcChar;

        srcChar = otherChar;
        if (*srcChar != 0)
        {
            do
            {
                srcChar++;
            }
            while (*srcChar != 0);
        }
        // As in the feature getter, an empty name gives valLength 0 and a one-byte buffer holding
        // only the terminator.
        UInt32 valLength = (UInt32)(srcChar - otherChar);
        this.mpReferenceName = (sbyte*)Module1vc13.new_ptr__(valLength + 1);

        srcChar = pUnicodeToCharConverter.Pointer();
        sbyte* dstChar = this.mpReferenceName;

        sbyte valChar;
        do
        {
            valChar = *srcChar;
            *dstChar = valChar;

            srcChar++;
            dstChar++;
        }
        while (valChar != 0);

        // always delete this converter
        if (pUnicodeToCharConverter != null)
        {
            (pUnicodeToCharConverter as IDisposable).Dispose();
        }

        return (this.mpReferenceName);
    }

    /// <summary>
    /// Renames only when exactly one reference entity is selected. Zero or several selected
    /// references give RESULT_INVALID, and nothing is renamed.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type RenameReference(String ppNewName)
    {
        if (this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().GetSelectedEntitiesOfTypeCount(VxCommonApiDefinition.ABistVxEntityType.EntityTypeReference) == 1)
        {
            EntityUtilities.RenameSelectedEntity(ppNewName, Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));
            return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
        }

        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// The checks run in a fixed order with distinct results. Entity creation not supported gives
    /// RESULT_PROCESSING, and an empty scan gives RESULT_MISSING. Otherwise, the window is shown in
    /// reference-editing mode and the add-reference wizard starts.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type AddReferenceWizardWithScanGui()
    {
        if (!this.mpConfigurationGuiForm.IsEntityCreationSupported())
        {
            return (VxScanApiBase.FunctionResult.Type.RESULT_PROCESSING);
        }

        // Check if current scan contains at least one shot or one mesh:
        if (this.mpConfigurationGuiForm.IsCurrentScanEmpty())
        {
            return (VxScanApiBase.FunctionResult.Type.RESULT_MISSING);
        }

        ShowScanGui(IxviMex.DisplayMode.EditReference);

        // ShowScanGui creates the window, so this check passes after the call above.
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.SetAddEntityMode(IxviMex.AddEntityMode.AddReference);
            this.mpVxScanForm.StartAddEntityWizard();
        }

        return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
    }

    /// <summary>
    /// Same pattern as AddReferenceWizardWithScanGui, but gated on align support instead of entity
    /// creation, and it starts the align-reference step.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type AlignReferenceWithScanGui()
    {
        if (!this.mpConfigurationGuiForm.IsAlignSupported())
        {
            return (VxScanApiBase.FunctionResult.Type.RESULT_PROCESSING);
        }

        // Check if current scan contains at least one shot or one mesh:
        if (this.mpConfigurationGuiForm.IsCurrentScanEmpty())
        {
            return (VxScanApiBase.FunctionResult.Type.RESULT_MISSING);
        }

        ShowScanGui(IxviMex.DisplayMode.EditReference);

        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.StartAddAlignReference();
        }

        return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
    }

    public void DeleteSelectedReference()
    {
        // Checks the count of all selected entities, not of references only, and deletes every
        // selected entity.
        if (this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().GetSelectedEntitiesCount() > 0)
        {
            this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().DeleteSelectedEntities();
        }
    }

    public void SetSelectedReferenceAsOrigin()
    {
        // Setting an origin needs exactly one selected entity. With none or several, the call does
        // nothing and reports nothing.
        if (this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().GetSelectedEntitiesCount() == 1)
        {
            this.mpConfigurationGuiForm.GetSelectionManager().GetEntitiesSelection().SetSelectedEntityAsOrigin();
        }
    }

    /// <summary>
    /// Entities counterpart of RefreshFeaturesInScanGui: refreshes the tree's entity nodes and,
    /// when asked, switches the display to entities. It has no effect without a window.
    /// </summary>
    public void RefreshReferencesInScanGui(bool pSetTreeView)
    {
        if (this.mpVxScanForm != null)
        {
            this.mpVxScanForm.GetVxScanTreeView().RefreshEntitiesChildNodes();
            if (pSetTreeView)
            {
                this.mpConfigurationGuiForm.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Entities);
            }
        }
    }

    #endregion


    #region "Facets"

    // Internal access
    internal ConfigurationGui.ConfigurationGuiForm GetConfigurationGuiForm()
    {
        // Gives other code in the same assembly direct access to the configuration form held by
        // this bridge.
        return (this.mpConfigurationGuiForm);
    }

    #endregion

    public uint GetDeletedFacetsCount()
    {
        // The recycled facet count is converted to uint. The same count bounds the loop in
        // GetSelectedDeletedFacets.
        return ((uint)this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().GetRecycledFacetCount());
    }

    /// <summary>
    /// The index is mapped to a key through GetRecycledFacetsKey. A key of 0 or below counts as no
    /// facet, so the result is false without a selection lookup.
    /// </summary>
    public bool IsDeletedFacetsSelected(int pIndex)
    {
        int pKey = this.GetRecycledFacetsKey(pIndex);
        if (pKey > 0)
        {
            return (this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().IsRecycledFacetSelected(pKey));
        }

        return (false);
    }

    /// <summary>
    /// Writes the indexes of selected recycled facets into ppSelectedIndex and their number into
    /// *prCount, stopping once pMaximumCount entries are written. The caller's buffer must hold
    /// pMaximumCount ints. For example, with five recycled facets where indexes 1 and 3 are
    /// selected, a maximum of 10 yields [1, 3] and count 2, while a maximum of 1 yields [1] and
    /// count 1.
    /// </summary>
    public unsafe void GetSelectedDeletedFacets(int* ppSelectedIndex, int* prCount, int pMaximumCount)
    {
        *prCount = 0;
        UInt32 index = 0;
        // With no recycled facets, the loop is skipped and *prCount stays 0. The count is read
        // again on each pass.
        if (index < (UInt32)this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().GetRecycledFacetCount())
        {
            int key;
            do
            {
                key = this.GetRecycledFacetsKey((int)index);
                if (key > 0 && this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().IsRecycledFacetSelected(key) == true)
                {
                    *(ppSelectedIndex + *prCount) = (int)index;
                    (*prCount)++;
                    // The limit is tested right after each write, so the loop ends as soon as the
                    // buffer is full.
                    if (*prCount == pMaximumCount)
                    {
                        break;
                    }
                }
                index++;
            }
            while (index < (UInt32)this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().GetRecycledFacetCount());
        }
    }

    /// <summary>
    /// Maps each of the pCount caller indexes to a key, drops those whose key is 0 or below, and
    /// unselects the rest. For example, indexes [4, 7, 9] where 7 yields key 0 leave two keys, so
    /// the array shrinks from three entries to two before the loop.
    /// </summary>
    public unsafe void UnselectDeletedFacets(int* ppIndex, int pCount)
    {
        Int32 index, key = 0;
        int[] pKeys = new int[pCount];
        Int32 cnt = 0;

        for (index = 0; index < pCount; index++)
        {
            // GetRecycledFacetsKey is called twice for each kept index: once for the test and once
            // for the value.
            if (this.GetRecycledFacetsKey(*(ppIndex + index)) > 0)
            {
                pKeys[cnt] = this.GetRecycledFacetsKey(*(ppIndex + index));
                cnt++;
            }
        }

        if (cnt < pCount)
        {
            Array.Resize(ref pKeys, cnt);
        }

        // The array is empty when pCount is 0 or when no index gave a valid key, and then nothing
        // is unselected.
        if (pKeys.GetLength(0) != 0)
        {
            foreach (int pKey in pKeys) this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().UnselectRecycledFacets(pKey);
        }
    }

    /// <summary>
    /// Single-index form: an index whose key is 0 or below is ignored.
    /// </summary>
    public void UnselectDeletedFacets(int pIndex)
    {
        int pKey = this.GetRecycledFacetsKey(pIndex);
        if (pKey > 0)
        {
            this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().UnselectRecycledFacets(pKey);
        }
    }

    /// <summary>
    /// Mirror of the array form of UnselectDeletedFacets: invalid keys are dropped and each
    /// remaining key is selected.
    /// </summary>
    public unsafe void SelectDeletedFacets(int* ppIndex, int pCount)
    {
        Int32 index, key = 0;
        int[] pKeys = new int[pCount];
        Int32 cnt = 0;

        for (index = 0; index < pCount; index++)
        {
            if (this.GetRecycledFacetsKey(*(ppIndex + index)) > 0)
            {
                pKeys[cnt] = this.GetRecycledFacetsKey(*(ppIndex + index));
                cnt++;
            }
        }

        if (cnt < pCount)
        {
            Array.Resize(ref pKeys, cnt);
        }

        if (pKeys.GetLength(0) != 0)
        {
            foreach (int pKey in pKeys) this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().SelectRecycledFacets(pKey);
        }
    }

    /// <summary>
    /// Single-index form of SelectDeletedFacets, with the same key check.
    /// </summary>
    public void SelectDeletedFacets(int pIndex)
    {
        int pKey = this.GetRecycledFacetsKey(pIndex);
        if (pKey > 0)
        {
            this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().SelectRecycledFacets(pKey);
        }
    }

    public void ClearSelectedDeletedFacets()
    {
        this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().ClearSelectedRecycledFacets();
    }

    public void RestoreSelectedDeletedFacets()
    {
        this.mpConfigurationGuiForm.RestoreSelectedDeletedFacets();
    }

    /// <summary>
    /// Returns RESULT_OK whatever the facet selection holds.
    /// </summary>
    public VxScanApiBase.FunctionResult.Type DeleteSelectedFacets()
    {
        this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().DeleteSelectedRecycledFacets();
        return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
    }

    /// <summary>
    /// Switching to facet display requires the scan window. Without it, the result is
    /// RESULT_INVALID.
    /// </summary>
    public VxScanApiBase.FunctionResult.Type SelectFacet()
    {
        if (this.mpVxScanForm != null)
        {
            this.mpConfigurationGuiForm.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Facet);
            return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
        }

        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// Unlike SelectDeletedFacets, the caller's values are copied and passed to
    /// SelectRecycledFacets as they are, with no GetRecycledFacetsKey mapping and no filtering.
    /// RESULT_OK is returned in every case.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type SelectDeletedFacetsToDisplay(int* ppSelectedIndex, int pCount)
    {
        int index;
        int[] pIndex = new int[pCount];
        for (index = 0; index < pCount; index++)
        {
            pIndex[index] = *(ppSelectedIndex + index);
        }
        foreach (int pKey in pIndex) this.mpConfigurationGuiForm.GetSelectionManager().GetFacetsSelection().SelectRecycledFacets(pKey);

        return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
    }

    /// <summary>
    /// Moves the selected facets to the recycle bin only when the window exists, facet editing is
    /// on and protect mode is off. Unsupported deletion also gives RESULT_INVALID. After the
    /// deletion, all renderers of the scan are invalidated and the recycle-bin nodes of the tree
    /// are refreshed, so the viewer and the tree both reflect the new state.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type RecycleSelectedFacets()
    {
        if (this.mpVxScanForm != null)
        {
            if (this.mpVxScanForm.IsFacetsEditionModeEnabled() && this.mpVxScanForm.IsProtectFacetsModeEnabled() == false)
            {
                if (this.mpConfigurationGuiForm.IsDeleteFacetsSupported() == false)
                {
                    return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
                }

                this.mpConfigurationGuiForm.DeleteSelectedFacets();
                Module1vc13.InvalidateAllRenderers(Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));
                this.mpVxScanForm.GetVxScanTreeView().RefreshRecycleBinChildNodes();

                return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
            }
        }
        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// Same gate as RecycleSelectedFacets, but on multi-resolution support. UpdateResolutionPatches
    /// gets 1 here and 0 in DecreaseSelectedFacetsResolution, which is the only difference between
    /// the two methods.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type IncreaseSelectedFacetsResolution()
    {
        if (this.mpVxScanForm != null)
        {
            if (this.mpVxScanForm.IsFacetsEditionModeEnabled() && this.mpVxScanForm.IsProtectFacetsModeEnabled() == false)
            {
                if (this.mpConfigurationGuiForm.IsMultiResolutionSurfaceSupported() == false)
                {
                    return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
                }

                this.mpConfigurationGuiForm.UpdateResolutionPatches(1);
                // The scan is committed after the patch update, instead of invalidating renderers
                // as the delete and protect paths do.
                Module1vc13.Commit(Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));

                return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
            }
        }
        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// See IncreaseSelectedFacetsResolution. This variant passes 0.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type DecreaseSelectedFacetsResolution()
    {
        if (this.mpVxScanForm != null)
        {
            if (this.mpVxScanForm.IsFacetsEditionModeEnabled() && this.mpVxScanForm.IsProtectFacetsModeEnabled() == false)
            {
                if (this.mpConfigurationGuiForm.IsMultiResolutionSurfaceSupported() == false)
                {
                    return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
                }

                this.mpConfigurationGuiForm.UpdateResolutionPatches(0);
                Module1vc13.Commit(Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));

                return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
            }
        }
        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// Requires protect mode to be on, the opposite of the recycle and resolution methods. After
    /// the selected facets are excluded from the remove-isolated filter, the renderers are
    /// invalidated.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type ProtectSelectedFacets()
    {
        if (this.mpVxScanForm != null)
        {
            if (this.mpVxScanForm.IsFacetsEditionModeEnabled() && this.mpVxScanForm.IsProtectFacetsModeEnabled() == true)
            {
                this.mpConfigurationGuiForm.ExcludeSelectedFacetsFromRemoveIsolatedFilter();
                Module1vc13.InvalidateAllRenderers(Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));

                return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
            }
        }
        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    /// <summary>
    /// Counterpart of ProtectSelectedFacets: puts the selected facets back into the remove-isolated
    /// filter, under the same conditions.
    /// </summary>
    public unsafe VxScanApiBase.FunctionResult.Type UnProtectSelectedFacets()
    {
        if (this.mpVxScanForm != null)
        {
            if (this.mpVxScanForm.IsFacetsEditionModeEnabled() && this.mpVxScanForm.IsProtectFacetsModeEnabled() == true)
            {
                this.mpConfigurationGuiForm.IncludeSelectedFacetsInRemoveIsolatedFilter();
                Module1vc13.InvalidateAllRenderers(Module1vc13.GetScan(this.mpConfigurationGuiForm.GetScan()));

                return (VxScanApiBase.FunctionResult.Type.RESULT_OK);
            }
        }
        return (VxScanApiBase.FunctionResult.Type.RESULT_INVALID);
    }

    #region "Views"

    /// <summary>
    /// Each texture-view call is ignored when texture is not supported.
    /// </summary>
    public void ToggleViewTexture()
    {
        if (this.mpConfigurationGuiForm.IsTextureSupported() == true)
        {
            this.mpConfigurationGuiForm.ToggleViewTexture();
        }
    }

    public void ShowViewTexture()
    {
        if (this.mpConfigurationGuiForm.IsTextureSupported() == true)
        {
            this.mpConfigurationGuiForm.ShowViewTextureForm();
        }
    }

    public void HideViewTexture()
    {
        if (this.mpConfigurationGuiForm.IsTextureSupported() == true)
        {
            this.mpConfigurationGuiForm.HideViewTextureForm();
        }
    }

    #endregion

    #region "Private Functions"

    /// <summary>
    /// Loads the cached display settings. StringToColor writes the four corner colors into the
    /// buffers allocated in the constructor, followed by the navigation mode, the toolbar label
    /// flag and the goto-facets flag.
    /// </summary>
    private unsafe void ReadRegistry()
    {
        this.StringToColor(UtilitiesGui.RegistryManager.Instance.ColorOfBackgroundTopLeft.Get(), this.mpTopLeftColor);
        this.StringToColor(UtilitiesGui.RegistryManager.Instance.ColorOfBackgroundTopRight.Get(), this.mpTopRightColor);
        this.StringToColor(UtilitiesGui.RegistryManager.Instance.ColorOfBackgroundBottomLeft.Get(), this.mpBottomLeftColor);
        this.StringToColor(UtilitiesGui.RegistryManager.Instance.ColorOfBackgroundBottomRight.Get(), this.mpBottomRightColor);

        Int32 index = 0;
        // The manipulation color is not read from the registry. All three floats, at byte index 0,
        // 4 and 8, are set to 1.0.
        do
        {
            *(float*)((Byte*)this.mpViewerManipulationColor + index) = 1.0f;
            index += sizeof(float);
        }
        while (index < 3 * sizeof(float));

        // These three values come straight from registry entries. SetScanGuiToolBarTextLabel
        // always writes its entry back, and SetGotoFacetsOnStop writes its entry only when asked.
        this.mNavigationMode = UtilitiesGui.RegistryManager.Instance.MouseMode.GetInt();
        this.mShowToolbarButtonText = UtilitiesGui.RegistryManager.Instance.ShowToolbarTextLabel.GetBool();
        this.mGotoFacetsOnStop = UtilitiesGui.RegistryManager.Instance.GoToFacetsOnStop.GetBool();
    }

    /// <summary>
    /// Creates the scan window on the first call only and wires its VisibleChanged event, which
    /// Dispose(true) removes again. Later calls reuse the same window.
    /// </summary>
    private void CreateScanGui()
    {
        if (this.mpVxScanForm == null)
        {
            this.mpVxScanForm = new IxviMex.VxScanForm(this.mpConfigurationGuiForm);
            this.mpVxScanForm.VisibleChanged += new System.EventHandler(mpVxScanForm_VisibleChanged);
        }
    }

    /// <summary>
    /// Parses an integer string and maps it onto 0 to 1 by dividing by 255, clamping at both ends.
    /// For example, "128" gives 128 / 255, about 0.502; "300" gives 1.0; and "-5" gives 0.0.
    /// </summary>
    private float ConvertStringToFloat(String pStringVal)
    {
        // Convert.ToInt32 throws FormatException for text that is not an integer. It returns 0 for
        // a null string, which then maps to 0.0.
        float val = Convert.ToInt32(pStringVal);

        if (val >= 255)
        {
            return (1.0f);
        }
        else if (val <= 0)
        {
            return (0.0f);
        }
        else
        {
            return ((float)(val / 255.0f));
        }
    }

    #endregion

}
