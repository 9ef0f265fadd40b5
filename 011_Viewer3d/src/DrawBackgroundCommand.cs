using System;
using System.Runtime.InteropServices;
using System.Drawing;
using ProcessGui;
using UtilitiesGui;


namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawBackgroundCommand: Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        
      private Color3d mpTopLeft;
      /// <summary>
      /// Corner colours are passed to the painter as top left, top right, bottom left, bottom
      /// right; keep that order in every constructor and in the draw call.
      /// </summary>
      private Color3d mpTopRight;
      private Color3d mpBottomLeft;
      private Color3d mpBottomRight;
        

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppTopLeft">the color of the top left corner</param>
        /// <param name="ppTopRight">the color of the top right corner</param>
        /// <param name="ppBottomLeft">the color of the bottom left corner</param>
        /// <param name="ppBottomRight">the color of the bottom right corner</param>
        public DrawBackgroundCommand(Color3d ppTopLeft,
                                     Color3d ppTopRight, 
                                     Color3d ppBottomLeft,
                                     Color3d ppBottomRight)

            : base(false)
        {
            // All four constructors pass false to the base, so the background is never lit.
            this.mpTopLeft = ppTopLeft;
            this.mpTopRight = ppTopRight;
            this.mpBottomLeft = ppBottomLeft;
            this.mpBottomRight = ppBottomRight;
		}

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppSubRegistryPath">the registry sub path where the colors are stored</param>
        public DrawBackgroundCommand(string ppSubRegistryPath)
            : base(false)
        {
            try
            {
                // Each corner pairs a built-in colour with a value name under ppSubRegistryPath.
                // Both top corners use the lighter blue and both bottom corners the darker one,
                // giving a vertical gradient.
                this.mpTopLeft = new Color3d("Background Top Left", 
                    System.Drawing.Color.FromArgb(255, 191, 191, 255),
                    ppSubRegistryPath, "ColorOfBackgroundTopLeft");

                this.mpTopRight = new Color3d("Background Top Right", 
                    System.Drawing.Color.FromArgb(255, 191, 191, 255), 
                    ppSubRegistryPath, "ColorOfBackgroundTopRight");

                this.mpBottomLeft = new Color3d("Background Bottom Left", 
                    System.Drawing.Color.FromArgb(255, 64, 64, 255), 
                    ppSubRegistryPath, "ColorOfBackgroundBottomLeft");

                this.mpBottomRight = new Color3d("Background Bottom Right", 
                    System.Drawing.Color.FromArgb(255, 64, 64, 255), 
                    ppSubRegistryPath, "ColorOfBackgroundBottomRight");
            }
            catch (System.Exception)
            {
                // The caller never receives a half-built command and so cannot dispose it, so base
                // resources are released here before the exception propagates.
                base.Dispose(true);

                throw;
            }
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppUniqueColor">the unique color of the background</param>
        public DrawBackgroundCommand(Color3d ppUniqueColor)
            : base(false)
        {
            // With the same colour on every corner, the gradient is flat.
            this.mpTopLeft = ppUniqueColor;
            this.mpTopRight = ppUniqueColor;
            this.mpBottomLeft = ppUniqueColor;
            this.mpBottomRight = ppUniqueColor;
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
        public override bool ExecuteCommand(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter,
                                            Viewer3dMouseManagerBase ppMouseManager, Viewer3dCache ppCache)
        {
            // Set the lighting
            ppPainter.EnableLights(this.mEnableLight);

            // Draw the background
            ppPainter.DrawBackground(mpTopLeft, mpTopRight, mpBottomLeft, mpBottomRight);

            // Always reports the background as drawn.
            return (true);
        }

        #endregion Public Methods
        
    }
}
