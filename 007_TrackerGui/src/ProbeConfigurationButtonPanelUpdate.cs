/*
 * Groups the probe configuration form's button panel and its apply, OK and cancel buttons into one
 * updater. SetState is overridden to change nothing, and the controls stay reachable through
 * internal fields.
 */
using System.Windows.Forms;

namespace TrackerGui
{
  internal class ProbeConfigurationButtonPanelUpdate : ProbeConfigurationUpdateBase
  {
    public ProbeConfigurationButtonPanelUpdate(TrackerManagerGui ppTrackerGui, ProbeConfigurationForm ppForm,
      Panel ppPanel, Button ppApplyButton, Button ppOkButton, Button ppCancelButton) : base(ppTrackerGui, ppForm)
    {
      mpPanel = ppPanel;
      mpApplyButton = ppApplyButton;
      mpOkButton = ppOkButton;
      mpCancelButton = ppCancelButton;
    }

    public override void SetState()
    {
    }

    internal Panel mpPanel;
    internal Button mpApplyButton;
    internal Button mpOkButton;
    internal Button mpCancelButton;
  }
}
