/*
 * An abstract base, built on ProcessGuiBase, for GUIs that connect a native process to range
 * positioning. It declares parameterless events, each fired through a protected raise_ helper, and
 * virtual methods whose defaults do nothing or return false, zero, null or a default state until a
 * subclass overrides them. CreateObject builds a concrete instance by name from a separately
 * loaded assembly. AttachProcess is the one abstract member, so every concrete subclass must
 * accept a native process pointer.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using UtilitiesGui;

namespace ProcessGui
{
	/// <summary>
	/// Provides an interface for communication between DEPTHENGINE process and the GUI, which provides for range positioning
	/// </summary>
	public abstract class PositioningGuiBase : ProcessGuiBase {

		/// <summary>
		/// Every delegate here takes no arguments, so handlers get no data with the event and must
		/// query the GUI object for its state.
		/// </summary>
		public delegate void AiconParametersChangedDelegate();
		public delegate void SaveAiconParametersRequestedDelegate();
		public delegate void ResetAiconParametersRequestedDelegate();
		public delegate void ApplyAiconParametersRequestedDelegate();
		public delegate void CancelAiconParametersRequestedDelegate();

		public delegate void UpdateRequestedDelegate();

		/// <summary>
		/// The base class never stores or reads this pointer, and overriding it requires an unsafe
		/// context.
		/// </summary>
		public abstract unsafe void AttachProcess(void* ppProcess);

		//event for changed parameters
		public event AiconParametersChangedDelegate AiconParametersChanged;
		protected void raise_AiconParametersChanged(){
			// Copying the event into a local before the null check means that if another thread
			// removes the last handler between the check and the call, the copy is still invoked
			// instead of null; each raise_ helper below follows this pattern.
			AiconParametersChangedDelegate temp = AiconParametersChanged;
			if(temp!=null)
				temp();
		}

		public event SaveAiconParametersRequestedDelegate SaveAiconParametersRequested;
		protected void raise_SaveAiconParametersRequested(){
			SaveAiconParametersRequestedDelegate temp = SaveAiconParametersRequested;
			if(temp!=null)
				temp();
		}

		public event ResetAiconParametersRequestedDelegate ResetAiconParametersRequested;
		protected void raise_ResetAiconParametersRequested(){
			ResetAiconParametersRequestedDelegate temp = ResetAiconParametersRequested;
			if(temp!=null)
				temp();
		}

		public event ApplyAiconParametersRequestedDelegate ApplyAiconParametersRequested;
		protected void raise_ApplyAiconParametersRequested(){
			ApplyAiconParametersRequestedDelegate temp = ApplyAiconParametersRequested;
			if(temp!=null)
				temp();
		}

		public event CancelAiconParametersRequestedDelegate CancelAiconParametersRequested;
		protected void raise_CancelAiconParametersRequested(){
			CancelAiconParametersRequestedDelegate temp = CancelAiconParametersRequested;
			if(temp!=null)
				temp();
		}

		/// <summary>
		/// Event for raising the update requested delegate.
		/// </summary>
		public event UpdateRequestedDelegate UpdateRequestedEvent;
		protected void raise_UpdateRequestedEvent(){
			UpdateRequestedDelegate temp = UpdateRequestedEvent;
			if(temp!=null)
				temp();
		}
		

		/// <summary>
		/// Assembly.Load resolves ppDllName as an assembly name and throws if it cannot be found.
		/// The assembly must contain a type named exactly Creator with a parameterless constructor
		/// and a no-argument CreateObject method. If GetType finds no Creator it returns null, and
		/// the GetMethod call then throws NullReferenceException. The cast throws
		/// InvalidCastException if the result is not a PositioningGuiBase.
		/// </summary>
		public static PositioningGuiBase CreateObject(string ppDllName) {
			System.Reflection.Assembly loDLL = System.Reflection.Assembly.Load(ppDllName);

			Type loType = loDLL.GetType("Creator");
			System.Reflection.MethodInfo loMethodInfo = loType.GetMethod("CreateObject");
			object locreator = Activator.CreateInstance(loType);
			return (PositioningGuiBase)loMethodInfo.Invoke(locreator, null);
		}
		public PositioningGuiBase() {
		}

		public virtual void EnableDiagnosticMode(string pPath) {
		}

		public virtual void DisableDiagnosticMode() {
		}

		/// <summary>
		/// Until overridden, this returns default(StatusFormState) rather than a real detection
		/// state.
		/// </summary>
		public virtual StatusFormState GetScannerDetectionStatusState() {
			return default(StatusFormState);
		}

		public virtual void SetScannerDetectionStatusState(StatusFormState pState, Form ppOwner) {
		}

		public virtual VxGenericToolControl GetScannerDetectionStatusControl() {
			return null;
		}

		public virtual StatusFormState GetCalibrationDetectionStatusState() {
			return default(StatusFormState);
		}

		public virtual void SetCalibrationDetectionStatusState(StatusFormState pState, Form ppOwner) {
		}

		public virtual VxGenericToolControl GetCalibrationDetectionStatusControl() {
			return null;
		}

		/// <summary>
		/// Callers must handle null, because the base class supplies no Aicon control.
		/// </summary>
		public virtual Control GetAiconControl() {
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsAiconReadyToCreateModel() {
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsAiconMeasurementAvailable() {
			return false;
		}

		public virtual uint GetAiconImagesCount() {
			return 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool IsAiconModelReady() {
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool CreateAiconModel(string ppProjectName) {
			return false;
		}

		public virtual void EditAiconModel(string ppProjectName) {
		}

		public virtual void ImportAiconModel() {
		}

		/// <summary>
		/// The pXMLSaved flag is only meaningful to overrides; the base ignores it, as does
		/// CancelAiconParameters.
		/// </summary>
		public virtual void ApplyAiconParameters([MarshalAs(UnmanagedType.U1)] bool pXMLSaved) {
		}

		public virtual void CancelAiconParameters([MarshalAs(UnmanagedType.U1)] bool pXMLSaved) {
		}

		public virtual void AiconFormShown() {
		}

		public virtual void AiconFormHidden() {
		}

		public virtual void ResetAicon() {
		}

		public virtual void SetAiconMouseMode(int pMouseMode) {
		}

		public virtual void AiconSpecialKeyDown(SpecialKey pSpecialKey) {
		}

		public virtual void AiconSpecialKeyUp(SpecialKey pSpecialKey) {
		}

		/// <summary>
		/// Both branches pass the disposing flag on to the base unchanged. The try/finally ensures
		/// base.Dispose(true) still runs if any cleanup placed in the try block throws.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e) {
			if (e) {
				try {
				} finally {
					base.Dispose(true);
				}
			} else
				base.Dispose(false);
		}
	}
}
