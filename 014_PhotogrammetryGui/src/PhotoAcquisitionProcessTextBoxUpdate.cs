using System.Windows.Forms;
using UtilitiesGui;

namespace PhotogrammetryGui
{
    /// <summary>
    /// Holds the text box for the photo acquisition process on the configure system screen.
    /// </summary>
    internal class PhotoAcquisitionProcessTextBoxUpdate:ConfigureSystemUpdateBase
    {
        // controls:
        private TextBox mpPhotoAcquisitionProcessTextBox;
   }
}
