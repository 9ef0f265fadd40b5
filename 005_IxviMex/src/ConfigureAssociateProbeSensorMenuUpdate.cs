/*
 * Keeps one menu item's enabled and available flags in step with tracker and configuration state.
 * The constructor shows and enables the item, SetEnabled follows whether a probe can be
 * associated, and SetAvailable follows whether probing is supported.
 */
namespace IxviMex
{
	using System.Windows.Forms;
	using ConfigurationGui;

	internal class ConfigureAssociateProbeSensorMenuUpdate
		: ControlUpdateBase
	{
		/// <summary>
		/// Menu item driven by this updater. It is set once in the constructor, and only its
		/// Enabled and Available flags are written.
		/// </summary>
		private ToolStripMenuItem mpMenu;

		//------------------------------------------------------------------------------
		// ConfigureAssociateProbeSensorMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureAssociateProbeSensorMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpMenu.Enabled = true;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			bool lEnabled = GetTrackerManagerGui().IsAssociateProbePossible();

			// Enabled is written only when it differs, so an unchanged state leaves the item
			// untouched.
			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsProbingSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}
	}
}
