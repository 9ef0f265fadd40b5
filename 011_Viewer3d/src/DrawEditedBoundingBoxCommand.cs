using System.Runtime.InteropServices;
using ProcessGui;
using UtilitiesGui;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawEditedBoundingBoxCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// Bounding box pointer
        /// </summary>
        private unsafe BoundingBox3d* mpBoundingBox;
        
        /// <summary>
        /// Colour of the box edges. The arrows use mpArrowColor so that they can be told apart.
        /// </summary>
        private Color3d mpWireFrameColor;
        
        private Color3d mpArrowColor;
        
        private bool mStippledFrame;
        
        /// <summary>
        /// When false, no manipulation transformation is ever created by this command.
        /// </summary>
        private bool mUseArrows;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBoundingBox">pointer to the bounding box</param>
        /// <param name="ppWireFrameColor">the wire frame color</param>
        /// <param name="ppArrowColor">the arrows color</param>
        /// <param name="pStippledFrame">true if the frame is stippled</param>
        /// <param name="pUseArrows">true if the manipulation arrows are drawn</param>
        public unsafe DrawEditedBoundingBoxCommand(BoundingBox3d* ppBoundingBox,
                                          Color3d ppWireFrameColor,  
                                          Color3d ppArrowColor,  
                                          [MarshalAs(UnmanagedType.U1)]bool pStippledFrame,
                                          [MarshalAs(UnmanagedType.U1)]bool pUseArrows)
            : base(false)
        {
            this.mpBoundingBox = ppBoundingBox;
            this.mpWireFrameColor = ppWireFrameColor;
            this.mpArrowColor = ppArrowColor;
            this.mStippledFrame = pStippledFrame;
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
                // Moves the box first, so the frame shows the box after the latest arrow or
                // move-in change.
                this.ApplyTransformation(ppViewpointManager, ppPainter, ppMouseManager, ppCache);

                // The last argument is false, so the box is never drawn as a clipped volume.
                ppPainter.DrawBox(this.mpBoundingBox, this.mpWireFrameColor, this.mStippledFrame, false);

                // Arrows are hidden while the MoveObject modifier key is held, unlike the
                // clipping-plane arrows, which are always drawn when enabled.
                if ((this.mUseArrows == true) &&
                    (ppMouseManager.GetSpecialKeyPressed() != ppMouseManager.GetSpecialKeyCode(ModifierKey.MoveObject)))
                {
                    if (this.mpTransformation == null)
                    {
                        // Created on first use. The change flag is cleared so the next
                        // ApplyTransformation does not move the box just because the
                        // transformation was created.
                        this.GetManageTransformation(ppViewpointManager, ppPainter);
                        this.mTransformationChanged = false;
                    }

                    ppPainter.DrawMoveVolumeArrow(this.mpBoundingBox, 
                                                       this.mpTransformation.GetManipulationArrows(), 
                                                       this.mpArrowColor);
                }
            }

            return (true);
        }

        /// <summary>
        /// Runs only after a change, and clears the flag at the end, so each change moves the box
        /// once. This relies on mpTransformation being set whenever the flag is raised.
        /// </summary>
        public override unsafe void ApplyTransformation(ViewpointManager ppViewpointManager, 
                                                   Viewer3dPainter ppPainter,
                                                   Viewer3dMouseManagerBase ppMouseManager,
                                                   Viewer3dCache ppCache)
        {
            if ((this.mpBoundingBox != null) &&
                (this.mTransformationChanged == true))
            {
                double VolumeLength = Module1.GetBoundingBoxLength(this.mpBoundingBox);

                // If we are using arrows, the transformation has been set to the manager THEN,
                // we can let the manager compute the new camera position
                if (this.mpTransformation.GetMoveInCount() != 0)
                {
                    // A move-in count shifts the length by count steps, then clamps it.
                    VolumeLength = this.ComputeLength(VolumeLength, this.mpTransformation.GetMoveInCount());
                }
                else
                {
                    // Otherwise the arrow displacement, in millimetres, is added to the current
                    // length. A count of 0 then leaves only the clamp.
                    VolumeLength = this.mpTransformation.GetArrowsDeplacementMM() + VolumeLength;
                    VolumeLength = this.ComputeLength(VolumeLength, 0);
                }

                // The length is narrowed to float here, after clamping.
                Module1.MoveBoundingBox(this.mpBoundingBox, this.mpTransformation.GetObjectPose(), (float)VolumeLength);

                this.mTransformationChanged = false;
            }
        }
        
        #endregion Public Methods

        #region Internal Methods
        /// <summary>
        /// Compute a new distance to the object point from the point of view based on the manipulation arrows
        /// </summary>
        /// <param name="pLength">default distance (inital distance point of view/object)</param>
        /// <param name="pCount">the number of manipulator pressed</param>
        /// <returns>the computed length</returns>
        internal override double ComputeLength(double pLength, float pCount)
        {
            // Example: with pLength 80 and a count of 0, the result is clamped up to 100. With a
            // pLength of 12000, it is clamped down to 10000. The result always lies in [100,
            // 10000].
            double length = ((double)this.mMoveInValue * (double)pCount) + pLength;
            
            // Limit the distance to the scale extrema
            if (length < 1e2)
            {
                length = 1e2;
            }
            else if (length > 1e4)
            {
                length = 1e4;
            }

            return (length);            
        }

        #endregion Internal Methods

   }
}
