/*
 * Enables the separator in the selection-mode menu and makes it available at construction. A
 * separator holds no check state, so nothing further is updated.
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
   /// Summary description for SurfaceSelectionModeSeparatorMenuUpdate.
   /// </summary>
   class SurfaceSelectionModeSeparatorMenuUpdate: ControlUpdateBase
   {
      ToolStripSeparator mpMenu;

      public SurfaceSelectionModeSeparatorMenuUpdate(VxScanForm ppVxScanForm,
         ToolStripSeparator ppMenu) : base(ppVxScanForm)
      {
         mpMenu = ppMenu;

         mpMenu.Enabled = true;
         mpMenu.Available = true;
      }
   }
}
