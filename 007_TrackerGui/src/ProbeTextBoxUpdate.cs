/*
 * Fills a text box with the active probe's sensor serial number in decimal, and clears it when no
 * probe connection is active.
 */
using System.Windows.Forms;

using TrackerManagerCS;

namespace TrackerGui
{
  internal class ProbeTextBoxUpdate : ProbeConfigurationUpdateBase
  {
    public ProbeTextBoxUpdate(TrackerManagerGui ppTrackerGui, ProbeConfigurationForm ppForm, TextBox ppTextBox)
      : base(ppTrackerGui, ppForm)
    {
      mpTextBox = ppTextBox;
    }

    unsafe public override void SetState()
    {
      // With no probing manager attached, the text is left unchanged, unlike the no-connection
      // case below, which clears it.
      if (mpForm.mpProbingManager != null)
      {
        if (mpForm.mpProbingManager->GetActiveProbeConnectionState() != null)
        {
          // The connection state is fetched a second time here, and the serial number is formatted
          // with uint.ToString.
          uint lProbeSN = mpForm.mpProbingManager->GetActiveProbeConnectionState()->
            GetSerialNumberState()->GetSensorSerialNumber();

          mpTextBox.Text = (lProbeSN.ToString());
        }
        else
        {
          mpTextBox.Text = "";
        }
      }
    }

    internal TextBox mpTextBox;
  }
}
