using UtilitiesGui;
using Vx;
using System.Windows.Forms;

using PhotoDisplay;
using Viewer3d;

namespace TrackerGui
{
    //-----------------------------------------------------------------------------
    // helper class
    internal class ModelButtonsUpdate : CreateModelUpdateBase
    {
        /// <summary>
        /// Accept and clear buttons of the model creation panel.
        /// </summary>
        Button mpAcceptButton;
        Button mpClearButton;
    }
}
