using System.Runtime.InteropServices;
using ProcessGui;
using UtilitiesGui;


namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawMovingClippingPlanesCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// Bounding box pointer
        /// </summary>
        private unsafe BoundingBox3d* mpBoundingBox;

        /// <summary>
        /// The planes and their arrows share this colour.
        /// </summary>
        private Color3d mpClippingPlanesColor;
        
        /// <summary>
        /// When false, only the box is drawn and no manipulation transformation is created.
        /// </summary>
        private bool mUseArrows;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBoundingBox">pointer to the bounding box</param>
        /// <param name="ppClippingPlanesColor">the clipping planes color</param>
        /// <param name="pUseArrows">true if the manipulation arrows are drawn</param>
        public unsafe DrawMovingClippingPlanesCommand(BoundingBox3d* ppBoundingBox,
                                                      Color3d ppClippingPlanesColor, 
                                                      [MarshalAs(UnmanagedType.U1)]bool pUseArrows)
            : base(false)
        {
            this.mpBoundingBox = ppBoundingBox;
            this.mpClippingPlanesColor = ppClippingPlanesColor;
            this.mUseArrows = pUseArrows;
		}

        #endregion Constructors and Destructors
        
        #region Public Methods
        
        //---------------------------------------------------------------------
        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="ppViewpointManager">the point of view manager</param>
        /// <param name="ppPainter">the painter which will execute the commands</param>
        /// <param name="ppMouseManager">the mouse manager (point of view manipulations</param>
        /// <returns>true if the symbol has been displayed</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool ExecuteCommand(ViewpointManager ppViewpointManager, 
                                                   Viewer3dPainter ppPainter, 
                                                   Viewer3dMouseManagerBase ppMouseManager,
                                                   Viewer3dCache ppCache)
        {
            // Set the lighting
            ppPainter.EnableLights(this.mEnableLight);

            // Draw the bounding box
            if (this.mpBoundingBox != null)
            {   
                // The transformation is applied before drawing, so the box appears at its updated
                // position in the same frame.
                this.ApplyTransformation(ppViewpointManager, ppPainter, ppMouseManager, ppCache);

                // The box is drawn stippled and as a clipped volume, matching the last two flags
                // of DrawBoxCommand.
                ppPainter.DrawBox(this.mpBoundingBox, this.mpClippingPlanesColor, true, true);

                if (this.mUseArrows)
                {
                    // The transformation is created lazily, the first time arrows are needed. Its
                    // change flag is cleared so that creating it is not treated as a user move.
                    if (this.mpTransformation == null)
                    {
                        this.GetManageTransformation(ppViewpointManager, ppPainter);
                        this.mTransformationChanged = false;
                    }
                    ppPainter.DrawMoveClippingPlaneArrow(this.mpBoundingBox, 
                                                       this.mpTransformation.GetManipulationArrows(), 
                                                       this.mpClippingPlanesColor);
                }
            }

            // Returns true even when there is no box and nothing was drawn.
            return (true);
        }

        #endregion Public Methods
        
    }
}
