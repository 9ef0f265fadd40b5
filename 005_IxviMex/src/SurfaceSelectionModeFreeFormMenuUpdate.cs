/*
 * Keeps the free-form selection menu item checked only while GetSurfaceSelectionMode returns
 * FreeForm; the item is enabled and made available in the constructor.
 */
using ConfigurationGui;
using TrackingGui;
using PhotogrammetryGui;
using UtilitiesGui;
using ProcessGui;
using System.Windows.Forms;

namespace IxviMex
{
   /// <summary>
   /// Summary description for SurfaceSelectionModeFreeFormMenuUpdate.
   /// </summary>
   class SurfaceSelectionModeFreeFormMenuUpdate: ControlUpdateBase
   {
      private ToolStripMenuItem mpMenu;

      public SurfaceSelectionModeFreeFormMenuUpdate(VxScanForm ppVxScanForm,
         ToolStripMenuItem ppMenu) : base(ppVxScanForm)
      {
         mpMenu = ppMenu;

         mpMenu.Enabled = true;
         mpMenu.Available = true;
      }

      public override void SetState()
      {
         // The same single mode value feeds the rectangle and brush-size updaters, so at most one
         // of those items is checked at a time.
         bool pChecked = (GetSurfaceSelectionMode() == 
            SelectionMode.FreeForm);

         if (mpMenu.Checked != pChecked)
         {
            mpMenu.Checked = pChecked;
         }
      }
   }
}
