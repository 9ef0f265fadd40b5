/*
 * Shows a camera-properties dialog with one row per camera parameter and a region-of-interest
 * group, and reports any user edit as a ParametersChanged event. The constructor fills the camera
 * list from AcquisitionHandyScanNative and selects the first entry, which routes through
 * UpdateInterface into UpdateCamera for that camera. A host attaches an AcquisitionHandyScan
 * pointer with AttachProcess and calls UpdateInterface or UpdateCurrentCamera to refresh the
 * display. Closing the window only hides it, so the same instance lives until Dispose runs
 * Cleanup.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using UtilitiesGui;
using ProcessGui;

namespace AcquisitionHandyScanGui
{
	/// <summary>
	/// Summary description for AcquisitionHandyScanCameraForm.
	/// </summary>
	public unsafe partial class AcquisitionHandyScanCameraForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each row puts an editable box at x=96 and read-only current, minimum, maximum, default
		/// and register boxes at x=168, 240, 312, 384 and 456, with an "Automatic" check box at
		/// x=536 where one exists. Brightness, red gain, blue gain and gamma have no check box, and
		/// gamma has no register box. Only the editable boxes and the check boxes, apart from the
		/// broadcast check box, are wired to the change handlers.
		/// </summary>
		private Label mpExposureLabel;
		private Label mpShutterLabel;
		private Label mpGainLabel;
		private Label mpBrightnessLabel;
		private Label mpParameterLabel;
		private Label mpMinimumLabel;
		private Label mpMaximumLabel;
		private Label mpRegisterLabel;
		private Label mpCameraLabel;
		private Label mpDefaultLabel;
		private CheckBox mpExposureCheckBox;
		private TextBox mpBrightnessMinimumTextBox;
		private TextBox mpBrightnessMaximumTextBox;
		private TextBox mpBrightnessRegisterTextBox;
		private TextBox mpExposureRegisterTextBox;
		private TextBox mpExposureMaximumTextBox;
		private TextBox mpExposureMinimumTextBox;
		private TextBox mpShutterRegisterTextBox;
		private TextBox mpShutterMaximumTextBox;
		private TextBox mpShutterMinimumTextBox;
		private TextBox mpGainRegisterTextBox;
		private TextBox mpGainMaximumTextBox;
		private TextBox mpGainMinimumTextBox;
		private CheckBox mpGainCheckBox;
		private ComboBox mpCameraComboBox;
		private TextBox mpGainDefaultTextBox;
		private TextBox mpShutterDefaultTextBox;
		private TextBox mpExposureDefaultTextBox;
		private TextBox mpGainCurrentTextBox;
		private TextBox mpShutterCurrentTextBox;
		private TextBox mpExposureCurrentTextBox;
		private TextBox mpBrightnessCurrentTextBox;
		private Label mpCurrentLabel;
		private CheckBox mpBroadcastCheckBox;
		private TextBox mpShutterTextBox;
		private TextBox mpGainTextBox;
		private TextBox mpBrightnessTextBox;
		private TextBox mpExposureTextBox;
		private TextBox mpBrightnessDefaultTextBox;
		private Label mpSharpnessLabel;
		private TextBox mpSharpnessTextBox;
		private TextBox mpSharpnessCurrentTextBox;
		private TextBox mpSharpnessDefaultTextBox;
		private TextBox mpSharpnessMaximumTextBox;
		private TextBox mpSharpnessMinimumTextBox;
		private CheckBox mpSharpnessCheckBox;
		private CheckBox mpShutterCheckBox;
		private Label mpRedGainLabel;
		private TextBox mpRedGainTextBox;
		private TextBox mpRedGainCurrentTextBox;
		private TextBox mpRedGainMinimumTextBox;
		private TextBox mpRedGainMaximumTextBox;
		private TextBox mpRedGainDefaultTextBox;
		private TextBox mpRedGainRegisterTextBox;
		private Label mpBlueGainLabel;
		private TextBox mpBlueGainTextBox;
		private TextBox mpBlueGainCurrentTextBox;
		private TextBox mpBlueGainDefaultTextBox;
		private TextBox mpBlueGainMaximumTextBox;
		private TextBox mpBlueGainMinimumTextBox;
		private TextBox mpBlueGainRegisterTextBox;
		private TextBox mpShutterScaleTextBox;
		private Label mpShutterScaleLabel;
		private CheckBox mpAutoWhiteBalanceCheckBox;
		private Label mpGammaLabel;
		private TextBox mpGammaTextBox;
		private TextBox mpGammaCurrentTextBox;
		private TextBox mpGammaDefaultTextBox;
		private TextBox mpGammaMaximumTextBox;
		private TextBox mpGammaMinimumTextBox;
		private GroupBox mpRoiGroupBox;
		private Label mpRoiWidthLabel;
		private TextBox mpRoiWidthTextBox;
		private TextBox mpRoiHeightTextBox;
		private Label mpRoiHeightLabel;
		private Label mpRoiLeftLabel;
		private TextBox mpRoiLeftTextBox;
		private Label mpRoiTopLabel;
		private TextBox mpRoiTopTextBox;
		private TextBox mpRoiWidthCurrentTextBox;
		private TextBox mpRoiHeightCurrentTextBox;
		private TextBox mpRoiLeftCurrentTextBox;
		private TextBox mpRoiTopCurrentTextBox;
		private Label mpRoiParameterLabel;
		private Label mpRoiCurrentLabel;
		private TextBox mpRoiPacketSizeCurrentTextBox;
		private Label mpRoiPacketSizeLabel;
		private TextBox mpRoiPacketSizeTextBox;
		private System.ComponentModel.IContainer components;

		public event ParametersChangedDelegate ParametersChanged;
		/// <summary>
		/// Does nothing when no handler is subscribed.
		/// </summary>
		protected void raise_ParametersChanged()
		{
			// Copying to a local first means a handler that unsubscribes between the null test and
			// the call cannot cause a null invocation.
			ParametersChangedDelegate parametersChanged = ParametersChanged;
			if (parametersChanged != null)
			{
				parametersChanged();
			}
		}
		/// <summary>
		/// Not owned by the form: Cleanup only clears it and never frees what it points to.
		/// </summary>
		private AcquisitionHandyScan* mpProcess;

		/// <summary>
		/// Constructor.
		/// </summary>
		public AcquisitionHandyScanCameraForm()
		{
			// Prepare state attributes.
			mpProcess = null;

			// Stays false if any step below throws, so the finally block can release the partly
			// built form before the exception propagates.
			bool succeeded = false;
			try
			{
				// Runs before InitializeComponent, so the language is attached before the controls
				// and their texts are created.
				LocalizationManager.Instance().AttachRegistryLanguage();

				InitializeComponent();

				GlobalDefinitionsBase definitions = GlobalDefinitionsBase.Instance();
				Icon icon = definitions.GetSoftwareIcon();
				// Replaces the icon set from resources in InitializeComponent; with no software
				// icon, the title bar shows none.
				if (icon == null)
				{
					ShowIcon = false;
				}
				else
				{
					Icon = icon;
					ShowIcon = true;
				}
				
				// Removes the designer's "Both Cameras" entry, so list positions match camera
				// indices, e.g. index 1 becomes "Camera 1".
				mpCameraComboBox.Items.Clear();
				for (int index = 0; index < AcquisitionHandyScanNative.GetNumberOfCameras(); index++)
				{
					mpCameraComboBox.Items.Add(index.ToString("Camera 0"));
				}
				// Fires SelectedIndexChanged, so UpdateCamera(0, true) runs while mpProcess is
				// still null. With zero cameras the list is empty and this assignment throws.
				mpCameraComboBox.SelectedIndex = 0;

				succeeded = true;
			}
			finally
			{
				if (!succeeded)
				{
					// Calls Form.Dispose directly, so Cleanup in this class's override is skipped.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void Cleanup()
		{
			// Restore state attributes.
			mpProcess = null;

			if( components != null )
				components.Dispose();
		}

		/// <summary>
		/// Attach the instance of AcquisitionHandyScan that is using to this object.
		/// This is required so parameters can be extracted from and fed to the camera.
		/// </summary>
		public void AttachProcess(AcquisitionHandyScan* ppProcess)
		{
			mpProcess = ppProcess;
		}

		public void UpdateInterface()
		{
			// SelectedIndex is -1 when nothing is selected, which this cast turns into
			// uint.MaxValue.
			uint cameraNumber = (uint)mpCameraComboBox.SelectedIndex;

			UpdateCamera(cameraNumber, true);
		}

		public void UpdateCurrentCamera()
		{
			// Hidden forms skip the refresh, so periodic calls cost nothing while the dialog is
			// closed.
			if (this.Visible == true)
			{
				uint cameraNumber = (uint)mpCameraComboBox.SelectedIndex;

				UpdateCamera(cameraNumber, false);
			}
		}

		private void mpCameraComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateInterface();
		}

		private void ParameterTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Raised on every keystroke, for partly typed values too.
			raise_ParametersChanged();
		}

		private void ParameterCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			raise_ParametersChanged();
		}

		private void AcquisitionHandyScanCameraForm_Closing(object sender, CancelEventArgs e)
		{
			// Cancelling keeps the controls and the attached pointer alive, so the host can show
			// this instance again.
			e.Cancel = true;
			Hide();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcquisitionHandyScanCameraForm));
			mpExposureLabel = new System.Windows.Forms.Label();
			mpShutterLabel = new System.Windows.Forms.Label();
			mpGainLabel = new System.Windows.Forms.Label();
			mpBrightnessLabel = new System.Windows.Forms.Label();
			mpExposureCheckBox = new System.Windows.Forms.CheckBox();
			mpShutterCheckBox = new System.Windows.Forms.CheckBox();
			mpGainCheckBox = new System.Windows.Forms.CheckBox();
			mpBrightnessMinimumTextBox = new System.Windows.Forms.TextBox();
			mpBrightnessMaximumTextBox = new System.Windows.Forms.TextBox();
			mpBrightnessRegisterTextBox = new System.Windows.Forms.TextBox();
			mpExposureRegisterTextBox = new System.Windows.Forms.TextBox();
			mpExposureMaximumTextBox = new System.Windows.Forms.TextBox();
			mpExposureMinimumTextBox = new System.Windows.Forms.TextBox();
			mpShutterRegisterTextBox = new System.Windows.Forms.TextBox();
			mpShutterMaximumTextBox = new System.Windows.Forms.TextBox();
			mpShutterMinimumTextBox = new System.Windows.Forms.TextBox();
			mpGainRegisterTextBox = new System.Windows.Forms.TextBox();
			mpGainMaximumTextBox = new System.Windows.Forms.TextBox();
			mpGainMinimumTextBox = new System.Windows.Forms.TextBox();
			mpCameraComboBox = new System.Windows.Forms.ComboBox();
			mpParameterLabel = new System.Windows.Forms.Label();
			mpMinimumLabel = new System.Windows.Forms.Label();
			mpMaximumLabel = new System.Windows.Forms.Label();
			mpRegisterLabel = new System.Windows.Forms.Label();
			mpCameraLabel = new System.Windows.Forms.Label();
			mpDefaultLabel = new System.Windows.Forms.Label();
			mpGainDefaultTextBox = new System.Windows.Forms.TextBox();
			mpShutterDefaultTextBox = new System.Windows.Forms.TextBox();
			mpExposureDefaultTextBox = new System.Windows.Forms.TextBox();
			mpGainCurrentTextBox = new System.Windows.Forms.TextBox();
			mpShutterCurrentTextBox = new System.Windows.Forms.TextBox();
			mpExposureCurrentTextBox = new System.Windows.Forms.TextBox();
			mpBrightnessCurrentTextBox = new System.Windows.Forms.TextBox();
			mpBroadcastCheckBox = new System.Windows.Forms.CheckBox();
			mpShutterTextBox = new System.Windows.Forms.TextBox();
			mpGainTextBox = new System.Windows.Forms.TextBox();
			mpBrightnessTextBox = new System.Windows.Forms.TextBox();
			mpExposureTextBox = new System.Windows.Forms.TextBox();
			mpBrightnessDefaultTextBox = new System.Windows.Forms.TextBox();
			mpCurrentLabel = new System.Windows.Forms.Label();
			mpSharpnessLabel = new System.Windows.Forms.Label();
			mpSharpnessTextBox = new System.Windows.Forms.TextBox();
			mpSharpnessCurrentTextBox = new System.Windows.Forms.TextBox();
			mpSharpnessDefaultTextBox = new System.Windows.Forms.TextBox();
			mpSharpnessMaximumTextBox = new System.Windows.Forms.TextBox();
			mpSharpnessMinimumTextBox = new System.Windows.Forms.TextBox();
			mpSharpnessCheckBox = new System.Windows.Forms.CheckBox();
			mpRedGainLabel = new System.Windows.Forms.Label();
			mpRedGainTextBox = new System.Windows.Forms.TextBox();
			mpRedGainCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRedGainDefaultTextBox = new System.Windows.Forms.TextBox();
			mpRedGainMaximumTextBox = new System.Windows.Forms.TextBox();
			mpRedGainMinimumTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainLabel = new System.Windows.Forms.Label();
			mpBlueGainTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainCurrentTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainDefaultTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainMaximumTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainMinimumTextBox = new System.Windows.Forms.TextBox();
			mpRedGainRegisterTextBox = new System.Windows.Forms.TextBox();
			mpBlueGainRegisterTextBox = new System.Windows.Forms.TextBox();
			mpAutoWhiteBalanceCheckBox = new System.Windows.Forms.CheckBox();
			mpShutterScaleTextBox = new System.Windows.Forms.TextBox();
			mpShutterScaleLabel = new System.Windows.Forms.Label();
			mpGammaLabel = new System.Windows.Forms.Label();
			mpGammaTextBox = new System.Windows.Forms.TextBox();
			mpGammaCurrentTextBox = new System.Windows.Forms.TextBox();
			mpGammaDefaultTextBox = new System.Windows.Forms.TextBox();
			mpGammaMaximumTextBox = new System.Windows.Forms.TextBox();
			mpGammaMinimumTextBox = new System.Windows.Forms.TextBox();
			mpRoiWidthTextBox = new System.Windows.Forms.TextBox();
			mpRoiHeightTextBox = new System.Windows.Forms.TextBox();
			mpRoiLeftTextBox = new System.Windows.Forms.TextBox();
			mpRoiTopTextBox = new System.Windows.Forms.TextBox();
			mpRoiWidthCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRoiHeightCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRoiLeftCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRoiTopCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRoiGroupBox = new System.Windows.Forms.GroupBox();
			mpRoiPacketSizeCurrentTextBox = new System.Windows.Forms.TextBox();
			mpRoiPacketSizeLabel = new System.Windows.Forms.Label();
			mpRoiPacketSizeTextBox = new System.Windows.Forms.TextBox();
			mpRoiCurrentLabel = new System.Windows.Forms.Label();
			mpRoiParameterLabel = new System.Windows.Forms.Label();
			mpRoiTopLabel = new System.Windows.Forms.Label();
			mpRoiLeftLabel = new System.Windows.Forms.Label();
			mpRoiHeightLabel = new System.Windows.Forms.Label();
			mpRoiWidthLabel = new System.Windows.Forms.Label();
			mpRoiGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// mpExposureLabel
			// 
			mpExposureLabel.Location = new System.Drawing.Point(8, 99);
			mpExposureLabel.Name = "mpExposureLabel";
			mpExposureLabel.Size = new System.Drawing.Size(80, 16); // 16 high (was 12): Mono draws no text in a label lower than its font's line
			mpExposureLabel.TabIndex = 59;
			mpExposureLabel.Text = "Exposure (EV)";
			// 
			// mpShutterLabel
			// 
			mpShutterLabel.Location = new System.Drawing.Point(8, 161);
			mpShutterLabel.Name = "mpShutterLabel";
			mpShutterLabel.Size = new System.Drawing.Size(88, 16);
			mpShutterLabel.TabIndex = 62;
			mpShutterLabel.Text = "Shutter (ms)";
			// 
			// mpGainLabel
			// 
			mpGainLabel.Location = new System.Drawing.Point(8, 130);
			mpGainLabel.Name = "mpGainLabel";
			mpGainLabel.Size = new System.Drawing.Size(88, 16);
			mpGainLabel.TabIndex = 65;
			mpGainLabel.Text = "Gain (dB)";
			// 
			// mpBrightnessLabel
			// 
			mpBrightnessLabel.Location = new System.Drawing.Point(8, 68);
			mpBrightnessLabel.Name = "mpBrightnessLabel";
			mpBrightnessLabel.Size = new System.Drawing.Size(80, 16);
			mpBrightnessLabel.TabIndex = 68;
			mpBrightnessLabel.Text = "Brightness (%)";
			// 
			// mpExposureCheckBox
			// 
			mpExposureCheckBox.Location = new System.Drawing.Point(536, 100);
			mpExposureCheckBox.Name = "mpExposureCheckBox";
			mpExposureCheckBox.Size = new System.Drawing.Size(80, 16);
			mpExposureCheckBox.TabIndex = 61;
			mpExposureCheckBox.Text = "Automatic";
			mpExposureCheckBox.CheckedChanged += new System.EventHandler(ParameterCheckBox_CheckedChanged);
			// 
			// mpBrightnessMinimumTextBox
			// 
			mpBrightnessMinimumTextBox.Location = new System.Drawing.Point(240, 64);
			mpBrightnessMinimumTextBox.Name = "mpBrightnessMinimumTextBox";
			mpBrightnessMinimumTextBox.ReadOnly = true;
			mpBrightnessMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessMinimumTextBox.TabIndex = 70;
			// 
			// mpBrightnessMaximumTextBox
			// 
			mpBrightnessMaximumTextBox.Location = new System.Drawing.Point(312, 64);
			mpBrightnessMaximumTextBox.Name = "mpBrightnessMaximumTextBox";
			mpBrightnessMaximumTextBox.ReadOnly = true;
			mpBrightnessMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessMaximumTextBox.TabIndex = 71;
			// 
			// mpBrightnessRegisterTextBox
			// 
			mpBrightnessRegisterTextBox.Location = new System.Drawing.Point(456, 64);
			mpBrightnessRegisterTextBox.Name = "mpBrightnessRegisterTextBox";
			mpBrightnessRegisterTextBox.ReadOnly = true;
			mpBrightnessRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessRegisterTextBox.TabIndex = 72;
			// 
			// mpExposureRegisterTextBox
			// 
			mpExposureRegisterTextBox.Location = new System.Drawing.Point(456, 95);
			mpExposureRegisterTextBox.Name = "mpExposureRegisterTextBox";
			mpExposureRegisterTextBox.ReadOnly = true;
			mpExposureRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureRegisterTextBox.TabIndex = 75;
			// 
			// mpExposureMaximumTextBox
			// 
			mpExposureMaximumTextBox.Location = new System.Drawing.Point(312, 95);
			mpExposureMaximumTextBox.Name = "mpExposureMaximumTextBox";
			mpExposureMaximumTextBox.ReadOnly = true;
			mpExposureMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureMaximumTextBox.TabIndex = 74;
			// 
			// mpExposureMinimumTextBox
			// 
			mpExposureMinimumTextBox.Location = new System.Drawing.Point(240, 95);
			mpExposureMinimumTextBox.Name = "mpExposureMinimumTextBox";
			mpExposureMinimumTextBox.ReadOnly = true;
			mpExposureMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureMinimumTextBox.TabIndex = 73;
			// 
			// mpShutterRegisterTextBox
			// 
			mpShutterRegisterTextBox.Location = new System.Drawing.Point(456, 157);
			mpShutterRegisterTextBox.Name = "mpShutterRegisterTextBox";
			mpShutterRegisterTextBox.ReadOnly = true;
			mpShutterRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterRegisterTextBox.TabIndex = 78;
			// 
			// mpShutterMaximumTextBox
			// 
			mpShutterMaximumTextBox.Location = new System.Drawing.Point(312, 157);
			mpShutterMaximumTextBox.Name = "mpShutterMaximumTextBox";
			mpShutterMaximumTextBox.ReadOnly = true;
			mpShutterMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterMaximumTextBox.TabIndex = 77;
			// 
			// mpShutterMinimumTextBox
			// 
			mpShutterMinimumTextBox.Location = new System.Drawing.Point(240, 157);
			mpShutterMinimumTextBox.Name = "mpShutterMinimumTextBox";
			mpShutterMinimumTextBox.ReadOnly = true;
			mpShutterMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterMinimumTextBox.TabIndex = 76;
			// 
			// mpGainRegisterTextBox
			// 
			mpGainRegisterTextBox.Location = new System.Drawing.Point(456, 126);
			mpGainRegisterTextBox.Name = "mpGainRegisterTextBox";
			mpGainRegisterTextBox.ReadOnly = true;
			mpGainRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainRegisterTextBox.TabIndex = 81;
			// 
			// mpGainMaximumTextBox
			// 
			mpGainMaximumTextBox.Location = new System.Drawing.Point(312, 126);
			mpGainMaximumTextBox.Name = "mpGainMaximumTextBox";
			mpGainMaximumTextBox.ReadOnly = true;
			mpGainMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainMaximumTextBox.TabIndex = 80;
			// 
			// mpGainMinimumTextBox
			// 
			mpGainMinimumTextBox.Location = new System.Drawing.Point(240, 126);
			mpGainMinimumTextBox.Name = "mpGainMinimumTextBox";
			mpGainMinimumTextBox.ReadOnly = true;
			mpGainMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainMinimumTextBox.TabIndex = 79;
			// 
			// mpCameraComboBox
			// 
			mpCameraComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			mpCameraComboBox.Items.AddRange(new object[]
			{
				"Both Cameras"
			});
			mpCameraComboBox.Location = new System.Drawing.Point(80, 8);
			mpCameraComboBox.Name = "mpCameraComboBox";
			mpCameraComboBox.Size = new System.Drawing.Size(136, 21);
			mpCameraComboBox.TabIndex = 87;
			mpCameraComboBox.SelectedIndexChanged += new System.EventHandler(mpCameraComboBox_SelectedIndexChanged);
			// 
			// mpParameterLabel
			// 
			mpParameterLabel.Location = new System.Drawing.Point(96, 40);
			mpParameterLabel.Name = "mpParameterLabel";
			mpParameterLabel.Size = new System.Drawing.Size(64, 16);
			mpParameterLabel.TabIndex = 82;
			mpParameterLabel.Text = "Parameter";
			// 
			// mpMinimumLabel
			// 
			mpMinimumLabel.Location = new System.Drawing.Point(240, 40);
			mpMinimumLabel.Name = "mpMinimumLabel";
			mpMinimumLabel.Size = new System.Drawing.Size(64, 16);
			mpMinimumLabel.TabIndex = 83;
			mpMinimumLabel.Text = "Minimum";
			// 
			// mpMaximumLabel
			// 
			mpMaximumLabel.Location = new System.Drawing.Point(312, 40);
			mpMaximumLabel.Name = "mpMaximumLabel";
			mpMaximumLabel.Size = new System.Drawing.Size(64, 16);
			mpMaximumLabel.TabIndex = 84;
			mpMaximumLabel.Text = "Maximum";
			// 
			// mpRegisterLabel
			// 
			mpRegisterLabel.Location = new System.Drawing.Point(456, 40);
			mpRegisterLabel.Name = "mpRegisterLabel";
			mpRegisterLabel.Size = new System.Drawing.Size(64, 16);
			mpRegisterLabel.TabIndex = 85;
			mpRegisterLabel.Text = "Register";
			// 
			// mpCameraLabel
			// 
			mpCameraLabel.Location = new System.Drawing.Point(8, 12);
			mpCameraLabel.Name = "mpCameraLabel";
			mpCameraLabel.Size = new System.Drawing.Size(64, 16);
			mpCameraLabel.TabIndex = 86;
			mpCameraLabel.Text = "Camera";
			// 
			// mpDefaultLabel
			// 
			mpDefaultLabel.Location = new System.Drawing.Point(384, 40);
			mpDefaultLabel.Name = "mpDefaultLabel";
			mpDefaultLabel.Size = new System.Drawing.Size(64, 16);
			mpDefaultLabel.TabIndex = 92;
			mpDefaultLabel.Text = "Default";
			// 
			// mpGainDefaultTextBox
			// 
			mpGainDefaultTextBox.Location = new System.Drawing.Point(384, 126);
			mpGainDefaultTextBox.Name = "mpGainDefaultTextBox";
			mpGainDefaultTextBox.ReadOnly = true;
			mpGainDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainDefaultTextBox.TabIndex = 91;
			// 
			// mpShutterDefaultTextBox
			// 
			mpShutterDefaultTextBox.Location = new System.Drawing.Point(384, 157);
			mpShutterDefaultTextBox.Name = "mpShutterDefaultTextBox";
			mpShutterDefaultTextBox.ReadOnly = true;
			mpShutterDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterDefaultTextBox.TabIndex = 90;
			// 
			// mpExposureDefaultTextBox
			// 
			mpExposureDefaultTextBox.Location = new System.Drawing.Point(384, 95);
			mpExposureDefaultTextBox.Name = "mpExposureDefaultTextBox";
			mpExposureDefaultTextBox.ReadOnly = true;
			mpExposureDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureDefaultTextBox.TabIndex = 89;
			// 
			// mpGainCurrentTextBox
			// 
			mpGainCurrentTextBox.Location = new System.Drawing.Point(168, 126);
			mpGainCurrentTextBox.Name = "mpGainCurrentTextBox";
			mpGainCurrentTextBox.ReadOnly = true;
			mpGainCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainCurrentTextBox.TabIndex = 96;
			// 
			// mpShutterCurrentTextBox
			// 
			mpShutterCurrentTextBox.Location = new System.Drawing.Point(168, 157);
			mpShutterCurrentTextBox.Name = "mpShutterCurrentTextBox";
			mpShutterCurrentTextBox.ReadOnly = true;
			mpShutterCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterCurrentTextBox.TabIndex = 95;
			// 
			// mpExposureCurrentTextBox
			// 
			mpExposureCurrentTextBox.Location = new System.Drawing.Point(168, 95);
			mpExposureCurrentTextBox.Name = "mpExposureCurrentTextBox";
			mpExposureCurrentTextBox.ReadOnly = true;
			mpExposureCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureCurrentTextBox.TabIndex = 94;
			// 
			// mpBrightnessCurrentTextBox
			// 
			mpBrightnessCurrentTextBox.Location = new System.Drawing.Point(168, 64);
			mpBrightnessCurrentTextBox.Name = "mpBrightnessCurrentTextBox";
			mpBrightnessCurrentTextBox.ReadOnly = true;
			mpBrightnessCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessCurrentTextBox.TabIndex = 93;
			// 
			// mpBroadcastCheckBox
			// 
			mpBroadcastCheckBox.Location = new System.Drawing.Point(240, 12);
			mpBroadcastCheckBox.Name = "mpBroadcastCheckBox";
			mpBroadcastCheckBox.Size = new System.Drawing.Size(160, 16);
			mpBroadcastCheckBox.TabIndex = 98;
			mpBroadcastCheckBox.Text = "Broadcast To All Cameras";
			// 
			// mpShutterTextBox
			// 
			mpShutterTextBox.Location = new System.Drawing.Point(96, 157);
			mpShutterTextBox.Name = "mpShutterTextBox";
			mpShutterTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterTextBox.TabIndex = 99;
			mpShutterTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpGainTextBox
			// 
			mpGainTextBox.Location = new System.Drawing.Point(96, 126);
			mpGainTextBox.Name = "mpGainTextBox";
			mpGainTextBox.Size = new System.Drawing.Size(64, 20);
			mpGainTextBox.TabIndex = 100;
			mpGainTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpBrightnessTextBox
			// 
			mpBrightnessTextBox.Location = new System.Drawing.Point(96, 64);
			mpBrightnessTextBox.Name = "mpBrightnessTextBox";
			mpBrightnessTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessTextBox.TabIndex = 101;
			mpBrightnessTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpExposureTextBox
			// 
			mpExposureTextBox.Location = new System.Drawing.Point(96, 95);
			mpExposureTextBox.Name = "mpExposureTextBox";
			mpExposureTextBox.Size = new System.Drawing.Size(64, 20);
			mpExposureTextBox.TabIndex = 102;
			mpExposureTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpBrightnessDefaultTextBox
			// 
			mpBrightnessDefaultTextBox.Location = new System.Drawing.Point(384, 64);
			mpBrightnessDefaultTextBox.Name = "mpBrightnessDefaultTextBox";
			mpBrightnessDefaultTextBox.ReadOnly = true;
			mpBrightnessDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpBrightnessDefaultTextBox.TabIndex = 88;
			// 
			// mpCurrentLabel
			// 
			mpCurrentLabel.Location = new System.Drawing.Point(168, 40);
			mpCurrentLabel.Name = "mpCurrentLabel";
			mpCurrentLabel.Size = new System.Drawing.Size(64, 16);
			mpCurrentLabel.TabIndex = 97;
			mpCurrentLabel.Text = "Current";
			// 
			// mpSharpnessLabel
			// 
			mpSharpnessLabel.Location = new System.Drawing.Point(8, 192);
			mpSharpnessLabel.Name = "mpSharpnessLabel";
			mpSharpnessLabel.Size = new System.Drawing.Size(88, 16);
			mpSharpnessLabel.TabIndex = 103;
			mpSharpnessLabel.Text = "Sharpness";
			// 
			// mpSharpnessTextBox
			// 
			mpSharpnessTextBox.Location = new System.Drawing.Point(96, 188);
			mpSharpnessTextBox.Name = "mpSharpnessTextBox";
			mpSharpnessTextBox.Size = new System.Drawing.Size(64, 20);
			mpSharpnessTextBox.TabIndex = 109;
			mpSharpnessTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpSharpnessCurrentTextBox
			// 
			mpSharpnessCurrentTextBox.Location = new System.Drawing.Point(168, 188);
			mpSharpnessCurrentTextBox.Name = "mpSharpnessCurrentTextBox";
			mpSharpnessCurrentTextBox.ReadOnly = true;
			mpSharpnessCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpSharpnessCurrentTextBox.TabIndex = 108;
			// 
			// mpSharpnessDefaultTextBox
			// 
			mpSharpnessDefaultTextBox.Location = new System.Drawing.Point(384, 188);
			mpSharpnessDefaultTextBox.Name = "mpSharpnessDefaultTextBox";
			mpSharpnessDefaultTextBox.ReadOnly = true;
			mpSharpnessDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpSharpnessDefaultTextBox.TabIndex = 107;
			// 
			// mpSharpnessMaximumTextBox
			// 
			mpSharpnessMaximumTextBox.Location = new System.Drawing.Point(312, 188);
			mpSharpnessMaximumTextBox.Name = "mpSharpnessMaximumTextBox";
			mpSharpnessMaximumTextBox.ReadOnly = true;
			mpSharpnessMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpSharpnessMaximumTextBox.TabIndex = 106;
			// 
			// mpSharpnessMinimumTextBox
			// 
			mpSharpnessMinimumTextBox.Location = new System.Drawing.Point(240, 188);
			mpSharpnessMinimumTextBox.Name = "mpSharpnessMinimumTextBox";
			mpSharpnessMinimumTextBox.ReadOnly = true;
			mpSharpnessMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpSharpnessMinimumTextBox.TabIndex = 105;
			// 
			// mpSharpnessCheckBox
			// 
			mpSharpnessCheckBox.Location = new System.Drawing.Point(536, 196);
			mpSharpnessCheckBox.Name = "mpSharpnessCheckBox";
			mpSharpnessCheckBox.Size = new System.Drawing.Size(80, 16);
			mpSharpnessCheckBox.TabIndex = 104;
			mpSharpnessCheckBox.Text = "Automatic";
			mpSharpnessCheckBox.CheckedChanged += new System.EventHandler(ParameterCheckBox_CheckedChanged);
			// 
			// mpShutterCheckBox
			// 
			mpShutterCheckBox.Location = new System.Drawing.Point(536, 164);
			mpShutterCheckBox.Name = "mpShutterCheckBox";
			mpShutterCheckBox.Size = new System.Drawing.Size(80, 16);
			mpShutterCheckBox.TabIndex = 64;
			mpShutterCheckBox.Text = "Automatic";
			mpShutterCheckBox.CheckedChanged += new System.EventHandler(ParameterCheckBox_CheckedChanged);
			// 
			// mpGainCheckBox
			// 
			mpGainCheckBox.Location = new System.Drawing.Point(536, 132);
			mpGainCheckBox.Name = "mpGainCheckBox";
			mpGainCheckBox.Size = new System.Drawing.Size(80, 16);
			mpGainCheckBox.TabIndex = 67;
			mpGainCheckBox.Text = "Automatic";
			mpGainCheckBox.CheckedChanged += new System.EventHandler(ParameterCheckBox_CheckedChanged);
			// 
			// mpRedGainLabel
			// 
			mpRedGainLabel.Location = new System.Drawing.Point(8, 223);
			mpRedGainLabel.Name = "mpRedGainLabel";
			mpRedGainLabel.Size = new System.Drawing.Size(88, 16);
			mpRedGainLabel.TabIndex = 110;
			mpRedGainLabel.Text = "Red Gain";
			// 
			// mpRedGainTextBox
			// 
			mpRedGainTextBox.Location = new System.Drawing.Point(96, 219);
			mpRedGainTextBox.Name = "mpRedGainTextBox";
			mpRedGainTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainTextBox.TabIndex = 115;
			mpRedGainTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRedGainCurrentTextBox
			// 
			mpRedGainCurrentTextBox.Location = new System.Drawing.Point(168, 219);
			mpRedGainCurrentTextBox.Name = "mpRedGainCurrentTextBox";
			mpRedGainCurrentTextBox.ReadOnly = true;
			mpRedGainCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainCurrentTextBox.TabIndex = 114;
			// 
			// mpRedGainDefaultTextBox
			// 
			mpRedGainDefaultTextBox.Location = new System.Drawing.Point(384, 219);
			mpRedGainDefaultTextBox.Name = "mpRedGainDefaultTextBox";
			mpRedGainDefaultTextBox.ReadOnly = true;
			mpRedGainDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainDefaultTextBox.TabIndex = 113;
			// 
			// mpRedGainMaximumTextBox
			// 
			mpRedGainMaximumTextBox.Location = new System.Drawing.Point(312, 219);
			mpRedGainMaximumTextBox.Name = "mpRedGainMaximumTextBox";
			mpRedGainMaximumTextBox.ReadOnly = true;
			mpRedGainMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainMaximumTextBox.TabIndex = 112;
			// 
			// mpRedGainMinimumTextBox
			// 
			mpRedGainMinimumTextBox.Location = new System.Drawing.Point(240, 219);
			mpRedGainMinimumTextBox.Name = "mpRedGainMinimumTextBox";
			mpRedGainMinimumTextBox.ReadOnly = true;
			mpRedGainMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainMinimumTextBox.TabIndex = 111;
			// 
			// mpBlueGainLabel
			// 
			mpBlueGainLabel.Location = new System.Drawing.Point(8, 254);
			mpBlueGainLabel.Name = "mpBlueGainLabel";
			mpBlueGainLabel.Size = new System.Drawing.Size(88, 16);
			mpBlueGainLabel.TabIndex = 116;
			mpBlueGainLabel.Text = "Blue Gain";
			// 
			// mpBlueGainTextBox
			// 
			mpBlueGainTextBox.Location = new System.Drawing.Point(96, 250);
			mpBlueGainTextBox.Name = "mpBlueGainTextBox";
			mpBlueGainTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainTextBox.TabIndex = 121;
			mpBlueGainTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpBlueGainCurrentTextBox
			// 
			mpBlueGainCurrentTextBox.Location = new System.Drawing.Point(168, 250);
			mpBlueGainCurrentTextBox.Name = "mpBlueGainCurrentTextBox";
			mpBlueGainCurrentTextBox.ReadOnly = true;
			mpBlueGainCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainCurrentTextBox.TabIndex = 120;
			// 
			// mpBlueGainDefaultTextBox
			// 
			mpBlueGainDefaultTextBox.Location = new System.Drawing.Point(384, 250);
			mpBlueGainDefaultTextBox.Name = "mpBlueGainDefaultTextBox";
			mpBlueGainDefaultTextBox.ReadOnly = true;
			mpBlueGainDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainDefaultTextBox.TabIndex = 119;
			// 
			// mpBlueGainMaximumTextBox
			// 
			mpBlueGainMaximumTextBox.Location = new System.Drawing.Point(312, 250);
			mpBlueGainMaximumTextBox.Name = "mpBlueGainMaximumTextBox";
			mpBlueGainMaximumTextBox.ReadOnly = true;
			mpBlueGainMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainMaximumTextBox.TabIndex = 118;
			// 
			// mpBlueGainMinimumTextBox
			// 
			mpBlueGainMinimumTextBox.Location = new System.Drawing.Point(240, 250);
			mpBlueGainMinimumTextBox.Name = "mpBlueGainMinimumTextBox";
			mpBlueGainMinimumTextBox.ReadOnly = true;
			mpBlueGainMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainMinimumTextBox.TabIndex = 117;
			// 
			// mpRedGainRegisterTextBox
			// 
			mpRedGainRegisterTextBox.Location = new System.Drawing.Point(456, 219);
			mpRedGainRegisterTextBox.Name = "mpRedGainRegisterTextBox";
			mpRedGainRegisterTextBox.ReadOnly = true;
			mpRedGainRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpRedGainRegisterTextBox.TabIndex = 125;
			// 
			// mpBlueGainRegisterTextBox
			// 
			mpBlueGainRegisterTextBox.Location = new System.Drawing.Point(456, 250);
			mpBlueGainRegisterTextBox.Name = "mpBlueGainRegisterTextBox";
			mpBlueGainRegisterTextBox.ReadOnly = true;
			mpBlueGainRegisterTextBox.Size = new System.Drawing.Size(64, 20);
			mpBlueGainRegisterTextBox.TabIndex = 131;
			// 
			// mpAutoWhiteBalanceCheckBox
			// 
			mpAutoWhiteBalanceCheckBox.Checked = true;
			mpAutoWhiteBalanceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			mpAutoWhiteBalanceCheckBox.Location = new System.Drawing.Point(168, 314);
			mpAutoWhiteBalanceCheckBox.Name = "mpAutoWhiteBalanceCheckBox";
			mpAutoWhiteBalanceCheckBox.Size = new System.Drawing.Size(200, 16);
			mpAutoWhiteBalanceCheckBox.TabIndex = 134;
			mpAutoWhiteBalanceCheckBox.Text = "Adjust White Balance Automatically";
			mpAutoWhiteBalanceCheckBox.CheckedChanged += new System.EventHandler(ParameterCheckBox_CheckedChanged);
			// 
			// mpShutterScaleTextBox
			// 
			mpShutterScaleTextBox.Location = new System.Drawing.Point(96, 312);
			mpShutterScaleTextBox.Name = "mpShutterScaleTextBox";
			mpShutterScaleTextBox.Size = new System.Drawing.Size(64, 20);
			mpShutterScaleTextBox.TabIndex = 136;
			mpShutterScaleTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpShutterScaleLabel
			// 
			mpShutterScaleLabel.Location = new System.Drawing.Point(8, 316);
			mpShutterScaleLabel.Name = "mpShutterScaleLabel";
			mpShutterScaleLabel.Size = new System.Drawing.Size(88, 16);
			mpShutterScaleLabel.TabIndex = 135;
			mpShutterScaleLabel.Text = "Shutter Scale";
			// 
			// mpGammaLabel
			// 
			mpGammaLabel.Location = new System.Drawing.Point(8, 285);
			mpGammaLabel.Name = "mpGammaLabel";
			mpGammaLabel.Size = new System.Drawing.Size(88, 16);
			mpGammaLabel.TabIndex = 137;
			mpGammaLabel.Text = "Gamma";
			// 
			// mpGammaTextBox
			// 
			mpGammaTextBox.Location = new System.Drawing.Point(96, 281);
			mpGammaTextBox.Name = "mpGammaTextBox";
			mpGammaTextBox.Size = new System.Drawing.Size(64, 20);
			mpGammaTextBox.TabIndex = 142;
			mpGammaTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpGammaCurrentTextBox
			// 
			mpGammaCurrentTextBox.Location = new System.Drawing.Point(168, 281);
			mpGammaCurrentTextBox.Name = "mpGammaCurrentTextBox";
			mpGammaCurrentTextBox.ReadOnly = true;
			mpGammaCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpGammaCurrentTextBox.TabIndex = 141;
			// 
			// mpGammaDefaultTextBox
			// 
			mpGammaDefaultTextBox.Location = new System.Drawing.Point(384, 281);
			mpGammaDefaultTextBox.Name = "mpGammaDefaultTextBox";
			mpGammaDefaultTextBox.ReadOnly = true;
			mpGammaDefaultTextBox.Size = new System.Drawing.Size(64, 20);
			mpGammaDefaultTextBox.TabIndex = 140;
			// 
			// mpGammaMaximumTextBox
			// 
			mpGammaMaximumTextBox.Location = new System.Drawing.Point(312, 281);
			mpGammaMaximumTextBox.Name = "mpGammaMaximumTextBox";
			mpGammaMaximumTextBox.ReadOnly = true;
			mpGammaMaximumTextBox.Size = new System.Drawing.Size(64, 20);
			mpGammaMaximumTextBox.TabIndex = 139;
			// 
			// mpGammaMinimumTextBox
			// 
			mpGammaMinimumTextBox.Location = new System.Drawing.Point(240, 281);
			mpGammaMinimumTextBox.Name = "mpGammaMinimumTextBox";
			mpGammaMinimumTextBox.ReadOnly = true;
			mpGammaMinimumTextBox.Size = new System.Drawing.Size(64, 20);
			mpGammaMinimumTextBox.TabIndex = 138;
			// 
			// mpRoiWidthLabel
			// 
			mpRoiWidthLabel.AutoSize = true;
			mpRoiWidthLabel.Location = new System.Drawing.Point(85, 18);
			mpRoiWidthLabel.Name = "mpRoiWidthLabel";
			mpRoiWidthLabel.Size = new System.Drawing.Size(35, 13);
			mpRoiWidthLabel.TabIndex = 144;
			mpRoiWidthLabel.Text = "Width";
			// 
			// mpRoiWidthTextBox
			// 
			mpRoiWidthTextBox.Location = new System.Drawing.Point(85, 35);
			mpRoiWidthTextBox.Name = "mpRoiWidthTextBox";
			mpRoiWidthTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiWidthTextBox.TabIndex = 143;
			mpRoiWidthTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRoiHeightTextBox
			// 
			mpRoiHeightTextBox.Location = new System.Drawing.Point(155, 35);
			mpRoiHeightTextBox.Name = "mpRoiHeightTextBox";
			mpRoiHeightTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiHeightTextBox.TabIndex = 145;
			mpRoiHeightTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRoiHeightLabel
			// 
			mpRoiHeightLabel.AutoSize = true;
			mpRoiHeightLabel.Location = new System.Drawing.Point(155, 19);
			mpRoiHeightLabel.Name = "mpRoiHeightLabel";
			mpRoiHeightLabel.Size = new System.Drawing.Size(38, 13);
			mpRoiHeightLabel.TabIndex = 146;
			mpRoiHeightLabel.Text = "Height";
			// 
			// mpRoiLeftLabel
			// 
			mpRoiLeftLabel.AutoSize = true;
			mpRoiLeftLabel.Location = new System.Drawing.Point(225, 19);
			mpRoiLeftLabel.Name = "mpRoiLeftLabel";
			mpRoiLeftLabel.Size = new System.Drawing.Size(25, 13);
			mpRoiLeftLabel.TabIndex = 148;
			mpRoiLeftLabel.Text = "Left";
			// 
			// mpRoiLeftTextBox
			// 
			mpRoiLeftTextBox.Location = new System.Drawing.Point(225, 35);
			mpRoiLeftTextBox.Name = "mpRoiLeftTextBox";
			mpRoiLeftTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiLeftTextBox.TabIndex = 147;
			mpRoiLeftTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRoiTopLabel
			// 
			mpRoiTopLabel.AutoSize = true;
			mpRoiTopLabel.Location = new System.Drawing.Point(295, 17);
			mpRoiTopLabel.Name = "mpRoiTopLabel";
			mpRoiTopLabel.Size = new System.Drawing.Size(26, 13);
			mpRoiTopLabel.TabIndex = 150;
			mpRoiTopLabel.Text = "Top";
			// 
			// mpRoiTopTextBox
			// 
			mpRoiTopTextBox.Location = new System.Drawing.Point(295, 34);
			mpRoiTopTextBox.Name = "mpRoiTopTextBox";
			mpRoiTopTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiTopTextBox.TabIndex = 149;
			mpRoiTopTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRoiWidthCurrentTextBox
			// 
			mpRoiWidthCurrentTextBox.Location = new System.Drawing.Point(85, 61);
			mpRoiWidthCurrentTextBox.Name = "mpRoiWidthCurrentTextBox";
			mpRoiWidthCurrentTextBox.ReadOnly = true;
			mpRoiWidthCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiWidthCurrentTextBox.TabIndex = 151;
			// 
			// mpRoiHeightCurrentTextBox
			// 
			mpRoiHeightCurrentTextBox.Location = new System.Drawing.Point(155, 61);
			mpRoiHeightCurrentTextBox.Name = "mpRoiHeightCurrentTextBox";
			mpRoiHeightCurrentTextBox.ReadOnly = true;
			mpRoiHeightCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiHeightCurrentTextBox.TabIndex = 152;
			// 
			// mpRoiLeftCurrentTextBox
			// 
			mpRoiLeftCurrentTextBox.Location = new System.Drawing.Point(225, 61);
			mpRoiLeftCurrentTextBox.Name = "mpRoiLeftCurrentTextBox";
			mpRoiLeftCurrentTextBox.ReadOnly = true;
			mpRoiLeftCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiLeftCurrentTextBox.TabIndex = 153;
			// 
			// mpRoiTopCurrentTextBox
			// 
			mpRoiTopCurrentTextBox.Location = new System.Drawing.Point(295, 60);
			mpRoiTopCurrentTextBox.Name = "mpRoiTopCurrentTextBox";
			mpRoiTopCurrentTextBox.ReadOnly = true;
			mpRoiTopCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiTopCurrentTextBox.TabIndex = 154;
			// 
			// mpRoiGroupBox
			// 
			mpRoiGroupBox.Controls.Add(mpRoiPacketSizeCurrentTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiPacketSizeLabel);
			mpRoiGroupBox.Controls.Add(mpRoiPacketSizeTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiCurrentLabel);
			mpRoiGroupBox.Controls.Add(mpRoiParameterLabel);
			mpRoiGroupBox.Controls.Add(mpRoiTopCurrentTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiLeftCurrentTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiHeightCurrentTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiWidthCurrentTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiTopLabel);
			mpRoiGroupBox.Controls.Add(mpRoiTopTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiLeftLabel);
			mpRoiGroupBox.Controls.Add(mpRoiLeftTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiHeightLabel);
			mpRoiGroupBox.Controls.Add(mpRoiHeightTextBox);
			mpRoiGroupBox.Controls.Add(mpRoiWidthLabel);
			mpRoiGroupBox.Controls.Add(mpRoiWidthTextBox);
			mpRoiGroupBox.Location = new System.Drawing.Point(11, 348);
			mpRoiGroupBox.Name = "mpRoiGroupBox";
			mpRoiGroupBox.Size = new System.Drawing.Size(446, 94);
			mpRoiGroupBox.TabIndex = 143;
			mpRoiGroupBox.TabStop = false;
			mpRoiGroupBox.Text = "Region Of Interest";
			// 
			// mpRoiPacketSizeCurrentTextBox
			// 
			mpRoiPacketSizeCurrentTextBox.Location = new System.Drawing.Point(365, 60);
			mpRoiPacketSizeCurrentTextBox.Name = "mpRoiPacketSizeCurrentTextBox";
			mpRoiPacketSizeCurrentTextBox.ReadOnly = true;
			mpRoiPacketSizeCurrentTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiPacketSizeCurrentTextBox.TabIndex = 159;
			// 
			// mpRoiPacketSizeLabel
			// 
			mpRoiPacketSizeLabel.AutoSize = true;
			mpRoiPacketSizeLabel.Location = new System.Drawing.Point(365, 17);
			mpRoiPacketSizeLabel.Name = "mpRoiPacketSizeLabel";
			mpRoiPacketSizeLabel.Size = new System.Drawing.Size(64, 13);
			mpRoiPacketSizeLabel.TabIndex = 158;
			mpRoiPacketSizeLabel.Text = "Packet Size";
			// 
			// mpRoiPacketSizeTextBox
			// 
			mpRoiPacketSizeTextBox.Location = new System.Drawing.Point(365, 34);
			mpRoiPacketSizeTextBox.Name = "mpRoiPacketSizeTextBox";
			mpRoiPacketSizeTextBox.Size = new System.Drawing.Size(64, 20);
			mpRoiPacketSizeTextBox.TabIndex = 157;
			mpRoiPacketSizeTextBox.TextChanged += new System.EventHandler(ParameterTextBox_TextChanged);
			// 
			// mpRoiCurrentLabel
			// 
			mpRoiCurrentLabel.Location = new System.Drawing.Point(15, 61);
			mpRoiCurrentLabel.Name = "mpRoiCurrentLabel";
			mpRoiCurrentLabel.Size = new System.Drawing.Size(64, 16);
			mpRoiCurrentLabel.TabIndex = 156;
			mpRoiCurrentLabel.Text = "Current";
			// 
			// mpRoiParameterLabel
			// 
			mpRoiParameterLabel.Location = new System.Drawing.Point(15, 38);
			mpRoiParameterLabel.Name = "mpRoiParameterLabel";
			mpRoiParameterLabel.Size = new System.Drawing.Size(64, 16);
			mpRoiParameterLabel.TabIndex = 155;
			mpRoiParameterLabel.Text = "Parameter";
			// 
			// AcquisitionHandyScanCameraForm
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(610, 457);
			Controls.Add(mpRoiGroupBox);
			Controls.Add(mpGammaTextBox);
			Controls.Add(mpGammaCurrentTextBox);
			Controls.Add(mpGammaDefaultTextBox);
			Controls.Add(mpGammaMaximumTextBox);
			Controls.Add(mpGammaMinimumTextBox);
			Controls.Add(mpGammaLabel);
			Controls.Add(mpShutterScaleTextBox);
			Controls.Add(mpShutterScaleLabel);
			Controls.Add(mpAutoWhiteBalanceCheckBox);
			Controls.Add(mpBlueGainRegisterTextBox);
			Controls.Add(mpRedGainRegisterTextBox);
			Controls.Add(mpBlueGainTextBox);
			Controls.Add(mpBlueGainCurrentTextBox);
			Controls.Add(mpBlueGainDefaultTextBox);
			Controls.Add(mpBlueGainMaximumTextBox);
			Controls.Add(mpBlueGainMinimumTextBox);
			Controls.Add(mpBlueGainLabel);
			Controls.Add(mpRedGainTextBox);
			Controls.Add(mpRedGainCurrentTextBox);
			Controls.Add(mpRedGainDefaultTextBox);
			Controls.Add(mpRedGainMaximumTextBox);
			Controls.Add(mpRedGainMinimumTextBox);
			Controls.Add(mpRedGainLabel);
			Controls.Add(mpSharpnessTextBox);
			Controls.Add(mpSharpnessCurrentTextBox);
			Controls.Add(mpSharpnessDefaultTextBox);
			Controls.Add(mpSharpnessMaximumTextBox);
			Controls.Add(mpSharpnessMinimumTextBox);
			Controls.Add(mpSharpnessCheckBox);
			Controls.Add(mpSharpnessLabel);
			Controls.Add(mpExposureTextBox);
			Controls.Add(mpBrightnessTextBox);
			Controls.Add(mpGainTextBox);
			Controls.Add(mpShutterTextBox);
			Controls.Add(mpBroadcastCheckBox);
			Controls.Add(mpGainCurrentTextBox);
			Controls.Add(mpShutterCurrentTextBox);
			Controls.Add(mpExposureCurrentTextBox);
			Controls.Add(mpBrightnessCurrentTextBox);
			Controls.Add(mpGainDefaultTextBox);
			Controls.Add(mpShutterDefaultTextBox);
			Controls.Add(mpExposureDefaultTextBox);
			Controls.Add(mpBrightnessDefaultTextBox);
			Controls.Add(mpGainRegisterTextBox);
			Controls.Add(mpGainMaximumTextBox);
			Controls.Add(mpGainMinimumTextBox);
			Controls.Add(mpShutterRegisterTextBox);
			Controls.Add(mpShutterMaximumTextBox);
			Controls.Add(mpShutterMinimumTextBox);
			Controls.Add(mpExposureRegisterTextBox);
			Controls.Add(mpExposureMaximumTextBox);
			Controls.Add(mpExposureMinimumTextBox);
			Controls.Add(mpBrightnessRegisterTextBox);
			Controls.Add(mpBrightnessMaximumTextBox);
			Controls.Add(mpBrightnessMinimumTextBox);
			Controls.Add(mpCurrentLabel);
			Controls.Add(mpDefaultLabel);
			Controls.Add(mpCameraComboBox);
			Controls.Add(mpCameraLabel);
			Controls.Add(mpRegisterLabel);
			Controls.Add(mpMaximumLabel);
			Controls.Add(mpMinimumLabel);
			Controls.Add(mpParameterLabel);
			Controls.Add(mpBrightnessLabel);
			Controls.Add(mpGainCheckBox);
			Controls.Add(mpGainLabel);
			Controls.Add(mpShutterCheckBox);
			Controls.Add(mpShutterLabel);
			Controls.Add(mpExposureCheckBox);
			Controls.Add(mpExposureLabel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "AcquisitionHandyScanCameraForm";
			Text = "Camera Properties";
			Closing += new System.ComponentModel.CancelEventHandler(AcquisitionHandyScanCameraForm_Closing);
			mpRoiGroupBox.ResumeLayout(false);
			mpRoiGroupBox.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Cleanup runs only on explicit disposal, not from the finalizer, because it touches
			// other managed objects.
			if (disposing)
			{
				try
				{
					Cleanup();
				}
				finally
				{
					// Runs even if Cleanup throws, so the window handle and controls are always
					// released.
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}
}
