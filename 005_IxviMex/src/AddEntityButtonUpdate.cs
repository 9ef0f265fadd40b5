/*
 * Drives the toolbar's add-entity button and, through child updaters, the check marks of its nine
 * add menu items. The constructor starts the button hidden and disabled, gives it a colour image,
 * and passes each menu item to its own updater through AddChild. SetEnabled and SetVisible then
 * recompute the button from the GUI state, scan validity and entity-creation support, and write
 * only the values that changed.
 */
using ConfigurationGui;
using TrackingGui;
using PhotogrammetryGui;
using UtilitiesGui;
using ProcessGui;
using System;
using System.Windows.Forms;

namespace IxviMex
{
   /// <summary>
   /// Summary description for AddEntityButtonUpdate.
   /// </summary>
   class AddEntityButtonUpdate: ControlUpdateBase
   {
      private VxScanToolBar mpToolBar;
      private VxScanToolBarButton mpButton;
      private ValueType mpPanelWidth;
      private ValueType mpPanelHeight;

      public AddEntityButtonUpdate(VxScanForm ppVxScanForm,
         VxScanToolBar ppToolBar, VxScanToolBarButton ppButton,
         ValueType ppPanelWidth, ValueType ppPanelHeight) : base(ppVxScanForm)
      {
         mpToolBar = ppToolBar;
         mpButton = ppButton;
         mpPanelWidth = ppPanelWidth;
         mpPanelHeight = ppPanelHeight;

         // The button stays hidden and disabled until SetEnabled and SetVisible compute the real
         // values.
         mpButton.Enabled = false;
         mpButton.Visible = false;

         mpButton.VxScanButtonColorImage = true;
         mpButton.AttachButtonImage("mpPlaneEntity32",
            GetImageManager());

         // Each shown child checks its item for exactly one AddEntityMode value, so the items
         // behave as a single-choice group.
         AddChild(new AddEntityAddReferenceMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddReferenceToolStripMenuItem));
         AddChild(new AddEntityAddSphereMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddSphereToolStripMenuItem));
         AddChild(new AddEntityAddPlaneMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddPlaneToolStripMenuItem));
         AddChild(new AddEntityAddCylinderMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddCylinderToolStripMenuItem));
         AddChild(new AddEntityAddCircleMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddCircleToolStripMenuItem));
         AddChild(new AddEntityAddLineMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddLineToolStripMenuItem));
         AddChild(new AddEntityAddDistanceMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddDistanceToolStripMenuItem));
         AddChild(new AddEntityAddPointMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddPointToolStripMenuItem));
         AddChild(new AddEntityAddVxPolylineMenuUpdate(
            ppVxScanForm, ppToolBar.mpAddPolylineToolStripMenuItem));
      }

      public override void SetEnabled()
      {
         // Enabled needs a valid scan and a GUI state of Stopped, Tracking or EntityCreation. For
         // example, Tracking with IsScanValid false gives false & true = false. The
         // non-short-circuit & calls IsScanValid even when the state test already fails.
         bool pEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped) ?
            true : false;
         pEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.
            Tracking) ? true : false;

         pEnabled = GetConfigurationGuiForm().IsScanValid() & (pEnabled |
            ((GetGuiState() == ConfigurationGuiForm.GuiState.EntityCreation) ?
            true : false));

         if (mpButton.Enabled != pEnabled)
         {
            mpButton.Enabled = pEnabled;
         }
      }

      public override void SetVisible()
      {
         // Visibility depends only on entity-creation support, not on the GUI state or scan
         // validity.
         bool pVisible = GetConfigurationGuiForm().IsEntityCreationSupported();

         if (mpButton.Visible != pVisible)
         {
            mpButton.Visible = pVisible;
         }
      }
   }
}
