/*
 * Handles boundary selection on top of UserSelectionBase. Toggling reads the current state first
 * and then selects or unselects the boundary through the inherited calls. Dispose(true) runs the
 * empty InitializeComponent.
 */
using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    public partial class UserSelectionBoundaries : UserSelectionBase, IDisposable
    {
        //---------- Class variables

        /// <summary>
        /// Keeps track of the last Boundary features selected
        /// </summary>
        int mLastSelectedFeatureIndex = -1;

        //---------- Constructor

        public UserSelectionBoundaries(ConfigurationGuiForm ppConfigurationGuiForm, UserSelectionManager ppManager)
            : base(ppConfigurationGuiForm, ppManager)
        {
        }

        private void InitializeComponent()
        {
        }

        //---------- Boundaries Selections

        public void ToggleBoundarieselection(int pIndex)
        {
            // The state is checked first so that a single call flips it: a selected boundary is
            // unselected, otherwise it is selected.
            if (IsBoundarySelected(pIndex))
            {
                UnselectBoundary(pIndex);
            }
            else
            {
                SelectBoundary(pIndex);
            }
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                InitializeComponent();
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Implementation of the Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalizer needs to run after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
