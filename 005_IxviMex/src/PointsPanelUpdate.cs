/*
 * Holds the points panel and the toolbar size values. The constructor hides and disables the panel
 * and sets its location, and the class adds no update methods of its own.
 */
using ConfigurationGui;
using TrackingGui;
using PhotogrammetryGui;
using UtilitiesGui;
using ProcessGui;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IxviMex
{
   /// <summary>
   /// Summary description for PointsPanelUpdate.
   /// </summary>
   internal class PointsPanelUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private Panel mpPanel;
      private ValueType mpToolBarWidth;
      private ValueType mpToolBarHeight;

      public PointsPanelUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, Panel ppPanel,
         ValueType ppToolBarWidth, ValueType ppToolBarHeight)
         : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpPanel = ppPanel;
         mpToolBarWidth = ppToolBarWidth;
         mpToolBarHeight = ppToolBarHeight;

         mpPanel.Visible = false;
         mpPanel.Enabled = false;

         // The entities panel uses the same 4-pixel top offset, so both panels sit at (0, 4).
         const int pTagsOffSet = 4;

         Point pPoint = new Point(0, pTagsOffSet);
         mpPanel.Location = pPoint;
      }
   }
}
