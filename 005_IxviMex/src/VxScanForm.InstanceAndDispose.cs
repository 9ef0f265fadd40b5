/*
 * Runs Cleanup before the base form disposes itself, and defines three button image sizes.
 */
using System;
using System.Windows.Forms;
using Exception=System.Exception;

namespace IxviMex
{
    public partial class VxScanForm : Form
    {
        // HidingDelegate: declared once, in VxScanForm.cs
        /// <summary>
        /// Holds the single shared form instance; starts null.
        /// </summary>
        private static VxScanForm spInstance = null;

        protected override void Dispose(bool e)
        {
            if (e)
            {
                // The finally block makes base.Dispose(true) run even if Cleanup throws, so the
                // base form's resources are still released while the exception propagates.
                try
                {
                    Cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // When e is false (the finalizer path), Cleanup is skipped and only the base
                // disposal runs.
                base.Dispose(false);
            }
        }

        public enum ButtonImageSize
        {
            Small = 0,
            Medium = 1,
            Big = 2,
        }
    }
}
