using ProcessGui;
using UtilitiesGui;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand to draw a sphere at the parent's center
    /// </summary>
    public class DrawSphereAtCenterCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        private Color3d mpSphereColor;

        ///<summary>
        ///The sphere radius, in millimeters
        ///</summary>
        private float mRadius;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppSphereColor">the sphere color</param>
        public DrawSphereAtCenterCommand(Color3d ppSphereColor, float pRadius)
            : base(true)
        {
            // Passing true to the base enables lighting for the sphere, unlike the wire-frame
            // commands.
            this.mpSphereColor = ppSphereColor;
            this.mRadius = pRadius;
        }

        #endregion Constructors and Destructors
    }
}
