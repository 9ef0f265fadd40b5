/*
 * Owns the toolbar's entities panel and the three buttons on it (add entity, align and export
 * entity), creating a child updater for each in the constructor. The panel starts hidden but
 * enabled at a fixed offset. SetVisible shows it only for the Entities or Entity display type, a
 * valid scan, and the Full, EditReference or EditReferenceWithParameters display mode.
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
   /// Summary description for EntitiesPanelUpdate.
   /// </summary>
   internal class EntitiesPanelUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private Panel mpPanel;
      private ValueType mpToolBarWidth;
      private ValueType mpToolBarHeight;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public EntitiesPanelUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, Panel ppPanel,
         ValueType ppToolBarWidth, ValueType ppToolBarHeight)
         : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpPanel = ppPanel;
         mpToolBarWidth = ppToolBarWidth;
         mpToolBarHeight = ppToolBarHeight;

         mpPanel.Visible = false;
         mpPanel.Enabled = true;

         // Places the panel at (0, 4), four pixels below the top of its parent.
         const int pTagsOffSet = 4;

         int pWidth;
         int pHeight;
         Point pPoint = new Point(0, pTagsOffSet);

         mpPanel.Location = pPoint;
         pWidth = 0;
         // Assigning the int 0 to a ValueType field boxes a copy, so later changes to pWidth would
         // not reach the field.
         mpPanelWidth = pWidth;
         pHeight = 0;
         mpPanelHeight = pHeight;

         AddChild(new AddEntityButtonUpdate(ppVxScanForm, ppToolBar,
            ppToolBar.mpAddEntityButton, pWidth, pHeight));
         AddChild(new AlignButtonUpdate(ppVxScanForm, ppToolBar,
            ppToolBar.mpAlignButton, mpPanelWidth, mpPanelHeight));
         AddChild(new ExportEntityButtonUpdate(ppVxScanForm, ppToolBar,
            ppToolBar.mpExportEntityButton, mpPanelWidth, mpPanelHeight));
      }

      public override void SetVisible()
      {
         bool pVisible = (GetDisplayType() == DisplayType.Entities) ||
            (GetDisplayType() == DisplayType.Entity);
         pVisible &= GetConfigurationGuiForm().IsScanValid();
         // The conditional operator binds more loosely than ||, so the ternary applies to the
         // whole three-way mode test before &= combines it.
         pVisible &= (GetDisplayMode() == DisplayMode.Full) ||
            (GetDisplayMode() == DisplayMode.EditReference) ||
            (GetDisplayMode() == DisplayMode.EditReferenceWithParameters) ?
            true : false;

         if (mpPanel.Visible != pVisible)
         {
            mpPanel.Visible = pVisible;
         }
      }
   }
}
