/*
 * Enables and shows the brush selection-mode menu item once, at construction. Unlike the other
 * selection-mode updaters, it has no SetState, so its check mark is not set here.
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
   /// Summary description for SurfaceSelectionModeBrushMenuUpdate.
   /// </summary>
   class SurfaceSelectionModeBrushMenuUpdate: ControlUpdateBase
   {
      private ToolStripMenuItem mpMenu;

      public SurfaceSelectionModeBrushMenuUpdate(VxScanForm ppVxScanForm,
         ToolStripMenuItem ppMenu) : base(ppVxScanForm)
      {
         mpMenu = ppMenu;

         mpMenu.Enabled = true;
         mpMenu.Available = true;
      }
   }
}
