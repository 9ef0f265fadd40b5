/*
 * Mirrors the AddVxPolyLine add-entity mode onto the polyline menu item's check mark, with the
 * item enabled and made available from construction.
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
   /// Summary description for AddEntityAddVxPolylineMenuUpdate.
   /// </summary>
   class AddEntityAddVxPolylineMenuUpdate: ControlUpdateBase
   {
      private ToolStripMenuItem mpMenu;

      public AddEntityAddVxPolylineMenuUpdate(VxScanForm ppVxScanForm,
         ToolStripMenuItem ppMenu) : base(ppVxScanForm)
      {
         mpMenu = ppMenu;

         mpMenu.Enabled = true;
         mpMenu.Available = true;
      }

      public override void SetState()
      {
         // The enum value is spelled AddVxPolyLine, while the menu item field says Polyline; both
         // refer to this one item.
         bool pChecked = (GetAddEntityMode() == AddEntityMode.AddVxPolyLine);

         if (mpMenu.Checked != pChecked)
         {
            mpMenu.Checked = pChecked;
         }
      }
   }
}
