using System.Windows.Forms;

namespace TrackerGui
{
  internal class ProbeConfigurationButtonPanelUpdate : ProbeConfigurationUpdateBase
  {
    /// <summary>
    /// Updating the panel changes nothing on these buttons.
    /// </summary>
    public override void SetState()
    {
    }

    internal Panel mpPanel;
    internal Button mpApplyButton;
    internal Button mpOkButton;
    internal Button mpCancelButton;
  }
}
