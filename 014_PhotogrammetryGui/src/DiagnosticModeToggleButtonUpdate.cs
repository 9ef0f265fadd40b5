/*
 * Mirrors the session configuration's diagnostic flag onto a check box, setting both its check
 * state and a caption naming the action a click would take.
 */
using System.Windows.Forms;

using UtilitiesGui;

namespace PhotogrammetryGui
{
	internal class DiagnosticModeToggleButtonUpdate : ConfigureSystemUpdateBase
	{
		private CheckBox mpToggleButton;

		public DiagnosticModeToggleButtonUpdate( ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, CheckBox ppToggleButton )
			: base( ppControl, ppPhotogrammetryGui )
		{
			mpToggleButton = ppToggleButton;
			mpToggleButton.Tag = this;
		}

		public override void SetState()
		{
			unsafe
			{
				// Without a valid session the box keeps its previous state and text.
				if( mpPhotogrammetryManagerGui.IsSessionValid() )
				{
					if( mpPhotogrammetryManagerGui.GetConfiguration()->diagnostic )
					{
						mpToggleButton.Checked = true;
						mpToggleButton.Text = "Disable Diagnostic Mode";
					}
					else
					{
						mpToggleButton.Checked = false;
						mpToggleButton.Text = "Enable Diagnostic Mode";
					}
				}
			}
		}
	}
}
