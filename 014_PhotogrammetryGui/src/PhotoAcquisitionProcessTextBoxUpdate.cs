/*
 * Shows the photo acquisition process reported by the native photogrammetry manager, in a text box
 * of the configure-system control. Each SetState call asks the GUI manager for its native manager,
 * then either copies the returned text into the box or clears it.
 */
using System.Windows.Forms;
using UtilitiesGui;

namespace PhotogrammetryGui
{
    internal class PhotoAcquisitionProcessTextBoxUpdate:ConfigureSystemUpdateBase
    {
        // controls:
        private TextBox mpPhotoAcquisitionProcessTextBox;

        public PhotoAcquisitionProcessTextBoxUpdate(ConfigureSystemControl ppControl, PhotogrammetryManagerGui ppPhotogrammetryGui, TextBox ppTextBox)
            : base(ppControl, ppPhotogrammetryGui)
        {
            mpPhotoAcquisitionProcessTextBox = ppTextBox;
            mpPhotoAcquisitionProcessTextBox.Tag = this;
        }

        /// <summary>
        /// Shows the manager's photo acquisition process; empty when no manager is attached.
        /// </summary>
        public override void SetState()
        {
            unsafe
            {
                if( mpPhotogrammetryManagerGui.GetPhotogrammetryManager() != null )
                {
                    // The manager is fetched a second time for this call. The managed string is
                    // built from the returned native pointer, which is read up to its terminating
                    // null.
                    mpPhotoAcquisitionProcessTextBox.Text = new System.String( Photogrammetry.cpp.PhotogrammetryManager_GetPhotoAcquisitionProcess( mpPhotogrammetryManagerGui.GetPhotogrammetryManager() ) );
                }
                else
                {
                    mpPhotoAcquisitionProcessTextBox.Text = "";
                }
            }
        }
   }
}
