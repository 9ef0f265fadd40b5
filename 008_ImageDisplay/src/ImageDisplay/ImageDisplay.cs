/*
 * Declares a delegate type with a Windows Forms paint handler's signature.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ImageDisplay
{
    /// <summary>
    /// Its parameters are the sender and the PaintEventArgs.
    /// </summary>
    public delegate void DisplayPaintDelegate(object sender, PaintEventArgs e);
}
