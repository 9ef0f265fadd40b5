/*
 * Base control for views: derived classes raise UpdateRequested through raise_UpdateRequested and
 * may override UpdateControl, which returns false here, and Terminate, which does nothing here.
 */
using System.Windows.Forms;

namespace UtilitiesGui
{
    public class VxUserControl : UserControl
    {
        public delegate void UpdateRequestedDelegate();
        /// <summary>
        /// Raised by derived views through raise_UpdateRequested.
        /// </summary>
        public event UpdateRequestedDelegate UpdateRequested;

        protected void raise_UpdateRequested()
        {
            // Copying the delegate first means a handler removed after the null check cannot leave
            // a null to invoke.
            UpdateRequestedDelegate e = UpdateRequested;
            if (e != null)
            {
                e();
            }
        }

        private System.ComponentModel.Container components;

        public VxUserControl():base()
        {
            try {
                InitializeComponent();
            } catch {
                base.Dispose(true);
                throw;
            }
        }

        public virtual bool UpdateControl()
        {
            return false;
        }

        public virtual void Terminate()
        {
        }

        private void DisposeComponents()
        {
            System.ComponentModel.Container lpContainer = components;
            if (lpContainer != null) {
                lpContainer.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// The base Dispose sits in finally so it still runs if disposing the container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
