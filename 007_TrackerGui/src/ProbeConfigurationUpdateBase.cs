/*
 * Base for probe configuration form updaters, passing the tracker GUI to its own base and keeping
 * the form whose controls they update.
 */
using System.Windows.Forms;

namespace TrackerGui
{
  internal class ProbeConfigurationUpdateBase : ControlUpdateBase
  {
    public ProbeConfigurationUpdateBase(
      TrackerManagerGui ppTrackerGui, 
      ProbeConfigurationForm ppForm) :
      base(ppTrackerGui)
    {
      mpForm = ppForm;
    }

    internal ProbeConfigurationForm mpForm;
  }
}
