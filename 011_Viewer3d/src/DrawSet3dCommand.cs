/*
 * Holds a Set3d pointer and the color to draw it with. Unlike the other drawing commands built
 * with a fixed false, this one passes the caller's lighting flag on to the base. The untyped
 * pointer is cast inside a try, and if that throws, the base is disposed before the exception is
 * rethrown.
 */
using System;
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
    public class DrawSet3dCommand : Viewer3dCommandBase
    {
        #region Attributes
        //---------------------------------------------------------------------
        
        private unsafe Set3d *mpSet3d;
        private Color3d mpSet3dColor;
       
        #endregion Attributes

        #region Constructors and Destructors

        //---------------------------------------------------------------------
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="ppSet3d">the 3D array</param>
        public unsafe DrawSet3dCommand(void *ppSet3d, Color3d ppSet3dColor, [MarshalAs(UnmanagedType.U1)]bool pEnableLight)
            : base(pEnableLight)
        {
            this.mpSet3d = null;
            this.mpSet3dColor = ppSet3dColor;

            try
            {
                // The cast does not inspect the pointed data, so any pointer, null included, is
                // stored as given.
                this.mpSet3d = (Set3d *)ppSet3d;
            }
            catch (System.Exception)
            {
                // Disposing the base first means a failed construction does not leave the base's
                // resources waiting for the finalizer.
                base.Dispose(true);

                throw;
            }

        }

        #endregion Constructors and Destructors
    }
}
