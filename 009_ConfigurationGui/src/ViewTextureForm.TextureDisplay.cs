namespace ConfigurationGui
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Resources;
	using System.Windows.Forms;
	using PhotoDisplay;
	using UtilitiesGui;

	public partial class ViewTextureForm : Form
	{
		/// <summary>
		/// The texture of the current scan, kept up to date from the configuration form's stop,
		/// scan-data, scan-change, state and quit events.
		/// </summary>
		public ViewTextureForm(ConfigurationGuiForm ppConfigurationGuiForm)
		{
			LocalizationManager.Instance().AttachRegistryLanguage();
			InitializeComponent();
			mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", Assembly.GetExecutingAssembly());
			mpBaseFormText = Text;
			Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + mpBaseFormText;
			mpConfigurationGuiForm = ppConfigurationGuiForm;
			mpPhotoDisplayControl.DisplayPaintCompleted += new PhotoDisplayControl.DisplayPaintCompletedDelegate(mpPhotoDisplayControl_DisplayPaintCompleted);
			mpConfigurationGuiForm.StopCompleted += new ConfigurationGuiForm.StopCompletedDelegate(mpConfigurationGuiForm_StopCompleted);
			mpConfigurationGuiForm.ScanDataReady += new ConfigurationGuiForm.ScanDataReadyDelegate(mpConfigurationGuiForm_ScanDataReady);
			mpConfigurationGuiForm.ScanChanged += new ConfigurationGuiForm.ScanChangedDelegate(mpConfigurationGuiForm_ScanChanged);
			mpConfigurationGuiForm.GuiStateChanged += new ConfigurationGuiForm.GuiStateChangedDelegate(mpConfigurationGuiForm_GuiStateChanged);
			mpConfigurationGuiForm.QuitCompleted += new ConfigurationGuiForm.QuitCompletedDelegate(mpConfigurationGuiForm_QuitCompleted);
		}

		public void ShowForm()
		{
			LoadTexture();
			Show();
		}

		/// <summary>
		/// Shows the texture image of the current scan. The stand-in engine builds no texture, so
		/// the display stays empty and the size reads 0 x 0.
		/// </summary>
		public void LoadTexture()
		{
			mpTextureSizeToolStripStatusLabel.Text = mpResourceManager.GetString("ViewTextureFormTextureSize") + "0 x 0";
			mpPhotoDisplayControl.Refresh();
		}

		internal void mpPhotoDisplayControl_DisplayPaintCompleted(object sender, PaintEventArgs e, bool pUsingSubSampling)
		{
		}

		internal void mpPhotoDisplayControl_MouseEnter(object sender, EventArgs e)
		{
			mpPhotoDisplayControl.Focus();
		}

		internal void mpPhotoDisplayControl_MouseMove(object sender, MouseEventArgs e)
		{
			mpPositionToolStripStatusLabel.Text = mpResourceManager.GetString("ViewTextureFormMousePosition") + e.X + ", " + e.Y;
		}
	}
}
