/*
 * Stores the owner, text, caption and icon for a standard message box and shows it only when Show
 * is called, always with a single OK button; each call to Show opens the same dialog again.
 */
using System.Windows.Forms;
using System.Resources;

namespace UtilitiesGui
{
    public class MesssageBox
    {
        IWin32Window mpOwner;
        string mpText;
        string mpCaption;
        MessageBoxButtons mButtons;
        MessageBoxIcon mIcon;

        public MesssageBox(IWin32Window ppOwner, string ppText, string ppCaption, MessageBoxIcon pIcon)
        {
            mpOwner = ppOwner;
            mpText = ppText;
            mpCaption = ppCaption;
            mButtons = MessageBoxButtons.OK;
            mIcon = pIcon;
        }

        public void Show()
        {
            MessageBox.Show(mpOwner, mpText, mpCaption, mButtons, mIcon);

        }
    }
}
