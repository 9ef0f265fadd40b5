using System.Runtime.InteropServices;
using System.Windows.Forms;
using ProcessGui;
using UtilitiesGui;
// using Utilities; (no such namespace: nothing of it is used here)
using OpenGl;

namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawBoxCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// Bounding box pointer
        /// </summary>
        private unsafe BoundingBox3d *mpBoundingBox;

        /// <summary>
        /// Colour of the box edges.
        /// </summary>
        private Color3d mpWireFrameColor;
        /// <summary>
        /// Stipple and clipped-volume flags are passed straight to DrawBox.
        /// </summary>
        private bool mStippledFrame;
        private bool mClippedVolume;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppBoundingBox">pointer to the bounding box</param>
        /// <param name="pWireFrameColor1">the wire frame color</param>
        /// <param name="pStippledFrame">true if the frame is stippled</param>
        /// <param name="pClippedVolume">true if the volume is clipped</param>
        public unsafe DrawBoxCommand(BoundingBox3d *ppBoundingBox, Color3d pWireFrameColor1, 
                                     [MarshalAs(UnmanagedType.U1)]bool pStippledFrame, 
                                     [MarshalAs(UnmanagedType.U1)]bool pClippedVolume)
            : base(false)
        {
            // Only the pointer is kept. The box must outlive the command.
            this.mpBoundingBox = ppBoundingBox;
            this.mpWireFrameColor = pWireFrameColor1;
            this.mStippledFrame = pStippledFrame;
            this.mClippedVolume = pClippedVolume;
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
                // A null box draws nothing, but the command still reports success.
                ppPainter.DrawBox(this.mpBoundingBox, mpWireFrameColor, this.mStippledFrame, this.mClippedVolume);
            }

            // Always true, even when nothing was drawn.
            return (true);
        }

        #endregion Public Methods
    }
}
