using System.Windows.Forms;
using System.Windows.Forms.Design;


using TrackingGui;
using UtilitiesGui;
using ProcessGui;

using XPExplorerBar;

using Viewer3d;



namespace TrackerGui
{
    //-----------------------------------------------------------------------
    /// <summary>
    /// Used to control the mode of the mouse when clicking on the translation
	/// probe mode.  Selecting TouchProbing uses the probe for creating
	/// arcs when clicking on the image.   Selecting OpticalProbing uses the
	/// options specified in the options dialog for creating markers and so on
	/// when clicking on the image.
    /// </summary>
    public enum ProbingMode
    {
        /// <summary>
        /// Attached probe is used to create arcs when in this mode.
        /// </summary>
        TouchProbing = 1,

        /// <summary>
        /// Options from the options dialog are used to create markers and so on
        /// when clicking on the image in this mode.
        /// </summary>
        OpticalProbing = 0,

        /// <summary>
        /// No probing: the probe is not used.
        /// </summary>
        NoProbing = 2,

        /// <summary>
        /// The probe scans continuously.
        /// </summary>
        ScanningProbing = 3,

        // Names the other parts use for these modes.
        PROBING_MODE_STANDARD = TouchProbing,
        Master = 4,
        Slave = 5
    }
    //-----------------------------------------------------------------------
}
