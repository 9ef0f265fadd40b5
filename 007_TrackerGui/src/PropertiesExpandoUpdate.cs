/*
 * Binds an expando of the tracker image view form to an updater built on
 * TrackerViewImagesUpdateBase. It only stores the expando and adds no behaviour beyond what the
 * base class gives.
 */
using UtilitiesGui;
using PhotoDisplay;
using Viewer3d;
using System.Windows.Forms;
using XPExplorerBar;

namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    // Helper class.
    internal class PropertiesExpandoUpdate : TrackerViewImagesUpdateBase
    {
        public PropertiesExpandoUpdate(TrackerManagerGui ppTrackerGui, TrackerViewImagesForm ppForm, Expando ppExpando)
            : base(ppTrackerGui, ppForm)
        {
            mpExpando = ppExpando;
        }

        private Expando mpExpando;
    }
    //-----------------------------------------------------------------------

}
