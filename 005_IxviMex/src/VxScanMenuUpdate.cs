/*
 * Top of the menu update tree for the form's MenuStrip. The constructor registers updaters for six
 * top-level items: File, Edit, Scan, View, Configure and Help. SetVisible decides whether the
 * whole strip is shown.
 */
using System.Windows.Forms;

using IxviMex;

namespace IxviMex
{
    class VxScanMenuUpdate : ControlUpdateBase
    {
        MenuStrip mpMenu;

        public VxScanMenuUpdate(VxScanForm ppVxScanForm, MenuStrip ppMenu)
        	: base(ppVxScanForm)
        {
            mpMenu = ppMenu;

            AddChild(new FileMenuUpdate(ppVxScanForm, ppVxScanForm.mpFileToolStripMenuItem));
            AddChild(new EditMenuUpdate(ppVxScanForm, ppVxScanForm.mpEditToolStripMenuItem));
            AddChild(new ScanMenuUpdate(ppVxScanForm, ppVxScanForm.mpProjectToolStripMenuItem));
            AddChild(new ViewMenuUpdate(ppVxScanForm, ppVxScanForm.mpViewToolStripMenuItem));
            AddChild(new ConfigureMenuUpdate(ppVxScanForm, ppVxScanForm.mpConfigureToolStripMenuItem));
            AddChild(new HelpMenuUpdate(ppVxScanForm, ppVxScanForm.mpHelpToolStripMenuItem));
        }

        public override void SetVisible()
        {
            // Full mode always shows the strip; Simple mode shows it only if
            // GetShowMenuInSimpleMode is true; any other display mode hides it.
            bool lVisible = (GetShowMenuInSimpleMode()
                            && GetDisplayMode() == DisplayMode.Simple)
                            || GetDisplayMode() == DisplayMode.Full;

            if (mpMenu.Visible != lVisible)
            {
                mpMenu.Visible = lVisible;
            }
        }
    }
}
