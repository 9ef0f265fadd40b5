/*
 * Holds the state that user selection handlers share: the owning form, the manager and the string
 * table. It also keeps a pop-up flag that starts true and that subclasses can switch through the
 * virtual enable and disable methods.
 */
using System.Resources;

namespace ConfigurationGui
{
	public class UserSelectionBase
	{
		protected bool mShowPopUps;

		protected ConfigurationGuiForm mpConfigurationGuiForm;

		protected UserSelectionManager mpManager;

		protected ResourceManager mpResourceManager;

		public UserSelectionBase(ConfigurationGuiForm ppConfigurationGuiForm, UserSelectionManager ppManager)
		{
			this.mShowPopUps = true;
			this.mpConfigurationGuiForm = ppConfigurationGuiForm;
			this.mpManager = ppManager;
			this.mpResourceManager = new ResourceManager("ConfigurationGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
		}

		internal virtual void DisablePopUps()
		{
			this.mShowPopUps = false;
		}

		internal virtual void EnablePopUps()
		{
			this.mShowPopUps = true;
		}
	}
}
