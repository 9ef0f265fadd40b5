using System.Runtime.InteropServices;


namespace Viewer3d
{
    /// <summary>
    /// Class Viewer3dCommand
    /// </summary>
    public class DrawOriginCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        /// <summary>
        /// The origin color
        /// </summary>
        private Color3d mpColor;

        /// <summary>
        /// True if the origin must be dimmed
        /// </summary>
        private bool mDimmed;
        
        /// <summary>
        /// true if the color is the color member
        /// </summary>
        private bool mUseProvidedColor;
        
        /// <summary>
        /// The scale factor
        /// </summary>
        private float mScaleFactor;

        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="pDimmed">true if the origin has to be dimmed</param>
        public DrawOriginCommand([MarshalAs(UnmanagedType.U1)]bool pDimmed, [MarshalAs(UnmanagedType.U1)]bool pUseProvidedColor, Color3d ppColor, float pScaleFactor)
            : base(false)
        {
            // The caller supplies the scale factor here; the shorter constructor fixes it to 1.
            this.mpColor = ppColor;
            this.mDimmed = pDimmed;
            this.mUseProvidedColor = pUseProvidedColor;
            this.mScaleFactor = pScaleFactor;
            
		}

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="pDimmed">true if the origin has to be dimmed</param>
        public DrawOriginCommand([MarshalAs(UnmanagedType.U1)]bool pDimmed, [MarshalAs(UnmanagedType.U1)]bool pUseProvidedColor, Color3d ppColor)
            : base(false)
        {
            this.mpColor = ppColor;
            this.mDimmed = pDimmed;
            this.mUseProvidedColor = pUseProvidedColor;
            // With a factor of 1, the drawn origin length is the bare 50 or 25 chosen in
            // ExecuteCommand.
            this.mScaleFactor = 1;
            
		}

        #endregion Constructors and Destructors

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

            // Axis length before scaling. A dimmed origin is drawn at half length, e.g. factor 2
            // gives 100, or 50 when dimmed.
            float scale = 50.0f;
            if (this.mDimmed == true)
            {
                scale = 25.0f;
            }

            // draw the origin
            ppPainter.DrawOrigin(this.mScaleFactor, this.mScaleFactor * scale, this.mDimmed, this.mUseProvidedColor, this.mpColor);

            // Always returns true; nothing here can refuse to draw.
            return (true);
        }
    }
}
