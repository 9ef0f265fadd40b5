using System;

using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    /// <summary>
    /// User parameters for entities
    /// </summary>
    public partial class UserParametersEntities : UserParametersBase, IDisposable
    {
        /// <summary>
        /// Error boudaries of current boundary
        /// </summary>
        unsafe private ErrorBoundaries* mpBoundaries;

        /// <summary>
        /// The body is empty, so this class builds no controls of its own.
        /// </summary>
        private void InitializeComponent()
        {
        }

        //---------- Constructor

        public unsafe UserParametersEntities(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
            // Starts null and nothing shown here assigns it, so GetBoundaries returns null until
            // another part sets it.
            mpBoundaries = null;
        }

        //---------- Validation methods

        public override UpdateResults ValidateParameters()
        {
            // Entities have nothing to check, so validation always passes and applying always
            // reports success.
            return (UpdateResults.ParametersValid);
       }
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ApplyParameters()
        {
            return (true);
        }

        /// <summary>
        /// This method is implemented in derived classes to reset the User Parameters
        /// for a new set of parameters from the current Feature and Model.
        /// </summary>
        public override void ResetParameters()
        {
        }

        /// <summary>
        /// Get method for the user parameters
        /// </summary>
        /// <returns>Pointer to the current entities boundary</returns>
        unsafe public void* GetBoundaries()
        {
            // Returns the raw pointer without any ownership transfer. Dispose here does not free
            // it.
            return (mpBoundaries);
        }

        /// <summary>
        /// Empty override, so a change on this panel sends no notification to the manager.
        /// </summary>
        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged)
        {
        }

        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
        }
        #region IDisposable Members

        /// <summary>
        /// Implementation of the Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
