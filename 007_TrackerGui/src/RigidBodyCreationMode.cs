using System.Windows.Forms;
using Vx;

using Viewer3d;
using UtilitiesGui;
using ProcessGui;

namespace TrackerGui
{
    /// <summary>
    /// Used to indicate what Rigid Body creation type is in place.
    /// </summary>
    public enum RigidBodyCreationMode
    {
        /// <summary>
        /// Used when this form is being used to detect new features.
        /// </summary>
        DetectFeatures = 0,
        /// <summary>
        /// Used when this form is used to detect is used to select features 
        /// for an existing model.
        /// </summary>
        DetectModel,

        // Names the code uses for these modes: a message (feature) detection or a model detection.
        Message = DetectFeatures,
        Point = DetectFeatures,
        CREATE = DetectFeatures,
        Surface = DetectModel
    }

}
