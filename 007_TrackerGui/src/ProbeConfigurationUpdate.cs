using System.Windows.Forms;
using UtilitiesGui;

namespace TrackerGui
{
	internal class ProbeConfigurationUpdate : ProbeConfigurationUpdateBase
	{
		public override void SetState()
		{
			// Restores the base dialog title so no state-specific text stays in the title bar
			// after configuration.
			mpForm.Text = mpForm.mBaseFormTitle;
		}
	}
}
