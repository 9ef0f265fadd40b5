using System.Runtime.InteropServices;

namespace Viewer3d
{
    /// <summary>
    /// Draws the contour of the Texture Projection parallellogram
    /// </summary>
    public class DrawTextureProjectionCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Pointer to the scan containing the projection primitive to draw
        /// </summary>
        private unsafe Scan* mpScan;
        /// <summary>
        /// Pointer to the texture projection primitive to draw
        /// </summary>
        private unsafe TextureProjectionPrimitive* mpProjectionPrimitive;
        /// <summary>
        /// Projection Primitive color
        /// </summary>
        private Color3d mpColor;
        /// <summary>
        /// Edited area color
        /// </summary>
        private Color3d mpEditedColor;
        /// <summary>
        /// Show Primitive outline
        /// </summary>
        private bool mShowPrimitive;


        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawTextureProjectionCommand(Scan* ppScan, 
            TextureProjectionPrimitive* ppProjectionPrimitive,
            Color3d ppColor,
            Color3d ppEditedColor,
            [MarshalAs(UnmanagedType.U1)] bool pShowPrimitive) 
            : base(false)
        {
            // Both native pointers are stored as given and have to outlive the command.
            mpScan = ppScan;
            // May be null, in which case ApplyTransformation does nothing.
            mpProjectionPrimitive = ppProjectionPrimitive;
            mpColor = ppColor;
            mpEditedColor = ppEditedColor;
            mShowPrimitive = pShowPrimitive;
        }
        /// <summary>
        /// Applies the current transformation to the projection primitive
        /// </summary>
        public override unsafe void ApplyTransformation(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // Only if we have a projection
            if (mpProjectionPrimitive != null && mTransformationChanged)
            {
                // Update changes that where applied to the projection
                TextureProjectionPrimitive.SetObjectPose(mpProjectionPrimitive, mpTransformation.GetObjectPose());
                // The flag is cleared after the pose is written, so an unchanged transformation is
                // not pushed to the primitive again.
                mTransformationChanged = false;
            }

            // No need to propagate to base class : we did not use its DrawContext
        }
    }

}
