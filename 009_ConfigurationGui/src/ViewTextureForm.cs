/*
 * Holds the texture viewer form's shared state, used by the handlers in its designer part.
 */
namespace ConfigurationGui
{
	using System.Drawing.Imaging;
	using PhotoDisplay;
	using System.Windows.Forms;
	using Viewer3d;
	using UtilitiesGui;
	using System.Resources;
	using ProcessGui;

	public partial class ViewTextureForm : Form
	{
		private ConfigurationGuiForm mpConfigurationGuiForm;

		private string mpBaseFormText;

		private ResourceManager mpResourceManager;

		/// <summary>
		/// Set once quit completes; until then FormClosing cancels and hides the form.
		/// </summary>
		private bool mQuitting;

		private unsafe TriangleModelHeapAllocator* mpCurrentTriangleModel;

		public delegate void ViewTextureFormHideDelegate();
	}
}
